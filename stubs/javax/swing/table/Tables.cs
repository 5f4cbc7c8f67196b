// Stand-in for javax.swing.table (TableModel, AbstractTableModel, DefaultTableModel, TableColumn,
// TableColumnModel, DefaultTableColumnModel, TableCellRenderer, DefaultTableCellRenderer,
// JTableHeader): models hold their rows and columns and fire their table-model events.
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using javax.swing.@event;

namespace javax.swing.table
{
	public partial interface TableModel
	{
		int getRowCount();
		int getColumnCount();
		string getColumnName(int columnIndex);
		java.lang.Class getColumnClass(int columnIndex);
		bool isCellEditable(int rowIndex, int columnIndex);
		object getValueAt(int rowIndex, int columnIndex);
		void setValueAt(object aValue, int rowIndex, int columnIndex);
		void addTableModelListener(TableModelListener l);
		void removeTableModelListener(TableModelListener l);
	}

	public abstract partial class AbstractTableModel : java.lang.Object, TableModel, java.io.Serializable.__Interface
	{
		private readonly javax.swing.Listeners<TableModelListener> listeners = new javax.swing.Listeners<TableModelListener>();

		protected AbstractTableModel() { }
		protected AbstractTableModel(SerializationInfo info, StreamingContext context) { }

		public abstract int getRowCount();
		public abstract int getColumnCount();
		public abstract object getValueAt(int rowIndex, int columnIndex);
		/// <summary>Spreadsheet names: A, B, ..., Z, AA, AB, ...</summary>
		public virtual string getColumnName(int column)
		{
			string result = "";
			for (; column >= 0; column = column / 26 - 1) result = (char)('A' + column % 26) + result;
			return result;
		}
		public virtual java.lang.Class getColumnClass(int columnIndex) => ikvm.@internal.ClassLiteral<java.lang.Object>.Value;
		public virtual bool isCellEditable(int rowIndex, int columnIndex) => false;
		public virtual void setValueAt(object aValue, int rowIndex, int columnIndex) { }
		public virtual void addTableModelListener(TableModelListener l) => listeners.add(l);
		public virtual void removeTableModelListener(TableModelListener l) => listeners.remove(l);
		public virtual void fireTableDataChanged() => fireTableChanged(new TableModelEvent(this));
		public virtual void fireTableStructureChanged() => fireTableChanged(new TableModelEvent(this, TableModelEvent.HEADER_ROW));
		public virtual void fireTableRowsInserted(int firstRow, int lastRow) => fireTableChanged(new TableModelEvent(this, firstRow, lastRow, TableModelEvent.ALL_COLUMNS, TableModelEvent.INSERT));
		public virtual void fireTableRowsDeleted(int firstRow, int lastRow) => fireTableChanged(new TableModelEvent(this, firstRow, lastRow, TableModelEvent.ALL_COLUMNS, TableModelEvent.DELETE));
		public virtual void fireTableCellUpdated(int row, int column) => fireTableChanged(new TableModelEvent(this, row, row, column));
		/// <summary>Tells every listener; a null event (as some models send) means that everything changed.</summary>
		public virtual void fireTableChanged(TableModelEvent e) => listeners.fire(l => l.tableChanged(e));
	}

	/// <summary>A table model that holds its rows as vectors of cells and its column names.</summary>
	public partial class DefaultTableModel : AbstractTableModel
	{
		protected internal java.util.Vector dataVector = new java.util.Vector();
		protected internal java.util.Vector columnIdentifiers = new java.util.Vector();

		public DefaultTableModel() { }
		protected DefaultTableModel(SerializationInfo info, StreamingContext context) : base(info, context) { }

		private static java.util.Vector vectorOf(object[] a)
		{
			var v = new java.util.Vector();
			if (a != null) foreach (object o in a) v.add(o);
			return v;
		}
		private java.util.Vector row(int i) => (java.util.Vector)dataVector.get(i);
		/// <summary>Every row gets exactly as many cells as there are columns.</summary>
		private void justifyRows(int from, int to)
		{
			for (int i = from; i < to; i++)
			{
				if (dataVector.get(i) == null) dataVector.set(i, new java.util.Vector());
				java.util.Vector r = row(i);
				while (r.size() < getColumnCount()) r.add(null);
				while (r.size() > getColumnCount()) r.remove(r.size() - 1);
			}
		}

