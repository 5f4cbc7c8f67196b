// Stand-in for javax.swing.JFrame, JDialog, JScrollPane, JViewport, JSplitPane (with
// javax.swing.plaf.SplitPaneUI, javax.swing.plaf.basic.BasicSplitPaneUI and BasicSplitPaneDivider),
// JProgressBar, JSpinner and SpinnerNumberModel: headless containers that lay out their children
// in their bounds, keep their values and fire their change and property events.
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.@event;

namespace javax.swing
{
	/// <summary>A top-level window of Swing: its one child is its content pane, which takes the children added to the frame; closing it hides it.</summary>
	public partial class JFrame : Frame
	{
		private Container contentPane;

		public JFrame() : this("") { }
		public JFrame(string title) : base(title) { setContentPane(new JPanel(new BorderLayout())); }
		protected JFrame(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual Container getContentPane() => contentPane;
		public virtual void setContentPane(Container content)
		{
			if (content == null) throw new java.lang.IllegalArgumentException("contentPane cannot be set to null.");
			if (contentPane != null) base.remove(contentPane);
			contentPane = content;
			// The content pane becomes the frame's own child under BorderLayout.CENTER; Swing puts
			// a JRootPane there instead, which holds the layered pane, the menu bar and the
			// content pane.
			base.addImpl(content, BorderLayout.CENTER, -1);
		}
		protected internal override void addImpl(Component comp, object constraints, int index)
		{
			if (contentPane == null) base.addImpl(comp, constraints, index);
			else contentPane.add(comp, constraints, index);
		}
		public override void remove(Component comp) { if (comp == contentPane) base.remove(comp); else contentPane.remove(comp); }
		public override void setLayout(LayoutManager manager) { if (contentPane == null) base.setLayout(manager); else contentPane.setLayout(manager); }
		protected internal override void processWindowEvent(WindowEvent e)
		{
			base.processWindowEvent(e);
			if (e.getID() == WindowEvent.WINDOW_CLOSING) setVisible(false);
		}
	}

	/// <summary>
	/// A Swing dialog, as JOptionPane makes it: its one child is its content pane; closing it hides
	/// it. Made visible while modal, an option pane's dialog is answered on standard input.
	/// </summary>
	public partial class JDialog : Dialog
	{
		private readonly Container contentPane = new JPanel(new BorderLayout());
		internal JOptionPane optionPane;

		public JDialog(Frame owner, string title, bool modal) : base(owner, title, modal) { base.addImpl(contentPane, BorderLayout.CENTER, -1); }
		public JDialog(Dialog owner, string title, bool modal) : base(owner, title, modal) { base.addImpl(contentPane, BorderLayout.CENTER, -1); }

		public virtual Container getContentPane() => contentPane;
		protected internal override void processWindowEvent(WindowEvent e)
		{
			base.processWindowEvent(e);
			if (e.getID() == WindowEvent.WINDOW_CLOSING) setVisible(false);
		}
		protected internal override void answer()
		{
			if (optionPane != null) optionPane.answer(this); else base.answer();
		}
	}

