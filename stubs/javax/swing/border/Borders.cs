// Stand-in for javax.swing.border (Border, EmptyBorder, LineBorder, TitledBorder) and
// javax.swing.BorderFactory: borders keep their insets and paint their lines.
using java.awt;

namespace javax.swing.border
{
	public partial interface Border
	{
		void paintBorder(Component c, Graphics g, int x, int y, int width, int height);
		Insets getBorderInsets(Component c);
		bool isBorderOpaque();
	}

	public partial class EmptyBorder : java.lang.Object, Border, java.io.Serializable.__Interface
	{
		protected internal int top, left, bottom, right;
		public EmptyBorder(int top, int left, int bottom, int right) { this.top = top; this.left = left; this.bottom = bottom; this.right = right; }
		public EmptyBorder(Insets i) : this(i.top, i.left, i.bottom, i.right) { }
		public virtual void paintBorder(Component c, Graphics g, int x, int y, int width, int height) { }
		public virtual Insets getBorderInsets(Component c) => new Insets(top, left, bottom, right);
		public virtual bool isBorderOpaque() => false;
	}

	public partial class LineBorder : java.lang.Object, Border, java.io.Serializable.__Interface
	{
		protected internal Color lineColor;
		protected internal int thickness;
		public LineBorder(Color color) : this(color, 1) { }
		public LineBorder(Color color, int thickness) { lineColor = color; this.thickness = thickness; }
		public virtual Color getLineColor() => lineColor;
		public virtual int getThickness() => thickness;
		public virtual void paintBorder(Component c, Graphics g, int x, int y, int width, int height)
		{
			g.setColor(lineColor);
			for (int i = 0; i < thickness; i++) g.drawRect(x + i, y + i, width - 2 * i - 1, height - 2 * i - 1);
		}
		public virtual Insets getBorderInsets(Component c) => new Insets(thickness, thickness, thickness, thickness);
		public virtual bool isBorderOpaque() => true;
	}

	public partial class TitledBorder : java.lang.Object, Border, java.io.Serializable.__Interface
	{
		protected internal string title;
		protected internal Border border;
		public TitledBorder(string title) : this(new LineBorder(Color.gray), title) { }
		public TitledBorder(Border border, string title) { this.border = border; this.title = title; }
		public virtual string getTitle() => title;
		public virtual void setTitle(string title) { this.title = title; }
		public virtual void paintBorder(Component c, Graphics g, int x, int y, int width, int height)
		{
			FontMetrics fm = g.getFontMetrics();
			int h = fm.getHeight();
			border?.paintBorder(c, g, x, y + h / 2, width, height - h / 2);
			if (string.IsNullOrEmpty(title)) return;
			g.setColor(c.getBackground() ?? Color.white);
			g.fillRect(x + 6, y, fm.stringWidth(title) + 4, h);
			g.setColor(c.getForeground() ?? Color.black);
			g.drawString(title, x + 8, y + fm.getAscent());
		}
		public virtual Insets getBorderInsets(Component c)
		{
			Insets i = border?.getBorderInsets(c) ?? new Insets(0, 0, 0, 0);
			int h = c.getFontMetrics(c.getFont() ?? Font.DEFAULT).getHeight();
			return new Insets(i.top + h, i.left + 2, i.bottom + 2, i.right + 2);
		}
		public virtual bool isBorderOpaque() => false;
	}
}

namespace javax.swing
{
	public partial class BorderFactory : java.lang.Object
	{
		private BorderFactory() { }
		public static javax.swing.border.Border createEmptyBorder() => new javax.swing.border.EmptyBorder(0, 0, 0, 0);
		public static javax.swing.border.Border createEmptyBorder(int top, int left, int bottom, int right) => new javax.swing.border.EmptyBorder(top, left, bottom, right);
		public static javax.swing.border.Border createLineBorder(Color color) => new javax.swing.border.LineBorder(color);
		public static javax.swing.border.Border createLineBorder(Color color, int thickness) => new javax.swing.border.LineBorder(color, thickness);
		public static javax.swing.border.Border createEtchedBorder() => new javax.swing.border.LineBorder(Color.lightGray);
		public static javax.swing.border.TitledBorder createTitledBorder(string title) => new javax.swing.border.TitledBorder(title);
		public static javax.swing.border.TitledBorder createTitledBorder(javax.swing.border.Border border, string title) => new javax.swing.border.TitledBorder(border, title);
	}
}
