// Stand-in for javax.swing.tree (TreeNode, MutableTreeNode, DefaultMutableTreeNode, TreePath,
// TreeModel, DefaultTreeModel, TreeSelectionModel, DefaultTreeSelectionModel, TreeCellRenderer,
// DefaultTreeCellRenderer): nodes hold their children, the model fires its tree-model events, the
// selection model fires its selection events.
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using javax.swing.@event;

namespace javax.swing.tree
{
	public partial interface TreeNode
	{
		TreeNode getChildAt(int childIndex);
		int getChildCount();
		TreeNode getParent();
		int getIndex(TreeNode node);
		bool isLeaf();
		java.util.Enumeration children();
	}

	public partial interface MutableTreeNode : TreeNode
	{
		void insert(MutableTreeNode child, int index);
		void remove(int index);
		void remove(MutableTreeNode node);
		void setParent(MutableTreeNode newParent);
	}

	public partial class DefaultMutableTreeNode : java.lang.Object, MutableTreeNode, java.io.Serializable.__Interface
	{
		protected internal MutableTreeNode parent;
		protected internal List<TreeNode> childList = new List<TreeNode>();
		protected internal object userObject;

		public DefaultMutableTreeNode(object userObject) { this.userObject = userObject; }

		/// <summary>
		/// The enumeration walks a copy taken at the call, so children added or removed afterwards
		/// do not show in it, unlike Swing, whose children() enumerates the node's live child
		/// vector.
		/// </summary>
		private static java.util.Enumeration enumerate(IEnumerable<TreeNode> nodes)
		{
			var v = new java.util.Vector();
			foreach (TreeNode n in nodes) v.add(n);
			return v.elements();
		}

		public virtual void insert(MutableTreeNode newChild, int childIndex)
		{
			if (newChild == null) throw new java.lang.IllegalArgumentException("new child is null");
			if (isNodeAncestor(newChild)) throw new java.lang.IllegalArgumentException("new child is an ancestor");
			MutableTreeNode oldParent = (MutableTreeNode)newChild.getParent();
			oldParent?.remove(newChild);
			newChild.setParent(this);
			// An index below zero or past the child count throws .NET's
			// ArgumentOutOfRangeException from List.Insert here, where Swing throws
			// ArrayIndexOutOfBoundsException.
			childList.Insert(childIndex, newChild);
		}
		public virtual void add(MutableTreeNode newChild)
		{
			insert(newChild, newChild != null && newChild.getParent() == this ? getChildCount() - 1 : getChildCount());
		}
		public virtual void remove(int childIndex)
		{
			MutableTreeNode child = (MutableTreeNode)getChildAt(childIndex);
			childList.RemoveAt(childIndex);
			child.setParent(null);
		}
		public virtual void remove(MutableTreeNode aChild)
		{
			if (aChild == null) throw new java.lang.IllegalArgumentException("argument is null");
			if (!isNodeChild(aChild)) throw new java.lang.IllegalArgumentException("argument is not a child");
			remove(getIndex(aChild));
		}
		public virtual void removeAllChildren() { for (int i = getChildCount() - 1; i >= 0; i--) remove(i); }
		public virtual void setParent(MutableTreeNode newParent) { parent = newParent; }
		public virtual TreeNode getParent() => parent;
		public virtual TreeNode getChildAt(int index)
		{
			if (index < 0 || index >= childList.Count) throw new java.lang.ArrayIndexOutOfBoundsException("node has no children");
			return childList[index];
		}
		public virtual int getChildCount() => childList.Count;
		public virtual int getIndex(TreeNode aChild)
		{
			if (aChild == null) throw new java.lang.IllegalArgumentException("argument is null");
			return childList.IndexOf(aChild);
		}
		public virtual bool isNodeChild(TreeNode aNode) => aNode != null && aNode.getParent() == this;
		public virtual bool isNodeAncestor(TreeNode anotherNode)
		{
			for (TreeNode a = this; a != null; a = a.getParent()) if (a == anotherNode) return true;
			return false;
		}
		public virtual bool isLeaf() => getChildCount() == 0;
		public virtual java.util.Enumeration children() => enumerate(childList);
		/// <summary>Each node after all of its children (postorder), as the depth-first enumeration of Swing goes.</summary>
		public virtual java.util.Enumeration depthFirstEnumeration() => enumerate(postorder(this));
		private static IEnumerable<TreeNode> preorder(TreeNode n)
		{
			yield return n;
			for (int i = 0; i < n.getChildCount(); i++) foreach (TreeNode d in preorder(n.getChildAt(i))) yield return d;
		}
		private static IEnumerable<TreeNode> postorder(TreeNode n)
		{
			for (int i = 0; i < n.getChildCount(); i++) foreach (TreeNode d in postorder(n.getChildAt(i))) yield return d;
			yield return n;
		}
		public override string toString() => userObject == null ? null : java.lang.Object.instancehelper_toString(userObject);
	}

	public partial class TreePath : java.lang.Object, java.io.Serializable.__Interface
	{
		private readonly object[] path;

