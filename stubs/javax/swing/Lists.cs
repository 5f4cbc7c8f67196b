// Stand-in for javax.swing.ListModel, DefaultListModel, ListSelectionModel,
// DefaultListSelectionModel, JList, ComboBoxModel, DefaultComboBoxModel and JComboBox: headless
// lists that keep their elements and selection and fire selection, item and action events.
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.@event;

namespace javax.swing
{
	public partial interface ListModel
	{
		int getSize();
		object getElementAt(int index);
	}

	public partial class DefaultListModel : java.lang.Object, ListModel, java.io.Serializable.__Interface
	{
		private readonly List<object> items = new List<object>();
		public virtual int getSize() => items.Count;
		public virtual object getElementAt(int index) => items[index];
		public virtual int size() => items.Count;
		public virtual bool isEmpty() => items.Count == 0;
		public virtual object get(int index) => items[index];
		public virtual object elementAt(int index) => items[index];
		public virtual void addElement(object element) => items.Add(element);
		public virtual void add(int index, object element) => items.Insert(index, element);
		public virtual void insertElementAt(object element, int index) => items.Insert(index, element);
		public virtual object set(int index, object element) { object old = items[index]; items[index] = element; return old; }
		public virtual void setElementAt(object element, int index) => items[index] = element;
		public virtual object remove(int index) { object old = items[index]; items.RemoveAt(index); return old; }
		public virtual void removeElementAt(int index) => items.RemoveAt(index);
		public virtual bool removeElement(object obj) { int i = indexOf(obj); if (i < 0) return false; items.RemoveAt(i); return true; }
		public virtual void removeAllElements() => items.Clear();
		public virtual void clear() => items.Clear();
		public virtual bool contains(object elem) => indexOf(elem) >= 0;
		public virtual int indexOf(object elem) => items.FindIndex(o => Listeners<object>.eq(o, elem));
		public virtual object[] toArray() => items.ToArray();
		public override string toString() => "[" + string.Join(", ", items.ConvertAll(o => o == null ? "null" : java.lang.Object.instancehelper_toString(o))) + "]";
	}

	public partial interface ListSelectionModel
	{
		public static class __Fields { public const int SINGLE_SELECTION = 0, SINGLE_INTERVAL_SELECTION = 1, MULTIPLE_INTERVAL_SELECTION = 2; }
		void setSelectionInterval(int index0, int index1);
		void addSelectionInterval(int index0, int index1);
		void removeSelectionInterval(int index0, int index1);
		int getMinSelectionIndex();
		int getMaxSelectionIndex();
		bool isSelectedIndex(int index);
		int getAnchorSelectionIndex();
		int getLeadSelectionIndex();
		void clearSelection();
		bool isSelectionEmpty();
		void insertIndexInterval(int index, int length, bool before);
		void removeIndexInterval(int index0, int index1);
		void setValueIsAdjusting(bool valueIsAdjusting);
		bool getValueIsAdjusting();
		void setSelectionMode(int selectionMode);
		int getSelectionMode();
		void addListSelectionListener(ListSelectionListener x);
		void removeListSelectionListener(ListSelectionListener x);
	}

	/// <summary>The selected indices as a set; every change fires one event over the range of indices that changed.</summary>
	public partial class DefaultListSelectionModel : java.lang.Object, ListSelectionModel, java.io.Serializable.__Interface
	{
		private SortedSet<int> selected = new SortedSet<int>();
		private int selectionMode = ListSelectionModel.__Fields.MULTIPLE_INTERVAL_SELECTION;
		private int anchor = -1, lead = -1;
		private bool isAdjusting;
		private readonly Listeners<ListSelectionListener> listeners = new Listeners<ListSelectionListener>();

		public DefaultListSelectionModel() { }
		protected DefaultListSelectionModel(SerializationInfo info, StreamingContext context) { }

