// Stand-in for java.awt.LayoutManager, LayoutManager2, BorderLayout, FlowLayout and GridLayout:
// they lay children out in the container's bounds as the display would.
using System.Collections.Generic;

namespace java.awt
{
	public partial interface LayoutManager
	{
		void addLayoutComponent(string name, Component comp);
		void removeLayoutComponent(Component comp);
		Dimension preferredLayoutSize(Container parent);
		Dimension minimumLayoutSize(Container parent);
		void layoutContainer(Container parent);
	}

	public partial interface LayoutManager2 : LayoutManager
	{
		void addLayoutComponent(Component comp, object constraints);
		Dimension maximumLayoutSize(Container target);
		float getLayoutAlignmentX(Container target);
		float getLayoutAlignmentY(Container target);
		void invalidateLayout(Container target);
	}

	public partial class BorderLayout : java.lang.Object, LayoutManager2, java.io.Serializable.__Interface
	{
		public const string NORTH = "North", SOUTH = "South", EAST = "East", WEST = "West", CENTER = "Center";
		private readonly int hgap, vgap;
		private readonly Dictionary<string, Component> places = new Dictionary<string, Component>();

		public BorderLayout() : this(0, 0) { }
		public BorderLayout(int hgap, int vgap) { this.hgap = hgap; this.vgap = vgap; }

		public virtual void addLayoutComponent(string name, Component comp)
		{
			string place = name ?? CENTER;
			// Only the five compass names pass here, while Java's BorderLayout also takes "First",
			// "Last", "Before" and "After" (PAGE_START and the like), which throw in this stub.
			if (place != NORTH && place != SOUTH && place != EAST && place != WEST && place != CENTER)
				throw new java.lang.IllegalArgumentException("cannot add to layout: unknown constraint: " + name);
			places[place] = comp;
		}
		/// <summary>
		/// A constraint that is not a string becomes null here and goes to the center, where Java's
		/// BorderLayout throws IllegalArgumentException.
		/// </summary>
		public virtual void addLayoutComponent(Component comp, object constraints) => addLayoutComponent(constraints as string, comp);
		public virtual void removeLayoutComponent(Component comp)
		{
			foreach (var kv in new List<KeyValuePair<string, Component>>(places))
				if (kv.Value == comp) places.Remove(kv.Key);
		}
		private Component at(string place) => places.TryGetValue(place, out var c) && c.isVisible() ? c : null;

		private Dimension size(Container parent, bool preferred)
		{
			var d = new Dimension(0, 0);
			Dimension of(Component c) => preferred ? c.getPreferredSize() : c.getMinimumSize();
			foreach (string side in new[] { EAST, WEST })
			{
				Component c = at(side);
				if (c != null) { Dimension s = of(c); d.width += s.width + hgap; d.height = System.Math.Max(s.height, d.height); }
			}
			Component center = at(CENTER);
			if (center != null) { Dimension s = of(center); d.width += s.width; d.height = System.Math.Max(s.height, d.height); }
			foreach (string side in new[] { NORTH, SOUTH })
			{
				Component c = at(side);
				if (c != null) { Dimension s = of(c); d.width = System.Math.Max(s.width, d.width); d.height += s.height + vgap; }
			}
			Insets i = parent.getInsets();
			d.width += i.left + i.right; d.height += i.top + i.bottom;
			return d;
		}
		public virtual Dimension preferredLayoutSize(Container parent) => size(parent, true);
		public virtual Dimension minimumLayoutSize(Container parent) => size(parent, false);
		public virtual Dimension maximumLayoutSize(Container target) => new Dimension(int.MaxValue, int.MaxValue);
		public virtual float getLayoutAlignmentX(Container target) => 0.5f;
		public virtual float getLayoutAlignmentY(Container target) => 0.5f;
		public virtual void invalidateLayout(Container target) { }

		public virtual void layoutContainer(Container parent)
		{
			Insets i = parent.getInsets();
			int top = i.top, bottom = parent.getHeight() - i.bottom, left = i.left, right = parent.getWidth() - i.right;
			Component c;
			if ((c = at(NORTH)) != null) { int h = c.getPreferredSize().height; c.setBounds(left, top, right - left, h); top += h + vgap; }
			if ((c = at(SOUTH)) != null) { int h = c.getPreferredSize().height; c.setBounds(left, bottom - h, right - left, h); bottom -= h + vgap; }
			if ((c = at(EAST)) != null) { int w = c.getPreferredSize().width; c.setBounds(right - w, top, w, bottom - top); right -= w + hgap; }
			if ((c = at(WEST)) != null) { int w = c.getPreferredSize().width; c.setBounds(left, top, w, bottom - top); left += w + hgap; }
			if ((c = at(CENTER)) != null) c.setBounds(left, top, right - left, bottom - top);
		}
	}

	public partial class FlowLayout : java.lang.Object, LayoutManager, java.io.Serializable.__Interface
	{
		public const int LEFT = 0, CENTER = 1, RIGHT = 2;
		private readonly int align, hgap, vgap;