		public TreePath(object[] path)
		{
			if (path == null || path.Length == 0) throw new java.lang.IllegalArgumentException("path in TreePath must be non null and not empty.");
			this.path = (object[])path.Clone();
		}
		/// <summary>
		/// A null component is accepted here and gives a one-element path holding null, unlike
		/// Swing, whose TreePath(Object) throws IllegalArgumentException for null.
		/// </summary>
		public TreePath(object lastPathComponent) : this(new object[] { lastPathComponent }) { }

		public virtual object[] getPath() => (object[])path.Clone();
		public virtual int getPathCount() => path.Length;
		public virtual object getPathComponent(int index)
		{
			if (index < 0 || index >= path.Length) throw new java.lang.IllegalArgumentException("Index " + index + " is out of the specified range");
			return path[index];
		}
		public virtual object getLastPathComponent() => path[path.Length - 1];
		public virtual TreePath getParentPath() => path.Length <= 1 ? null : new TreePath(path[..^1]);
		public virtual TreePath pathByAddingChild(object child)
		{
			if (child == null) throw new java.lang.NullPointerException("Null child not allowed");
			var p = new object[path.Length + 1];
			path.CopyTo(p, 0);
			p[path.Length] = child;
			return new TreePath(p);
		}
		/// <summary>True when the other path starts with this one (a path descends from itself).</summary>
		public virtual bool isDescendant(TreePath aTreePath)
		{
			if (aTreePath == null || aTreePath.path.Length < path.Length) return false;
			for (int i = 0; i < path.Length; i++) if (!javax.swing.Listeners<object>.eq(path[i], aTreePath.path[i])) return false;
			return true;
		}
		public override bool equals(object o) => o is TreePath t && t.path.Length == path.Length && isDescendant(t);
		public override int hashCode() => java.lang.Object.instancehelper_hashCode(getLastPathComponent());
		public override string toString() => "[" + string.Join(", ", System.Array.ConvertAll(path, o => java.lang.String.valueOf(o))) + "]";
	}

	public partial interface TreeModel
	{
		object getRoot();
		object getChild(object parent, int index);
		int getChildCount(object parent);
		bool isLeaf(object node);
		void addTreeModelListener(TreeModelListener l);
		void removeTreeModelListener(TreeModelListener l);
	}

	public partial class DefaultTreeModel : java.lang.Object, TreeModel, java.io.Serializable.__Interface
	{
		protected internal TreeNode root;
		private readonly javax.swing.Listeners<TreeModelListener> listeners = new javax.swing.Listeners<TreeModelListener>();

		public DefaultTreeModel(TreeNode root) { this.root = root; }

		public virtual object getRoot() => root;
		public virtual object getChild(object parent, int index) => ((TreeNode)parent).getChildAt(index);
		public virtual int getChildCount(object parent) => ((TreeNode)parent).getChildCount();
		public virtual bool isLeaf(object node) => ((TreeNode)node).isLeaf();
		/// <summary>Puts the child under the parent at the index and tells the listeners.</summary>
		public virtual void insertNodeInto(MutableTreeNode newChild, MutableTreeNode parent, int index)
		{
			parent.insert(newChild, index);
			nodesWereInserted(parent, new[] { index });
		}
		public virtual void reload() => reload(root);
		public virtual void reload(TreeNode node) => nodeStructureChanged(node);
		public virtual void nodeStructureChanged(TreeNode node)
		{
			if (node == null) return;
			var e = new TreeModelEvent(this, getPathToRoot(node));
			listeners.fire(l => l.treeStructureChanged(e));
		}
		public virtual void nodesWereInserted(TreeNode node, int[] childIndices)
		{
			if (node == null || childIndices == null || childIndices.Length == 0) return;
			var children = System.Array.ConvertAll(childIndices, i => (object)node.getChildAt(i));
			var e = new TreeModelEvent(this, getPathToRoot(node), childIndices, children);
			listeners.fire(l => l.treeNodesInserted(e));
		}
		public virtual TreeNode[] getPathToRoot(TreeNode aNode)
		{
			var path = new List<TreeNode>();
			for (TreeNode n = aNode; n != null; n = n == root ? null : n.getParent()) path.Insert(0, n);
			return aNode == null ? null : path.ToArray();
		}
		public virtual void addTreeModelListener(TreeModelListener l) => listeners.add(l);
		public virtual void removeTreeModelListener(TreeModelListener l) => listeners.remove(l);
	}

	public partial interface TreeSelectionModel
	{
		void setSelectionPath(TreePath path);
		void setSelectionPaths(TreePath[] paths);
		void addSelectionPath(TreePath path);
		void removeSelectionPath(TreePath path);
		void removeSelectionPaths(TreePath[] paths);
		TreePath getSelectionPath();
		TreePath[] getSelectionPaths();
		bool isPathSelected(TreePath path);
		void clearSelection();
		void addTreeSelectionListener(TreeSelectionListener x);
		void removeTreeSelectionListener(TreeSelectionListener x);
	}

