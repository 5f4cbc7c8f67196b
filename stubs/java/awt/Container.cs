// Stand-in for java.awt.Container: a headless component that holds children and lays them out
// with its LayoutManager; painting paints the visible children in their own bounds.
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt.@event;

namespace java.awt
{
	public partial class Container : Component
	{
		internal readonly List<Component> children = new List<Component>();
		internal LayoutManager layoutMgr;

		public Container() { }
		protected Container(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual Component add(Component comp) { addImpl(comp, null, -1); return comp; }
		public virtual Component add(string name, Component comp) { addImpl(comp, name, -1); return comp; }
		public virtual Component add(Component comp, int index) { addImpl(comp, null, index); return comp; }
		public virtual void add(Component comp, object constraints) => addImpl(comp, constraints, -1);
		public virtual void add(Component comp, object constraints, int index) => addImpl(comp, constraints, index);

		protected internal virtual void addImpl(Component comp, object constraints, int index)
		{
			if (comp.parent != null) comp.parent.remove(comp);
			// An index past the end, or below -1, appends here; Java throws
			// IllegalArgumentException for it and also refuses to add a container to itself or to
			// a descendant.
			if (index < 0 || index > children.Count) children.Add(comp); else children.Insert(index, comp);
			comp.parent = this;
			if (layoutMgr is LayoutManager2 lm2) lm2.addLayoutComponent(comp, constraints);
			else if (layoutMgr != null) layoutMgr.addLayoutComponent(constraints as string, comp);
			invalidate();
		}

		public virtual void remove(Component comp)
		{
			int i = children.IndexOf(comp);
			if (i >= 0) remove(i);
		}
		public virtual void remove(int index)
		{
			Component comp = children[index];
			children.RemoveAt(index);
			comp.parent = null;
			layoutMgr?.removeLayoutComponent(comp);
			invalidate();
		}
		public virtual void removeAll()
		{
			while (children.Count > 0) remove(children.Count - 1);
		}

		public virtual int getComponentCount() => children.Count;
		public virtual Component getComponent(int n) => children[n];
		public virtual Component[] getComponents() => children.ToArray();


		public virtual LayoutManager getLayout() => layoutMgr;
		public virtual void setLayout(LayoutManager mgr) { layoutMgr = mgr; invalidate(); }
		public virtual Insets getInsets() => new Insets(0, 0, 0, 0);
		public override void doLayout() => layoutMgr?.layoutContainer(this);
		public override void validate()
		{
			// Lays out on every call, where Java's validate does nothing for a container that is
			// already valid.
			doLayout();
			foreach (Component c in children.ToArray()) c.validate();
			base.validate();
		}
		public override Dimension getPreferredSize() =>
			prefSize != null || layoutMgr == null ? base.getPreferredSize() : layoutMgr.preferredLayoutSize(this);
		public override Dimension getMinimumSize() =>
			layoutMgr == null ? base.getMinimumSize() : layoutMgr.minimumLayoutSize(this);

		public override void paint(Graphics g) => paintComponents(g);
		public virtual void paintComponents(Graphics g)
		{
			foreach (Component c in children.ToArray())
			{
				if (!c.visible || c.width <= 0 || c.height <= 0) continue;
				Graphics cg = g.create(c.x, c.y, c.width, c.height);
				try
				{
					cg.setColor(c.getForeground() ?? Color.black);
					cg.setFont(c.getFont() ?? Font.DEFAULT);
					c.paint(cg);
				}
				finally { cg.dispose(); }
			}
		}
	}
}
