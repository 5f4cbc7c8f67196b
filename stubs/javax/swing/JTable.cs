// Stand-in for javax.swing.JTable: a headless table over a TableModel and a TableColumnModel. It
// keeps its row and column selection, makes its columns from the model, lays its columns out by
// their preferred widths, selects the cell under a mouse press and paints its cells through their
// renderers.
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.@event;
using javax.swing.table;

namespace javax.swing
{
	public partial class JTable : JComponent, TableModelListener, ListSelectionListener
	{
		public const int AUTO_RESIZE_OFF = 0, AUTO_RESIZE_NEXT_COLUMN = 1, AUTO_RESIZE_SUBSEQUENT_COLUMNS = 2, AUTO_RESIZE_LAST_COLUMN = 3, AUTO_RESIZE_ALL_COLUMNS = 4;
		protected internal TableModel dataModel;
		protected internal TableColumnModel columnModel;
		protected internal ListSelectionModel selectionModel;
		protected internal JTableHeader tableHeader;
		protected internal int rowHeight = 16, autoResizeMode = AUTO_RESIZE_SUBSEQUENT_COLUMNS;
		protected internal bool autoCreateColumnsFromModel = true, rowSelectionAllowed = true, cellSelectionEnabled, showHorizontalLines = true, showVerticalLines = true;
		protected internal Color gridColor = Color.gray, selectionForeground, selectionBackground;
		protected internal Dimension preferredViewportSize = new Dimension(450, 400);
		private readonly Dictionary<java.lang.Class, TableCellRenderer> defaultRenderers = new Dictionary<java.lang.Class, TableCellRenderer>();
		private DefaultTableCellRenderer objectRenderer;

		public JTable() : this(null) { }
		public JTable(TableModel dm)
		{
			setLayout(null);
			opaque = true;
			columnModel = new DefaultTableColumnModel();
			setSelectionModel(new DefaultListSelectionModel());
			setTableHeader(new JTableHeader(columnModel));
			setModel(dm ?? new DefaultTableModel());
		}
		protected JTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

		// models
		public virtual TableModel getModel() => dataModel;
		public virtual void setModel(TableModel dataModel)
		{
			if (dataModel == null) throw new java.lang.IllegalArgumentException("Cannot set a null TableModel");
			if (this.dataModel == dataModel) return;
			TableModel old = this.dataModel;
			old?.removeTableModelListener(this);
			this.dataModel = dataModel;
			dataModel.addTableModelListener(this);
			tableChanged(new TableModelEvent(dataModel, TableModelEvent.HEADER_ROW));
			firePropertyChange("model", old, dataModel);
		}
		public virtual TableColumnModel getColumnModel() => columnModel;
		public virtual void setSelectionModel(ListSelectionModel newModel)
		{
			if (newModel == null) throw new java.lang.IllegalArgumentException("Cannot set a null SelectionModel");
			// Swing also fires a "selectionModel" property change and repaints when the model
			// changes; this stub does neither.
			selectionModel?.removeListSelectionListener(this);
			selectionModel = newModel;
			newModel.addListSelectionListener(this);
		}
		public virtual JTableHeader getTableHeader() => tableHeader;
		public virtual void setTableHeader(JTableHeader tableHeader)
		{
			JTableHeader old = this.tableHeader;
			if (old != null) old.setTable(null);
			this.tableHeader = tableHeader;
			if (tableHeader != null) tableHeader.setTable(this);
			if (getParent() is JViewport vp && vp.getParent() is JScrollPane sp && tableHeader != null) sp.setColumnHeaderView(tableHeader);
			firePropertyChange("tableHeader", old, tableHeader);
		}
		/// <summary>One column per model column, headed by the model's column name.</summary>
		public virtual void createDefaultColumnsFromModel()
		{
			while (columnModel.getColumnCount() > 0) columnModel.removeColumn(columnModel.getColumn(0));
			for (int i = 0; i < dataModel.getColumnCount(); i++) addColumn(new TableColumn(i));
		}
		public virtual void addColumn(TableColumn aColumn)
		{
			if (aColumn.getHeaderValue() == null) aColumn.setHeaderValue(dataModel.getColumnName(aColumn.getModelIndex()));
			aColumn.table = this;
			columnModel.addColumn(aColumn);
		}