		public virtual int getSelectionMode() => selectionMode;
		public virtual void setSelectionMode(int selectionMode)
		{
			if (selectionMode < 0 || selectionMode > 2) throw new java.lang.IllegalArgumentException("invalid selectionMode");
			this.selectionMode = selectionMode;
		}
		public virtual void addListSelectionListener(ListSelectionListener l) => listeners.add(l);
		public virtual void removeListSelectionListener(ListSelectionListener l) => listeners.remove(l);
		public virtual ListSelectionListener[] getListSelectionListeners() => listeners.toArray();
		public virtual void setValueIsAdjusting(bool b) { if (isAdjusting == b) return; isAdjusting = b; if (!b && !isSelectionEmpty()) fireValueChanged(getMinSelectionIndex(), getMaxSelectionIndex(), false); }
		public virtual bool getValueIsAdjusting() => isAdjusting;
		public virtual int getMinSelectionIndex() => selected.Count == 0 ? -1 : selected.Min;
		public virtual int getMaxSelectionIndex() => selected.Count == 0 ? -1 : selected.Max;
		public virtual bool isSelectedIndex(int index) => selected.Contains(index);
		public virtual bool isSelectionEmpty() => selected.Count == 0;
		public virtual int getAnchorSelectionIndex() => anchor;
		public virtual int getLeadSelectionIndex() => lead;
		public virtual void setAnchorSelectionIndex(int index) { anchor = index; }
		public virtual void setLeadSelectionIndex(int index) { lead = index; }

		public virtual void clearSelection() => change(new SortedSet<int>(), anchor, lead);
		public virtual void setSelectionInterval(int index0, int index1)
		{
			if (index0 == -1 || index1 == -1) return;
			if (selectionMode == ListSelectionModel.__Fields.SINGLE_SELECTION) index0 = index1;
			change(range(index0, index1), index0, index1);
		}
		public virtual void addSelectionInterval(int index0, int index1)
		{
			if (index0 == -1 || index1 == -1) return;
			int lo = System.Math.Min(index0, index1), hi = System.Math.Max(index0, index1);
			if (selectionMode == ListSelectionModel.__Fields.SINGLE_SELECTION
				|| (selectionMode == ListSelectionModel.__Fields.SINGLE_INTERVAL_SELECTION && selected.Count > 0 && (hi < selected.Min - 1 || lo > selected.Max + 1)))
			{
				setSelectionInterval(index0, index1);
				return;
			}
			var next = new SortedSet<int>(selected);
			next.UnionWith(range(index0, index1));
			change(next, index0, index1);
		}
		public virtual void removeSelectionInterval(int index0, int index1)
		{
			if (index0 == -1 || index1 == -1) return;
			var next = new SortedSet<int>(selected);
			next.ExceptWith(range(index0, index1));
			change(next, index0, index1);
		}
		/// <summary>Makes room for rows inserted into the list: selected indices at or after the place move down.</summary>
		public virtual void insertIndexInterval(int index, int length, bool before)
		{
			int at = before ? index : index + 1;
			bool fill = isSelectedIndex(index);
			var next = new SortedSet<int>();
			foreach (int i in selected) next.Add(i >= at ? i + length : i);
			if (fill) for (int i = at; i < at + length; i++) next.Add(i);
			change(next, anchor >= at ? anchor + length : anchor, lead >= at ? lead + length : lead);
		}
		/// <summary>Closes up after rows removed from the list.</summary>
		public virtual void removeIndexInterval(int index0, int index1)
		{
			int lo = System.Math.Min(index0, index1), hi = System.Math.Max(index0, index1), n = hi - lo + 1;
			var next = new SortedSet<int>();
			foreach (int i in selected) if (i < lo) next.Add(i); else if (i > hi) next.Add(i - n);
			change(next, anchor > hi ? anchor - n : anchor >= lo ? lo - 1 : anchor, lead > hi ? lead - n : lead >= lo ? lo - 1 : lead);
		}

		private static SortedSet<int> range(int a, int b)
		{
			var s = new SortedSet<int>();
			for (int i = System.Math.Min(a, b); i <= System.Math.Max(a, b); i++) s.Add(i);
			return s;
		}
		private void change(SortedSet<int> next, int newAnchor, int newLead)
		{
			var diff = new SortedSet<int>(selected);
			diff.SymmetricExceptWith(next);
			if (lead != newLead) { if (lead >= 0) diff.Add(lead); if (newLead >= 0) diff.Add(newLead); }
			selected = next; anchor = newAnchor; lead = newLead;
			if (diff.Count > 0) fireValueChanged(diff.Min, diff.Max, isAdjusting);
		}
		protected internal virtual void fireValueChanged(int firstIndex, int lastIndex, bool isAdjusting)
		{
			var e = new ListSelectionEvent(this, firstIndex, lastIndex, isAdjusting);
			listeners.fire(l => l.valueChanged(e));
		}
		public override string toString() => GetType().FullName + " [" + string.Join(", ", selected) + "]";
	}

