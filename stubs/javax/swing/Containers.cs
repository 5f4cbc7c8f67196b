// Stand-in for javax.swing.JFrame, JDialog, JRootPane, JScrollPane, JViewport, JScrollBar,
// JSplitPane (with javax.swing.plaf.basic.BasicSplitPaneUI and BasicSplitPaneDivider),
// JProgressBar, JSpinner and SpinnerNumberModel: headless containers that lay out their children
// in their bounds, keep their values and fire their change and property events.
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.@event;

namespace javax.swing
{
	/// <summary>The one child of a Swing window: the menu bar on top, the content pane under it.</summary>
	public partial class JRootPane : JComponent
	{
		internal Container contentPane;
		internal JMenuBar menuBar;

		public JRootPane() { contentPane = new JPanel(new BorderLayout()); base.addImpl(contentPane, null, -1); }
		public virtual Container getContentPane() => contentPane;
		public virtual void setContentPane(Container content)
		{
			if (content == null) throw new java.lang.IllegalArgumentException("contentPane cannot be set to null.");
			if (contentPane != null) remove(contentPane);
			contentPane = content;
			base.addImpl(content, null, -1);
		}
		public virtual JMenuBar getJMenuBar() => menuBar;
		public virtual void setJMenuBar(JMenuBar bar)
		{
			if (menuBar != null) remove(menuBar);
			menuBar = bar;
			if (bar != null) base.addImpl(bar, null, 0);
		}
		public override void doLayout()
		{
			Insets i = getInsets();
			int w = getWidth() - i.left - i.right, y = i.top;
			if (menuBar != null) { int h = menuBar.getPreferredSize().height; menuBar.setBounds(i.left, y, w, h); y += h; }
			contentPane.setBounds(i.left, y, w, getHeight() - y - i.bottom);
		}
		public override Dimension getPreferredSize()
		{
			Dimension c = contentPane.getPreferredSize();
			if (menuBar != null) { Dimension m = menuBar.getPreferredSize(); c = new Dimension(System.Math.Max(c.width, m.width), c.height + m.height); }
			return c;
		}
	}

	/// <summary>A top-level window of Swing: children go into its content pane; closing it does its default close operation.</summary>
	public partial class JFrame : Frame, WindowConstants
	{
		public const int EXIT_ON_CLOSE = 3;
		internal readonly JRootPane rootPane;
		private int defaultCloseOperation = WindowConstants.__Fields.HIDE_ON_CLOSE;

		public JFrame() : this("") { }
		public JFrame(string title) : base(title) { rootPane = new JRootPane(); base.addImpl(rootPane, BorderLayout.CENTER, -1); }
		protected JFrame(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual JRootPane getRootPane() => rootPane;
		public virtual Container getContentPane() => rootPane.getContentPane();
		public virtual void setContentPane(Container contentPane) => rootPane.setContentPane(contentPane);
		public virtual JMenuBar getJMenuBar() => rootPane.getJMenuBar();
		public virtual void setJMenuBar(JMenuBar menubar) => rootPane.setJMenuBar(menubar);
		public virtual int getDefaultCloseOperation() => defaultCloseOperation;
		public virtual void setDefaultCloseOperation(int operation) { defaultCloseOperation = operation; }
		protected internal override void addImpl(Component comp, object constraints, int index)
		{
			if (rootPane == null || comp == rootPane) base.addImpl(comp, constraints, index);
			else rootPane.getContentPane().add(comp, constraints, index);
		}
		public override void remove(Component comp) { if (comp == rootPane) base.remove(comp); else rootPane.getContentPane().remove(comp); }
		public override void setLayout(LayoutManager manager) { if (rootPane == null) base.setLayout(manager); else rootPane.getContentPane().setLayout(manager); }
		protected internal override void processWindowEvent(WindowEvent e)
		{
			base.processWindowEvent(e);
			if (e.getID() != WindowEvent.WINDOW_CLOSING) return;
			switch (defaultCloseOperation)
			{
				case WindowConstants.__Fields.HIDE_ON_CLOSE: setVisible(false); break;
				case WindowConstants.__Fields.DISPOSE_ON_CLOSE: dispose(); break;
				case EXIT_ON_CLOSE: java.lang.System.exit(0); break;
			}
		}
	}

	/// <summary>
	/// A Swing dialog. Made visible while modal, it is answered on standard input: an option pane's
	/// dialog asks for one of its options; any other lists its texts and buttons, and a line with a
	/// button's number or text clicks it, until the dialog is hidden; end of input closes it.
	/// </summary>
	public partial class JDialog : Dialog, WindowConstants
	{
		internal readonly JRootPane rootPane;
		private int defaultCloseOperation = WindowConstants.__Fields.HIDE_ON_CLOSE;
		internal JOptionPane optionPane;

