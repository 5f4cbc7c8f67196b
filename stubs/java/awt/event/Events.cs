// Stand-in for the events of java.awt.event (AWTEvent and its subclasses), as the project's code
// and the headless components raise and read them.
namespace java.awt
{
	public partial class AWTEvent : java.util.EventObject
	{
		protected internal int id;
		protected internal bool consumed;
		public AWTEvent(object source, int id) : base(source) { this.id = id; }
		public virtual int getID() => id;
		/// <summary>
		/// Java's AWTEvent gives an empty string here, but this stub gives the id, and subclasses
		/// without their own paramString, such as KeyEvent and WindowEvent, show that.
		/// </summary>
		public virtual string paramString() => "id=" + id;
		/// <summary>
		/// Prints the source object itself, while Java's AWTEvent prints a component source by its
		/// name when it has one.
		/// </summary>
		public override string toString() => GetType().FullName + "[" + paramString() + "] on " + source;
	}
}

namespace java.awt.@event
{
	public partial class ActionEvent : AWTEvent
	{
		public const int SHIFT_MASK = 1, CTRL_MASK = 2, META_MASK = 4, ALT_MASK = 8;
		public const int ACTION_PERFORMED = 1001;
		private readonly string command;
		private readonly int modifiers;
		public ActionEvent(object source, int id, string command) : this(source, id, command, 0) { }
		public ActionEvent(object source, int id, string command, int modifiers) : base(source, id) { this.command = command; this.modifiers = modifiers; }
		public virtual string getActionCommand() => command;
		public virtual int getModifiers() => modifiers;
		/// <summary>
		/// Says ACTION_PERFORMED whatever the id and leaves out when and modifiers, both of which
		/// Java's paramString adds.
		/// </summary>
		public override string paramString() => "ACTION_PERFORMED,cmd=" + command;
	}

	public partial class ItemEvent : AWTEvent
	{
		public const int ITEM_STATE_CHANGED = 701, SELECTED = 1, DESELECTED = 2;
		private readonly object item;
		private readonly int stateChange;
		public ItemEvent(ItemSelectable source, int id, object item, int stateChange) : base(source, id) { this.item = item; this.stateChange = stateChange; }
		public virtual object getItem() => item;
		public virtual int getStateChange() => stateChange;
		/// <summary>
		/// Any state change other than SELECTED prints as DESELECTED, where Java prints unknown
		/// type.
		/// </summary>
		public override string paramString() => "ITEM_STATE_CHANGED,item=" + item + ",stateChange=" + (stateChange == SELECTED ? "SELECTED" : "DESELECTED");
	}

	public partial class ComponentEvent : AWTEvent
	{
		public const int COMPONENT_MOVED = 100, COMPONENT_RESIZED = 101, COMPONENT_SHOWN = 102, COMPONENT_HIDDEN = 103;
		public ComponentEvent(Component source, int id) : base(source, id) { }
		public virtual Component getComponent() => source as Component;
	}



	public partial class WindowEvent : ComponentEvent
	{
		public const int WINDOW_OPENED = 200, WINDOW_CLOSING = 201, WINDOW_CLOSED = 202, WINDOW_ICONIFIED = 203,
			WINDOW_DEICONIFIED = 204, WINDOW_ACTIVATED = 205, WINDOW_DEACTIVATED = 206, WINDOW_GAINED_FOCUS = 207,
			WINDOW_LOST_FOCUS = 208, WINDOW_STATE_CHANGED = 209;
		private readonly int oldState, newState;
		public WindowEvent(Window source, int id) : this(source, id, 0, 0) { }
		public WindowEvent(Window source, int id, int oldState, int newState) : base(source, id) { this.oldState = oldState; this.newState = newState; }
		public virtual int getNewState() => newState;
	}