		public virtual void setDataVector(object[][] dataVector, object[] columnIdentifiers)
		{
			var rows = new java.util.Vector();
			if (dataVector != null) foreach (object[] r in dataVector) rows.add(vectorOf(r));
			setDataVector(rows, vectorOf(columnIdentifiers));
		}
		public virtual void setDataVector(java.util.Vector dataVector, java.util.Vector columnIdentifiers)
		{
			this.dataVector = dataVector ?? new java.util.Vector();
			this.columnIdentifiers = columnIdentifiers ?? new java.util.Vector();
			justifyRows(0, getRowCount());
			fireTableStructureChanged();
		}
		/// <summary>Drops rows from the end or adds empty ones.</summary>
		public virtual void setRowCount(int rowCount)
		{
			int old = getRowCount();
			if (old == rowCount) return;
			while (dataVector.size() > rowCount) dataVector.remove(dataVector.size() - 1);
			while (dataVector.size() < rowCount) dataVector.add(null);
			justifyRows(0, rowCount);
			if (rowCount <= old) fireTableRowsDeleted(rowCount, old - 1); else fireTableRowsInserted(old, rowCount - 1);
		}
		public override int getRowCount() => dataVector.size();
		public override int getColumnCount() => columnIdentifiers.size();
		public override string getColumnName(int column)
		{
			object id = column < columnIdentifiers.size() && column >= 0 ? columnIdentifiers.get(column) : null;
			return id == null ? base.getColumnName(column) : java.lang.Object.instancehelper_toString(id);
		}
		public override bool isCellEditable(int row, int column) => true;
		public override object getValueAt(int rowIndex, int columnIndex) => row(rowIndex).get(columnIndex);
		public override void setValueAt(object aValue, int rowIndex, int columnIndex)
		{
			row(rowIndex).set(columnIndex, aValue);
			fireTableCellUpdated(rowIndex, columnIndex);
		}
	}

	public partial interface TableCellRenderer
	{
		Component getTableCellRendererComponent(javax.swing.JTable table, object value, bool isSelected, bool hasFocus, int row, int column);
	}

	/// <summary>A label that shows a cell: the cell's text, the table's font, and the selection's colours when it is selected.</summary>
	public partial class DefaultTableCellRenderer : javax.swing.JLabel, TableCellRenderer
	{
		private Color unselectedForeground, unselectedBackground;

		public DefaultTableCellRenderer() { opaque = true; }
		protected DefaultTableCellRenderer(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public override void setForeground(Color c) { base.setForeground(c); unselectedForeground = c; }
		public override void setBackground(Color c) { base.setBackground(c); unselectedBackground = c; }
		/// <summary>
		/// hasFocus, row and column are ignored here; Swing's DefaultTableCellRenderer gives the
		/// focused cell a focus border and, in an editable cell, the focus colours.
		/// </summary>
		public virtual Component getTableCellRendererComponent(javax.swing.JTable table, object value, bool isSelected, bool hasFocus, int row, int column)
		{
			if (table == null) return this;
			Color fg = unselectedForeground, bg = unselectedBackground;
			if (isSelected) { base.setForeground(table.getSelectionForeground()); base.setBackground(table.getSelectionBackground()); }
			else { base.setForeground(fg ?? table.getForeground()); base.setBackground(bg ?? table.getBackground()); }
			unselectedForeground = fg; unselectedBackground = bg;
			setFont(table.getFont());
			setValue(value);
			return this;
		}
		protected internal virtual void setValue(object value) => setText(value == null ? "" : java.lang.Object.instancehelper_toString(value));
	}

	public partial class TableColumn : java.lang.Object, java.io.Serializable.__Interface
	{
		/// <summary>
		/// The minimum width is fixed at 15 here; Swing's TableColumn also starts at 15 but lets
		/// setMinWidth change it and keeps a maximum width as well.
		/// </summary>
		private const int minWidth = 15;
		protected internal int modelIndex, width, preferredWidth;
		protected internal object headerValue;
		protected internal bool isResizable = true;
		protected internal TableCellRenderer cellRenderer;
		/// <summary>The table that the column was added to: a new preferred width lays it out again.</summary>
		internal javax.swing.JTable table;

		public TableColumn(int modelIndex) { this.modelIndex = modelIndex; preferredWidth = width = 75; }

