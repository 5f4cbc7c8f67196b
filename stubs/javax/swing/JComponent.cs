// Stand-in for javax.swing.JComponent, JPanel, JLabel, Icon, ImageIcon, SwingConstants and
// UIManager: headless Swing components on top of the headless java.awt.Container. They keep their
// state and fire their listeners; no window opens; paint draws them.
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;

namespace javax.swing
{
	public partial interface SwingConstants
	{
		public static class __Fields
		{
			public const int CENTER = 0, TOP = 1, LEFT = 2, BOTTOM = 3, RIGHT = 4, NORTH = 1, NORTH_EAST = 2, EAST = 3,
				SOUTH_EAST = 4, SOUTH = 5, SOUTH_WEST = 6, WEST = 7, NORTH_WEST = 8, HORIZONTAL = 0, VERTICAL = 1,
				LEADING = 10, TRAILING = 11, NEXT = 12, PREVIOUS = 13;
		}
	}

	/// <summary>Listeners of one kind, told in the order Swing tells them: the last added first.</summary>
	internal sealed class Listeners<T> where T : class
	{
		private readonly List<T> list = new List<T>();
		internal void add(T l) { if (l != null) lock (list) list.Add(l); }
		internal void remove(T l) { lock (list) list.Remove(l); }
		internal T[] toArray() { lock (list) return list.ToArray(); }
		internal static bool eq(object a, object b) => a == null ? b == null : a.Equals(b);
		internal void fire(System.Action<T> call)
		{
			T[] all = toArray();
			for (int i = all.Length - 1; i >= 0; i--) call(all[i]);
		}
	}

	public abstract partial class JComponent : Container, java.io.Serializable.__Interface
	{
		internal bool opaque;

		protected JComponent() { }
		protected JComponent(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void setOpaque(bool b) { bool old = opaque; opaque = b; firePropertyChange("opaque", old, b); }
		/// <summary>The tip that shows for the mouse at the event's place; a plain component has none.</summary>
		public virtual string getToolTipText(java.awt.@event.MouseEvent e) => null;

		public virtual void firePropertyChange(string propertyName, int oldValue, int newValue)
		{
			if (oldValue != newValue) firePropertyChange(propertyName, (object)java.lang.Integer.valueOf(oldValue), java.lang.Integer.valueOf(newValue));
		}
		public virtual void firePropertyChange(string propertyName, bool oldValue, bool newValue)
		{
			if (oldValue != newValue) firePropertyChange(propertyName, (object)java.lang.Boolean.valueOf(oldValue), java.lang.Boolean.valueOf(newValue));
		}

		/// <summary>
		/// Validates at once, from the topmost container, whereas Swing queues the nearest validate
		/// root and lays it out later on the event thread.
		/// </summary>
		public virtual void revalidate() { invalidate(); Container root = this; while (root.getParent() != null) root = root.getParent(); root.validate(); }

		/// <summary>Hands the rectangle up to the nearest viewport, which scrolls its view to show it.</summary>
		public virtual void scrollRectToVisible(Rectangle r)
		{
			int dx = getX(), dy = getY();
			for (Container p = getParent(); p != null; p = p.getParent())
			{
				if (p is JViewport vp) { vp.scrollRectToVisible(new Rectangle(r.x + dx, r.y + dy, r.width, r.height)); return; }
				dx += p.getX(); dy += p.getY();
			}
		}

		/// <summary>Swing paints a changed component on the display's next paint; there is no display, so nothing is painted until paint is called.</summary>
		public override void repaint() { }

		/// <summary>
		/// No border is painted here, whereas Swing's paint draws the border between the component
		/// and its children.
		/// </summary>
		public override void paint(Graphics g)
		{
			paintComponent(g);
			paintChildren(g);
		}
		protected internal virtual void paintComponent(Graphics g)
		{
			if (opaque)
			{
				g.setColor(getBackground() ?? Color.white);
				g.fillRect(0, 0, getWidth(), getHeight());
			}
		}
		protected internal virtual void paintChildren(Graphics g) => paintComponents(g);

		/// <summary>The size of a text in this component's font, for the preferred sizes of labels and buttons.</summary>
		internal Dimension textSize(string text, Icon icon, int padW, int padH)
		{
			Font f = getFont() ?? Font.DEFAULT;
			FontMetrics fm = getFontMetrics(f);
			int w = string.IsNullOrEmpty(text) ? 0 : fm.stringWidth(text), h = fm.getHeight();
			if (icon != null) { w += icon.getIconWidth() + (w > 0 ? 4 : 0); h = System.Math.Max(h, icon.getIconHeight()); }
			Insets i = getInsets();
			return new Dimension(w + padW + i.left + i.right, h + padH + i.top + i.bottom);
		}
	}