		public JDialog() : this((Frame)null, "", false) { }
		public JDialog(Frame owner) : this(owner, "", false) { }
		public JDialog(Frame owner, bool modal) : this(owner, "", modal) { }
		public JDialog(Frame owner, string title) : this(owner, title, false) { }
		public JDialog(Frame owner, string title, bool modal) : base(owner, title, modal) { rootPane = new JRootPane(); base.addImpl(rootPane, BorderLayout.CENTER, -1); }
		public JDialog(Dialog owner, string title, bool modal) : base(owner, title, modal) { rootPane = new JRootPane(); base.addImpl(rootPane, BorderLayout.CENTER, -1); }
		protected JDialog(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual JRootPane getRootPane() => rootPane;
		public virtual Container getContentPane() => rootPane.getContentPane();
		public virtual void setContentPane(Container contentPane) => rootPane.setContentPane(contentPane);
		public virtual void setJMenuBar(JMenuBar menubar) => rootPane.setJMenuBar(menubar);
		public virtual int getDefaultCloseOperation() => defaultCloseOperation;
		public virtual void setDefaultCloseOperation(int operation) { defaultCloseOperation = operation; }
		protected internal override void addImpl(Component comp, object constraints, int index)
		{
			if (rootPane == null || comp == rootPane) base.addImpl(comp, constraints, index);
			else rootPane.getContentPane().add(comp, constraints, index);
		}
		public override void remove(Component comp) { if (comp == rootPane) base.remove(comp); else rootPane.getContentPane().remove(comp); }
		public override void setLayout(LayoutManager manager) { if (rootPane == null) base.setLayout(manager); else rootPane.getContentPane().setLayout(manager); }
		protected internal override void processWindowEvent(WindowEvent e)
		{
			base.processWindowEvent(e);
			if (e.getID() != WindowEvent.WINDOW_CLOSING) return;
			switch (defaultCloseOperation)
			{
				case WindowConstants.__Fields.HIDE_ON_CLOSE: setVisible(false); break;
				case WindowConstants.__Fields.DISPOSE_ON_CLOSE: dispose(); break;
			}
		}

		protected internal override void answer()
		{
			if (optionPane != null) { optionPane.answer(this); return; }
			while (isVisible())
			{
				var buttons = new System.Collections.Generic.List<AbstractButton>();
				var con = DialogConsole.output();
				con.WriteLine("[" + getTitle() + "]");
				foreach (string t in ModalText.texts(getContentPane(), buttons)) con.WriteLine(t);
				for (int i = 0; i < buttons.Count; i++) con.WriteLine("  " + (i + 1) + ") " + buttons[i].getText());
				con.Flush();
				string line = DialogConsole.readLine();
				if (line == null) { close(); if (isVisible()) setVisible(false); return; }
				int k = ModalText.choose(line, buttons.ConvertAll(b => (object)b.getText()));
				if (k >= 0) buttons[k].doClick();
			}
		}
	}

	/// <summary>What a headless modal dialog shows of its components, and how a typed line picks a choice.</summary>
	internal static class ModalText
	{
		internal static System.Collections.Generic.List<string> texts(object message, System.Collections.Generic.List<AbstractButton> buttons)
		{
			var r = new System.Collections.Generic.List<string>();
			add(message, r, buttons);
			return r;
		}
		private static void add(object m, System.Collections.Generic.List<string> r, System.Collections.Generic.List<AbstractButton> buttons)
		{
			switch (m)
			{
				case null: return;
				case object[] items: foreach (object o in items) add(o, r, buttons); return;
				case Component c when !c.isVisible(): return;
				case JLabel l: if (!string.IsNullOrEmpty(l.getText())) r.Add(l.getText()); return;
				case JPasswordField p: r.Add("[" + new string(p.getEchoChar(), p.getText().Length) + "]"); return;
				case javax.swing.text.JTextComponent t: r.Add("[" + t.getText() + "]"); return;
				case JToggleButton b: r.Add((b.isSelected() ? "[x] " : "[ ] ") + b.getText()); return;
				case AbstractButton b: if (buttons != null) buttons.Add(b); else r.Add("<" + b.getText() + ">"); return;
				case JComboBox cb: r.Add("<" + java.lang.String.valueOf(cb.getSelectedItem()) + ">"); return;
				case Label l: r.Add(l.getText()); return;
				case Container c: foreach (Component k in c.getComponents()) add(k, r, buttons); return;
				case Component _: return;
				case Icon _: return;
				default: foreach (string line in java.lang.String.valueOf(m).Split('\n')) r.Add(line); return;
			}
		}