		/// <summary>
		/// The model changed: a new structure (or a null event) remakes the columns and clears the
		/// selection, inserted and deleted rows move the selection with them, changed data clears it.
		/// As Swing revalidates up to the scroll pane (the validate root), the scroll pane lays the
		/// table out again, so it takes its rows' height.
		/// </summary>
		public virtual void tableChanged(TableModelEvent e)
		{
			if (e == null || e.getFirstRow() == TableModelEvent.HEADER_ROW)
			{
				clearSelection();
				if (autoCreateColumnsFromModel) createDefaultColumnsFromModel();
			}
			else if (e.getType() == TableModelEvent.INSERT) selectionModel.insertIndexInterval(e.getFirstRow(), e.getLastRow() - e.getFirstRow() + 1, true);
			else if (e.getType() == TableModelEvent.DELETE) selectionModel.removeIndexInterval(e.getFirstRow(), e.getLastRow());
			else if (e.getLastRow() == int.MaxValue) clearSelection();
			resizeAndRepaint();
		}
		/// <summary>Lays the table out again from its scroll pane (the validate root), as a new size of rows or columns needs.</summary>
		protected internal virtual void resizeAndRepaint()
		{
			invalidate();
			// Outside a scroll pane the table is only invalidated and nothing lays it out, whereas
			// Swing's revalidate would queue its validate root for layout.
			if (getParent() is JViewport vp && vp.getParent() is JScrollPane sp) sp.validate();
			repaint();
		}
		public virtual void valueChanged(ListSelectionEvent e) => repaint();

		// view of the model
		public virtual int getRowCount() => dataModel.getRowCount();
		public virtual int getColumnCount() => columnModel.getColumnCount();
		public virtual string getColumnName(int column) => dataModel.getColumnName(convertColumnIndexToModel(column));
		public virtual java.lang.Class getColumnClass(int column) => dataModel.getColumnClass(convertColumnIndexToModel(column));
		public virtual object getValueAt(int row, int column) => dataModel.getValueAt(row, convertColumnIndexToModel(column));
		public virtual int convertColumnIndexToModel(int viewColumnIndex) => viewColumnIndex < 0 ? viewColumnIndex : columnModel.getColumn(viewColumnIndex).getModelIndex();

