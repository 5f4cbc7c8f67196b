// Stand-in for java.awt.Window, Frame, Dialog and FileDialog: headless top-level windows. They keep
// their state and fire their window listeners; a modal dialog is answered on standard input (its
// title and texts are printed, one line is read; any answer, or the end of input, closes it).
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt.@event;

namespace java.awt
{
	public partial class Window : Container
	{
		internal Window owner;
		internal Image iconImage;
		private bool opened;
		internal bool active;

		public Window(Frame owner) : this((Window)owner) { }
		public Window(Window owner) { this.owner = owner; visible = false; layoutMgr = new BorderLayout(); }
		protected Window(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual Image getIconImage() => iconImage;
		public virtual void setIconImage(Image image) { iconImage = image; }
		public virtual void addWindowListener(WindowListener l) => addListener(l);
		public virtual void addWindowStateListener(WindowStateListener l) => addListener(l);

		protected internal override void processEvent(AWTEvent e)
		{
			if (e is WindowEvent we) processWindowEvent(we); else base.processEvent(e);
		}
		protected internal virtual void processWindowEvent(WindowEvent e)
		{
			if (e.getID() == WindowEvent.WINDOW_STATE_CHANGED)
			{
				foreach (WindowStateListener l in listenersOf<WindowStateListener>()) l.windowStateChanged(e);
				return;
			}
			foreach (WindowListener l in listenersOf<WindowListener>())
			{
				switch (e.getID())
				{
					case WindowEvent.WINDOW_OPENED: l.windowOpened(e); break;
					case WindowEvent.WINDOW_CLOSING: l.windowClosing(e); break;
					case WindowEvent.WINDOW_CLOSED: l.windowClosed(e); break;
					case WindowEvent.WINDOW_ICONIFIED: l.windowIconified(e); break;
					case WindowEvent.WINDOW_DEICONIFIED: l.windowDeiconified(e); break;
					case WindowEvent.WINDOW_ACTIVATED: l.windowActivated(e); break;
					case WindowEvent.WINDOW_DEACTIVATED: l.windowDeactivated(e); break;
				}
			}
		}

		public override void setVisible(bool b)
		{
			if (b)
			{
				validate();
				bool was = visible;
				base.setVisible(true);
				Display.shown(this);
				if (!opened) { opened = true; processEvent(new WindowEvent(this, WindowEvent.WINDOW_OPENED)); }
				if (!was) { active = true; processEvent(new WindowEvent(this, WindowEvent.WINDOW_ACTIVATED)); }
			}
			else if (visible)
			{
				base.setVisible(false);
				Display.hidden(this);
				if (active) { active = false; processEvent(new WindowEvent(this, WindowEvent.WINDOW_DEACTIVATED)); }
			}
		}
		public virtual void pack()
		{
			Dimension d = getPreferredSize();
			setSize(d.width, d.height);
			validate();
		}
		public virtual void dispose()
		{
			bool was = opened;
			setVisible(false);
			opened = false;
			if (was) processEvent(new WindowEvent(this, WindowEvent.WINDOW_CLOSED));
		}
		public virtual void setLocationRelativeTo(Component c)
		{
			Rectangle r = c != null ? new Rectangle(c.getLocationOnScreen(), c.getSize()) : new Rectangle(new Point(0, 0), Toolkit.getDefaultToolkit().getScreenSize());
			setLocation(r.x + (r.width - width) / 2, r.y + (r.height - height) / 2);
		}
		public override bool isShowing() => visible;
		public override Color getBackground() => background ?? SystemColor.window;
		public override Color getForeground() => foreground ?? SystemColor.windowText;
		public override Font getFont() => font ?? Font.DEFAULT;

		/// <summary>Closes the window as its close box would: fires windowClosing.</summary>
		internal void close() => processEvent(new WindowEvent(this, WindowEvent.WINDOW_CLOSING));
	}

	public partial class Frame : Window, MenuContainer
	{
		public const int NORMAL = 0, ICONIFIED = 1;
		internal string title;
		internal bool resizable = true;
		internal int state;

		public Frame() : this("") { }
		public Frame(string title) : base((Window)null) { this.title = title ?? ""; }
		protected Frame(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual string getTitle() => title;
		public virtual void setTitle(string title) { this.title = title ?? ""; }
		public virtual bool isResizable() => resizable;
		public virtual void setResizable(bool b) { resizable = b; }
		public virtual void setState(int s) => setExtendedState((state & ~ICONIFIED) | (s & ICONIFIED));
		public virtual void setExtendedState(int s)
		{
			int old = state;
			if (old == s) return;
			state = s;
			processEvent(new WindowEvent(this, WindowEvent.WINDOW_STATE_CHANGED, old, s));
			if ((old & ICONIFIED) == 0 && (s & ICONIFIED) != 0) processEvent(new WindowEvent(this, WindowEvent.WINDOW_ICONIFIED, old, s));
			else if ((old & ICONIFIED) != 0 && (s & ICONIFIED) == 0) processEvent(new WindowEvent(this, WindowEvent.WINDOW_DEICONIFIED, old, s));
		}
	}

	public partial class Dialog : Window
	{
		internal string title;
		internal bool modal, resizable = true;