		/// <summary>The index of the choice that a line names: its number from 1, or its text (case ignored); -1 if none.</summary>
		internal static int choose(string line, System.Collections.Generic.List<object> choices)
		{
			line = line.Trim();
			if (int.TryParse(line, out int n) && n >= 1 && n <= choices.Count) return n - 1;
			for (int i = 0; i < choices.Count; i++)
				if (string.Equals(java.lang.String.valueOf(choices[i]), line, System.StringComparison.OrdinalIgnoreCase)) return i;
			return -1;
		}
	}

	public partial class JScrollPane : JComponent, ScrollPaneConstants
	{
		protected internal JViewport viewport, columnHeader;
		protected internal JScrollBar verticalScrollBar, horizontalScrollBar;
		protected internal int verticalScrollBarPolicy, horizontalScrollBarPolicy;

		public JScrollPane() : this(null, ScrollPaneConstants.__Fields.VERTICAL_SCROLLBAR_AS_NEEDED, ScrollPaneConstants.__Fields.HORIZONTAL_SCROLLBAR_AS_NEEDED) { }
		public JScrollPane(Component view) : this(view, ScrollPaneConstants.__Fields.VERTICAL_SCROLLBAR_AS_NEEDED, ScrollPaneConstants.__Fields.HORIZONTAL_SCROLLBAR_AS_NEEDED) { }
		public JScrollPane(int vsbPolicy, int hsbPolicy) : this(null, vsbPolicy, hsbPolicy) { }
		public JScrollPane(Component view, int vsbPolicy, int hsbPolicy)
		{
			setLayout(null);
			verticalScrollBarPolicy = vsbPolicy; horizontalScrollBarPolicy = hsbPolicy;
			viewport = new JViewport();
			base.addImpl(viewport, null, -1);
			verticalScrollBar = new JScrollBar(this, JScrollBar.VERTICAL);
			horizontalScrollBar = new JScrollBar(this, JScrollBar.HORIZONTAL);
			if (view != null) setViewportView(view);
			opaque = true;
		}
		protected JScrollPane(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual JViewport getViewport() => viewport;
		public virtual void setViewportView(Component view)
		{
			viewport.setView(view);
			if (view is JTable t && t.getTableHeader() != null) setColumnHeaderView(t.getTableHeader());
		}
		public virtual JViewport getColumnHeader() => columnHeader;
		public virtual void setColumnHeaderView(Component view)
		{
			if (columnHeader == null) { columnHeader = new JViewport(); base.addImpl(columnHeader, null, -1); }
			columnHeader.setView(view);
			invalidate();
		}
		public virtual JScrollBar getVerticalScrollBar() => verticalScrollBar;
		public virtual JScrollBar getHorizontalScrollBar() => horizontalScrollBar;
		public virtual void setVerticalScrollBarPolicy(int policy) { verticalScrollBarPolicy = policy; }
		public virtual void setHorizontalScrollBarPolicy(int policy) { horizontalScrollBarPolicy = policy; }
		public virtual int getVerticalScrollBarPolicy() => verticalScrollBarPolicy;
		public virtual int getHorizontalScrollBarPolicy() => horizontalScrollBarPolicy;

		public override void doLayout()
		{
			Insets i = getInsets();
			int w = getWidth() - i.left - i.right, y = i.top;
			if (columnHeader != null && columnHeader.getView() != null)
			{
				int h = columnHeader.getView().getPreferredSize().height;
				columnHeader.setBounds(i.left, y, w, h);
				y += h;
			}
			viewport.setBounds(i.left, y, w, System.Math.Max(0, getHeight() - y - i.bottom));
		}
		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			Component v = viewport.getView();
			Dimension d = v == null ? new Dimension(0, 0) : v is JTable t ? t.getPreferredScrollableViewportSize() : v.getPreferredSize();
			int h = columnHeader?.getView() != null ? columnHeader.getView().getPreferredSize().height : 0;
			Insets i = getInsets();
			return new Dimension(d.width + i.left + i.right, d.height + h + i.top + i.bottom);
		}
	}

