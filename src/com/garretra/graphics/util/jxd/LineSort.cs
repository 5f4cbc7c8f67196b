/*
 * A J3Line that can be depth-sorted. computeScreen caches the z range of the first polygon, and
 * test orders this line against another Sortable, first by disjoint z ranges and then with
 * J3Polygon.test on each unclipped polygon of the other whose screen box overlaps. Returns follow
 * J3Polygon.test: 0, 1, or 2 when undecided.
 */
using System;

namespace com.garretra.graphics.util.jxd
{
    using global::java.awt;
    using global::java.lang;
    using global::java.util;
    using global::IKVM.Attributes;

	
	[Implements(new string[]{"com.garretra.graphics.util.jxd.Sortable"})]
	sealed class LineSort:J3Line, Sortable
	{
		internal double zmin;
		internal double zmax;
		
		internal LineSort(J3Polygon p):base(p)
		{
		}
		internal LineSort(bool b):base(b)
		{
		}

		public int test(Sortable s)
		{
			if (s.getZmin() >= zmax)
				return 1;
			if (zmin >= s.getZmax())
				return 0;
			
			Vector sslist = s.getPolygonList();
			int length = sslist.size();
			
			J3Polygon pn0 = (J3Polygon) polygons.elementAt(0);
			
			for (int i = 0; i < length; i++)
			{
				J3Polygon pn = (J3Polygon) sslist.elementAt(i);

				// The first overlapping polygon that gives a decisive result settles the order.
				if (pn.clip == false)
				{
					if (pn0.bbox.intersects(pn.bbox) == true)
					{
						if (pn.getZmin() >= pn0.getZmax())
							return 1;
						
						int temp = pn0.test(pn);
						if (temp != 2)
							return temp;
					}
				}
			}
			return 2;
		}
		
        public double getZmin()
		{
			return zmin;
		}
		
        public Vector getPolygonList()
		{
			return polygons;
		}

		public void  insertToSortlist(State state)
		{
			if (clip == false)
				state.s2list.addElement(this);
		}

		// Render mode 1 skips projection entirely, and the z range is refreshed only when
		// capabilities 5 and 7 are both set; otherwise the earlier values stay.
		public override void  computeScreen(ChannelLite context)
		{
			StateLite state = context.getState();
			
			if (state.render_mode == 1)
				return ;
			base.computeScreen(context);
			if (state.capabilities[5] == true)
				if (state.capabilities[7] == true)
				{
					J3Polygon pn0 = (J3Polygon) polygons.elementAt(0);
					zmin = java.lang.Math.min(double.MaxValue, pn0.getZmin());
					zmax = global::java.lang.Math.max(global::System.Double.MinValue, pn0.getZmax());
				}
		}

		public double getZmax()
		{
			return zmax;
		}
	}
}