	/// <summary>The selected paths in the order they were selected; each change fires one event naming the paths added and removed.</summary>
	public partial class DefaultTreeSelectionModel : java.lang.Object, TreeSelectionModel, java.io.Serializable.__Interface
	{
		private List<TreePath> selection = new List<TreePath>();
		private TreePath leadPath;
		private readonly javax.swing.Listeners<TreeSelectionListener> listeners = new javax.swing.Listeners<TreeSelectionListener>();

		public virtual void setSelectionPath(TreePath path) => setSelectionPaths(path == null ? null : new[] { path });
		public virtual void setSelectionPaths(TreePath[] paths)
		{
			var next = new List<TreePath>();
			if (paths != null) foreach (TreePath p in paths) if (p != null && !next.Exists(q => q.equals(p))) next.Add(p);
			change(next, next.Count > 0 ? next[next.Count - 1] : null);
		}
		public virtual void addSelectionPath(TreePath path) => addSelectionPaths(path == null ? null : new[] { path });
		public virtual void addSelectionPaths(TreePath[] paths)
		{
			if (paths == null || paths.Length == 0) return;
			var next = new List<TreePath>(selection);
			foreach (TreePath p in paths) if (p != null && !next.Exists(q => q.equals(p))) next.Add(p);
			change(next, paths[paths.Length - 1]);
		}
		public virtual void removeSelectionPath(TreePath path) => removeSelectionPaths(path == null ? null : new[] { path });
		public virtual void removeSelectionPaths(TreePath[] paths)
		{
			if (paths == null) return;
			var next = selection.FindAll(q => System.Array.Find(paths, p => p != null && p.equals(q)) == null);
			change(next, next.Exists(q => q.equals(leadPath)) ? leadPath : next.Count > 0 ? next[next.Count - 1] : null);
		}
		public virtual void clearSelection() => change(new List<TreePath>(), null);
		public virtual TreePath getSelectionPath() => selection.Count > 0 ? selection[0] : null;
		public virtual TreePath[] getSelectionPaths() => selection.Count > 0 ? selection.ToArray() : null;
		public virtual bool isPathSelected(TreePath path) => path != null && selection.Exists(q => q.equals(path));
		public virtual void addTreeSelectionListener(TreeSelectionListener l) => listeners.add(l);
		public virtual void removeTreeSelectionListener(TreeSelectionListener l) => listeners.remove(l);

		private void change(List<TreePath> next, TreePath newLead)
		{
			var paths = new List<TreePath>();
			var areNew = new List<bool>();
			foreach (TreePath p in next) if (!selection.Exists(q => q.equals(p))) { paths.Add(p); areNew.Add(true); }
			foreach (TreePath p in selection) if (!next.Exists(q => q.equals(p))) { paths.Add(p); areNew.Add(false); }
			TreePath oldLead = leadPath;
			selection = next;
			leadPath = newLead;
			if (paths.Count > 0) fireValueChanged(new TreeSelectionEvent(this, paths.ToArray(), areNew.ToArray(), oldLead, newLead));
		}
		protected internal virtual void fireValueChanged(TreeSelectionEvent e) => listeners.fire(l => l.valueChanged(e));
	}

	public partial interface TreeCellRenderer
	{
		Component getTreeCellRendererComponent(javax.swing.JTree tree, object value, bool selected, bool expanded, bool leaf, int row, bool hasFocus);
	}

	/// <summary>A label that shows a tree node: its text, and the leaf, open or closed icon of the look and feel.</summary>
	public partial class DefaultTreeCellRenderer : javax.swing.JLabel, TreeCellRenderer
	{
		protected internal bool selected, hasFocus;
		protected internal javax.swing.Icon leafIcon, openIcon, closedIcon;

		public DefaultTreeCellRenderer()
		{
			leafIcon = javax.swing.UIManager.getIcon("Tree.leafIcon");
			openIcon = javax.swing.UIManager.getIcon("Tree.openIcon");
			closedIcon = javax.swing.UIManager.getIcon("Tree.closedIcon");
		}
		protected DefaultTreeCellRenderer(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual Component getTreeCellRendererComponent(javax.swing.JTree tree, object value, bool selected, bool expanded, bool leaf, int row, bool hasFocus)
		{
			setText(tree.convertValueToText(value, selected, expanded, leaf, row, hasFocus));
			// A disabled tree gets no icon here, while Swing keeps a greyed copy of the leaf, open
			// or closed icon as the disabled icon; the foreground is also not switched to the
			// selection text color as in Swing.
			setIcon(!tree.isEnabled() ? null : leaf ? leafIcon : expanded ? openIcon : closedIcon);
			setEnabled(tree.isEnabled());
			setFont(tree.getFont());
			this.selected = selected;
			this.hasFocus = hasFocus;
			return this;
		}
		protected internal override void paintComponent(Graphics g)
		{
			// Fills the whole cell with UIManager's Table.selectionBackground and draws no focus
			// border even when hasFocus is set; Swing's renderer takes Tree.selectionBackground,
			// fills only behind the text, not the icon, and outlines the focused cell.
			if (selected) { g.setColor(javax.swing.UIManager.getColor("Table.selectionBackground")); g.fillRect(0, 0, getWidth(), getHeight()); }
			base.paintComponent(g);
		}
	}
}