	/// <summary>The window onto a view bigger than itself: the view sits at minus the view position.</summary>
	public partial class JViewport : JComponent
	{
		public JViewport() { setLayout(null); }
		public virtual Component getView() => getComponentCount() > 0 ? getComponent(0) : null;
		public virtual void setView(Component view)
		{
			removeAll();
			if (view != null) base.addImpl(view, null, -1);
			invalidate();
		}
		public virtual Dimension getExtentSize() => getSize();
		public virtual Dimension getViewSize() { Component v = getView(); return v == null ? new Dimension(0, 0) : v.getSize(); }
		public virtual Point getViewPosition() { Component v = getView(); return v == null ? new Point(0, 0) : new Point(-v.getX(), -v.getY()); }
		public virtual void setViewPosition(Point p)
		{
			Component v = getView();
			if (v == null) return;
			Dimension s = v.getSize();
			int x = System.Math.Max(0, System.Math.Min(p.x, s.width - getWidth())), y = System.Math.Max(0, System.Math.Min(p.y, s.height - getHeight()));
			v.setLocation(-x, -y);
		}
		/// <summary>Scrolls the least that shows the rectangle (given in this viewport's space).</summary>
		public override void scrollRectToVisible(Rectangle r)
		{
			Point pos = getViewPosition();
			int dx = r.x < 0 ? r.x : r.x + r.width > getWidth() ? System.Math.Min(r.x, r.x + r.width - getWidth()) : 0;
			int dy = r.y < 0 ? r.y : r.y + r.height > getHeight() ? System.Math.Min(r.y, r.y + r.height - getHeight()) : 0;
			if (dx != 0 || dy != 0) setViewPosition(new Point(pos.x + dx, pos.y + dy));
		}
		public override void doLayout()
		{
			Component v = getView();
			if (v == null) return;
			Dimension pref = v.getPreferredSize();
			bool tracksWidth = v is JTable t ? t.getScrollableTracksViewportWidth() : v is JTextArea a && a.getLineWrap();
			int w = tracksWidth ? getWidth() : System.Math.Max(pref.width, getWidth());
			int h = v is JTable ? pref.height : System.Math.Max(pref.height, getHeight());
			Point pos = getViewPosition();
			v.setBounds(v.getX(), v.getY(), w, h);
			setViewPosition(pos);
		}
	}

	/// <summary>A scroll bar of a scroll pane: its value is the view position, its maximum the view size.</summary>
	public partial class JScrollBar : JComponent
	{
		public const int HORIZONTAL = 0, VERTICAL = 1;
		private readonly JScrollPane pane;
		private readonly int orientation;
		private int unitIncrement = 1, blockIncrement = 10;
		internal JScrollBar(JScrollPane pane, int orientation) { this.pane = pane; this.orientation = orientation; }
		public virtual int getOrientation() => orientation;
		public virtual int getValue() { Point p = pane.viewport.getViewPosition(); return orientation == VERTICAL ? p.y : p.x; }
		public virtual void setValue(int value)
		{
			Point p = pane.viewport.getViewPosition();
			pane.viewport.setViewPosition(orientation == VERTICAL ? new Point(p.x, value) : new Point(value, p.y));
		}
		public virtual int getMinimum() => 0;
		public virtual int getMaximum() { Dimension d = pane.viewport.getViewSize(); return orientation == VERTICAL ? d.height : d.width; }
		public virtual int getVisibleAmount() => orientation == VERTICAL ? pane.viewport.getHeight() : pane.viewport.getWidth();
		public virtual int getUnitIncrement() => unitIncrement;
		public virtual void setUnitIncrement(int unitIncrement) { this.unitIncrement = unitIncrement; }
		public virtual int getBlockIncrement() => blockIncrement;
		public virtual void setBlockIncrement(int blockIncrement) { this.blockIncrement = blockIncrement; }
	}

	/// <summary>
	/// Two components side by side (or one over the other) with the divider between them; the divider
	/// is the split pane's first child, as the look and feel puts it there. Moving the divider fires
	/// the "dividerLocation" property change.
	/// </summary>
	public partial class JSplitPane : JComponent
	{
		public const int VERTICAL_SPLIT = 0, HORIZONTAL_SPLIT = 1;
		public const string LEFT = "left", RIGHT = "right", TOP = "top", BOTTOM = "bottom", DIVIDER = "divider",
			DIVIDER_LOCATION_PROPERTY = "dividerLocation", ORIENTATION_PROPERTY = "orientation", RESIZE_WEIGHT_PROPERTY = "resizeWeight",
			ONE_TOUCH_EXPANDABLE_PROPERTY = "oneTouchExpandable", CONTINUOUS_LAYOUT_PROPERTY = "continuousLayout", DIVIDER_SIZE_PROPERTY = "dividerSize",
			LAST_DIVIDER_LOCATION_PROPERTY = "lastDividerLocation";
		protected internal int orientation, dividerSize = 10, lastDividerLocation;
		protected internal bool continuousLayout, oneTouchExpandable;
		protected internal Component leftComponent, rightComponent;
		private int dividerLocation = -1, laidOutSize = -1;
		private double resizeWeight;
		private readonly javax.swing.plaf.basic.BasicSplitPaneUI ui;

