// Stand-in for javax.swing.AbstractButton, JButton, JToggleButton, JCheckBox, JRadioButton,
// ButtonGroup and the Swing menus (JMenuItem, JMenu, JPopupMenu): headless buttons that keep their
// text and selection and fire their listeners when clicked (doClick).
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.@event;

namespace javax.swing
{
	public abstract partial class AbstractButton : JComponent, ItemSelectable, SwingConstants
	{
		internal string text = "";
		internal int mnemonic;
		internal bool selected, toggles;
		internal ButtonGroup group;
		private readonly Listeners<ActionListener> actionListeners = new Listeners<ActionListener>();
		private readonly Listeners<ItemListener> itemListeners = new Listeners<ItemListener>();

		protected AbstractButton() { }
		protected AbstractButton(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual string getText() => text;
		/// <summary>
		/// Upper-cases any character by the invariant culture; Swing's setMnemonic(char) turns only
		/// 'a' to 'z' into capitals and leaves every other character as given.
		/// </summary>
		public virtual void setMnemonic(char mnemonic) { this.mnemonic = char.ToUpperInvariant(mnemonic); }
		public virtual string getActionCommand() => getText();

		public virtual void addActionListener(ActionListener l) => actionListeners.add(l);
		public virtual ActionListener[] getActionListeners() => actionListeners.toArray();
		public virtual void addItemListener(ItemListener l) => itemListeners.add(l);
		public virtual void removeItemListener(ItemListener l) => itemListeners.remove(l);

		public virtual bool isSelected() => selected;
		public virtual void setSelected(bool b)
		{
			if (group != null) { group.setSelected(this, b); b = group.isSelected(this); }
			if (selected == b) return;
			selected = b;
			fireItemStateChanged(new ItemEvent(this, ItemEvent.ITEM_STATE_CHANGED, this, b ? ItemEvent.SELECTED : ItemEvent.DESELECTED));
			repaint();
		}
		public virtual object[] getSelectedObjects() => selected ? new object[] { getText() } : null;

		/// <summary>Clicks the button as a press and release of the mouse would: a toggle changes its state, then the action is fired. A disabled button does nothing.</summary>
		public virtual void doClick()
		{
			if (!isEnabled()) return;
			if (toggles) setSelected(group != null || !selected);
			fireActionPerformed(new ActionEvent(this, ActionEvent.ACTION_PERFORMED, getActionCommand()));
		}

		protected internal virtual void fireActionPerformed(ActionEvent e) => actionListeners.fire(l => l.actionPerformed(e));
		protected internal virtual void fireItemStateChanged(ItemEvent e) => itemListeners.fire(l => l.itemStateChanged(e));

		public override Dimension getPreferredSize() => isPreferredSizeSet() ? base.getPreferredSize() : textSize(text, null, toggles ? 24 : 32, 10);
		public override Dimension getMinimumSize() => getPreferredSize();

		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			FontMetrics fm = g.getFontMetrics();
			int x = toggles ? 18 : (getWidth() - (text == null ? 0 : fm.stringWidth(text))) / 2;
			if (toggles)
			{
				g.setColor(Color.gray);
				g.drawRect(2, (getHeight() - 12) / 2, 12, 12);
				if (selected) { g.setColor(Color.black); g.fillRect(5, (getHeight() - 6) / 2, 7, 7); }
			}
			else
			{
				g.setColor(Color.gray);
				g.drawRect(0, 0, getWidth() - 1, getHeight() - 1);
			}
			g.setColor(isEnabled() ? (getForeground() ?? Color.black) : Color.gray);
			if (!string.IsNullOrEmpty(text)) g.drawString(text, x, (getHeight() - fm.getHeight()) / 2 + fm.getAscent());
		}
	}

	public partial class JButton : AbstractButton
	{
		public JButton(string text) { this.text = text ?? ""; }
		protected JButton(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public partial class JToggleButton : AbstractButton
	{
		public JToggleButton(string text, bool selected) { this.text = text ?? ""; this.selected = selected; toggles = true; }
		protected JToggleButton(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public partial class JCheckBox : JToggleButton
	{
		public JCheckBox(string text) : base(text, false) { }
		public JCheckBox(string text, bool selected) : base(text, selected) { }
		protected JCheckBox(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public partial class JRadioButton : JToggleButton
	{
		public JRadioButton(string text) : base(text, false) { }
		public JRadioButton(string text, bool selected) : base(text, selected) { }
		protected JRadioButton(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>At most one of its buttons is selected: selecting one deselects the one before.</summary>
	public partial class ButtonGroup : java.lang.Object, java.io.Serializable.__Interface
	{
		private readonly List<AbstractButton> buttons = new List<AbstractButton>();
		private AbstractButton selection;

		public virtual void add(AbstractButton b)
		{
			if (b == null) return;
			buttons.Add(b);
			if (b.isSelected()) { if (selection == null) selection = b; else b.setSelected(false); }
			b.group = this;
		}
		public virtual bool isSelected(AbstractButton b) => b == selection;
		internal void setSelected(AbstractButton b, bool selected)
		{
			if (selected && b != selection)
			{
				AbstractButton old = selection;
				selection = b;
				old?.setSelected(false);
				b.setSelected(true);
			}
		}
	}

	public partial class JMenuItem : AbstractButton
	{
		public JMenuItem(string text) { this.text = text ?? ""; }
		protected JMenuItem(SerializationInfo info, StreamingContext context) : base(info, context) { }

		/// <summary>Choosing an item closes the menus that show it, then fires its action.</summary>
		public override void doClick()
		{
			if (!isEnabled()) return;
			for (Container p = getParent(); p is JPopupMenu pm; p = pm.getInvoker() is JMenu m ? m.getParent() : null) pm.setVisible(false);
			base.doClick();
		}
	}

	/// <summary>A menu holds its items in a popup menu of its own, whose invoker is the menu.</summary>
	public partial class JMenu : JMenuItem
	{
		internal readonly JPopupMenu popupMenu = new JPopupMenu();

		public JMenu(string text) : base(text) { popupMenu.setInvoker(this); }
		protected JMenu(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual JMenuItem add(JMenuItem item) => popupMenu.add(item);
	}

	/// <summary>A popup menu: its items are its children; show() records the invoker and shows it, choosing an item hides it.</summary>
	public partial class JPopupMenu : JComponent
	{
		private Component invoker;

		public JPopupMenu() { visible = false; setLayout(new GridLayout(0, 1)); }
		protected JPopupMenu(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual JMenuItem add(JMenuItem item) { base.add(item); return item; }
		public virtual Component getInvoker() => invoker;
		public virtual void setInvoker(Component invoker) { this.invoker = invoker; }
		public virtual void show(Component invoker, int x, int y)
		{
			setInvoker(invoker);
			Dimension d = getPreferredSize();
			Point p = invoker == null ? new Point(x, y) : invoker.getLocationOnScreen();
			setBounds(p.x + (invoker == null ? 0 : x), p.y + (invoker == null ? 0 : y), d.width, d.height);
			validate();
			setVisible(true);
			Display.popup = this;
		}
		public override bool isShowing() => isVisible();
	}
}