		// selection
		public virtual void setSelectionMode(int selectionMode)
		{
			clearSelection();
			selectionModel.setSelectionMode(selectionMode);
			columnModel.getSelectionModel().setSelectionMode(selectionMode);
		}
		public virtual bool getRowSelectionAllowed() => rowSelectionAllowed;
		public virtual void setRowSelectionAllowed(bool b) { bool old = rowSelectionAllowed; rowSelectionAllowed = b; firePropertyChange("rowSelectionAllowed", old, b); }
		public virtual bool getColumnSelectionAllowed() => columnModel.getColumnSelectionAllowed();
		public virtual void setColumnSelectionAllowed(bool b) { bool old = getColumnSelectionAllowed(); columnModel.setColumnSelectionAllowed(b); firePropertyChange("columnSelectionAllowed", old, b); }
		/// <summary>
		/// Swing fires a "cellSelectionEnabled" property change after setting the field; this stub
		/// sets it silently.
		/// </summary>
		public virtual void setCellSelectionEnabled(bool b) { setRowSelectionAllowed(b); setColumnSelectionAllowed(b); cellSelectionEnabled = b; }
		public virtual int getSelectedRow() => selectionModel.getMinSelectionIndex();
		public virtual int getSelectedColumn() => columnModel.getSelectionModel().getMinSelectionIndex();
		private int checkRow(int row) { if (row < 0 || row >= getRowCount()) throw new java.lang.IllegalArgumentException("Row index out of range"); return row; }
		private int checkColumn(int col) { if (col < 0 || col >= getColumnCount()) throw new java.lang.IllegalArgumentException("Column index out of range"); return col; }
		public virtual void setRowSelectionInterval(int index0, int index1) => selectionModel.setSelectionInterval(checkRow(index0), checkRow(index1));
		public virtual void setColumnSelectionInterval(int index0, int index1) => columnModel.getSelectionModel().setSelectionInterval(checkColumn(index0), checkColumn(index1));
		public virtual void addRowSelectionInterval(int index0, int index1) => selectionModel.addSelectionInterval(checkRow(index0), checkRow(index1));
		public virtual void addColumnSelectionInterval(int index0, int index1) => columnModel.getSelectionModel().addSelectionInterval(checkColumn(index0), checkColumn(index1));
		public virtual void clearSelection() { selectionModel.clearSelection(); columnModel.getSelectionModel().clearSelection(); }
		public virtual bool isCellSelected(int row, int column)
		{
			if (!getRowSelectionAllowed() && !getColumnSelectionAllowed()) return false;
			return (!getRowSelectionAllowed() || selectionModel.isSelectedIndex(row)) && (!getColumnSelectionAllowed() || columnModel.getSelectionModel().isSelectedIndex(column));
		}
		/// <summary>Selects a cell as a click does: toggle adds or removes it, extend selects from the anchor; the column first, then the row.</summary>
		public virtual void changeSelection(int rowIndex, int columnIndex, bool toggle, bool extend)
		{
			ListSelectionModel csm = columnModel.getSelectionModel();
			change(csm, columnIndex, toggle, extend);
			change(selectionModel, rowIndex, toggle, extend);
			// Always scrolls to the cell, where Swing scrolls only when the table's autoscrolls
			// flag is on.
			Rectangle r = getCellRect(rowIndex, columnIndex, false);
			if (r != null) scrollRectToVisible(r);
		}
		private static void change(ListSelectionModel sm, int index, bool toggle, bool extend)
		{
			int anchor = sm.getAnchorSelectionIndex();
			if (extend && anchor >= 0)
			{
				if (!toggle) sm.setSelectionInterval(anchor, index);
				else if (sm.isSelectedIndex(anchor)) sm.addSelectionInterval(anchor, index);
				else sm.removeSelectionInterval(anchor, index);
			}
			else if (toggle) { if (sm.isSelectedIndex(index)) sm.removeSelectionInterval(index, index); else sm.addSelectionInterval(index, index); }
			else sm.setSelectionInterval(index, index);
		}
		public virtual Color getSelectionForeground() => selectionForeground ?? UIManager.getColor("Table.selectionForeground");
		public virtual Color getSelectionBackground() => selectionBackground ?? UIManager.getColor("Table.selectionBackground");

		// geometry
		public virtual int getRowHeight() => rowHeight;
		public virtual void setRowHeight(int rowHeight)
		{
			if (rowHeight <= 0) throw new java.lang.IllegalArgumentException("New row height less than 1");
			int old = this.rowHeight;
			this.rowHeight = rowHeight;
			firePropertyChange("rowHeight", old, rowHeight);
			resizeAndRepaint();
		}
		public virtual void setAutoResizeMode(int mode)
		{
			if (mode < AUTO_RESIZE_OFF || mode > AUTO_RESIZE_ALL_COLUMNS) return;
			int old = autoResizeMode;
			autoResizeMode = mode;
			firePropertyChange("autoResizeMode", old, mode);
			// This only invalidates the table. Swing also revalidates and repaints the table and
			// its header, so here the new mode takes effect only at the next layout.
			invalidate();
		}
		public virtual bool getScrollableTracksViewportWidth() => autoResizeMode != AUTO_RESIZE_OFF;
		public virtual Dimension getPreferredScrollableViewportSize() => preferredViewportSize;
		/// <summary>The row under a point, or -1 below the last row.</summary>
		public virtual int rowAtPoint(Point point)
		{
			if (point.y < 0) return -1;
			int row = point.y / rowHeight;
			return row < getRowCount() ? row : -1;
		}
		public virtual int columnAtPoint(Point point) => columnModel.getColumnIndexAtX(point.x);
		/// <summary>
		/// includeSpacing is ignored, so the rectangle covers the whole cell, while Swing trims the
		/// intercell spacing when it is false. A row past the end leaves y at 0, where Swing puts
		/// it at the table's height.
		/// </summary>
		public virtual Rectangle getCellRect(int row, int column, bool includeSpacing)
		{
			var r = new Rectangle();
			if (row >= 0 && row < getRowCount()) { r.y = row * rowHeight; r.height = rowHeight; }
			if (column >= 0 && column < getColumnCount())
			{
				for (int i = 0; i < column; i++) r.x += columnModel.getColumn(i).getWidth();
				r.width = columnModel.getColumn(column).getWidth();
			}
			return r;
		}
		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			int w = 0;
			for (int i = 0; i < columnModel.getColumnCount(); i++) w += columnModel.getColumn(i).getPreferredWidth();
			return new Dimension(w, getRowCount() * rowHeight);
		}
		/// <summary>
		/// Gives the columns their widths: their preferred widths when the table does not resize them,
		/// else the table's width shared out in proportion to the preferred widths.
		/// </summary>
		public override void doLayout()
		{
			int n = columnModel.getColumnCount(), total = 0;
			for (int i = 0; i < n; i++) total += columnModel.getColumn(i).getPreferredWidth();
			int target = getWidth();
			if (autoResizeMode == AUTO_RESIZE_OFF || target <= 0 || total <= 0)
			{
				for (int i = 0; i < n; i++) columnModel.getColumn(i).setWidth(columnModel.getColumn(i).getPreferredWidth());
			}
			else
			{
				// Every resize mode other than off shares the width in proportion, and minimum and
				// maximum widths are not kept, unlike Swing. Each column gets the running share
				// less what went before, so preferred widths 75, 75, 75 in 200 pixels give 66, 67,
				// 67.
				long cumulative = 0;
				int given = 0;
				for (int i = 0; i < n; i++)
				{
					TableColumn c = columnModel.getColumn(i);
					cumulative += c.getPreferredWidth();
					int upTo = (int)(cumulative * target / total);
					c.setWidth(upTo - given);
					given += c.getWidth();
				}
			}
			base.doLayout();
		}

