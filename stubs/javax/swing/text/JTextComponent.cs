// Stand-in for javax.swing.text.JTextComponent and javax.swing.JTextField, JPasswordField and
// JTextArea: headless text widgets that keep their text, caret and selection; a text field fires
// its action (Enter) through postActionEvent.
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;

namespace javax.swing.text
{
	public abstract partial class JTextComponent : javax.swing.JComponent
	{
		internal string text = "";
		internal bool editable = true;
		internal int caret, selectionStart, selectionEnd;

		protected JTextComponent() { }
		protected JTextComponent(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual string getText() => text;
		public virtual void setText(string t)
		{
			string old = text;
			text = t ?? "";
			caret = selectionStart = selectionEnd = text.Length;
			if (old != text) repaint();
		}
		public virtual string getText(int offs, int len) => text.Substring(offs, len);
		public virtual bool isEditable() => editable;
		public virtual void setEditable(bool b) { bool old = editable; editable = b; firePropertyChange("editable", old, b); }
		public virtual int getCaretPosition() => caret;
		public virtual void setCaretPosition(int position)
		{
			if (position < 0 || position > text.Length) throw new java.lang.IllegalArgumentException("bad position: " + position);
			caret = selectionStart = selectionEnd = position;
		}
		public virtual void select(int start, int end)
		{
			start = System.Math.Clamp(start, 0, text.Length);
			end = System.Math.Clamp(end, start, text.Length);
			selectionStart = start; selectionEnd = caret = end;
		}
		public virtual void selectAll() => select(0, text.Length);
		public virtual int getSelectionStart() => selectionStart;
		public virtual int getSelectionEnd() => selectionEnd;
		public virtual string getSelectedText() => selectionEnd > selectionStart ? text.Substring(selectionStart, selectionEnd - selectionStart) : null;
		/// <summary>Puts the text in place of the selection, as typing or pasting does.</summary>
		public virtual void replaceSelection(string content)
		{
			content ??= "";
			text = text.Substring(0, selectionStart) + content + text.Substring(selectionEnd);
			caret = selectionStart = selectionEnd = selectionStart + content.Length;
			repaint();
		}

		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			g.setColor(getForeground() ?? Color.black);
			FontMetrics fm = g.getFontMetrics();
			Insets i = getInsets();
			int y = i.top + fm.getAscent();
			foreach (string line in text.Split('\n')) { g.drawString(line, i.left + 2, y); y += fm.getHeight(); }
		}
	}
}

namespace javax.swing
{
	public partial class JTextField : javax.swing.text.JTextComponent, SwingConstants
	{
		internal int columns, horizontalAlignment = SwingConstants.__Fields.LEADING;
		internal string actionCommand;
		private readonly Listeners<ActionListener> actionListeners = new Listeners<ActionListener>();

		public JTextField() : this(null, 0) { }
		public JTextField(string text) : this(text, 0) { }
		public JTextField(int columns) : this(null, columns) { }
		public JTextField(string text, int columns) { this.columns = columns; opaque = true; setText(text); }
		protected JTextField(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual int getColumns() => columns;
		public virtual void setColumns(int columns) { this.columns = columns; invalidate(); }
		public virtual int getHorizontalAlignment() => horizontalAlignment;
		public virtual void setHorizontalAlignment(int alignment) { horizontalAlignment = alignment; }
		public virtual void setActionCommand(string command) { actionCommand = command; }
		public virtual void addActionListener(ActionListener l) => actionListeners.add(l);
		public virtual void removeActionListener(ActionListener l) => actionListeners.remove(l);
		public virtual ActionListener[] getActionListeners() => actionListeners.toArray();
		/// <summary>Fires the action that Enter in the field fires.</summary>
		public virtual void postActionEvent()
		{
			var e = new ActionEvent(this, ActionEvent.ACTION_PERFORMED, actionCommand ?? getText());
			actionListeners.fire(l => l.actionPerformed(e));
		}
		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			Dimension d = textSize(columns > 0 ? new string('m', columns) : getText(), null, 6, 6);
			return d;
		}
	}

	public partial class JPasswordField : JTextField
	{
		private char echoChar = '*';
		public JPasswordField() : this(null, 0) { }
		public JPasswordField(string text) : this(text, 0) { }
		public JPasswordField(int columns) : this(null, columns) { }
		public JPasswordField(string text, int columns) : base(text, columns) { }
		protected JPasswordField(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual char[] getPassword() => getText().ToCharArray();
		public virtual char getEchoChar() => echoChar;
		public virtual void setEchoChar(char c) { echoChar = c; }
		protected internal override void paintComponent(Graphics g)
		{
			string t = text;
			text = new string(echoChar, t.Length);
			try { base.paintComponent(g); } finally { text = t; }
		}
	}

	public partial class JTextArea : javax.swing.text.JTextComponent
	{
		internal int rows, columns;
		internal bool lineWrap, wrapStyleWord;

		public JTextArea() : this(null, 0, 0) { }
		public JTextArea(string text) : this(text, 0, 0) { }
		public JTextArea(int rows, int columns) : this(null, rows, columns) { }
		public JTextArea(string text, int rows, int columns) { this.rows = rows; this.columns = columns; opaque = true; setText(text); }
		protected JTextArea(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void append(string str)
		{
			if (string.IsNullOrEmpty(str)) return;
			lock (this) text += str;
			repaint();
		}
		public virtual void insert(string str, int pos) { text = text.Insert(pos, str ?? ""); repaint(); }
		public virtual int getLineCount() => text.Split('\n').Length;
		public virtual bool getLineWrap() => lineWrap;
		public virtual void setLineWrap(bool wrap) { bool old = lineWrap; lineWrap = wrap; firePropertyChange("lineWrap", old, wrap); }
		public virtual bool getWrapStyleWord() => wrapStyleWord;
		public virtual void setWrapStyleWord(bool word) { wrapStyleWord = word; }
		public virtual int getRows() => rows;
		public virtual void setRows(int rows) { this.rows = rows; invalidate(); }
		public virtual int getColumns() => columns;
		public virtual void setColumns(int columns) { this.columns = columns; invalidate(); }
		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			FontMetrics fm = getFontMetrics(getFont() ?? Font.DEFAULT);
			int w = 0;
			string[] lines = text.Split('\n');
			foreach (string l in lines) w = System.Math.Max(w, fm.stringWidth(l));
			return new Dimension(System.Math.Max(w, columns * fm.charWidth('m')) + 4, System.Math.Max(lines.Length, rows) * fm.getHeight() + 4);
		}
	}
}
