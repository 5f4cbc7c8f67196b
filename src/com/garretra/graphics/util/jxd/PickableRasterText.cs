/*
 * Makes raster text selectable by testing whether a screen rectangle overlaps the box the text
 * occupies. pick rebuilds that box from the current font metrics, the screen position dscr and the
 * alignment fields. It handles both a single line and a stack one average character wide and one
 * line tall per character. The name stack from the state at construction is kept and handed out by
 * getNameList.
 */
namespace com.garretra.graphics.util.jxd {
    using IKVM.Attributes;
    using IKVM.Runtime;
    using java.awt;
    using java.lang;
    using java.util;
    using System;
    using System.Runtime.CompilerServices;
    
    
    [Implements(new string[] { "com.garretra.graphics.util.jxd.Pickable" })]
    internal sealed class PickableRasterText : RasterText, Pickable, Drawable {
        
        // This is the same Stack object as the state's namelist at construction, not a copy.
        internal java.util.Stack namelist;
        
        // As a side effect, sets the font of graphics to this text's font, then reports whether
        // area overlaps the text box. Without a font no box can be measured, so the answer is
        // false.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool pick(java.awt.Graphics graphics, java.awt.Rectangle area) {
            if ((this.font == null)) {
                return false;
            }
            graphics.setFont(this.font);
            // Screen position is truncated toward zero to whole pixels.
            int x = ByteCodeHelper.d2i(this.dscr.x);
            int y = ByteCodeHelper.d2i(this.dscr.y);
            java.awt.FontMetrics metrics = graphics.getFontMetrics();
            int width = metrics.stringWidth(this.@string);
            int height = metrics.getHeight();
            // Moves y from the anchor to the top of the box: valign 1 lifts it by half the line
            // height, 3 by the full height, 0 keeps it, and any other value lifts it by the
            // ascent.
            switch (this.valign) {
                case 1:
                    y = (y - (height / 2));
                    break;
                case 3:
                    y = (y - height);
                    break;
                case 0:
                    break;
                default:
                    int ascent = metrics.getAscent();
                    y = (y - ascent);
                    break;
            }
            int boxWidth;
            int boxHeight;
            // With dir set the box is a single line as wide as the whole string: halign 0 keeps x,
            // 1 centres it, and any other value right-aligns it.
            if (this.dir) {
                if ((this.halign != 0)) {
                    if ((this.halign == 1)) {
                        x = (x - (width / 2));
                    }
                    else {
                        x = (x - width);
                    }
                }
                boxWidth = width;
                boxHeight = height;
            }
            else {
                int length = java.lang.String.instancehelper_length(this.@string);
                // Uses the average character width plus 4 pixels of padding. For example, a width
                // of 60 over 6 characters gives a box 14 wide and 6*height tall. An empty string
                // gives a character width of 0.
                int charWidth = ((length == 0) ? 0 : (width / length));
                boxWidth = (charWidth + 4);
                boxHeight = (height * length);
                // In this branch only halign 2 right-aligns; 0 and any other value keep x.
                if ((this.halign == 1)) {
                    x = (x - (boxWidth / 2));
                }
                else {
                    if ((this.halign == 2)) {
                        x = (x - boxWidth);
                    }
                }
            }
            // java.awt.Rectangle.intersects returns false when a box has zero width or height, so
            // an empty string is never picked.
            java.awt.Rectangle bounds = new java.awt.Rectangle(x, y, boxWidth, boxHeight);
            return area.intersects(bounds);
        }
        
        // The parent is ignored; the result is the same as the two-argument pick.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool pick(java.awt.Graphics graphics, java.awt.Rectangle area, com.garretra.graphics.util.jxd.Pickable parent) {
            return this.pick(graphics, area);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PickableRasterText(com.garretra.graphics.util.jxd.StateLite state, string text, double x, double y, double z) : 
                base(state, text, x, y, z) {
            this.namelist = state.namelist;
        }
        
        public java.util.Stack getNameList() {
            return this.namelist;
        }
    }
}