		// renderers
		public virtual TableCellRenderer getDefaultRenderer(java.lang.Class columnClass)
		{
			// Only the exact class is looked up, while Swing also tries the class's superclasses
			// before falling back to the Object renderer.
			if (columnClass != null && defaultRenderers.TryGetValue(columnClass, out TableCellRenderer r)) return r;
			return objectRenderer ??= new DefaultTableCellRenderer();
		}
		public virtual TableCellRenderer getCellRenderer(int row, int column) => columnModel.getColumn(column).getCellRenderer() ?? getDefaultRenderer(getColumnClass(column));
		public virtual Component prepareRenderer(TableCellRenderer renderer, int row, int column)
		{
			bool hasFocus = selectionModel.getLeadSelectionIndex() == row && columnModel.getSelectionModel().getLeadSelectionIndex() == column;
			return renderer.getTableCellRendererComponent(this, getValueAt(row, column), isCellSelected(row, column), hasFocus, row, column);
		}

		/// <summary>A press of the left button selects the cell under it, as the look and feel does, before the mouse listeners hear of it.</summary>
		protected internal override void processMouseEvent(MouseEvent e)
		{
			if (e.getID() == MouseEvent.MOUSE_PRESSED && isEnabled() && e.getButton() != MouseEvent.BUTTON2 && e.getButton() != MouseEvent.BUTTON3)
			{
				int row = rowAtPoint(e.getPoint()), column = columnAtPoint(e.getPoint());
				if (row != -1 && column != -1) changeSelection(row, column, e.isControlDown(), e.isShiftDown());
			}
			base.processMouseEvent(e);
		}

		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			Rectangle clip = g.getClipBounds() ?? new Rectangle(0, 0, getWidth(), getHeight());
			int first = System.Math.Max(0, clip.y / rowHeight), last = System.Math.Min(getRowCount() - 1, (clip.y + clip.height) / rowHeight);
			for (int row = first; row <= last; row++)
			{
				for (int col = 0; col < getColumnCount(); col++)
				{
					Rectangle r = getCellRect(row, col, false);
					if (r.width <= 0) continue;
					Component c = prepareRenderer(getCellRenderer(row, col), row, col);
					c.setBounds(r.x, r.y, r.width, r.height);
					Graphics cg = g.create(r.x, r.y, r.width, r.height);
					try { c.paint(cg); } finally { cg.dispose(); }
					g.setColor(gridColor);
					if (showVerticalLines) g.drawLine(r.x + r.width - 1, r.y, r.x + r.width - 1, r.y + r.height - 1);
					if (showHorizontalLines) g.drawLine(r.x, r.y + r.height - 1, r.x + r.width - 1, r.y + r.height - 1);
				}
			}
		}
	}
}
