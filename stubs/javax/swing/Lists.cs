// Stand-in for javax.swing.ListModel, DefaultListModel, ListSelectionModel,
// DefaultListSelectionModel, JList, DefaultComboBoxModel and JComboBox: headless lists that keep
// their elements and selection and fire selection and item events.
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
		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from the list here, where
		/// Swing's DefaultListModel throws ArrayIndexOutOfBoundsException.
		/// </summary>
		public virtual object getElementAt(int index) => items[index];
		/// <summary>
		/// No listener hears of the added element here; Swing's DefaultListModel fires
		/// intervalAdded to its list data listeners.
		/// </summary>
		public virtual void addElement(object element) => items.Add(element);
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
		void setSelectionMode(int selectionMode);
		void addListSelectionListener(ListSelectionListener x);
		void removeListSelectionListener(ListSelectionListener x);
	}

	/// <summary>The selected indices as a set; every change fires one event over the range of indices that changed.</summary>
	public partial class DefaultListSelectionModel : java.lang.Object, ListSelectionModel, java.io.Serializable.__Interface
	{
		private SortedSet<int> selected = new SortedSet<int>();
		private int selectionMode = ListSelectionModel.__Fields.MULTIPLE_INTERVAL_SELECTION;
		private int anchor = -1, lead = -1;
		private readonly Listeners<ListSelectionListener> listeners = new Listeners<ListSelectionListener>();

		public DefaultListSelectionModel() { }
		protected DefaultListSelectionModel(SerializationInfo info, StreamingContext context) { }

		public virtual void setSelectionMode(int selectionMode)
		{
			if (selectionMode < 0 || selectionMode > 2) throw new java.lang.IllegalArgumentException("invalid selectionMode");
			this.selectionMode = selectionMode;
		}
		public virtual void addListSelectionListener(ListSelectionListener l) => listeners.add(l);
		public virtual void removeListSelectionListener(ListSelectionListener l) => listeners.remove(l);
		public virtual int getMinSelectionIndex() => selected.Count == 0 ? -1 : selected.Min;
		public virtual int getMaxSelectionIndex() => selected.Count == 0 ? -1 : selected.Max;
		public virtual bool isSelectedIndex(int index) => selected.Contains(index);
		public virtual bool isSelectionEmpty() => selected.Count == 0;
		public virtual int getAnchorSelectionIndex() => anchor;
		public virtual int getLeadSelectionIndex() => lead;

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
		/// <summary>
		/// Every index in the range is dropped whatever the mode, so a cut from the middle of one
		/// interval leaves two; outside MULTIPLE_INTERVAL_SELECTION, Swing's
		/// DefaultListSelectionModel clears on to the end of the selection instead.
		/// </summary>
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
			// The event always carries isAdjusting false, as this model keeps no valueIsAdjusting
			// flag; Swing's model passes getValueIsAdjusting().
			if (diff.Count > 0) fireValueChanged(diff.Min, diff.Max, false);
		}
		protected internal virtual void fireValueChanged(int firstIndex, int lastIndex, bool isAdjusting)
		{
			var e = new ListSelectionEvent(this, firstIndex, lastIndex, isAdjusting);
			listeners.fire(l => l.valueChanged(e));
		}
	}

	/// <summary>A list: its rows are the model's elements, one font line each.</summary>
	public partial class JList : JComponent
	{
		private ListModel dataModel;
		/// <summary>
		/// The selection model is fixed here; Swing's JList makes one through createSelectionModel
		/// and lets setSelectionModel replace it.
		/// </summary>
		private readonly ListSelectionModel selectionModel = new DefaultListSelectionModel();

		public JList(ListModel dataModel) { this.dataModel = dataModel ?? throw new java.lang.IllegalArgumentException("dataModel must be non null"); opaque = true; }
		protected JList(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual ListModel getModel() => dataModel;
		/// <summary>A new model drops the selection.</summary>
		public virtual void setModel(ListModel model)
		{
			if (model == null) throw new java.lang.IllegalArgumentException("model must be non null");
			ListModel old = dataModel;
			dataModel = model;
			firePropertyChange("model", old, model);
			selectionModel.clearSelection();
			invalidate();
		}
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
		public virtual void addSelectionInterval(int anchor, int lead) => selectionModel.addSelectionInterval(anchor, lead);
		public virtual int getLeadSelectionIndex() => selectionModel.getLeadSelectionIndex();
		/// <summary>Scrolls the enclosing viewport to the row.</summary>
		public virtual void ensureIndexIsVisible(int index)
		{
			if (index < 0 || index >= dataModel.getSize()) return;
			// Each row is taken as one font line high; Swing's JList scrolls to the bounds its UI
			// gives through getCellBounds, which follow the cell renderer or a fixed cell height.
			int h = getFontMetrics(getFont() ?? Font.DEFAULT).getHeight();
			scrollRectToVisible(new Rectangle(0, index * h, getWidth(), h));
		}
		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			FontMetrics fm = getFontMetrics(getFont() ?? Font.DEFAULT);
			int w = 0;
			for (int i = 0; i < dataModel.getSize(); i++) w = System.Math.Max(w, fm.stringWidth(java.lang.String.valueOf(dataModel.getElementAt(i))) + 4);
			return new Dimension(w, dataModel.getSize() * fm.getHeight());
		}
	}

	public partial class DefaultComboBoxModel : java.lang.Object, ListModel, java.io.Serializable.__Interface
	{
		private readonly List<object> objects = new List<object>();
		private object selectedObject;

		public DefaultComboBoxModel() { }
		public DefaultComboBoxModel(object[] items) { objects.AddRange(items); if (objects.Count > 0) selectedObject = objects[0]; }

		/// <summary>
		/// Only the reference is stored and no event fires; Swing's DefaultComboBoxModel fires
		/// contentsChanged over -1 to -1 when the selection changes.
		/// </summary>
		public virtual void setSelectedItem(object anObject) { selectedObject = anObject; }
		public virtual object getSelectedItem() => selectedObject;
		public virtual int getSize() => objects.Count;
		public virtual object getElementAt(int index) => index >= 0 && index < objects.Count ? objects[index] : null;
		/// <summary>The first element added to an empty model becomes its selection.</summary>
		public virtual void addElement(object anObject)
		{
			objects.Add(anObject);
			if (objects.Count == 1 && selectedObject == null && anObject != null) setSelectedItem(anObject);
		}
		/// <summary>
		/// No intervalRemoved event fires here, unlike Swing's DefaultComboBoxModel.
		/// </summary>
		public virtual void removeAllElements() { objects.Clear(); selectedObject = null; }
	}

	/// <summary>A combo box: every change of its selection fires DESELECTED for the item before and SELECTED for the new one.</summary>
	public partial class JComboBox : JComponent, ItemSelectable
	{
		protected internal DefaultComboBoxModel dataModel;
		protected internal object selectedItemReminder;
		private readonly Listeners<ItemListener> itemListeners = new Listeners<ItemListener>();

		public JComboBox() : this(new object[0]) { }
		public JComboBox(object[] items) { dataModel = new DefaultComboBoxModel(items); selectedItemReminder = dataModel.getSelectedItem(); opaque = true; }
		protected JComboBox(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void addItem(object item) { dataModel.addElement(item); modelChanged(); }
		public virtual void removeAllItems() { dataModel.removeAllElements(); modelChanged(); }
		public virtual int getItemCount() => dataModel.getSize();
		public virtual object getSelectedItem() => dataModel.getSelectedItem();
		/// <summary>
		/// An item not in the list is ignored, as in Swing for a combo box that isn't editable; no
		/// ActionEvent follows here, while Swing's JComboBox also fires one to its action
		/// listeners.
		/// </summary>
		public virtual void setSelectedItem(object anObject)
		{
			if (anObject != null)
			{
				int i = 0;
				while (i < dataModel.getSize() && !Listeners<object>.eq(dataModel.getElementAt(i), anObject)) i++;
				if (i == dataModel.getSize()) return;
				anObject = dataModel.getElementAt(i);
			}
			dataModel.setSelectedItem(anObject);
			modelChanged();
		}
		public virtual int getSelectedIndex()
		{
			object sel = dataModel.getSelectedItem();
			for (int i = 0; i < dataModel.getSize(); i++) if (Listeners<object>.eq(dataModel.getElementAt(i), sel)) return i;
			return -1;
		}
		public virtual void setSelectedIndex(int anIndex)
		{
			if (anIndex < -1 || anIndex >= dataModel.getSize()) throw new java.lang.IllegalArgumentException("setSelectedIndex: " + anIndex + " out of bounds");
			setSelectedItem(anIndex == -1 ? null : dataModel.getElementAt(anIndex));
		}
		public virtual object[] getSelectedObjects() { object s = getSelectedItem(); return s == null ? new object[0] : new object[] { s }; }
		public virtual void addItemListener(ItemListener l) => itemListeners.add(l);
		public virtual void removeItemListener(ItemListener l) => itemListeners.remove(l);

		private void modelChanged()
		{
			object now = dataModel.getSelectedItem();
			if (Listeners<object>.eq(selectedItemReminder, now)) return;
			if (selectedItemReminder != null) fireItemStateChanged(new ItemEvent(this, ItemEvent.ITEM_STATE_CHANGED, selectedItemReminder, ItemEvent.DESELECTED));
			selectedItemReminder = now;
			if (now != null) fireItemStateChanged(new ItemEvent(this, ItemEvent.ITEM_STATE_CHANGED, now, ItemEvent.SELECTED));
		}
		protected internal virtual void fireItemStateChanged(ItemEvent e) => itemListeners.fire(l => l.itemStateChanged(e));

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