		public JSplitPane() : this(HORIZONTAL_SPLIT, false, new JButton("left button"), new JButton("right button")) { }
		public JSplitPane(int newOrientation) : this(newOrientation, false, null, null) { }
		public JSplitPane(int newOrientation, bool newContinuousLayout) : this(newOrientation, newContinuousLayout, null, null) { }
		public JSplitPane(int newOrientation, Component newLeftComponent, Component newRightComponent) : this(newOrientation, false, newLeftComponent, newRightComponent) { }
		public JSplitPane(int newOrientation, bool newContinuousLayout, Component newLeftComponent, Component newRightComponent)
		{
			if (newOrientation != HORIZONTAL_SPLIT && newOrientation != VERTICAL_SPLIT) throw new java.lang.IllegalArgumentException("cannot create JSplitPane, orientation must be one of JSplitPane.HORIZONTAL_SPLIT or JSplitPane.VERTICAL_SPLIT");
			setLayout(null);
			orientation = newOrientation;
			continuousLayout = newContinuousLayout;
			ui = new javax.swing.plaf.basic.BasicSplitPaneUI(this);
			base.addImpl(ui.getDivider(), DIVIDER, -1);
			if (newLeftComponent != null) setLeftComponent(newLeftComponent);
			if (newRightComponent != null) setRightComponent(newRightComponent);
		}
		protected JSplitPane(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual javax.swing.plaf.SplitPaneUI getUI() => ui;
		public virtual int getOrientation() => orientation;
		public virtual void setOrientation(int o) { int old = orientation; orientation = o; firePropertyChange(ORIENTATION_PROPERTY, old, o); revalidate(); }
		public virtual Component getLeftComponent() => leftComponent;
		public virtual Component getTopComponent() => leftComponent;
		public virtual Component getRightComponent() => rightComponent;
		public virtual Component getBottomComponent() => rightComponent;
		public virtual void setLeftComponent(Component comp) { if (comp == null) { if (leftComponent != null) remove(leftComponent); } else add(comp, LEFT); }
		public virtual void setTopComponent(Component comp) => setLeftComponent(comp);
		public virtual void setRightComponent(Component comp) { if (comp == null) { if (rightComponent != null) remove(rightComponent); } else add(comp, RIGHT); }
		public virtual void setBottomComponent(Component comp) => setRightComponent(comp);
		protected internal override void addImpl(Component comp, object constraints, int index)
		{
			if (constraints == null) constraints = leftComponent == null ? LEFT : rightComponent == null ? RIGHT : null;
			string where = constraints as string;
			if (where == LEFT || where == TOP)
			{
				if (leftComponent != null) remove(leftComponent);
				leftComponent = comp;
			}
			else if (where == RIGHT || where == BOTTOM)
			{
				if (rightComponent != null) remove(rightComponent);
				rightComponent = comp;
			}
			else if (where != DIVIDER) throw new java.lang.IllegalArgumentException("cannot add to layout: unknown constraint: " + constraints);
			base.addImpl(comp, constraints, index);
			revalidate();
		}
		public override void remove(Component comp)
		{
			if (comp == leftComponent) leftComponent = null; else if (comp == rightComponent) rightComponent = null;
			base.remove(comp);
		}
		public override void remove(int index)
		{
			Component comp = getComponent(index);
			if (comp == leftComponent) leftComponent = null; else if (comp == rightComponent) rightComponent = null;
			base.remove(index);
		}
		public override void removeAll()
		{
			leftComponent = rightComponent = null;
			while (getComponentCount() > 1) base.remove(getComponentCount() - 1);
		}

		public virtual int getDividerLocation() => dividerLocation;
		public virtual void setDividerLocation(int location)
		{
			int old = dividerLocation;
			dividerLocation = location;
			firePropertyChange(DIVIDER_LOCATION_PROPERTY, old, location);
			setLastDividerLocation(old);
			doLayout();
		}
		/// <summary>Puts the divider at a fraction of the split pane's current size (less the divider).</summary>
		public virtual void setDividerLocation(double proportionalLocation)
		{
			if (proportionalLocation < 0.0 || proportionalLocation > 1.0) throw new java.lang.IllegalArgumentException("proportional location must be between 0.0 and 1.0.");
			int size = orientation == VERTICAL_SPLIT ? getHeight() : getWidth();
			setDividerLocation((int)((size - dividerSize) * proportionalLocation));
		}
		public virtual int getLastDividerLocation() => lastDividerLocation;
		public virtual void setLastDividerLocation(int newLastLocation) { int old = lastDividerLocation; lastDividerLocation = newLastLocation; firePropertyChange(LAST_DIVIDER_LOCATION_PROPERTY, old, newLastLocation); }
		public virtual int getDividerSize() => dividerSize;
		public virtual void setDividerSize(int newSize) { int old = dividerSize; dividerSize = newSize; firePropertyChange(DIVIDER_SIZE_PROPERTY, old, newSize); revalidate(); }
		public virtual double getResizeWeight() => resizeWeight;
		public virtual void setResizeWeight(double value)
		{
			if (value < 0 || value > 1) throw new java.lang.IllegalArgumentException("JSplitPane weight must be between 0 and 1");
			resizeWeight = value;
		}
		public virtual bool isOneTouchExpandable() => oneTouchExpandable;
		public virtual void setOneTouchExpandable(bool b) { bool old = oneTouchExpandable; oneTouchExpandable = b; firePropertyChange(ONE_TOUCH_EXPANDABLE_PROPERTY, old, b); }
		public virtual bool isContinuousLayout() => continuousLayout;
		public virtual void setContinuousLayout(bool b) { bool old = continuousLayout; continuousLayout = b; firePropertyChange(CONTINUOUS_LAYOUT_PROPERTY, old, b); }
		public virtual void resetToPreferredSizes() { laidOutSize = -1; setDividerLocation(-1); }

		/// <summary>Places the two sides and the divider; a resize hands the change in size to the left side by the resize weight.</summary>
		public override void doLayout()
		{
			bool vertical = orientation == VERTICAL_SPLIT;
			Insets i = getInsets();
			int size = (vertical ? getHeight() - i.top - i.bottom : getWidth() - i.left - i.right), across = vertical ? getWidth() - i.left - i.right : getHeight() - i.top - i.bottom;
			if (size <= 0) return;
			if (dividerLocation >= 0 && laidOutSize > 0 && laidOutSize != size)
			{
				int moved = dividerLocation + (int)((size - laidOutSize) * resizeWeight);
				laidOutSize = size;
				setDividerLocation(moved);
				return;
			}
			laidOutSize = size;
			int loc = dividerLocation;
			if (loc < 0 && leftComponent != null) { Dimension p = leftComponent.getPreferredSize(); loc = vertical ? p.height : p.width; }
			loc = System.Math.Max(0, System.Math.Min(loc < 0 ? 0 : loc, size - dividerSize));
			Component divider = ui.getDivider();
			if (vertical)
			{
				leftComponent?.setBounds(i.left, i.top, across, loc);
				divider.setBounds(i.left, i.top + loc, across, dividerSize);
				rightComponent?.setBounds(i.left, i.top + loc + dividerSize, across, size - loc - dividerSize);
			}
			else
			{
				leftComponent?.setBounds(i.left, i.top, loc, across);
				divider.setBounds(i.left + loc, i.top, dividerSize, across);
				rightComponent?.setBounds(i.left + loc + dividerSize, i.top, size - loc - dividerSize, across);
			}
		}
		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			Dimension l = leftComponent?.getPreferredSize() ?? new Dimension(0, 0), r = rightComponent?.getPreferredSize() ?? new Dimension(0, 0);
			return orientation == VERTICAL_SPLIT ? new Dimension(System.Math.Max(l.width, r.width), l.height + r.height + dividerSize) : new Dimension(l.width + r.width + dividerSize, System.Math.Max(l.height, r.height));
		}
	}

