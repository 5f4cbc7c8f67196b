// Stand-in for javax.swing.event: the Swing event objects and listener interfaces that the
// headless widgets fire (change, list selection, tree selection, tree model, table model).
namespace javax.swing.@event
{
	public partial class ChangeEvent : java.util.EventObject
	{
		public ChangeEvent(object source) : base(source) { }
	}
	public partial interface ChangeListener : java.util.EventListener { void stateChanged(ChangeEvent e); }

	public partial class ListSelectionEvent : java.util.EventObject
	{
		/// <summary>The selection changed between the two indices (its listeners here read only the source).</summary>
		public ListSelectionEvent(object source, int firstIndex, int lastIndex, bool isAdjusting) : base(source) { }
	}
	public partial interface ListSelectionListener : java.util.EventListener { void valueChanged(ListSelectionEvent e); }

	public partial class TreeSelectionEvent : java.util.EventObject
	{
		private readonly javax.swing.tree.TreePath[] paths;
		private readonly bool[] areNew;
		private readonly javax.swing.tree.TreePath oldLead, newLead;
		public TreeSelectionEvent(object source, javax.swing.tree.TreePath[] paths, bool[] areNew, javax.swing.tree.TreePath oldLeadSelectionPath, javax.swing.tree.TreePath newLeadSelectionPath) : base(source)
		{
			this.paths = paths; this.areNew = areNew; oldLead = oldLeadSelectionPath; newLead = newLeadSelectionPath;
		}
		/// <summary>
		/// With no paths this gives null, and isAddedPath() below gives false; Swing's
		/// TreeSelectionEvent reads the first element of the array in both and throws on an empty
		/// one.
		/// </summary>
		public virtual javax.swing.tree.TreePath getPath() => paths.Length > 0 ? paths[0] : null;
		public virtual javax.swing.tree.TreePath[] getPaths() => (javax.swing.tree.TreePath[])paths.Clone();
		public virtual bool isAddedPath() => areNew.Length > 0 && areNew[0];
		public virtual bool isAddedPath(javax.swing.tree.TreePath path)
		{
			for (int i = 0; i < paths.Length; i++) if (paths[i].equals(path)) return areNew[i];
			throw new java.lang.IllegalArgumentException("path is not a path identified by the TreeSelectionEvent");
		}
		public virtual javax.swing.tree.TreePath getOldLeadSelectionPath() => oldLead;
		public virtual javax.swing.tree.TreePath getNewLeadSelectionPath() => newLead;
	}
	public partial interface TreeSelectionListener : java.util.EventListener { void valueChanged(TreeSelectionEvent e); }

	public partial class TreeModelEvent : java.util.EventObject
	{
		private readonly javax.swing.tree.TreePath path;
		private readonly int[] childIndices;
		private readonly object[] children;
		public TreeModelEvent(object source, object[] path, int[] childIndices, object[] children) : base(source)
		{
			this.path = path == null ? null : new javax.swing.tree.TreePath(path);
			this.childIndices = childIndices; this.children = children;
		}
		public TreeModelEvent(object source, object[] path) : this(source, path, new int[0], null) { }
		public virtual javax.swing.tree.TreePath getTreePath() => path;
		public virtual object[] getPath() => path?.getPath();
		public virtual object[] getChildren() => children == null ? null : (object[])children.Clone();
	}
	public partial interface TreeModelListener : java.util.EventListener
	{
		void treeNodesChanged(TreeModelEvent e);
		void treeNodesInserted(TreeModelEvent e);
		void treeNodesRemoved(TreeModelEvent e);
		void treeStructureChanged(TreeModelEvent e);
	}

	public partial class TableModelEvent : java.util.EventObject
	{
		public const int INSERT = 1, UPDATE = 0, DELETE = -1, HEADER_ROW = -1, ALL_COLUMNS = -1;
		protected internal int type, firstRow, lastRow, column;
		public TableModelEvent(javax.swing.table.TableModel source) : this(source, 0, int.MaxValue, ALL_COLUMNS, UPDATE) { }
		public TableModelEvent(javax.swing.table.TableModel source, int row) : this(source, row, row, ALL_COLUMNS, UPDATE) { }
		public TableModelEvent(javax.swing.table.TableModel source, int firstRow, int lastRow, int column) : this(source, firstRow, lastRow, column, UPDATE) { }
		public TableModelEvent(javax.swing.table.TableModel source, int firstRow, int lastRow, int column, int type) : base(source)
		{
			this.firstRow = firstRow; this.lastRow = lastRow; this.column = column; this.type = type;
		}
		public virtual int getFirstRow() => firstRow;
		public virtual int getLastRow() => lastRow;
		public virtual int getColumn() => column;
		public virtual int getType() => type;
	}
	public partial interface TableModelListener : java.util.EventListener { void tableChanged(TableModelEvent e); }
}
