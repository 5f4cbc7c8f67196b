// Stand-in for java.awt.Component and java.awt.MenuContainer: a headless component. It keeps its
// state (bounds, visibility, colours, font, cursor, listeners) and fires its listeners, but opens
// no window; its painting goes into an offscreen Skia image of its size.
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt.@event;
using java.awt.image;

namespace java.awt
{
	public partial interface MenuContainer
	{
		Font getFont();
	}

	public partial class Component : java.lang.Object, ImageObserver, MenuContainer, java.io.Serializable.__Interface
	{
		public const float CENTER_ALIGNMENT = 0.5f;

		internal Container parent;
		internal int x, y, width, height;
		internal bool visible = true, enabled = true;
		internal Color foreground, background;
		internal Font font;
		internal Cursor cursor;
		internal string name;
		internal Dimension prefSize;
		internal List<PopupMenu> popups;
		private readonly Dictionary<System.Type, List<object>> listeners = new Dictionary<System.Type, List<object>>();
		private Image offscreen;
		private bool painting;

		protected Component() { }
		protected Component(SerializationInfo info, StreamingContext context) { }

		public virtual object getTreeLock() => typeof(Component);

		// listeners, kept by the interface they were added as
		protected internal void addListener<T>(T l) where T : class
		{
			if (l == null) return;
			if (!listeners.TryGetValue(typeof(T), out var list)) listeners[typeof(T)] = list = new List<object>();
			list.Add(l);
		}
		protected internal T[] listenersOf<T>() where T : class
		{
			if (!listeners.TryGetValue(typeof(T), out var list)) return new T[0];
			return list.ConvertAll(o => (T)o).ToArray();
		}

		public virtual void addMouseListener(MouseListener l) => addListener(l);
		public virtual MouseListener[] getMouseListeners() => listenersOf<MouseListener>();
		public virtual void addMouseMotionListener(MouseMotionListener l) => addListener(l);
		public virtual void addKeyListener(KeyListener l) => addListener(l);
		public virtual void addComponentListener(ComponentListener l) => addListener(l);

		private java.beans.PropertyChangeSupport changeSupport;
		public virtual void addPropertyChangeListener(java.beans.PropertyChangeListener l) => (changeSupport ??= new java.beans.PropertyChangeSupport(this)).addPropertyChangeListener(l);
		public virtual void addPropertyChangeListener(string propertyName, java.beans.PropertyChangeListener l) => (changeSupport ??= new java.beans.PropertyChangeSupport(this)).addPropertyChangeListener(propertyName, l);
		protected internal virtual void firePropertyChange(string propertyName, object oldValue, object newValue) => changeSupport?.firePropertyChange(propertyName, oldValue, newValue);

		// events
		public void dispatchEvent(AWTEvent e) => processEvent(e);

		/// <summary>
		/// Only mouse, key and component events reach listeners here; Java's processEvent also
		/// delivers focus, mouse wheel, input method and hierarchy events, which this stub drops.
		/// </summary>
		protected internal virtual void processEvent(AWTEvent e)
		{
			if (e is MouseEvent me)
			{
				if (me.getID() == MouseEvent.MOUSE_MOVED || me.getID() == MouseEvent.MOUSE_DRAGGED) processMouseMotionEvent(me);
				else processMouseEvent(me);
			}
			else if (e is KeyEvent ke) processKeyEvent(ke);
			else if (e is ComponentEvent ce && !(e is WindowEvent)) processComponentEvent(ce);
		}

		protected internal virtual void processMouseEvent(MouseEvent e)
		{
			foreach (MouseListener l in listenersOf<MouseListener>())
			{
				switch (e.getID())
				{
					case MouseEvent.MOUSE_CLICKED: l.mouseClicked(e); break;
					case MouseEvent.MOUSE_PRESSED: l.mousePressed(e); break;
					case MouseEvent.MOUSE_RELEASED: l.mouseReleased(e); break;
					case MouseEvent.MOUSE_ENTERED: l.mouseEntered(e); break;
					case MouseEvent.MOUSE_EXITED: l.mouseExited(e); break;
				}
			}
		}

		protected internal virtual void processMouseMotionEvent(MouseEvent e)
		{
			foreach (MouseMotionListener l in listenersOf<MouseMotionListener>())
			{
				if (e.getID() == MouseEvent.MOUSE_DRAGGED) l.mouseDragged(e); else l.mouseMoved(e);
			}
		}

