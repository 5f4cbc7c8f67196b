// Stand-in for javax.swing.JTree: a headless tree over a TreeModel. Its rows are the nodes that
// show (the root, if visible, and the children of expanded nodes), one row height each; it keeps
// the expanded paths and the selection, follows the model's changes as Swing does, tells its
// listeners of selection changes with itself as the source, and selects the row under a mouse
// press.
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.@event;
using javax.swing.tree;

namespace javax.swing
{
	public partial class JTree : JComponent, TreeSelectionListener, TreeModelListener
	{
		protected internal TreeModel treeModel;
		protected internal TreeSelectionModel selectionModel;
		protected internal TreeCellRenderer cellRenderer;
		protected internal bool rootVisible = true, showsRootHandles, editable;
		protected internal int rowHeight = 16, toggleClickCount = 2;
		private readonly List<TreePath> expanded = new List<TreePath>();
		private readonly Listeners<TreeSelectionListener> listeners = new Listeners<TreeSelectionListener>();

		public JTree(TreeModel newModel)
		{
			setLayout(null);
			opaque = true;
			setSelectionModel(new DefaultTreeSelectionModel());
			cellRenderer = new DefaultTreeCellRenderer();
			setModel(newModel);
		}
		protected JTree(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual TreeModel getModel() => treeModel;
		/// <summary>A new model starts with only its root expanded and nothing selected.</summary>
		public virtual void setModel(TreeModel newModel)
		{
			clearSelection();
			TreeModel old = treeModel;
			old?.removeTreeModelListener(this);
			treeModel = newModel;
			expanded.Clear();
			if (newModel != null)
			{
				newModel.addTreeModelListener(this);
				if (newModel.getRoot() != null && !newModel.isLeaf(newModel.getRoot())) expanded.Add(new TreePath(newModel.getRoot()));
			}
			firePropertyChange("model", old, newModel);
			invalidate();
		}
		public virtual void setSelectionModel(TreeSelectionModel model)
		{
			selectionModel?.removeTreeSelectionListener(this);
			selectionModel = model ?? new DefaultTreeSelectionModel();
			selectionModel.addTreeSelectionListener(this);
		}
		public virtual TreeCellRenderer getCellRenderer() => cellRenderer;
		public virtual string convertValueToText(object value, bool selected, bool expanded, bool leaf, int row, bool hasFocus)
		{
			if (value == null) return "";
			string s = java.lang.Object.instancehelper_toString(value);
			return s ?? "";
		}

		// rows
		private int height() => rowHeight > 0 ? rowHeight : 16;
		private List<TreePath> rows()
		{
			var r = new List<TreePath>();
			object root = treeModel?.getRoot();
			if (root == null) return r;
			TreePath rootPath = new TreePath(root);
			if (rootVisible) r.Add(rootPath);
			if (!rootVisible || isExpanded(rootPath)) addChildren(rootPath, r);
			return r;
		}
		private void addChildren(TreePath parent, List<TreePath> r)
		{
			object node = parent.getLastPathComponent();
			int n = treeModel.getChildCount(node);
			for (int i = 0; i < n; i++)
			{
				TreePath p = parent.pathByAddingChild(treeModel.getChild(node, i));
				r.Add(p);
				if (isExpanded(p)) addChildren(p, r);
			}
		}
		public virtual int getRowCount() => rows().Count;
		public virtual TreePath getPathForRow(int row) { var r = rows(); return row >= 0 && row < r.Count ? r[row] : null; }
		public virtual int getRowForPath(TreePath path) => path == null ? -1 : rows().FindIndex(p => p.equals(path));
		public virtual bool isExpanded(TreePath path) => path != null && expanded.Exists(p => p.equals(path));
		/// <summary>Expands the path and every path above it; a leaf is not expanded.</summary>
		public virtual void expandPath(TreePath path)
		{
			if (path == null) return;
			if (!treeModel.isLeaf(path.getLastPathComponent()) && !isExpanded(path)) expanded.Add(path);
			makeVisible(path);
			invalidate();
		}
		public virtual void collapsePath(TreePath path)
		{
			if (path == null) return;
			expanded.RemoveAll(p => p.equals(path));
			makeVisible(path);
			invalidate();
		}
		/// <summary>Expands the paths above the path; a tree with new rows is laid out again.</summary>
		public virtual void makeVisible(TreePath path)
		{
			int expandedBefore = expanded.Count;
			for (TreePath p = path?.getParentPath(); p != null; p = p.getParentPath()) if (!isExpanded(p)) expanded.Add(p);
			if (expanded.Count > expandedBefore) revalidate();
		}
		public virtual Rectangle getPathBounds(TreePath path) => getRowBounds(getRowForPath(path));
		public virtual Rectangle getRowBounds(int row)
		{
			TreePath p = getPathForRow(row);
			if (p == null) return null;
			int indent = (p.getPathCount() - (rootVisible ? 1 : 2)) * 20;
			return new Rectangle(indent, row * height(), System.Math.Max(0, getWidth() - indent), height());
		}
		public virtual void scrollPathToVisible(TreePath path)
		{
			if (path == null) return;
			makeVisible(path);
			Rectangle r = getPathBounds(path);
			if (r != null) scrollRectToVisible(r);
		}
		/// <summary>The row whose line holds the point, or -1 outside the rows.</summary>
		public virtual int getRowForLocation(int x, int y)
		{
			if (x < 0 || y < 0) return -1;
			int row = y / height();
			return row < getRowCount() ? row : -1;
		}
		public virtual TreePath getPathForLocation(int x, int y) => getPathForRow(getRowForLocation(x, y));

		// selection
		public virtual void setSelectionPath(TreePath path) => selectionModel.setSelectionPath(path);
		public virtual void setSelectionRow(int row) => setSelectionRows(new[] { row });
		public virtual void setSelectionRows(int[] rows) => selectionModel.setSelectionPaths(System.Array.ConvertAll(rows, getPathForRow));
		public virtual TreePath getSelectionPath() => selectionModel.getSelectionPath();
		public virtual TreePath[] getSelectionPaths() => selectionModel.getSelectionPaths();
		public virtual object getLastSelectedPathComponent() => getSelectionPath()?.getLastPathComponent();
		public virtual bool isPathSelected(TreePath path) => selectionModel.isPathSelected(path);
		public virtual void clearSelection() => selectionModel?.clearSelection();
		public virtual void addTreeSelectionListener(TreeSelectionListener l) => listeners.add(l);
		/// <summary>Hands the selection model's event on to the tree's listeners, with the tree as its source.</summary>
		public virtual void valueChanged(TreeSelectionEvent e)
		{
			var paths = e.getPaths();
			var areNew = System.Array.ConvertAll(paths, p => e.isAddedPath(p));
			var te = new TreeSelectionEvent(this, paths, areNew, e.getOldLeadSelectionPath(), e.getNewLeadSelectionPath());
			listeners.fire(l => l.valueChanged(te));
			repaint();
		}

		// following the model
		public virtual void treeNodesChanged(TreeModelEvent e) => repaint();
		public virtual void treeNodesInserted(TreeModelEvent e) => invalidate();
		/// <summary>Removed nodes take their expanded paths and their selection with them.</summary>
		public virtual void treeNodesRemoved(TreeModelEvent e)
		{
			TreePath parent = e.getTreePath();
			object[] children = e.getChildren();
			if (parent == null || children == null) return;
			foreach (object c in children)
			{
				TreePath gone = parent.pathByAddingChild(c);
				expanded.RemoveAll(p => gone.isDescendant(p));
				removeDescendantSelectedPaths(gone, true);
			}
			invalidate();
		}
		/// <summary>A node whose structure changed forgets the expanded paths below it and the selection below it; the root stays expanded.</summary>
		public virtual void treeStructureChanged(TreeModelEvent e)
		{
			TreePath parent = e.getTreePath();
			if (parent == null) return;
			bool wasExpanded = isExpanded(parent);
			if (parent.getPathCount() == 1)
			{
				expanded.Clear();
				object root = treeModel.getRoot();
				if (root != null && !treeModel.isLeaf(root)) expanded.Add(parent);
			}
			else
			{
				expanded.RemoveAll(p => parent.isDescendant(p));
				if (wasExpanded) expanded.Add(parent);
			}
			removeDescendantSelectedPaths(parent, false);
			invalidate();
		}
		private void removeDescendantSelectedPaths(TreePath path, bool includePath)
		{
			TreePath[] selected = getSelectionPaths();
			if (selected == null) return;
			var gone = System.Array.FindAll(selected, p => path.isDescendant(p) && (includePath || !p.equals(path)));
			if (gone.Length > 0) selectionModel.removeSelectionPaths(gone);
		}

		public override Dimension getPreferredSize()
		{
			if (isPreferredSizeSet()) return base.getPreferredSize();
			FontMetrics fm = getFontMetrics(getFont() ?? Font.DEFAULT);
			int w = 0;
			var r = rows();
			foreach (TreePath p in r)
				w = System.Math.Max(w, (p.getPathCount() - (rootVisible ? 1 : 2)) * 20 + 20 + fm.stringWidth(convertValueToText(p.getLastPathComponent(), false, false, false, 0, false)));
			return new Dimension(w, r.Count * height());
		}

		/// <summary>A press of the left button selects the row under it (Ctrl adds or removes it); the toggle click count of presses on a node opens or closes it.</summary>
		protected internal override void processMouseEvent(MouseEvent e)
		{
			if (e.getID() == MouseEvent.MOUSE_PRESSED && isEnabled() && e.getButton() != MouseEvent.BUTTON2 && e.getButton() != MouseEvent.BUTTON3)
			{
				TreePath path = getPathForLocation(e.getX(), e.getY());
				if (path != null)
				{
					if (e.isControlDown()) { if (isPathSelected(path)) selectionModel.removeSelectionPath(path); else selectionModel.addSelectionPath(path); }
					else setSelectionPath(path);
					if (toggleClickCount > 0 && e.getClickCount() == toggleClickCount && !treeModel.isLeaf(path.getLastPathComponent()))
					{
						if (isExpanded(path)) collapsePath(path); else expandPath(path);
					}
				}
			}
			base.processMouseEvent(e);
		}

		protected internal override void paintComponent(Graphics g)
		{
			base.paintComponent(g);
			var r = rows();
			for (int row = 0; row < r.Count; row++)
			{
				TreePath p = r[row];
				object node = p.getLastPathComponent();
				bool leaf = treeModel.isLeaf(node);
				Component c = cellRenderer.getTreeCellRendererComponent(this, node, isPathSelected(p), isExpanded(p), leaf, row, false);
				Rectangle b = getRowBounds(row);
				c.setBounds(b.x, b.y, b.width, b.height);
				Graphics cg = g.create(b.x, b.y, b.width, b.height);
				try { c.paint(cg); } finally { cg.dispose(); }
			}
		}
	}
}