		public Dialog(Frame owner, string title, bool modal) : base(owner) { this.title = title ?? ""; this.modal = modal; }
		public Dialog(Dialog owner, string title, bool modal) : base(owner) { this.title = title ?? ""; this.modal = modal; }
		protected Dialog(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual string getTitle() => title;
		public virtual void setTitle(string title) { this.title = title ?? ""; }
		public virtual void setModal(bool b) { modal = b; }
		public virtual bool isResizable() => resizable;
		public virtual void setResizable(bool b) { resizable = b; }

		public override void setVisible(bool b)
		{
			bool was = visible;
			base.setVisible(b);
			if (b && !was && modal) answer();
		}

		/// <summary>
		/// The part of the person in front of a modal dialog: prints the title and the dialog's texts,
		/// reads one line; any answer, like end of input, closes the dialog as its close box does
		/// (windowClosing), the only way out of a dialog that holds no buttons of its own.
		/// </summary>
		protected internal virtual void answer()
		{
			var texts = new List<string>();
			collect(this, texts);
			var con = DialogConsole.output();
			con.WriteLine("[" + title + "]");
			foreach (string t in texts) con.WriteLine(t);
			con.Flush();
			DialogConsole.readLine();
			close();
			if (visible) base.setVisible(false);
		}

		private static void collect(Container c, List<string> texts)
		{
			foreach (Component k in c.getComponents())
			{
				if (!k.isVisible()) continue;
				if (k is Label l) texts.Add(l.getText());
				else if (k is Container kc) collect(kc, texts);
			}
		}
	}

	public partial class FileDialog : Dialog
	{
		public const int LOAD = 0, SAVE = 1;
		private int mode;
		private string dir, file;

		public FileDialog(Frame parent, string title, int mode) : base(parent, title, true) { this.mode = mode; }

		public virtual string getDirectory() => dir;
		public virtual string getFile() => file;

		/// <summary>Prints the title and what is asked for, reads a path; end of input or an empty line cancels.</summary>
		protected internal override void answer()
		{
			var con = DialogConsole.output();
			con.WriteLine("[" + title + "]");
			con.WriteLine((mode == SAVE ? "Save as" : "Open") + " file" + (dir != null ? " (in " + dir + ")" : "") + (file != null ? " [" + file + "]" : "") + ":");
			con.Flush();
			string line = DialogConsole.readLine();
			if (line == null || line.Trim().Length == 0) { file = null; }
			else
			{
				string path = line.Trim();
				if (!System.IO.Path.IsPathRooted(path) && dir != null) path = System.IO.Path.Combine(dir, path);
				path = System.IO.Path.GetFullPath(path);
				dir = System.IO.Path.GetDirectoryName(path) + System.IO.Path.DirectorySeparatorChar;
				file = System.IO.Path.GetFileName(path);
			}
			base.setVisible(false);
		}
	}

	/// <summary>
	/// The display's event thread, as far as a program without a screen needs it. As the JVM's event
	/// thread does, it keeps a program alive after its main thread ends while a window shows; and it
	/// takes the part of the person in front of the windows on standard input: the commands
	/// (Commands.cs) act on the front window, a line "close", or the end of input, closes it
	/// (windowClosing), as its close box would. When input has ended and the windows stay open, the
	/// program ends as a killed display would end it.
	/// Only a program's own foreground thread starts it (not test runners' worker threads).
	/// </summary>
	internal static class Display
	{
		private static readonly List<Window> showing = new List<Window>();
		private static System.Threading.Thread loop;
		/// <summary>The popup menu that shows (a JPopupMenu while it is visible, a PopupMenu until an item is chosen or the mouse presses elsewhere).</summary>
		internal static object popup;

		internal static void shown(Window w)
		{
			lock (showing)
			{
				showing.Remove(w);
				showing.Add(w);
				var t = System.Threading.Thread.CurrentThread;
				if (loop == null && !t.IsBackground && !t.IsThreadPoolThread)
				{
					loop = new System.Threading.Thread(() => run(t)) { IsBackground = false, Name = "AWT-EventQueue-0" };
					loop.Start();
				}
			}
		}
		internal static void hidden(Window w)
		{
			lock (showing) showing.Remove(w);
		}
		internal static Window front()
		{
			lock (showing) return showing.Count > 0 ? showing[showing.Count - 1] : null;
		}

		private static void run(System.Threading.Thread main)
		{
			while (main.IsAlive) System.Threading.Thread.Sleep(50);   // Join would wait for the process's own end
			Window w = front();
			if (w == null) return;
			System.Console.Error.WriteLine("(no screen: \"" + title(w) + "\" is showing; the lines list, click, mouse, move, drag, type and picture act on the front window, a line \"close\" or the end of input closes it)");
			while (front() != null)
			{
				string line = DialogConsole.readLine();
				if (line == null)
				{
					for (Window f; (f = front()) != null;)
					{
						f.close();
						if (front() == f) return;
					}
					return;
				}
				if (line.Trim().Equals("close", System.StringComparison.OrdinalIgnoreCase)) front()?.close();   // the window in front when the line comes
				else if (line.Trim().Length > 0) { System.Console.Out.WriteLine("? " + line.Trim()); System.Console.Out.Flush(); }
			}
		}
		internal static string title(Window w) => w is Frame f ? f.getTitle() : w is Dialog d ? d.getTitle() : w.getName();
	}

	/// <summary>
	/// Where the headless display talks to the person in front of it: standard output and standard
	/// input. A line that is one of the display's commands acts on the front window and the reading
	/// goes on; the next other line (or null at the end of input) is the answer.
	/// </summary>
	internal static class DialogConsole
	{
		internal static System.IO.TextWriter output() => System.Console.Out;
		internal static string readLine()
		{
			string line;
			while ((line = System.Console.In.ReadLine()) != null && Commands.run(line)) { }
			return line;
		}
	}
}
