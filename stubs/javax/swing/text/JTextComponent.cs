// Stand-in for javax.swing.text.JTextComponent and javax.swing.JTextField, JPasswordField and
// JTextArea: headless text widgets that keep their text and paint it.
using System.Runtime.Serialization;
using java.awt;

namespace javax.swing.text
{
	public abstract partial class JTextComponent : javax.swing.JComponent
	{
		internal string text = "";
		internal bool editable = true;

		protected JTextComponent() { }
		protected JTextComponent(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual string getText() => text;
		public virtual void setText(string t)
		{
			text = t ?? "";
			repaint();
		}
		public virtual void setEditable(bool b) { bool old = editable; editable = b; firePropertyChange("editable", old, b); }

		/// <summary>
		/// Draws the lines straight from the text field, with no caret or selection highlight, both
		/// of which Swing's text UI paints.
		/// </summary>
		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			g.setColor(getForeground() ?? Color.black);
			FontMetrics fm = g.getFontMetrics();
			Insets i = getInsets();
			// a text field's single line stands in the middle of its height
			int y = (this is javax.swing.JTextField ? (getHeight() + i.top - i.bottom - fm.getHeight()) / 2 : i.top) + fm.getAscent();
			foreach (string line in text.Split('\n')) { g.drawString(line, i.left + 2, y); y += fm.getHeight(); }
		}
	}
}

namespace javax.swing
{
	public partial class JTextField : javax.swing.text.JTextComponent
	{
		internal int columns;

		public JTextField(string text) : this(text, 0) { }
		public JTextField(int columns) : this(null, columns) { }
		public JTextField(string text, int columns) { this.columns = columns; opaque = true; setText(text); }
		protected JTextField(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			return textSize(columns > 0 ? new string('m', columns) : getText(), null, 6, 6);
		}
	}

	public partial class JPasswordField : JTextField
	{
		private char echoChar = '*';
		public JPasswordField(string text, int columns) : base(text, columns) { }
		protected JPasswordField(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual char[] getPassword() => getText().ToCharArray();
		public virtual char getEchoChar() => echoChar;
		protected internal override void paintComponent(Graphics g)
		{
			string t = text;
			text = new string(echoChar, t.Length);
			try { base.paintComponent(g); } finally { text = t; }
		}
	}

	public partial class JTextArea : javax.swing.text.JTextComponent
	{
		/// <summary>
		/// The flag is only stored: painting and getPreferredSize never wrap a line, unlike Swing,
		/// where a text area with line wrap on breaks long lines at its width.
		/// </summary>
		internal bool lineWrap;

		public JTextArea() { opaque = true; }
		protected JTextArea(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void append(string str)
		{
			if (string.IsNullOrEmpty(str)) return;
			lock (this) text += str;
			repaint();
		}
		public virtual bool getLineWrap() => lineWrap;
		public virtual void setLineWrap(bool wrap) { bool old = lineWrap; lineWrap = wrap; firePropertyChange("lineWrap", old, wrap); }
		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			FontMetrics fm = getFontMetrics(getFont() ?? Font.DEFAULT);
			int w = 0;
			string[] lines = text.Split('\n');
			foreach (string l in lines) w = System.Math.Max(w, fm.stringWidth(l));
			return new Dimension(w + 4, lines.Length * fm.getHeight() + 4);
		}
	}
}