	/// <summary>A list: its rows are the model's elements, one font line each; a mouse press selects the row under it.</summary>
	public partial class JList : JComponent, ListSelectionListener
	{
		public const int VERTICAL = 0, VERTICAL_WRAP = 1, HORIZONTAL_WRAP = 2;
		private ListModel dataModel;
		private ListSelectionModel selectionModel;
		private int visibleRowCount = 8, fixedCellHeight = -1, fixedCellWidth = -1;
		private readonly Listeners<ListSelectionListener> listeners = new Listeners<ListSelectionListener>();

		public JList() : this(new DefaultListModel()) { }
		public JList(object[] listData) : this(modelOf(listData)) { }
		public JList(java.util.Vector listData) : this(modelOf(listData.toArray())) { }
		public JList(ListModel dataModel)
		{
			if (dataModel == null) throw new java.lang.IllegalArgumentException("dataModel must be non null");
			this.dataModel = dataModel;
			setSelectionModel(new DefaultListSelectionModel());
			opaque = true;
		}
		protected JList(SerializationInfo info, StreamingContext context) : base(info, context) { }
		private static ListModel modelOf(object[] data) { var m = new DefaultListModel(); foreach (object o in data) m.addElement(o); return m; }

		public virtual ListModel getModel() => dataModel;
		public virtual void setModel(ListModel model)
		{
			if (model == null) throw new java.lang.IllegalArgumentException("model must be non null");
			ListModel old = dataModel;
			dataModel = model;
			firePropertyChange("model", old, model);
			clearSelection();
			invalidate();
		}
		public virtual void setListData(object[] listData) => setModel(modelOf(listData));
		public virtual ListSelectionModel getSelectionModel() => selectionModel;
		public virtual void setSelectionModel(ListSelectionModel model)
		{
			if (model == null) throw new java.lang.IllegalArgumentException("selectionModel must be non null");
			selectionModel?.removeListSelectionListener(this);
			selectionModel = model;
			model.addListSelectionListener(this);
		}
		/// <summary>Hands the selection model's events on to the list's own listeners, with the list as their source.</summary>
		public virtual void valueChanged(ListSelectionEvent e)
		{
			var le = new ListSelectionEvent(this, e.getFirstIndex(), e.getLastIndex(), e.getValueIsAdjusting());
			listeners.fire(l => l.valueChanged(le));
		}
		public virtual void addListSelectionListener(ListSelectionListener l) => listeners.add(l);
		public virtual void removeListSelectionListener(ListSelectionListener l) => listeners.remove(l);
		public virtual ListSelectionListener[] getListSelectionListeners() => listeners.toArray();

		public virtual void setSelectionMode(int mode) => selectionModel.setSelectionMode(mode);
		public virtual int getSelectionMode() => selectionModel.getSelectionMode();
		public virtual int getSelectedIndex() => selectionModel.getMinSelectionIndex();
		public virtual void setSelectedIndex(int index)
		{
			if (index >= dataModel.getSize()) return;
			selectionModel.setSelectionInterval(index, index);
		}
		public virtual int[] getSelectedIndices()
		{
			var r = new List<int>();
			int min = selectionModel.getMinSelectionIndex(), max = selectionModel.getMaxSelectionIndex();
			if (min >= 0) for (int i = min; i <= max; i++) if (selectionModel.isSelectedIndex(i)) r.Add(i);
			return r.ToArray();
		}
		public virtual void setSelectedIndices(int[] indices)
		{
			selectionModel.clearSelection();
			int size = dataModel.getSize();
			foreach (int i in indices) if (i < size) selectionModel.addSelectionInterval(i, i);
		}
		public virtual object getSelectedValue() { int i = getSelectedIndex(); return i < 0 || i >= dataModel.getSize() ? null : dataModel.getElementAt(i); }
		public virtual object[] getSelectedValues() => System.Array.ConvertAll(getSelectedIndices(), i => dataModel.getElementAt(i));
		public virtual void setSelectedValue(object value, bool shouldScroll)
		{
			for (int i = 0; i < dataModel.getSize(); i++)
				if (Listeners<object>.eq(dataModel.getElementAt(i), value)) { setSelectedIndex(i); if (shouldScroll) ensureIndexIsVisible(i); return; }
			clearSelection();
		}
		public virtual void addSelectionInterval(int anchor, int lead) => selectionModel.addSelectionInterval(anchor, lead);
		public virtual void setSelectionInterval(int anchor, int lead) => selectionModel.setSelectionInterval(anchor, lead);
		public virtual void removeSelectionInterval(int index0, int index1) => selectionModel.removeSelectionInterval(index0, index1);
		public virtual void clearSelection() => selectionModel.clearSelection();
		public virtual bool isSelectedIndex(int index) => selectionModel.isSelectedIndex(index);
		public virtual bool isSelectionEmpty() => selectionModel.isSelectionEmpty();
		public virtual int getMinSelectionIndex() => selectionModel.getMinSelectionIndex();
		public virtual int getMaxSelectionIndex() => selectionModel.getMaxSelectionIndex();
		public virtual int getAnchorSelectionIndex() => selectionModel.getAnchorSelectionIndex();
		public virtual int getLeadSelectionIndex() => selectionModel.getLeadSelectionIndex();
		public virtual void setValueIsAdjusting(bool b) => selectionModel.setValueIsAdjusting(b);

