/*
 * Extends J3Point with a screen-depth range (zmin, zmax) taken from its first polygon, so it can
 * be ordered against other Sortable items. computeScreen fills the range, and insertToSortlist
 * queues unclipped instances on state.s2list. test compares two items first by their depth ranges
 * and then polygon by polygon. test reads the zmin and zmax that computeScreen sets, so
 * computeScreen has to run first.
 */
namespace com.garretra.graphics.util.jxd {
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using java.lang;
    using java.util;
    
    
    [Implements(new string[] { "com.garretra.graphics.util.jxd.Sortable" })]
    internal sealed class PointSort : com.garretra.graphics.util.jxd.J3Point, Sortable, DepthInfo {
        
        internal double zmin;
        
        internal double zmax;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PointSort(com.garretra.graphics.util.jxd.J3Polygon polygon) : 
                base(polygon) {
        }
        
        internal PointSort(bool fullPolygon) : base(fullPolygon) {
        }
        
        // Returns 1 when other lies entirely at or beyond this item's zmax, and 0 when this item
        // lies entirely at or beyond other's zmax. For example, this [1,3] against other [5,7]
        // gives 1; overlapping ranges go on to the polygon test.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int test(com.garretra.graphics.util.jxd.Sortable other) {
            if ((other.getZmin() >= this.zmax)) {
                return 1;
            }
            if ((this.zmin >= other.getZmax())) {
                return 0;
            }
            java.util.Vector otherPolygons = other.getPolygonList();
            int count = otherPolygons.size();
            // Only the first polygon of this item is compared; an empty list makes elementAt
            // throw.
            com.garretra.graphics.util.jxd.J3Polygon first = ((com.garretra.graphics.util.jxd.J3Polygon)this.polygons.elementAt(0));
            for (int index = 0; (index < count); index = (index + 1)) {
                com.garretra.graphics.util.jxd.J3Polygon polygon = ((com.garretra.graphics.util.jxd.J3Polygon)otherPolygons.elementAt(index));
                // Checks only the unclipped polygons whose screen bounding box holds this item's
                // first screen vertex. A result of 2 keeps the search going, and 2 is returned
                // when no polygon decides.
                if ((!polygon.clip && polygon.bbox.contains(ByteCodeHelper.d2i(first.dscr[0].x), ByteCodeHelper.d2i(first.dscr[0].y)))) {
                    if ((polygon.zmin >= first.zmax)) {
                        return 1;
                    }
                    int result = first.test(polygon);
                    if ((result != 2)) {
                        return result;
                    }
                }
            }
            return 2;
        }
        
        public double getZmin() {
            return this.zmin;
        }
        
        public java.util.Vector getPolygonList() {
            return this.polygons;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void insertToSortlist(com.garretra.graphics.util.jxd.State state) {
            if ((this.clip == false)) {
                state.s2list.addElement(this);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void computeScreen(com.garretra.graphics.util.jxd.ChannelLite channel) {
            com.garretra.graphics.util.jxd.StateLite state = channel.getState();
            // In render mode 1 nothing is recomputed, not even the base-class work, so zmin and
            // zmax keep their earlier values.
            if ((state.render_mode == 1)) {
                return;
            }
            base.computeScreen(channel);
            if ((state.capabilities[5] && state.capabilities[8])) {
                com.garretra.graphics.util.jxd.J3Polygon polygon = ((com.garretra.graphics.util.jxd.J3Polygon)this.polygons.elementAt(0));
                // Bounding by the extreme doubles leaves finite values unchanged, so the range is
                // just the first polygon's zmin and zmax.
                this.zmin = java.lang.Math.min(((global::System.Double.MaxValue)), polygon.getZmin());
                this.zmax = java.lang.Math.max(((global::System.Double.MinValue)), polygon.getZmax());
            }
        }
        
        public double getZmax() {
            return this.zmax;
        }
    }
}