	public abstract partial class InputEvent : ComponentEvent
	{
		public const int SHIFT_MASK = 1, CTRL_MASK = 2, META_MASK = 4, ALT_MASK = 8, ALT_GRAPH_MASK = 32;
		public const int BUTTON1_MASK = 16, BUTTON2_MASK = 8, BUTTON3_MASK = 4;
		public const int SHIFT_DOWN_MASK = 64, CTRL_DOWN_MASK = 128, META_DOWN_MASK = 256, ALT_DOWN_MASK = 512,
			BUTTON1_DOWN_MASK = 1024, BUTTON2_DOWN_MASK = 2048, BUTTON3_DOWN_MASK = 4096;
		protected internal long when;
		protected internal int modifiers;
		protected InputEvent(Component source, int id, long when, int modifiers) : base(source, id) { this.when = when; this.modifiers = modifiers; }
		/// <summary>
		/// Returns the bits as given, down masks included, while Java's getModifiers keeps only the
		/// old-style masks.
		/// </summary>
		public virtual int getModifiers() => modifiers;
		public virtual bool isShiftDown() => (modifiers & (SHIFT_MASK | SHIFT_DOWN_MASK)) != 0;
		public virtual bool isControlDown() => (modifiers & (CTRL_MASK | CTRL_DOWN_MASK)) != 0;
	}

	public partial class MouseEvent : InputEvent
	{
		public const int MOUSE_CLICKED = 500, MOUSE_PRESSED = 501, MOUSE_RELEASED = 502, MOUSE_MOVED = 503,
			MOUSE_ENTERED = 504, MOUSE_EXITED = 505, MOUSE_DRAGGED = 506, MOUSE_WHEEL = 507;
		public const int NOBUTTON = 0, BUTTON1 = 1, BUTTON2 = 2, BUTTON3 = 3;
		private int x, y;
		private readonly int clickCount, button;
		private readonly bool popupTrigger;
		public MouseEvent(Component source, int id, long when, int modifiers, int x, int y, int clickCount, bool popupTrigger)
			: this(source, id, when, modifiers, x, y, clickCount, popupTrigger, NOBUTTON) { }
		public MouseEvent(Component source, int id, long when, int modifiers, int x, int y, int clickCount, bool popupTrigger, int button)
			: base(source, id, when, modifiers) { this.x = x; this.y = y; this.clickCount = clickCount; this.popupTrigger = popupTrigger; this.button = button; }
		public virtual int getX() => x;
		public virtual int getY() => y;
		public virtual Point getPoint() => new Point(x, y);
		public virtual int getClickCount() => clickCount;
		public virtual int getButton() => button != NOBUTTON ? button
			: (modifiers & (BUTTON3_MASK | BUTTON3_DOWN_MASK)) != 0 ? BUTTON3
			: (modifiers & (BUTTON2_MASK | BUTTON2_DOWN_MASK)) != 0 ? BUTTON2
			: (modifiers & (BUTTON1_MASK | BUTTON1_DOWN_MASK)) != 0 ? BUTTON1 : NOBUTTON;
		public virtual bool isPopupTrigger() => popupTrigger;
		public override string paramString() => "id=" + id + ",(" + x + "," + y + "),button=" + getButton() + ",clickCount=" + clickCount;
	}

	public partial class KeyEvent : InputEvent
	{
		public const int KEY_TYPED = 400, KEY_PRESSED = 401, KEY_RELEASED = 402;
		public const char CHAR_UNDEFINED = '\uffff';
		public const int VK_UNDEFINED = 0, VK_ENTER = 10, VK_ESCAPE = 27, VK_SPACE = 32, VK_PAGE_UP = 33, VK_PAGE_DOWN = 34,
			VK_END = 35, VK_HOME = 36, VK_LEFT = 37, VK_UP = 38, VK_RIGHT = 39, VK_DOWN = 40, VK_DELETE = 127;
		private readonly int keyCode;
		private readonly char keyChar;
		public KeyEvent(Component source, int id, long when, int modifiers, int keyCode, char keyChar) : base(source, id, when, modifiers) { this.keyCode = keyCode; this.keyChar = keyChar; }
		public virtual int getKeyCode() => keyCode;
	}
}