	public partial class JProgressBar : JComponent, SwingConstants
	{
		private int min, max, value, orientation;
		private bool stringPainted, indeterminate;
		private string progressString;
		private readonly Listeners<ChangeListener> listeners = new Listeners<ChangeListener>();

		public JProgressBar() : this(SwingConstants.__Fields.HORIZONTAL, 0, 100) { }
		public JProgressBar(int orient) : this(orient, 0, 100) { }
		public JProgressBar(int min, int max) : this(SwingConstants.__Fields.HORIZONTAL, min, max) { }
		public JProgressBar(int orient, int min, int max) { orientation = orient; this.min = min; this.max = max; value = min; }
		protected JProgressBar(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual int getValue() => value;
		/// <summary>Sets the value, kept between the minimum and the maximum; a change fires the change listeners.</summary>
		public virtual void setValue(int n)
		{
			int v = System.Math.Max(min, System.Math.Min(n, max));
			lock (this) { if (v == value) return; value = v; }
			fireStateChanged();
			repaint();
		}
		public virtual int getMinimum() => min;
		public virtual void setMinimum(int n) { min = n; if (max < n) max = n; if (value < n) setValue(n); }
		public virtual int getMaximum() => max;
		public virtual void setMaximum(int n) { max = n; if (min > n) min = n; if (value > n) setValue(n); }
		public virtual double getPercentComplete() => max == min ? 0 : (double)(value - min) / (max - min);
		public virtual int getOrientation() => orientation;
		public virtual bool isStringPainted() => stringPainted;
		public virtual void setStringPainted(bool b) { stringPainted = b; }
		public virtual string getString() => progressString ?? (int)(getPercentComplete() * 100) + "%";
		public virtual void setString(string s) { progressString = s; }
		public virtual bool isIndeterminate() => indeterminate;
		public virtual void setIndeterminate(bool b) { indeterminate = b; }
		public virtual void addChangeListener(ChangeListener l) => listeners.add(l);
		public virtual void removeChangeListener(ChangeListener l) => listeners.remove(l);
		public virtual ChangeListener[] getChangeListeners() => listeners.toArray();
		protected internal virtual void fireStateChanged() { var e = new ChangeEvent(this); listeners.fire(l => l.stateChanged(e)); }
		public override Dimension getPreferredSize() => isPreferredSizeSet() ? base.getPreferredSize() : orientation == SwingConstants.__Fields.HORIZONTAL ? new Dimension(146, 12) : new Dimension(12, 146);
		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			g.setColor(Color.gray);
			g.drawRect(0, 0, getWidth() - 1, getHeight() - 1);
			g.setColor(new Color(99, 130, 191));
			g.fillRect(1, 1, (int)((getWidth() - 2) * getPercentComplete()), getHeight() - 2);
		}
	}

