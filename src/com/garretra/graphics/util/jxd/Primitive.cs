/*
 * Base for drawable shapes made of a list of J3Polygon. computeScreen asks each polygon for its
 * screen form and records whether all of them were clipped. render then draws every polygon in the
 * shape's color unless that flag is set. render reads clip, so computeScreen must run before it.
 */
namespace com.garretra.graphics.util.jxd {
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using java.awt;
    using java.lang;
    using java.util;
    
    
    [Implements(new string[] { "com.garretra.graphics.util.jxd.Drawable" })]
    internal abstract class Primitive : java.lang.Object, Drawable {
        
        internal java.util.Vector polygons;
        
        internal java.awt.Color color;
        
        internal bool clip;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Primitive() {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void computeScreen(com.garretra.graphics.util.jxd.ChannelLite channel) {
            com.garretra.graphics.util.jxd.StateLite state = channel.getState();
            // clip starts true so the loop can only clear it. With no polygons, or in render mode
            // 1 for a shape that is not Pickable, it stays true and render draws nothing.
            this.clip = true;
            if (((state.render_mode == 1) && !(this is Pickable))) {
                return;
            }
            int count = this.polygons.size();
            for (int index = 0; (index < count); index = (index + 1)) {
                com.garretra.graphics.util.jxd.J3Polygon polygon = ((com.garretra.graphics.util.jxd.J3Polygon)this.polygons.elementAt(index));
                // This & does not short-circuit, so every polygon's computeScreen still runs after
                // one returns false.
                this.clip = (this.clip & polygon.computeScreen(channel));
            }
        }
        
        public virtual bool isClipped() {
            return this.clip;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void render(com.garretra.graphics.util.jxd.StateLite state, java.awt.Graphics graphics) {
            if (this.clip) {
                return;
            }
            int count = this.polygons.size();
            for (int index = 0; (index < count); index = (index + 1)) {
                com.garretra.graphics.util.jxd.J3Polygon polygon = ((com.garretra.graphics.util.jxd.J3Polygon)this.polygons.elementAt(index));
                polygon.render(state, this.color, graphics);
            }
        }
    }
}