		public virtual int getVisibleRowCount() => visibleRowCount;
		public virtual void setVisibleRowCount(int count) { visibleRowCount = System.Math.Max(0, count); invalidate(); }
		public virtual int getFixedCellHeight() => fixedCellHeight;
		public virtual void setFixedCellHeight(int height) { fixedCellHeight = height; invalidate(); }
		public virtual void setFixedCellWidth(int width) { fixedCellWidth = width; invalidate(); }
		private int rowHeight() => fixedCellHeight > 0 ? fixedCellHeight : getFontMetrics(getFont() ?? Font.DEFAULT).getHeight();
		public virtual Rectangle getCellBounds(int index0, int index1)
		{
			int lo = System.Math.Min(index0, index1), hi = System.Math.Max(index0, index1);
			if (lo < 0 || hi >= dataModel.getSize()) return null;
			int h = rowHeight();
			return new Rectangle(0, lo * h, getWidth(), (hi - lo + 1) * h);
		}
		public virtual Point indexToLocation(int index) => index < 0 || index >= dataModel.getSize() ? null : new Point(0, index * rowHeight());
		public virtual int locationToIndex(Point location)
		{
			int n = dataModel.getSize();
			if (n == 0) return -1;
			return System.Math.Clamp(location.y / rowHeight(), 0, n - 1);
		}
		public virtual void ensureIndexIsVisible(int index)
		{
			Rectangle r = getCellBounds(index, index);
			if (r != null) scrollRectToVisible(r);
		}
		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			FontMetrics fm = getFontMetrics(getFont() ?? Font.DEFAULT);
			int w = fixedCellWidth;
			if (w < 0) for (int i = 0; i < dataModel.getSize(); i++) w = System.Math.Max(w, fm.stringWidth(java.lang.String.valueOf(dataModel.getElementAt(i))) + 4);
			return new Dimension(System.Math.Max(w, 0), dataModel.getSize() * rowHeight());
		}

