// Stand-in for javax.swing.AbstractButton, JButton, JToggleButton, JCheckBox, JRadioButton,
// ButtonGroup and the Swing menus (JMenuItem, JMenu, JMenuBar, JPopupMenu, JSeparator): headless
// buttons that keep their text and selection and fire their listeners when clicked (doClick).
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.@event;

namespace javax.swing
{
	public abstract partial class AbstractButton : JComponent, ItemSelectable, SwingConstants
	{
		internal string text = "", actionCommand;
		internal Icon icon;
		internal int mnemonic, horizontalAlignment = SwingConstants.__Fields.CENTER;
		internal bool selected, toggles, focusPainted = true;
		internal ButtonGroup group;
		private readonly Listeners<ActionListener> actionListeners = new Listeners<ActionListener>();
		private readonly Listeners<ItemListener> itemListeners = new Listeners<ItemListener>();
		private readonly Listeners<ChangeListener> changeListeners = new Listeners<ChangeListener>();

		protected AbstractButton() { }
		protected AbstractButton(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual string getText() => text;
		public virtual void setText(string text) { string old = this.text; this.text = text; firePropertyChange("text", old, text); invalidate(); }
		public virtual string getLabel() => getText();
		public virtual Icon getIcon() => icon;
		public virtual void setIcon(Icon icon) { this.icon = icon; invalidate(); }
		public virtual int getMnemonic() => mnemonic;
		public virtual void setMnemonic(int mnemonic) { this.mnemonic = mnemonic; }
		public virtual void setMnemonic(char mnemonic) { setMnemonic((int)char.ToUpperInvariant(mnemonic)); }
		public virtual string getActionCommand() => actionCommand ?? getText();
		public virtual void setActionCommand(string command) { actionCommand = command; }
		public virtual int getHorizontalAlignment() => horizontalAlignment;
		public virtual void setHorizontalAlignment(int alignment) { horizontalAlignment = alignment; }
		public virtual void setFocusPainted(bool b) { focusPainted = b; }
		public virtual bool isFocusPainted() => focusPainted;

		public virtual void addActionListener(ActionListener l) => actionListeners.add(l);
		public virtual void removeActionListener(ActionListener l) => actionListeners.remove(l);
		public virtual ActionListener[] getActionListeners() => actionListeners.toArray();
		public virtual void addItemListener(ItemListener l) => itemListeners.add(l);
		public virtual void removeItemListener(ItemListener l) => itemListeners.remove(l);
		public virtual ItemListener[] getItemListeners() => itemListeners.toArray();
		public virtual void addChangeListener(ChangeListener l) => changeListeners.add(l);
		public virtual void removeChangeListener(ChangeListener l) => changeListeners.remove(l);

		public virtual bool isSelected() => selected;
		public virtual void setSelected(bool b)
		{
			if (group != null) { group.setSelected(this, b); b = group.isSelected(this); }
			if (selected == b) return;
			selected = b;
			fireStateChanged();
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
		public virtual void doClick(int pressTime) => doClick();

		protected internal virtual void fireActionPerformed(ActionEvent e) => actionListeners.fire(l => l.actionPerformed(e));
		protected internal virtual void fireItemStateChanged(ItemEvent e) => itemListeners.fire(l => l.itemStateChanged(e));
		protected internal virtual void fireStateChanged() { var e = new ChangeEvent(this); changeListeners.fire(l => l.stateChanged(e)); }

		public override Dimension getPreferredSize() => isPreferredSizeSet() ? base.getPreferredSize() : textSize(text, icon, toggles ? 24 : 32, 10);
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
		public JButton() : this(null, null) { }
		public JButton(string text) : this(text, null) { }
		public JButton(Icon icon) : this(null, icon) { }
		public JButton(string text, Icon icon) { this.text = text ?? ""; this.icon = icon; }
		protected JButton(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public partial class JToggleButton : AbstractButton
	{
		public JToggleButton() : this(null, false) { }
		public JToggleButton(string text) : this(text, false) { }
		public JToggleButton(string text, bool selected) { this.text = text ?? ""; this.selected = selected; toggles = true; }
		protected JToggleButton(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public partial class JCheckBox : JToggleButton
	{
		public JCheckBox() : base(null, false) { horizontalAlignment = SwingConstants.__Fields.LEADING; }
		public JCheckBox(string text) : base(text, false) { horizontalAlignment = SwingConstants.__Fields.LEADING; }
		public JCheckBox(string text, bool selected) : base(text, selected) { horizontalAlignment = SwingConstants.__Fields.LEADING; }
		protected JCheckBox(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public partial class JRadioButton : JToggleButton
	{
		public JRadioButton() : base(null, false) { horizontalAlignment = SwingConstants.__Fields.LEADING; }
		public JRadioButton(string text) : base(text, false) { horizontalAlignment = SwingConstants.__Fields.LEADING; }
		public JRadioButton(string text, bool selected) : base(text, selected) { horizontalAlignment = SwingConstants.__Fields.LEADING; }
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
		public virtual void remove(AbstractButton b)
		{
			if (b == null || !buttons.Remove(b)) return;
			if (b == selection) selection = null;
			b.group = null;
		}
		public virtual int getButtonCount() => buttons.Count;
		public virtual bool isSelected(AbstractButton b) => b == selection;
		public virtual void clearSelection()
		{
			if (selection == null) return;
			AbstractButton old = selection;
			selection = null;
			old.setSelected(false);
		}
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
		public JMenuItem() : this(null, null) { }
		public JMenuItem(string text) : this(text, null) { }
		public JMenuItem(string text, int mnemonic) : this(text, null) { this.mnemonic = mnemonic; }
		public JMenuItem(string text, Icon icon) { this.text = text ?? ""; this.icon = icon; horizontalAlignment = SwingConstants.__Fields.LEADING; }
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
		private readonly JPopupMenu popupMenu = new JPopupMenu();

		public JMenu() : this("") { }
		public JMenu(string text) : base(text) { popupMenu.setInvoker(this); }
		protected JMenu(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual JMenuItem add(JMenuItem item) => popupMenu.add(item);
		public override Component add(Component c) { popupMenu.add(c); return c; }
		public virtual JMenuItem add(string text) => add(new JMenuItem(text));
		public virtual void addSeparator() => popupMenu.addSeparator();
		public virtual JPopupMenu getPopupMenu() => popupMenu;
		public virtual int getItemCount() => popupMenu.getComponentCount();
		public virtual JMenuItem getItem(int pos) => popupMenu.getComponent(pos) as JMenuItem;
		public virtual int getMenuComponentCount() => popupMenu.getComponentCount();
		public virtual Component getMenuComponent(int n) => popupMenu.getComponent(n);
		public virtual bool isPopupMenuVisible() => popupMenu.isVisible();
		public virtual void setPopupMenuVisible(bool b)
		{
			if (b) popupMenu.show(this, 0, getHeight()); else popupMenu.setVisible(false);
		}
		/// <summary>Clicking a menu opens its items.</summary>
		public override void doClick() { if (isEnabled()) setPopupMenuVisible(true); }
	}

	public partial class JMenuBar : JComponent
	{
		public JMenuBar() { setLayout(new FlowLayout(FlowLayout.LEFT, 0, 0)); }
		public virtual JMenu add(JMenu menu) { base.add(menu); return menu; }
		public virtual int getMenuCount() => getComponentCount();
		public virtual JMenu getMenu(int index) => getComponent(index) as JMenu;
	}

	public partial class JSeparator : JComponent, SwingConstants
	{
		private int orientation;
		public JSeparator() : this(SwingConstants.__Fields.HORIZONTAL) { }
		public JSeparator(int orientation) { this.orientation = orientation; }
		public virtual int getOrientation() => orientation;
		public override Dimension getPreferredSize() => isPreferredSizeSet() ? base.getPreferredSize() : orientation == SwingConstants.__Fields.HORIZONTAL ? new Dimension(0, 2) : new Dimension(2, 0);
	}

	/// <summary>A popup menu: its items are its children; show() records the invoker and shows it, choosing an item hides it.</summary>
	public partial class JPopupMenu : JComponent
	{
		private Component invoker;
		private string label;

		public JPopupMenu() : this(null) { }
		public JPopupMenu(string label) { this.label = label; visible = false; setLayout(new GridLayout(0, 1)); }
		protected JPopupMenu(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual JMenuItem add(JMenuItem item) { base.add(item); return item; }
		public virtual JMenuItem add(string text) => add(new JMenuItem(text));
		public virtual void addSeparator() => base.add(new JSeparator());
		public virtual string getLabel() => label;
		public virtual void setLabel(string label) { this.label = label; }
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
		}
		public virtual void setPopupSize(int width, int height) => setPreferredSize(new Dimension(width, height));
		public override bool isShowing() => isVisible();
	}
}