		public FlowLayout() : this(CENTER, 5, 5) { }
		public FlowLayout(int align, int hgap, int vgap) { this.align = align; this.hgap = hgap; this.vgap = vgap; }

		public virtual void addLayoutComponent(string name, Component comp) { }
		public virtual void removeLayoutComponent(Component comp) { }
		private Dimension size(Container parent, bool preferred)
		{
			var d = new Dimension(0, 0);
			bool first = true;
			foreach (Component c in parent.getComponents())
			{
				if (!c.isVisible()) continue;
				Dimension s = preferred ? c.getPreferredSize() : c.getMinimumSize();
				d.height = System.Math.Max(d.height, s.height);
				d.width += s.width + (first ? 0 : hgap);
				first = false;
			}
			Insets i = parent.getInsets();
			d.width += i.left + i.right + hgap * 2; d.height += i.top + i.bottom + vgap * 2;
			return d;
		}
		public virtual Dimension preferredLayoutSize(Container parent) => size(parent, true);
		public virtual Dimension minimumLayoutSize(Container parent) => size(parent, false);

		public virtual void layoutContainer(Container parent)
		{
			Insets ins = parent.getInsets();
			int maxWidth = parent.getWidth() - (ins.left + ins.right + hgap * 2);
			int y = ins.top + vgap;
			var row = new List<Component>();
			int rowWidth = 0, rowHeight = 0;
			void place()
			{
				// Only LEFT, CENTER and RIGHT are known here, so any other alignment, such as
				// Java's LEADING or TRAILING, lays the row out from the left.
				int x = ins.left + hgap + (align == CENTER ? (maxWidth - rowWidth) / 2 : align == RIGHT ? maxWidth - rowWidth : 0);
				foreach (Component c in row)
				{
					Dimension s = c.getPreferredSize();
					c.setBounds(x, y + (rowHeight - s.height) / 2, s.width, s.height);
					x += s.width + hgap;
				}
				y += rowHeight + vgap;
				row.Clear(); rowWidth = 0; rowHeight = 0;
			}
			foreach (Component c in parent.getComponents())
			{
				if (!c.isVisible()) continue;
				Dimension s = c.getPreferredSize();
				// The wrap test here counts the gap. Java's FlowLayout checks only the row's width
				// plus the new component, so a component that fits without the gap stays on the
				// row in Java but wraps here.
				if (row.Count > 0 && rowWidth + hgap + s.width > maxWidth) place();
				rowWidth += (row.Count > 0 ? hgap : 0) + s.width;
				rowHeight = System.Math.Max(rowHeight, s.height);
				row.Add(c);
			}
			if (row.Count > 0) place();
		}
	}

	public partial class GridLayout : java.lang.Object, LayoutManager, java.io.Serializable.__Interface
	{
		private readonly int rows, cols, hgap, vgap;

		public GridLayout(int rows, int cols) : this(rows, cols, 0, 0) { }
		public GridLayout(int rows, int cols, int hgap, int vgap)
		{
			if (rows == 0 && cols == 0) throw new java.lang.IllegalArgumentException("rows and cols cannot both be zero");
			this.rows = rows; this.cols = cols; this.hgap = hgap; this.vgap = vgap;
		}

		public virtual void addLayoutComponent(string name, Component comp) { }
		public virtual void removeLayoutComponent(Component comp) { }
		private void grid(Container parent, out int nrows, out int ncols)
		{
			int n = parent.getComponentCount();
			nrows = rows; ncols = cols;
			if (nrows > 0) ncols = (n + nrows - 1) / nrows; else nrows = (n + ncols - 1) / ncols;
		}
		private Dimension size(Container parent, bool preferred)
		{
			grid(parent, out int nrows, out int ncols);
			int w = 0, h = 0;
			foreach (Component c in parent.getComponents())
			{
				Dimension s = preferred ? c.getPreferredSize() : c.getMinimumSize();
				w = System.Math.Max(w, s.width); h = System.Math.Max(h, s.height);
			}
			Insets i = parent.getInsets();
			return new Dimension(i.left + i.right + ncols * w + (ncols - 1) * hgap, i.top + i.bottom + nrows * h + (nrows - 1) * vgap);
		}
		public virtual Dimension preferredLayoutSize(Container parent) => size(parent, true);
		public virtual Dimension minimumLayoutSize(Container parent) => size(parent, false);

		public virtual void layoutContainer(Container parent)
		{
			int n = parent.getComponentCount();
			if (n == 0) return;
			grid(parent, out int nrows, out int ncols);
			Insets i = parent.getInsets();
			// The pixels left over by the division stay at the right and bottom, whereas Java's
			// GridLayout splits them to centre the grid.
			int w = (parent.getWidth() - (i.left + i.right) - (ncols - 1) * hgap) / ncols;
			int h = (parent.getHeight() - (i.top + i.bottom) - (nrows - 1) * vgap) / nrows;
			for (int k = 0; k < n; k++)
			{
				int r = k / ncols, c = k % ncols;
				parent.getComponent(k).setBounds(i.left + c * (w + hgap), i.top + r * (h + vgap), w, h);
			}
		}
	}
}