		protected internal virtual void processKeyEvent(KeyEvent e)
		{
			foreach (KeyListener l in listenersOf<KeyListener>())
			{
				switch (e.getID())
				{
					case KeyEvent.KEY_TYPED: l.keyTyped(e); break;
					case KeyEvent.KEY_PRESSED: l.keyPressed(e); break;
					case KeyEvent.KEY_RELEASED: l.keyReleased(e); break;
				}
			}
		}

		protected internal virtual void processComponentEvent(ComponentEvent e)
		{
			foreach (ComponentListener l in listenersOf<ComponentListener>())
			{
				switch (e.getID())
				{
					case ComponentEvent.COMPONENT_RESIZED: l.componentResized(e); break;
					case ComponentEvent.COMPONENT_MOVED: l.componentMoved(e); break;
					case ComponentEvent.COMPONENT_SHOWN: l.componentShown(e); break;
					case ComponentEvent.COMPONENT_HIDDEN: l.componentHidden(e); break;
				}
			}
		}

		// hierarchy
		public virtual Container getParent() => parent;
		public virtual string getName() => name;
		/// <summary>
		/// Java's setName also fires a "name" property change; this stub only stores the name.
		/// </summary>
		public virtual void setName(string name) { this.name = name; }
		public virtual Toolkit getToolkit() => Toolkit.getDefaultToolkit();
		/// <summary>
		/// An empty body, unlike Java, whose addNotify creates the native peer that makes the
		/// component displayable.
		/// </summary>
		public virtual void addNotify() { }
		public virtual void add(PopupMenu popup)
		{
			if (popup.parent is Component old) old.remove(popup);
			if (popups == null) popups = new List<PopupMenu>();
			popups.Add(popup);
			popup.parent = this;
		}
		public virtual void remove(MenuComponent popup)
		{
			if (popup is PopupMenu p && popups != null && popups.Remove(p)) p.parent = null;
		}

		// geometry
		public virtual int getX() => x;
		public virtual int getY() => y;
		public virtual int getWidth() => width;
		public virtual int getHeight() => height;
		public virtual Dimension getSize() => new Dimension(width, height);
		public virtual Rectangle getBounds() => new Rectangle(x, y, width, height);
		public virtual void setSize(int width, int height) => resize(width, height);
		public virtual void setSize(Dimension d) => setSize(d.width, d.height);
		public virtual void resize(int width, int height) => setBounds(x, y, width, height);
		public virtual void setLocation(int x, int y) => setBounds(x, y, width, height);
		public virtual void setBounds(int x, int y, int width, int height)
		{
			bool resized = this.width != width || this.height != height, moved = this.x != x || this.y != y;
			this.x = x; this.y = y; this.width = width; this.height = height;
			// These events go to processEvent at once, on the calling thread; Java posts them to
			// the event queue instead.
			if (resized) { invalidate(); processEvent(new ComponentEvent(this, ComponentEvent.COMPONENT_RESIZED)); }
			if (moved) processEvent(new ComponentEvent(this, ComponentEvent.COMPONENT_MOVED));
		}
		/// <summary>
		/// Sums the parent offsets even when the component is not showing, where Java throws
		/// IllegalComponentStateException.
		/// </summary>
		public virtual Point getLocationOnScreen()
		{
			int sx = x, sy = y;
			for (Container p = parent; p != null; p = p.parent) { sx += p.x; sy += p.y; }
			return new Point(sx, sy);
		}
		public virtual bool contains(int x, int y) => x >= 0 && y >= 0 && x < width && y < height;
		public virtual Dimension getPreferredSize() => prefSize != null ? new Dimension(prefSize) : getMinimumSize();
		public virtual void setPreferredSize(Dimension d) { prefSize = d; }
		public virtual bool isPreferredSizeSet() => prefSize != null;
		public virtual float getAlignmentX() => CENTER_ALIGNMENT;
		public virtual float getAlignmentY() => CENTER_ALIGNMENT;
		public virtual Dimension getMinimumSize() => new Dimension(width, height);

