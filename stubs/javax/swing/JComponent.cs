// Stand-in for javax.swing.JComponent, JPanel, JLabel, Icon, ImageIcon, SwingConstants and the
// other constant interfaces, UIManager and SwingUtilities: headless Swing components on top of the
// headless java.awt.Container. They keep their state and fire their listeners; no window opens.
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

	public partial interface WindowConstants
	{
		public static class __Fields
		{
			public const int DO_NOTHING_ON_CLOSE = 0, HIDE_ON_CLOSE = 1, DISPOSE_ON_CLOSE = 2, EXIT_ON_CLOSE = 3;
		}
	}

	public partial interface ScrollPaneConstants
	{
		public static class __Fields
		{
			public const int VERTICAL_SCROLLBAR_AS_NEEDED = 20, VERTICAL_SCROLLBAR_NEVER = 21, VERTICAL_SCROLLBAR_ALWAYS = 22,
				HORIZONTAL_SCROLLBAR_AS_NEEDED = 30, HORIZONTAL_SCROLLBAR_NEVER = 31, HORIZONTAL_SCROLLBAR_ALWAYS = 32;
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
		public const int WHEN_FOCUSED = 0, WHEN_ANCESTOR_OF_FOCUSED_COMPONENT = 1, WHEN_IN_FOCUSED_WINDOW = 2;
		internal bool opaque;
		internal string toolTipText;
		internal javax.swing.border.Border border;
		internal JPopupMenu componentPopupMenu;
		internal bool doubleBuffered = true;
		private Dictionary<object, object> clientProperties;

		protected JComponent() { }
		protected JComponent(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void setOpaque(bool b) { bool old = opaque; opaque = b; firePropertyChange("opaque", old, b); }
		public virtual bool isOpaque() => opaque;
		public virtual void setDoubleBuffered(bool b) { doubleBuffered = b; }
		public virtual bool isDoubleBuffered() => doubleBuffered;
		public virtual void setToolTipText(string text) { toolTipText = text; }
		public virtual string getToolTipText() => toolTipText;
		public virtual string getToolTipText(java.awt.@event.MouseEvent e) => getToolTipText();
		public virtual void setBorder(javax.swing.border.Border b) { var old = border; border = b; firePropertyChange("border", old, b); invalidate(); }
		public virtual javax.swing.border.Border getBorder() => border;
		public override Insets getInsets() => border != null ? border.getBorderInsets(this) : base.getInsets();
		public virtual void setComponentPopupMenu(JPopupMenu popup) { componentPopupMenu = popup; }
		public virtual JPopupMenu getComponentPopupMenu() => componentPopupMenu;
		public virtual void setAlignmentX(float a) { alignmentX = a; }
		public virtual void setAlignmentY(float a) { alignmentY = a; }
		private float alignmentX = CENTER_ALIGNMENT, alignmentY = CENTER_ALIGNMENT;
		public override float getAlignmentX() => alignmentX;
		public override float getAlignmentY() => alignmentY;

		public void putClientProperty(object key, object value)
		{
			if (clientProperties == null) clientProperties = new Dictionary<object, object>();
			clientProperties.TryGetValue(key, out object old);
			if (value == null) clientProperties.Remove(key); else clientProperties[key] = value;
			if (key is string s) firePropertyChange(s, old, value);
		}
		public object getClientProperty(object key) => clientProperties != null && clientProperties.TryGetValue(key, out object v) ? v : null;

		public virtual void firePropertyChange(string propertyName, int oldValue, int newValue)
		{
			if (oldValue != newValue) firePropertyChange(propertyName, (object)java.lang.Integer.valueOf(oldValue), java.lang.Integer.valueOf(newValue));
		}
		public virtual void firePropertyChange(string propertyName, bool oldValue, bool newValue)
		{
			if (oldValue != newValue) firePropertyChange(propertyName, (object)java.lang.Boolean.valueOf(oldValue), java.lang.Boolean.valueOf(newValue));
		}

		public virtual void revalidate() { invalidate(); Container root = this; while (root.getParent() != null) root = root.getParent(); root.validate(); }
		public virtual JRootPane getRootPane() { for (Container p = getParent(); p != null; p = p.getParent()) if (p is JRootPane r) return r; return null; }
		public virtual Container getTopLevelAncestor() { for (Container p = this; p != null; p = p.getParent()) if (p is Window) return p; return null; }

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

		public virtual Rectangle getVisibleRect()
		{
			Rectangle r = new Rectangle(0, 0, getWidth(), getHeight());
			if (getParent() is JViewport vp)
			{
				Point pos = vp.getViewPosition();
				r = r.intersection(new Rectangle(pos.x, pos.y, vp.getWidth(), vp.getHeight()));
			}
			return r;
		}

		public override void paint(Graphics g)
		{
			paintComponent(g);
			border?.paintBorder(this, g, 0, 0, getWidth(), getHeight());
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
		public JPanel() : this(new FlowLayout(), true) { }
		public JPanel(bool isDoubleBuffered) : this(new FlowLayout(), isDoubleBuffered) { }
		public JPanel(LayoutManager layout) : this(layout, true) { }
		public JPanel(LayoutManager layout, bool isDoubleBuffered) { setLayout(layout); doubleBuffered = isDoubleBuffered; opaque = true; }
		protected JPanel(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public partial class JLabel : JComponent, SwingConstants
	{
		internal string text;
		internal Icon icon;
		internal int horizontalAlignment, verticalAlignment = SwingConstants.__Fields.CENTER;
		internal Component labelFor;

		public JLabel() : this("", null, SwingConstants.__Fields.LEADING) { }
		public JLabel(string text) : this(text, null, SwingConstants.__Fields.LEADING) { }
		public JLabel(string text, int horizontalAlignment) : this(text, null, horizontalAlignment) { }
		public JLabel(Icon image) : this(null, image, SwingConstants.__Fields.CENTER) { }
		public JLabel(Icon image, int horizontalAlignment) : this(null, image, horizontalAlignment) { }
		public JLabel(string text, Icon icon, int horizontalAlignment) { this.text = text; this.icon = icon; this.horizontalAlignment = horizontalAlignment; }
		protected JLabel(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual string getText() => text;
		public virtual void setText(string text) { string old = this.text; this.text = text; firePropertyChange("text", old, text); }
		public virtual Icon getIcon() => icon;
		public virtual void setIcon(Icon icon) { Icon old = this.icon; this.icon = icon; firePropertyChange("icon", old, icon); }
		public virtual int getHorizontalAlignment() => horizontalAlignment;
		public virtual void setHorizontalAlignment(int alignment) { int old = horizontalAlignment; horizontalAlignment = alignment; firePropertyChange("horizontalAlignment", old, alignment); }
		public virtual int getVerticalAlignment() => verticalAlignment;
		public virtual void setVerticalAlignment(int alignment) { verticalAlignment = alignment; }
		public virtual void setLabelFor(Component c) { labelFor = c; }
		public virtual Component getLabelFor() => labelFor;
		public override Dimension getPreferredSize() => isPreferredSizeSet() ? base.getPreferredSize() : textSize(text, icon, 0, 0);
		public override Dimension getMinimumSize() => getPreferredSize();

		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			int x = 0;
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
		private Image image;
		private string description;

		public ImageIcon() { }
		public ImageIcon(Image image) { this.image = image; }
		public ImageIcon(Image image, string description) { this.image = image; this.description = description; }
		public ImageIcon(byte[] imageData) { image = Toolkit.getDefaultToolkit().createImage(imageData); }
		public ImageIcon(string filename) { image = Toolkit.getDefaultToolkit().getImage(filename); description = filename; }

		public virtual Image getImage() => image;
		public virtual void setImage(Image image) { this.image = image; }
		public virtual string getDescription() => description;
		public virtual int getIconWidth() => image == null ? -1 : image.getWidth(null);
		public virtual int getIconHeight() => image == null ? -1 : image.getHeight(null);
		public virtual void paintIcon(Component c, Graphics g, int x, int y) { if (image != null) g.drawImage(image, x, y, c); }
	}

	/// <summary>The look and feel's table of defaults; icons that the look and feel draws are made on first use.</summary>
	public partial class UIManager : java.lang.Object
	{
		private static readonly Dictionary<object, object> defaults = new Dictionary<object, object>();
		private static string lookAndFeel = "javax.swing.plaf.metal.MetalLookAndFeel";

		public static object get(object key) { lock (defaults) { if (defaults.TryGetValue(key, out object v)) return v; } return builtIn(key); }
		public static object put(object key, object value) { lock (defaults) { defaults.TryGetValue(key, out object old); defaults[key] = value; return old; } }
		public static Icon getIcon(object key) => get(key) as Icon;
		public static Color getColor(object key) => get(key) as Color;
		public static Font getFont(object key) => get(key) as Font;
		public static string getString(object key) => get(key) as string;
		public static string getSystemLookAndFeelClassName() => "javax.swing.plaf.metal.MetalLookAndFeel";
		public static string getCrossPlatformLookAndFeelClassName() => "javax.swing.plaf.metal.MetalLookAndFeel";
		public static string getLookAndFeelName() => lookAndFeel;
		public static void setLookAndFeel(string className)
		{
			if (className == null || !className.StartsWith("javax.swing.plaf.")) throw new java.lang.ClassNotFoundException(className);
			lookAndFeel = className;
		}

		private static object builtIn(object key)
		{
			object v = key switch
			{
				"FileChooser.homeFolderIcon" => new DrawnIcon(DrawnIcon.Shape.Folder),
				"FileView.hardDriveIcon" => new DrawnIcon(DrawnIcon.Shape.Drive),
				"Tree.leafIcon" => new DrawnIcon(DrawnIcon.Shape.Leaf),
				"Tree.openIcon" => new DrawnIcon(DrawnIcon.Shape.Folder),
				"Tree.closedIcon" => new DrawnIcon(DrawnIcon.Shape.Folder),
				"OptionPane.informationIcon" => new DrawnIcon(DrawnIcon.Shape.Info),
				"OptionPane.warningIcon" => new DrawnIcon(DrawnIcon.Shape.Warning),
				"Table.selectionBackground" => new Color(184, 207, 229),
				"Table.selectionForeground" => Color.black,
				_ => null
			};
			if (v != null) lock (defaults) { if (!defaults.ContainsKey(key)) defaults[key] = v; return defaults[key]; }
			return null;
		}

		/// <summary>A 16x16 icon that the look and feel draws with lines (folder, drive, leaf, note).</summary>
		internal sealed class DrawnIcon : java.lang.Object, Icon
		{
			internal enum Shape { Folder, Drive, Leaf, Info, Warning }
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
					case Shape.Leaf:
						g.setColor(Color.white); g.fillRect(x + 3, y + 1, 10, 14);
						g.setColor(Color.gray); g.drawRect(x + 3, y + 1, 10, 14);
						break;
					default:
						g.setColor(shape == Shape.Warning ? Color.orange : Color.blue); g.fillOval(x, y, 15, 15);
						g.setColor(Color.white); g.drawLine(x + 7, y + 4, x + 7, y + 11);
						break;
				}
			}
		}
	}

	public partial class SwingUtilities : java.lang.Object, SwingConstants
	{
		private static readonly System.Collections.Concurrent.BlockingCollection<java.lang.Runnable> queue = new System.Collections.Concurrent.BlockingCollection<java.lang.Runnable>();
		private static System.Threading.Thread dispatchThread;

		/// <summary>Runs the task later on the one event thread, in the order the tasks came.</summary>
		public static void invokeLater(java.lang.Runnable doRun)
		{
			lock (queue)
			{
				if (dispatchThread == null)
				{
					dispatchThread = new System.Threading.Thread(() => { foreach (var r in queue.GetConsumingEnumerable()) r.run(); }) { IsBackground = true, Name = "AWT-EventQueue-0" };
					dispatchThread.Start();
				}
			}
			queue.Add(doRun);
		}
		public static bool isEventDispatchThread() => System.Threading.Thread.CurrentThread == dispatchThread;
		public static Window getWindowAncestor(Component c) { for (Container p = c?.getParent(); p != null; p = p.getParent()) if (p is Window w) return w; return null; }
		public static Window windowForComponent(Component c) => getWindowAncestor(c);
		public static Component getRoot(Component c) { Component root = null; for (Component p = c; p != null; p = p.getParent()) root = p; return root; }
		public static void updateComponentTreeUI(Component c) { c.invalidate(); c.validate(); }
		public static bool isLeftMouseButton(java.awt.@event.MouseEvent e) => e.getButton() == java.awt.@event.MouseEvent.BUTTON1 || (e.getModifiers() & java.awt.@event.InputEvent.BUTTON1_MASK) != 0;
		public static bool isRightMouseButton(java.awt.@event.MouseEvent e) => e.getButton() == java.awt.@event.MouseEvent.BUTTON3 || (e.getModifiers() & java.awt.@event.InputEvent.BUTTON3_MASK) != 0;
		public static Point convertPoint(Component source, Point p, Component destination)
		{
			Point a = source == null ? new Point(0, 0) : source.getLocationOnScreen(), b = destination == null ? new Point(0, 0) : destination.getLocationOnScreen();
			return new Point(p.x + a.x - b.x, p.y + a.y - b.y);
		}
	}
}
