// Stand-in for java.awt.Panel and java.awt.Label: headless components that keep their state.
using System.Runtime.Serialization;

namespace java.awt
{
	public partial class Panel : Container
	{
		public Panel() : this(new FlowLayout()) { }
		public Panel(LayoutManager layout) { layoutMgr = layout; }
		protected Panel(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public partial class Label : Component
	{
		public const int LEFT = 0, CENTER = 1, RIGHT = 2;
		private string text;
		private int alignment;

		public Label(string text, int alignment) { this.text = text ?? ""; this.alignment = alignment; }

		public virtual string getText() => text;

		public override Dimension getPreferredSize()
		{
			if (prefSize != null) return base.getPreferredSize();
			FontMetrics fm = getFontMetrics(getFont() ?? Font.DEFAULT);
			return new Dimension(fm.stringWidth(text) + 14, fm.getHeight() + 8);
		}

		/// <summary>Draws the text as the display's label would: in the label's font and colour, by its alignment.</summary>
		public override void paint(Graphics g)
		{
			FontMetrics fm = g.getFontMetrics();
			int w = fm.stringWidth(text);
			int x = alignment == CENTER ? (width - w) / 2 : alignment == RIGHT ? width - w - 2 : 2;
			g.drawString(text, x, (height - fm.getHeight()) / 2 + fm.getAscent());
		}

		protected internal override string paramString() => base.paramString() + ",text=" + text;
	}
}
