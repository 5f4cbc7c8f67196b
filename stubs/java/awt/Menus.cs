// Stand-in for the menus of java.awt (MenuComponent, MenuItem, CheckboxMenuItem, Menu,
// PopupMenu) and ItemSelectable: headless menus that keep their items and state and fire their
// listeners when an event is dispatched to them.
using System.Collections.Generic;
using java.awt.@event;

namespace java.awt
{
	public partial interface ItemSelectable
	{
		object[] getSelectedObjects();
		void addItemListener(ItemListener l);
		void removeItemListener(ItemListener l);
	}

	public abstract partial class MenuComponent : java.lang.Object, java.io.Serializable.__Interface
	{
		internal MenuContainer parent;
		internal Font font;
		internal string name;

		public virtual MenuContainer getParent() => parent;
		public virtual Font getFont() => font ?? parent?.getFont();
		public void dispatchEvent(AWTEvent e) => processEvent(e);
		protected internal virtual void processEvent(AWTEvent e) { }
		/// <summary>
		/// An unnamed component gives an empty string here, where Java makes up a name for it.
		/// </summary>
		protected internal virtual string paramString() => name ?? "";
		public override string toString() => GetType().FullName + "[" + paramString() + "]";
	}

	public partial class MenuItem : MenuComponent
	{
		internal string label, actionCommand;
		internal bool enabled = true;
		private readonly List<ActionListener> actionListeners = new List<ActionListener>();

		public MenuItem(string label) { this.label = label ?? ""; }

		public virtual string getLabel() => label;
		public virtual void setLabel(string label) { this.label = label ?? ""; }
		public virtual bool isEnabled() => enabled;
		public virtual void setEnabled(bool b) { enabled = b; }
		public virtual string getActionCommand() => actionCommand ?? label;
		public virtual void setActionCommand(string command) { actionCommand = command; }
		public virtual void addActionListener(ActionListener l) { if (l != null) actionListeners.Add(l); }
		public virtual void removeActionListener(ActionListener l) => actionListeners.Remove(l);
		public virtual ActionListener[] getActionListeners() => actionListeners.ToArray();

		protected internal override void processEvent(AWTEvent e)
		{
			if (e is ActionEvent ae) processActionEvent(ae);
		}
		protected internal virtual void processActionEvent(ActionEvent e)
		{
			foreach (ActionListener l in actionListeners.ToArray()) l.actionPerformed(e);
		}
		protected internal override string paramString() => base.paramString() + ",label=" + label + (enabled ? "" : ",disabled");
	}

	public partial class CheckboxMenuItem : MenuItem, ItemSelectable
	{
		private bool state;
		private readonly List<ItemListener> itemListeners = new List<ItemListener>();

		public CheckboxMenuItem(string label) : this(label, false) { }
		public CheckboxMenuItem(string label, bool state) : base(label) { this.state = state; }

		public virtual bool getState() => state;
		public virtual void setState(bool b) { state = b; }
		public virtual object[] getSelectedObjects() => state ? new object[] { label } : null;
		public virtual void addItemListener(ItemListener l) { if (l != null) itemListeners.Add(l); }
		public virtual void removeItemListener(ItemListener l) => itemListeners.Remove(l);
		public virtual ItemListener[] getItemListeners() => itemListeners.ToArray();

		protected internal override void processEvent(AWTEvent e)
		{
			if (e is ItemEvent ie) processItemEvent(ie); else base.processEvent(e);
		}
		/// <summary>A user's choice of the item flips its state, then the item listeners hear of it.</summary>
		protected internal virtual void processItemEvent(ItemEvent e)
		{
			// Java's processItemEvent only tells the listeners, but this stub also sets the state
			// from the event, so a dispatched ItemEvent changes getState().
			state = e.getStateChange() == ItemEvent.SELECTED;
			foreach (ItemListener l in itemListeners.ToArray()) l.itemStateChanged(e);
		}
		protected internal override string paramString() => base.paramString() + ",state=" + state;
	}

	public partial class Menu : MenuItem, MenuContainer
	{
		internal readonly List<MenuItem> items = new List<MenuItem>();
		private readonly bool tearOff;

		public Menu(string label) : this(label, false) { }
		public Menu(string label, bool tearOff) : base(label) { this.tearOff = tearOff; }

		public virtual int getItemCount() => items.Count;
		public virtual MenuItem getItem(int index) => items[index];
		public virtual MenuItem add(MenuItem mi)
		{
			if (mi.parent is Menu old) old.remove(mi);
			items.Add(mi);
			mi.parent = this;
			return mi;
		}
		public virtual void add(string label) => add(new MenuItem(label));
		public virtual void insert(MenuItem mi, int index)
		{
			if (mi.parent is Menu old) old.remove(mi);
			// A negative index throws ArgumentOutOfRangeException here, where Java's Menu throws
			// IllegalArgumentException. An index past the end appends in both.
			items.Insert(System.Math.Min(index, items.Count), mi);
			mi.parent = this;
		}
		public virtual void addSeparator() => add("-");
		public virtual void remove(int index) { MenuItem mi = items[index]; items.RemoveAt(index); mi.parent = null; }
		public virtual void remove(MenuComponent item)
		{
			int i = items.IndexOf(item as MenuItem);
			if (i >= 0) remove(i);
		}
		public virtual void removeAll()
		{
			while (items.Count > 0) remove(items.Count - 1);
		}
	}

	public partial class PopupMenu : Menu
	{
		internal Component origin;
		internal int showX, showY;

		public PopupMenu() : this("") { }
		public PopupMenu(string label) : base(label) { }

		/// <summary>Shows the menu at a point of the origin: headless, it keeps where it was shown, for the display's commands.</summary>
		public virtual void show(Component origin, int x, int y)
		{
			// Only Java's null-parent check is kept: a parent that is not a showing Component
			// holding origin passes here, while Java rejects it.
			if (parent == null) throw new java.lang.NullPointerException("parent is null");
			this.origin = origin; showX = x; showY = y;
			Display.popup = this;
		}
	}

}