		/// <summary>A press selects the row under the mouse (Ctrl adds or removes it, Shift extends from the anchor), as the look and feel does, before the listeners hear of it.</summary>
		protected internal override void processMouseEvent(MouseEvent e)
		{
			if (e.getID() == MouseEvent.MOUSE_PRESSED && isEnabled())
			{
				int index = locationToIndex(e.getPoint());
				if (index >= 0)
				{
					if (e.isControlDown()) { if (isSelectedIndex(index)) removeSelectionInterval(index, index); else addSelectionInterval(index, index); }
					else if (e.isShiftDown() && getAnchorSelectionIndex() >= 0) setSelectionInterval(getAnchorSelectionIndex(), index);
					else setSelectionInterval(index, index);
				}
			}
			base.processMouseEvent(e);
		}

		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			FontMetrics fm = g.getFontMetrics();
			int h = rowHeight();
			for (int i = 0; i < dataModel.getSize(); i++)
			{
				if (isSelectedIndex(i)) { g.setColor(UIManager.getColor("Table.selectionBackground")); g.fillRect(0, i * h, getWidth(), h); }
				g.setColor(getForeground() ?? Color.black);
				g.drawString(java.lang.String.valueOf(dataModel.getElementAt(i)), 2, i * h + fm.getAscent());
			}
		}
	}

	public partial interface ComboBoxModel : ListModel
	{
		void setSelectedItem(object anItem);
		object getSelectedItem();
	}

	public partial interface MutableComboBoxModel : ComboBoxModel
	{
		void addElement(object item);
		void removeElement(object obj);
		void insertElementAt(object item, int index);
		void removeElementAt(int index);
	}

	public partial class DefaultComboBoxModel : java.lang.Object, MutableComboBoxModel, java.io.Serializable.__Interface
	{
		private readonly List<object> objects = new List<object>();
		private object selectedObject;

		public DefaultComboBoxModel() { }
		public DefaultComboBoxModel(object[] items) { objects.AddRange(items); if (objects.Count > 0) selectedObject = objects[0]; }
		public DefaultComboBoxModel(java.util.Vector v) : this(v.toArray()) { }

		public virtual void setSelectedItem(object anObject) { selectedObject = anObject; }
		public virtual object getSelectedItem() => selectedObject;
		public virtual int getSize() => objects.Count;
		public virtual object getElementAt(int index) => index >= 0 && index < objects.Count ? objects[index] : null;
		public virtual int getIndexOf(object anObject) => objects.FindIndex(o => Listeners<object>.eq(o, anObject));
		/// <summary>The first element added to an empty model becomes its selection.</summary>
		public virtual void addElement(object anObject)
		{
			objects.Add(anObject);
			if (objects.Count == 1 && selectedObject == null && anObject != null) setSelectedItem(anObject);
		}
		public virtual void insertElementAt(object anObject, int index) => objects.Insert(index, anObject);
		/// <summary>Removing the selected element selects its neighbour (the next one when it was first).</summary>
		public virtual void removeElementAt(int index)
		{
			if (getElementAt(index) == selectedObject)
				setSelectedItem(index == 0 ? (objects.Count == 1 ? null : getElementAt(index + 1)) : getElementAt(index - 1));
			objects.RemoveAt(index);
		}
		public virtual void removeElement(object anObject) { int i = objects.IndexOf(anObject); if (i != -1) removeElementAt(i); }
		public virtual void removeAllElements() { objects.Clear(); selectedObject = null; }
	}

	/// <summary>A combo box: every change of its selection fires DESELECTED for the item before and SELECTED for the new one, and choosing fires its action.</summary>
	public partial class JComboBox : JComponent, ItemSelectable
	{
		protected internal ComboBoxModel dataModel;
		protected internal object selectedItemReminder;
		protected internal int maximumRowCount = 8;
		protected internal bool editable;
		protected internal string actionCommand = "comboBoxChanged";
		private readonly Listeners<ItemListener> itemListeners = new Listeners<ItemListener>();
		private readonly Listeners<ActionListener> actionListeners = new Listeners<ActionListener>();

		public JComboBox() : this(new DefaultComboBoxModel()) { }
		public JComboBox(object[] items) : this(new DefaultComboBoxModel(items)) { }
		public JComboBox(java.util.Vector items) : this(new DefaultComboBoxModel(items)) { }
		public JComboBox(ComboBoxModel model) { setModel(model); opaque = true; }
		protected JComboBox(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual ComboBoxModel getModel() => dataModel;
		public virtual void setModel(ComboBoxModel model)
		{
			ComboBoxModel old = dataModel;
			dataModel = model;
			selectedItemReminder = model.getSelectedItem();
			firePropertyChange("model", old, model);
		}
		private MutableComboBoxModel mutable()
		{
			if (dataModel is MutableComboBoxModel m) return m;
			throw new java.lang.RuntimeException("Cannot use this method with a non-Mutable data model.");
		}

		public virtual void addItem(object item) { mutable().addElement(item); modelChanged(true); }
		public virtual void insertItemAt(object item, int index) { mutable().insertElementAt(item, index); modelChanged(true); }
		public virtual void removeItem(object item) { mutable().removeElement(item); modelChanged(true); }
		public virtual void removeItemAt(int index) { mutable().removeElementAt(index); modelChanged(true); }
		public virtual void removeAllItems()
		{
			if (dataModel is DefaultComboBoxModel d) d.removeAllElements();
			else { var m = mutable(); while (m.getSize() > 0) m.removeElementAt(0); }
			modelChanged(false);
		}
		public virtual int getItemCount() => dataModel.getSize();
		public virtual object getItemAt(int index) => dataModel.getElementAt(index);
		public virtual object getSelectedItem() => dataModel.getSelectedItem();
		public virtual void setSelectedItem(object anObject)
		{
			if (selectedItemReminder == null || !selectedItemReminder.Equals(anObject))
			{
				if (anObject != null && !editable)
				{
					bool found = false;
					for (int i = 0; i < dataModel.getSize(); i++) if (Listeners<object>.eq(dataModel.getElementAt(i), anObject)) { anObject = dataModel.getElementAt(i); found = true; break; }
					if (!found) return;
				}
				dataModel.setSelectedItem(anObject);
				if (selectedItemReminder != dataModel.getSelectedItem()) selectedItemChanged();
			}
			fireActionEvent();
		}
		public virtual int getSelectedIndex()
		{
			object sel = dataModel.getSelectedItem();
			for (int i = 0; i < dataModel.getSize(); i++) if (Listeners<object>.eq(dataModel.getElementAt(i), sel)) return i;
			return -1;
		}
		public virtual void setSelectedIndex(int anIndex)
		{
			int size = dataModel.getSize();
			if (anIndex == -1) setSelectedItem(null);
			else if (anIndex < -1 || anIndex >= size) throw new java.lang.IllegalArgumentException("setSelectedIndex: " + anIndex + " out of bounds");
			else setSelectedItem(dataModel.getElementAt(anIndex));
		}
		public virtual object[] getSelectedObjects() { object s = getSelectedItem(); return s == null ? new object[0] : new object[] { s }; }
		public virtual bool isEditable() => editable;
		public virtual void setEditable(bool b) { editable = b; }
		public virtual int getMaximumRowCount() => maximumRowCount;
		public virtual void setMaximumRowCount(int count) { maximumRowCount = count; }
		public virtual void setActionCommand(string command) { actionCommand = command; }
		public virtual string getActionCommand() => actionCommand;

		public virtual void addItemListener(ItemListener l) => itemListeners.add(l);
		public virtual void removeItemListener(ItemListener l) => itemListeners.remove(l);
		public virtual ItemListener[] getItemListeners() => itemListeners.toArray();
		public virtual void addActionListener(ActionListener l) => actionListeners.add(l);
		public virtual void removeActionListener(ActionListener l) => actionListeners.remove(l);
		public virtual ActionListener[] getActionListeners() => actionListeners.toArray();

		private void modelChanged(bool fireAction)
		{
			object now = dataModel.getSelectedItem();
			if (selectedItemReminder == null ? now != null : !selectedItemReminder.Equals(now))
			{
				selectedItemChanged();
				if (fireAction) fireActionEvent();
			}
		}
		protected internal virtual void selectedItemChanged()
		{
			if (selectedItemReminder != null)
				fireItemStateChanged(new ItemEvent(this, ItemEvent.ITEM_STATE_CHANGED, selectedItemReminder, ItemEvent.DESELECTED));
			selectedItemReminder = dataModel.getSelectedItem();
			if (selectedItemReminder != null)
				fireItemStateChanged(new ItemEvent(this, ItemEvent.ITEM_STATE_CHANGED, selectedItemReminder, ItemEvent.SELECTED));
		}
		protected internal virtual void fireItemStateChanged(ItemEvent e) => itemListeners.fire(l => l.itemStateChanged(e));
		protected internal virtual void fireActionEvent()
		{
			var e = new ActionEvent(this, ActionEvent.ACTION_PERFORMED, actionCommand);
			actionListeners.fire(l => l.actionPerformed(e));
		}

		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			string widest = "";
			for (int i = 0; i < dataModel.getSize(); i++) { string s = java.lang.String.valueOf(dataModel.getElementAt(i)); if (s.Length > widest.Length) widest = s; }
			return textSize(widest, null, 28, 6);
		}
		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			g.setColor(Color.gray);
			g.drawRect(0, 0, getWidth() - 1, getHeight() - 1);
			object s = getSelectedItem();
			if (s == null) return;
			FontMetrics fm = g.getFontMetrics();
			g.setColor(getForeground() ?? Color.black);
			g.drawString(java.lang.String.valueOf(s), 3, (getHeight() - fm.getHeight()) / 2 + fm.getAscent());
		}
	}
}