		public virtual int getModelIndex() => modelIndex;
		public virtual object getHeaderValue() => headerValue;
		public virtual void setHeaderValue(object headerValue) { this.headerValue = headerValue; }
		public virtual TableCellRenderer getCellRenderer() => cellRenderer;
		public virtual void setCellRenderer(TableCellRenderer cellRenderer) { this.cellRenderer = cellRenderer; }
		public virtual int getWidth() => width;
		/// <summary>
		/// Only the lower bound is applied and no "width" property change fires; Swing's
		/// TableColumn also caps the width at its maximum and tells its property change listeners.
		/// </summary>
		public virtual void setWidth(int width) { this.width = System.Math.Max(width, minWidth); }
		public virtual int getPreferredWidth() => preferredWidth;
		public virtual void setPreferredWidth(int preferredWidth)
		{
			int old = this.preferredWidth;
			this.preferredWidth = System.Math.Max(preferredWidth, minWidth);
			// The column lays out its table itself here; in Swing the new width goes out as a
			// "preferredWidth" property change, and the column model passes it on to the table.
			if (old != this.preferredWidth) table?.resizeAndRepaint();
		}
		public virtual void setResizable(bool isResizable) { this.isResizable = isResizable; }
	}

	public partial interface TableColumnModel
	{
		void addColumn(TableColumn aColumn);
		void removeColumn(TableColumn column);
		int getColumnCount();
		TableColumn getColumn(int columnIndex);
		int getColumnIndexAtX(int xPosition);
		void setColumnSelectionAllowed(bool flag);
		bool getColumnSelectionAllowed();
		javax.swing.ListSelectionModel getSelectionModel();
	}

	/// <summary>The table's columns in view order, with the selection of columns.</summary>
	public partial class DefaultTableColumnModel : java.lang.Object, TableColumnModel, java.io.Serializable.__Interface
	{
		protected internal List<TableColumn> tableColumns = new List<TableColumn>();
		protected internal javax.swing.ListSelectionModel selectionModel = new javax.swing.DefaultListSelectionModel();
		protected internal bool columnSelectionAllowed;

		public virtual void addColumn(TableColumn aColumn)
		{
			if (aColumn == null) throw new java.lang.IllegalArgumentException("Object is null");
			// No columnAdded event fires here, and the column model does not listen to the column;
			// Swing's DefaultTableColumnModel does both.
			tableColumns.Add(aColumn);
		}
		/// <summary>Takes the column out of the view; the selection of the columns after it closes up.</summary>
		public virtual void removeColumn(TableColumn column)
		{
			int index = tableColumns.IndexOf(column);
			if (index == -1) return;
			// No columnRemoved event follows here, unlike Swing's DefaultTableColumnModel.
			selectionModel.removeIndexInterval(index, index);
			tableColumns.RemoveAt(index);
		}
		public virtual int getColumnCount() => tableColumns.Count;
		public virtual TableColumn getColumn(int columnIndex)
		{
			if (columnIndex < 0 || columnIndex >= tableColumns.Count) throw new java.lang.ArrayIndexOutOfBoundsException(columnIndex + " >= " + tableColumns.Count);
			return tableColumns[columnIndex];
		}
		public virtual int getColumnIndexAtX(int x)
		{
			if (x < 0) return -1;
			for (int i = 0; i < tableColumns.Count; i++) { x -= tableColumns[i].getWidth(); if (x < 0) return i; }
			return -1;
		}
		public virtual void setColumnSelectionAllowed(bool flag) { columnSelectionAllowed = flag; }
		public virtual bool getColumnSelectionAllowed() => columnSelectionAllowed;
		public virtual javax.swing.ListSelectionModel getSelectionModel() => selectionModel;
	}

	/// <summary>The header row of a table: one cell per column of its column model, as wide as the column.</summary>
	public partial class JTableHeader : javax.swing.JComponent
	{
		protected internal javax.swing.JTable table;
		protected internal TableColumnModel columnModel;

		public JTableHeader(TableColumnModel cm) { columnModel = cm ?? new DefaultTableColumnModel(); opaque = true; }
		protected JTableHeader(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void setTable(javax.swing.JTable table) { var old = this.table; this.table = table; firePropertyChange("table", old, table); }
		public virtual TableColumnModel getColumnModel() => columnModel;
		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			int w = 0;
			for (int i = 0; i < columnModel.getColumnCount(); i++) w += columnModel.getColumn(i).getPreferredWidth();
			return new Dimension(w, getFontMetrics(getFont() ?? Font.DEFAULT).getHeight() + 4);
		}
		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			FontMetrics fm = g.getFontMetrics();
			int x = 0;
			for (int i = 0; i < columnModel.getColumnCount(); i++)
			{
				TableColumn c = columnModel.getColumn(i);
				g.setColor(Color.gray);
				g.drawRect(x, 0, c.getWidth() - 1, getHeight() - 1);
				g.setColor(getForeground() ?? Color.black);
				if (c.getHeaderValue() != null) g.drawString(java.lang.Object.instancehelper_toString(c.getHeaderValue()), x + 3, (getHeight() - fm.getHeight()) / 2 + fm.getAscent());
				x += c.getWidth();
			}
		}
	}
}