	/// <summary>What a headless modal dialog shows of its components, and how a typed line picks a choice.</summary>
	internal static class ModalText
	{
		internal static System.Collections.Generic.List<string> texts(object message)
		{
			var r = new System.Collections.Generic.List<string>();
			add(message, r);
			return r;
		}
		private static void add(object m, System.Collections.Generic.List<string> r)
		{
			switch (m)
			{
				case null: return;
				case object[] items: foreach (object o in items) add(o, r); return;
				case Component c when !c.isVisible(): return;
				case JLabel l: if (!string.IsNullOrEmpty(l.getText())) r.Add(l.getText()); return;
				case JPasswordField p: r.Add("[" + new string(p.getEchoChar(), p.getText().Length) + "]"); return;
				case javax.swing.text.JTextComponent t: r.Add("[" + t.getText() + "]"); return;
				case JToggleButton b: r.Add((b.isSelected() ? "[x] " : "[ ] ") + b.getText()); return;
				case AbstractButton b: r.Add("<" + b.getText() + ">"); return;
				case JComboBox cb: r.Add("<" + java.lang.String.valueOf(cb.getSelectedItem()) + ">"); return;
				case Label l: r.Add(l.getText()); return;
				case Container c: foreach (Component k in c.getComponents()) add(k, r); return;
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

	/// <summary>A view in a viewport, with the table header of a table view above it.</summary>
	public partial class JScrollPane : JComponent
	{
		protected internal JViewport viewport, columnHeader;

		public JScrollPane(Component view)
		{
			setLayout(null);
			viewport = new JViewport();
			base.addImpl(viewport, null, -1);
			if (view != null) setViewportView(view);
			opaque = true;
		}
		protected JScrollPane(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void setViewportView(Component view)
		{
			viewport.setView(view);
			if (view is JTable t && t.getTableHeader() != null) setColumnHeaderView(t.getTableHeader());
		}
		public virtual void setColumnHeaderView(Component view)
		{
			if (columnHeader == null) { columnHeader = new JViewport(); base.addImpl(columnHeader, null, -1); }
			columnHeader.setView(view);
			invalidate();
		}

		/// <summary>
		/// No scroll bars are made or placed here: the viewport takes the full inner width and the
		/// height below the column header, where Swing's JScrollPane also lays out its scroll bars
		/// by their display policies.
		/// </summary>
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
		public virtual Point getViewPosition() { Component v = getView(); return v == null ? new Point(0, 0) : new Point(-v.getX(), -v.getY()); }
		public virtual void setViewPosition(Point p)
		{
			Component v = getView();
			if (v == null) return;
			Dimension s = v.getSize();
			// Clamps the position to the view's extent, which Swing's JViewport.setViewPosition
			// does not do: for a view 500 wide in a viewport 200 wide, x 400 gives 300 and the
			// view sits at -300, and x -50 gives 0.
			int x = System.Math.Max(0, System.Math.Min(p.x, s.width - getWidth())), y = System.Math.Max(0, System.Math.Min(p.y, s.height - getHeight()));
			v.setLocation(-x, -y);
		}
		/// <summary>Scrolls the least that shows the rectangle (given in this viewport's space), once the view has its size.</summary>
		public override void scrollRectToVisible(Rectangle r)
		{
			validate();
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

	/// <summary>
	/// Two components side by side (or one over the other) with the divider between them; the divider
	/// is the split pane's first child, as the look and feel puts it there. Moving the divider fires
	/// the "dividerLocation" property change.
	/// </summary>
	public partial class JSplitPane : JComponent
	{
		public const int VERTICAL_SPLIT = 0, HORIZONTAL_SPLIT = 1;
		public const string LEFT = "left", RIGHT = "right", DIVIDER = "divider", DIVIDER_LOCATION_PROPERTY = "dividerLocation";
		protected internal int orientation, dividerSize = 10;
		protected internal Component leftComponent, rightComponent;
		private int dividerLocation = -1;
		private readonly javax.swing.plaf.basic.BasicSplitPaneUI ui;

		public JSplitPane(int newOrientation, Component newLeftComponent, Component newRightComponent)
		{
			if (newOrientation != HORIZONTAL_SPLIT && newOrientation != VERTICAL_SPLIT) throw new java.lang.IllegalArgumentException("cannot create JSplitPane, orientation must be one of JSplitPane.HORIZONTAL_SPLIT or JSplitPane.VERTICAL_SPLIT");
			setLayout(null);
			orientation = newOrientation;
			ui = new javax.swing.plaf.basic.BasicSplitPaneUI(this);
			base.addImpl(ui.getDivider(), DIVIDER, -1);
			if (newLeftComponent != null) add(newLeftComponent, LEFT);
			if (newRightComponent != null) add(newRightComponent, RIGHT);
		}
		protected JSplitPane(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual javax.swing.plaf.SplitPaneUI getUI() => ui;
		protected internal override void addImpl(Component comp, object constraints, int index)
		{
			if (constraints == null) constraints = leftComponent == null ? LEFT : rightComponent == null ? RIGHT : null;
			string where = constraints as string;
			// Only LEFT, RIGHT and DIVIDER are known here; Swing's JSplitPane also takes TOP and
			// BOTTOM, which throw IllegalArgumentException in this stub.
			if (where == LEFT)
			{
				if (leftComponent != null) remove(leftComponent);
				leftComponent = comp;
			}
			else if (where == RIGHT)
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

		public virtual int getDividerLocation() => dividerLocation;
		public virtual void setDividerLocation(int location)
		{
			int old = dividerLocation;
			dividerLocation = location;
			firePropertyChange(DIVIDER_LOCATION_PROPERTY, old, location);
			validate();
		}
		/// <summary>Puts the divider at a fraction of the split pane's current size (less the divider).</summary>
		public virtual void setDividerLocation(double proportionalLocation)
		{
			if (proportionalLocation < 0.0 || proportionalLocation > 1.0) throw new java.lang.IllegalArgumentException("proportional location must be between 0.0 and 1.0.");
			int size = orientation == VERTICAL_SPLIT ? getHeight() : getWidth();
			setDividerLocation((int)((size - dividerSize) * proportionalLocation));
		}

		/// <summary>Places the two sides and the divider; the first layout puts the divider after the left side's preferred size, and there it stays until it is moved.</summary>
		public override void doLayout()
		{
			bool vertical = orientation == VERTICAL_SPLIT;
			Insets i = getInsets();
			int size = (vertical ? getHeight() - i.top - i.bottom : getWidth() - i.left - i.right), across = vertical ? getWidth() - i.left - i.right : getHeight() - i.top - i.bottom;
			if (size <= 0) return;
			int loc = dividerLocation;
			if (loc < 0 && leftComponent != null) { Dimension p = leftComponent.getPreferredSize(); loc = vertical ? p.height : p.width; }
			loc = System.Math.Max(0, System.Math.Min(loc < 0 ? 0 : loc, size - dividerSize));
			if (dividerLocation < 0 && leftComponent != null) dividerLocation = loc;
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
		private int min, max, value;
		private bool stringPainted;
		private readonly Listeners<ChangeListener> listeners = new Listeners<ChangeListener>();

		/// <summary>
		/// The range is not checked: Swing's JProgressBar throws IllegalArgumentException when min
		/// is above max, while here, with min 10 and max 0, setValue keeps every value at 10.
		/// </summary>
		public JProgressBar(int min, int max) { this.min = min; this.max = max; value = min; }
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
		public virtual void setStringPainted(bool b) { stringPainted = b; }
		public virtual void addChangeListener(ChangeListener l) => listeners.add(l);
		protected internal virtual void fireStateChanged() { var e = new ChangeEvent(this); listeners.fire(l => l.stateChanged(e)); }
		public override Dimension getPreferredSize() => isPreferredSizeSet() ? base.getPreferredSize() : new Dimension(146, 12);
		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			g.setColor(Color.gray);
			g.drawRect(0, 0, getWidth() - 1, getHeight() - 1);
			g.setColor(new Color(99, 130, 191));
			g.fillRect(1, 1, (max == min ? 0 : (getWidth() - 2) * (value - min) / (max - min)), getHeight() - 2);
			if (!stringPainted) return;
			string percent = (max == min ? 0 : 100 * (value - min) / (max - min)) + "%";
			FontMetrics fm = g.getFontMetrics();
			g.setColor(Color.black);
			g.drawString(percent, (getWidth() - fm.stringWidth(percent)) / 2, (getHeight() - fm.getHeight()) / 2 + fm.getAscent());
		}
	}

	public partial interface SpinnerModel
	{
		object getValue();
		void setValue(object value);
		void addChangeListener(ChangeListener l);
		void removeChangeListener(ChangeListener l);
	}

	/// <summary>A number with bounds and a step.</summary>
	public partial class SpinnerNumberModel : java.lang.Object, SpinnerModel, java.io.Serializable.__Interface
	{
		private java.lang.Number value;
		internal readonly int minimum, maximum, stepSize;
		private readonly Listeners<ChangeListener> listeners = new Listeners<ChangeListener>();

		public SpinnerNumberModel(int value, int minimum, int maximum, int stepSize)
		{
			if (!(minimum <= value && value <= maximum)) throw new java.lang.IllegalArgumentException("(minimum <= value <= maximum) is false");
			this.value = java.lang.Integer.valueOf(value); this.minimum = minimum; this.maximum = maximum; this.stepSize = stepSize;
		}

		public virtual object getValue() => value;
		public virtual void setValue(object v)
		{
			if (!(v is java.lang.Number n)) throw new java.lang.IllegalArgumentException("illegal value");
			if (n.Equals(value)) return;
			value = n;
			fireStateChanged();
		}
		public virtual void addChangeListener(ChangeListener l) => listeners.add(l);
		public virtual void removeChangeListener(ChangeListener l) => listeners.remove(l);
		protected internal virtual void fireStateChanged() { var e = new ChangeEvent(this); listeners.fire(l => l.stateChanged(e)); }
	}

	/// <summary>A spinner paints its model's value; it tells its own listeners of the model's changes, with itself as the source.</summary>
	public partial class JSpinner : JComponent, ChangeListener
	{
		private SpinnerModel model;
		private readonly Listeners<ChangeListener> listeners = new Listeners<ChangeListener>();

		public JSpinner(SpinnerModel model) { setModel(model); }
		protected JSpinner(SerializationInfo info, StreamingContext context) : base(info, context) { }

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
		public virtual SpinnerModel getModel() => model;
		public virtual object getValue() => model.getValue();
		public virtual void setValue(object value) => model.setValue(value);
		public virtual void stateChanged(ChangeEvent e) { fireStateChanged(); repaint(); }
		public virtual void addChangeListener(ChangeListener l) => listeners.add(l);
		public virtual void removeChangeListener(ChangeListener l) => listeners.remove(l);
		protected internal virtual void fireStateChanged() { var e = new ChangeEvent(this); listeners.fire(l => l.stateChanged(e)); }
		public override Dimension getPreferredSize() => isPreferredSizeSet() ? base.getPreferredSize() : textSize(java.lang.String.valueOf(getValue()) + "000", null, 20, 6);
		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			g.setColor(getForeground() ?? Color.black);
			FontMetrics fm = g.getFontMetrics();
			g.drawString(java.lang.String.valueOf(getValue()), 3, (getHeight() - fm.getHeight()) / 2 + fm.getAscent());
		}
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
		internal BasicSplitPaneUI(javax.swing.JSplitPane splitPane) { this.splitPane = splitPane; divider = new BasicSplitPaneDivider(this); }
		public virtual BasicSplitPaneDivider getDivider() => divider;
	}

	/// <summary>The divider of a split pane: dragging it with the mouse moves the split pane's divider location.</summary>
	public partial class BasicSplitPaneDivider : Container
	{
		protected internal BasicSplitPaneUI splitPaneUI;
		private int pressedAt = -1;

		public BasicSplitPaneDivider(BasicSplitPaneUI ui) { splitPaneUI = ui; }

		protected internal override void processMouseEvent(MouseEvent e)
		{
			bool vertical = splitPaneUI.splitPane.orientation == javax.swing.JSplitPane.VERTICAL_SPLIT;
			if (e.getID() == MouseEvent.MOUSE_PRESSED) pressedAt = vertical ? e.getY() : e.getX();
			else if (e.getID() == MouseEvent.MOUSE_RELEASED && pressedAt >= 0) { drag(e, vertical); pressedAt = -1; }
			base.processMouseEvent(e);
		}
		protected internal override void processMouseMotionEvent(MouseEvent e)
		{
			if (e.getID() == MouseEvent.MOUSE_DRAGGED && pressedAt >= 0) drag(e, splitPaneUI.splitPane.orientation == javax.swing.JSplitPane.VERTICAL_SPLIT);
			base.processMouseMotionEvent(e);
		}
		private void drag(MouseEvent e, bool vertical)
		{
			int delta = (vertical ? e.getY() : e.getX()) - pressedAt;
			// A dragged location is not held between the two sides' minimum sizes, as Swing's
			// divider drag holds it; only doLayout keeps the drawn divider inside the pane, and
			// getDividerLocation returns the value as set.
			if (delta != 0) splitPaneUI.splitPane.setDividerLocation((vertical ? getY() : getX()) + delta);
		}
	}
}