	public partial interface SpinnerModel
	{
		object getValue();
		void setValue(object value);
		object getNextValue();
		object getPreviousValue();
		void addChangeListener(ChangeListener l);
		void removeChangeListener(ChangeListener l);
	}

	/// <summary>A number with bounds and a step; the value is an Integer or a Double as it was given.</summary>
	public partial class SpinnerNumberModel : java.lang.Object, SpinnerModel, java.io.Serializable.__Interface
	{
		private java.lang.Number value, stepSize;
		private object minimum, maximum;
		private readonly Listeners<ChangeListener> listeners = new Listeners<ChangeListener>();

		public SpinnerNumberModel() : this(java.lang.Integer.valueOf(0), null, null, java.lang.Integer.valueOf(1)) { }
		public SpinnerNumberModel(int value, int minimum, int maximum, int stepSize) : this(java.lang.Integer.valueOf(value), java.lang.Integer.valueOf(minimum), java.lang.Integer.valueOf(maximum), java.lang.Integer.valueOf(stepSize)) { }
		public SpinnerNumberModel(double value, double minimum, double maximum, double stepSize) : this(java.lang.Double.valueOf(value), java.lang.Double.valueOf(minimum), java.lang.Double.valueOf(maximum), java.lang.Double.valueOf(stepSize)) { }
		public SpinnerNumberModel(java.lang.Number value, object minimum, object maximum, java.lang.Number stepSize)
		{
			if (value == null || stepSize == null) throw new java.lang.IllegalArgumentException("value and stepSize must be non-null");
			if (!(below(minimum, value) && below(value, maximum))) throw new java.lang.IllegalArgumentException("(minimum <= value <= maximum) is false");
			this.value = value; this.minimum = minimum; this.maximum = maximum; this.stepSize = stepSize;
		}

		private static bool below(object a, object b) => a == null || b == null || ((java.lang.Number)a).doubleValue() <= ((java.lang.Number)b).doubleValue();
		public virtual object getValue() => value;
		public virtual java.lang.Number getNumber() => value;
		public virtual void setValue(object v)
		{
			if (!(v is java.lang.Number n)) throw new java.lang.IllegalArgumentException("illegal value");
			if (n.Equals(value)) return;
			value = n;
			fireStateChanged();
		}
		public virtual object getMinimum() => minimum;
		public virtual void setMinimum(object minimum) { this.minimum = minimum; fireStateChanged(); }
		public virtual object getMaximum() => maximum;
		public virtual void setMaximum(object maximum) { this.maximum = maximum; fireStateChanged(); }
		public virtual java.lang.Number getStepSize() => stepSize;
		public virtual void setStepSize(java.lang.Number stepSize) { this.stepSize = stepSize; fireStateChanged(); }
		public virtual object getNextValue() => incr(+1);
		public virtual object getPreviousValue() => incr(-1);
		/// <summary>The value one step up or down, of the value's own kind; null past a bound.</summary>
		private object incr(int dir)
		{
			java.lang.Number next;
			if (value is java.lang.Double || value is java.lang.Float) next = java.lang.Double.valueOf(value.doubleValue() + stepSize.doubleValue() * dir);
			else if (value is java.lang.Long) next = java.lang.Long.valueOf(value.longValue() + stepSize.longValue() * dir);
			else next = java.lang.Integer.valueOf(value.intValue() + stepSize.intValue() * dir);
			return below(minimum, next) && below(next, maximum) ? next : null;
		}
		public virtual void addChangeListener(ChangeListener l) => listeners.add(l);
		public virtual void removeChangeListener(ChangeListener l) => listeners.remove(l);
		protected internal virtual void fireStateChanged() { var e = new ChangeEvent(this); listeners.fire(l => l.stateChanged(e)); }
	}