	public partial class JPanel : JComponent
	{
		/// <summary>A panel with the flow layout; double buffering only matters to a screen.</summary>
		public JPanel() : this(new FlowLayout()) { }
		public JPanel(bool isDoubleBuffered) : this(new FlowLayout()) { }
		public JPanel(LayoutManager layout) { setLayout(layout); opaque = true; }
		protected JPanel(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public partial class JLabel : JComponent, SwingConstants
	{
		internal string text;
		internal Icon icon;
		internal int horizontalAlignment;

		public JLabel(string text) : this(text, SwingConstants.__Fields.LEADING) { }
		public JLabel(string text, int horizontalAlignment) { this.text = text; this.horizontalAlignment = horizontalAlignment; }
		public JLabel() : this("") { }
		protected JLabel(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual string getText() => text;
		public virtual void setText(string text) { string old = this.text; this.text = text; firePropertyChange("text", old, text); }
		public virtual Icon getIcon() => icon;
		public virtual void setIcon(Icon icon) { Icon old = this.icon; this.icon = icon; firePropertyChange("icon", old, icon); }
		public virtual void setHorizontalAlignment(int alignment) { int old = horizontalAlignment; horizontalAlignment = alignment; firePropertyChange("horizontalAlignment", old, alignment); }
		public override Dimension getPreferredSize() => isPreferredSizeSet() ? base.getPreferredSize() : textSize(text, icon, 0, 0);
		public override Dimension getMinimumSize() => getPreferredSize();

		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			int x = 0;
			// The icon stays at the left edge for every alignment, while Swing places the icon and
			// text together by the horizontal alignment.
			if (icon != null) { icon.paintIcon(this, g, 0, (getHeight() - icon.getIconHeight()) / 2); x = icon.getIconWidth() + 4; }
			if (string.IsNullOrEmpty(text)) return;
			FontMetrics fm = g.getFontMetrics();
			int w = fm.stringWidth(text);
			if (horizontalAlignment == SwingConstants.__Fields.CENTER) x = System.Math.Max(x, (getWidth() - w) / 2);
			else if (horizontalAlignment == SwingConstants.__Fields.RIGHT || horizontalAlignment == SwingConstants.__Fields.TRAILING) x = System.Math.Max(x, getWidth() - w);
			g.setColor(getForeground() ?? Color.black);
			g.drawString(text, x, (getHeight() - fm.getHeight()) / 2 + fm.getAscent());
		}
	}

	public partial interface Icon
	{
		void paintIcon(Component c, Graphics g, int x, int y);
		int getIconWidth();
		int getIconHeight();
	}

	public partial class ImageIcon : java.lang.Object, Icon, java.io.Serializable.__Interface
	{
		private readonly Image image;

		public ImageIcon(byte[] imageData) { image = Toolkit.getDefaultToolkit().createImage(imageData); }

		public virtual Image getImage() => image;
		public virtual int getIconWidth() => image == null ? -1 : image.getWidth(null);
		public virtual int getIconHeight() => image == null ? -1 : image.getHeight(null);
		public virtual void paintIcon(Component c, Graphics g, int x, int y) { if (image != null) g.drawImage(image, x, y, c); }
	}

	/// <summary>The look and feel's table of defaults; icons that the look and feel draws are made on first use.</summary>
	public partial class UIManager : java.lang.Object
	{
		private static readonly Dictionary<object, object> defaults = new Dictionary<object, object>();

		public static object get(object key) { lock (defaults) { if (defaults.TryGetValue(key, out object v)) return v; } return builtIn(key); }
		public static Icon getIcon(object key) => get(key) as Icon;
		public static Color getColor(object key) => get(key) as Color;

		/// <summary>
		/// Only these keys have a value here and any other key gives null, while Swing's look and
		/// feel fills the defaults table with many more entries.
		/// </summary>
		private static object builtIn(object key)
		{
			object v = key switch
			{
				"FileChooser.homeFolderIcon" => new DrawnIcon(DrawnIcon.Shape.Folder),
				"FileView.hardDriveIcon" => new DrawnIcon(DrawnIcon.Shape.Drive),
				"Tree.leafIcon" => new DrawnIcon(DrawnIcon.Shape.Leaf),
				"Tree.openIcon" => new DrawnIcon(DrawnIcon.Shape.Folder),
				"Tree.closedIcon" => new DrawnIcon(DrawnIcon.Shape.Folder),
				"Table.selectionBackground" => new Color(184, 207, 229),
				"Table.selectionForeground" => Color.black,
				_ => null
			};
			if (v != null) lock (defaults) { if (!defaults.ContainsKey(key)) defaults[key] = v; return defaults[key]; }
			return null;
		}

		/// <summary>A 16x16 icon that the look and feel draws with lines (folder, drive, leaf).</summary>
		internal sealed class DrawnIcon : java.lang.Object, Icon
		{
			internal enum Shape { Folder, Drive, Leaf }
			private readonly Shape shape;
			internal DrawnIcon(Shape shape) { this.shape = shape; }
			public int getIconWidth() => 16;
			public int getIconHeight() => 16;
			public void paintIcon(Component c, Graphics g, int x, int y)
			{
				switch (shape)
				{
					case Shape.Folder:
						g.setColor(new Color(230, 190, 90)); g.fillRect(x + 1, y + 4, 14, 10);
						g.setColor(new Color(120, 90, 30)); g.drawRect(x + 1, y + 4, 14, 10); g.drawLine(x + 2, y + 3, x + 6, y + 3);
						break;
					case Shape.Drive:
						g.setColor(new Color(200, 200, 200)); g.fillRect(x + 1, y + 5, 14, 7);
						g.setColor(Color.darkGray); g.drawRect(x + 1, y + 5, 14, 7); g.setColor(Color.green); g.fillRect(x + 12, y + 9, 2, 2);
						break;
					default:
						g.setColor(Color.white); g.fillRect(x + 3, y + 1, 10, 14);
						g.setColor(Color.gray); g.drawRect(x + 3, y + 1, 10, 14);
						break;
				}
			}
		}
	}
}