		// state
		public virtual bool isVisible() => visible;
		public virtual bool isShowing()
		{
			if (!visible) return false;
			return parent == null ? this is Window : parent.isShowing();
		}
		public virtual void setVisible(bool b)
		{
			if (visible == b) return;
			visible = b;
			if (parent != null) parent.invalidate();
			processEvent(new ComponentEvent(this, b ? ComponentEvent.COMPONENT_SHOWN : ComponentEvent.COMPONENT_HIDDEN));
		}
		public virtual void show() => setVisible(true);
		public virtual bool isEnabled() => enabled;
		public virtual void setEnabled(bool b) { enabled = b; }
		/// <summary>
		/// Always false, where Java returns true while the component owns the focus.
		/// </summary>
		public virtual bool hasFocus() => false;
		public virtual void invalidate() => parent?.invalidate();
		public virtual void validate() { }
		public virtual void doLayout() { }
		/// <summary>
		/// Java's setForeground, setBackground and setFont fire property changes; these setters
		/// fire none.
		/// </summary>
		public virtual void setForeground(Color c) { foreground = c; }
		public virtual Color getForeground() => foreground ?? parent?.getForeground();
		public virtual void setBackground(Color c) { background = c; }
		public virtual Color getBackground() => background ?? parent?.getBackground();
		public virtual void setFont(Font f) { font = f; invalidate(); }
		public virtual Font getFont() => font ?? parent?.getFont();
		public virtual FontMetrics getFontMetrics(Font f) => new FontMetrics(f);
		public virtual void setCursor(Cursor c) { cursor = c; }
		public virtual Cursor getCursor() => cursor ?? (parent != null ? parent.getCursor() : Cursor.getDefaultCursor());

		// images and painting
		public virtual Image createImage(int width, int height)
		{
			if (width <= 0 || height <= 0) return null;
			// Java returns null for a component that is not displayable; this stub gives an image
			// for any positive size.
			var img = new BufferedImage(width, height, BufferedImage.TYPE_INT_RGB);
			Graphics g = img.getGraphics();
			g.setColor(getBackground() ?? Color.white);
			g.fillRect(0, 0, width, height);
			g.dispose();
			img.owner = this;
			return img;
		}
		public virtual Image createImage(ImageProducer producer) => Toolkit.getDefaultToolkit().createImage(producer);
		public virtual bool prepareImage(Image img, ImageObserver observer) => img != null;
		public virtual bool imageUpdate(Image img, int infoflags, int x, int y, int w, int h)
		{
			if ((infoflags & (ImageObserver.ALLBITS | ImageObserver.FRAMEBITS)) != 0) repaint();
			return (infoflags & (ImageObserver.ALLBITS | ImageObserver.ABORT)) == 0;
		}

		/// <summary>The offscreen image that this component's painting goes to (the display this machine lacks).</summary>
		public virtual Image getOffscreenImage()
		{
			int w = System.Math.Max(1, width), h = System.Math.Max(1, height);
			if (offscreen == null || offscreen.getWidth(null) != w || offscreen.getHeight(null) != h)
			{
				offscreen = createImage(w, h);
			}
			return offscreen;
		}
		/// <summary>
		/// Java returns null while the component is not displayable; this stub always gives a
		/// context on the offscreen image.
		/// </summary>
		public virtual Graphics getGraphics() => getOffscreenImage().getGraphics();
		public virtual void paint(Graphics g) { }
		/// <summary>
		/// Java's Component.update only calls paint; this stub first fills with the background and
		/// sets the foreground colour.
		/// </summary>
		public virtual void update(Graphics g)
		{
			g.setColor(getBackground() ?? Color.white);
			g.fillRect(0, 0, width, height);
			g.setColor(getForeground() ?? Color.black);
			paint(g);
		}
		public virtual void print(Graphics g) => paint(g);
		/// <summary>Paints at once (there is no event queue to post to): update onto the offscreen image; a repaint asked for while painting is dropped.</summary>
		public virtual void repaint()
		{
			lock (getTreeLock())
			{
				if (painting) return;
				painting = true;
				Graphics g = getGraphics();
				try { update(g); }
				finally { g.dispose(); painting = false; }
			}
		}

		protected internal virtual string paramString() => (name ?? "") + "," + x + "," + y + "," + width + "x" + height + (visible ? "" : ",hidden") + (enabled ? "" : ",disabled");
		public override string toString() => GetType().FullName + "[" + paramString() + "]";
	}
}