	/// <summary>A spinner shows its model's value; it tells its own listeners of the model's changes, with itself as the source.</summary>
	public partial class JSpinner : JComponent, ChangeListener
	{
		private SpinnerModel model;
		private readonly Listeners<ChangeListener> listeners = new Listeners<ChangeListener>();

		public JSpinner() : this(new SpinnerNumberModel()) { }
		public JSpinner(SpinnerModel model) { setModel(model); }
		protected JSpinner(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual SpinnerModel getModel() => model;
		public virtual void setModel(SpinnerModel model)
		{
			if (model == null) throw new java.lang.IllegalArgumentException("null model");
			if (model == this.model) return;
			SpinnerModel old = this.model;
			old?.removeChangeListener(this);
			this.model = model;
			model.addChangeListener(this);
			firePropertyChange("model", old, model);
			if (old != null) fireStateChanged();
		}
		public virtual object getValue() => model.getValue();
		public virtual void setValue(object value) => model.setValue(value);
		public virtual object getNextValue() => model.getNextValue();
		public virtual object getPreviousValue() => model.getPreviousValue();
		public virtual void stateChanged(ChangeEvent e) => fireStateChanged();
		public virtual void addChangeListener(ChangeListener l) => listeners.add(l);
		public virtual void removeChangeListener(ChangeListener l) => listeners.remove(l);
		protected internal virtual void fireStateChanged() { var e = new ChangeEvent(this); listeners.fire(l => l.stateChanged(e)); }
		public override Dimension getPreferredSize() => isPreferredSizeSet() ? base.getPreferredSize() : textSize(java.lang.String.valueOf(getValue()) + "000", null, 20, 6);
	}
}

namespace javax.swing.plaf
{
	/// <summary>The look and feel's part of a split pane.</summary>
	public abstract partial class SplitPaneUI : java.lang.Object { }
}

namespace javax.swing.plaf.basic
{
	public partial class BasicSplitPaneUI : javax.swing.plaf.SplitPaneUI
	{
		protected internal javax.swing.JSplitPane splitPane;
		protected internal BasicSplitPaneDivider divider;
		public BasicSplitPaneUI() { }
		internal BasicSplitPaneUI(javax.swing.JSplitPane splitPane) { this.splitPane = splitPane; divider = new BasicSplitPaneDivider(this); }
		public virtual BasicSplitPaneDivider getDivider() => divider;
		public virtual javax.swing.JSplitPane getSplitPane() => splitPane;
	}

	/// <summary>The divider of a split pane: dragging it with the mouse moves the split pane's divider location.</summary>
	public partial class BasicSplitPaneDivider : Container
	{
		protected internal BasicSplitPaneUI splitPaneUI;
		private int pressedAt = -1;

		public BasicSplitPaneDivider(BasicSplitPaneUI ui) { splitPaneUI = ui; }
		public virtual BasicSplitPaneUI getBasicSplitPaneUI() => splitPaneUI;
		public virtual int getDividerSize() => splitPaneUI.splitPane.getDividerSize();
		public virtual void setDividerSize(int newSize) => splitPaneUI.splitPane.setDividerSize(newSize);

		protected internal override void processMouseEvent(MouseEvent e)
		{
			bool vertical = splitPaneUI.splitPane.getOrientation() == javax.swing.JSplitPane.VERTICAL_SPLIT;
			if (e.getID() == MouseEvent.MOUSE_PRESSED) pressedAt = vertical ? e.getY() : e.getX();
			else if (e.getID() == MouseEvent.MOUSE_RELEASED && pressedAt >= 0) { drag(e, vertical); pressedAt = -1; }
			base.processMouseEvent(e);
		}
		protected internal override void processMouseMotionEvent(MouseEvent e)
		{
			if (e.getID() == MouseEvent.MOUSE_DRAGGED && pressedAt >= 0) drag(e, splitPaneUI.splitPane.getOrientation() == javax.swing.JSplitPane.VERTICAL_SPLIT);
			base.processMouseMotionEvent(e);
		}
		private void drag(MouseEvent e, bool vertical)
		{
			int delta = (vertical ? e.getY() : e.getX()) - pressedAt;
			if (delta != 0) splitPaneUI.splitPane.setDividerLocation((vertical ? getY() : getX()) + delta);
		}
	}
}
