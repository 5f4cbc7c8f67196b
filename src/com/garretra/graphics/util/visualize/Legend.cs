/*
 * Draws a legend through a Channel. It keeps the raw values, their formatted display strings, a
 * text style, an origin and a color, and leaves drawing the shapes and value texts to subclasses.
 * Callers fill values and formattedValues first, then call addLegend. addLegend resets the
 * offsets, measures the value font height and derives the tick size from it. It then optionally
 * runs addGeometry and finally runs addValues at the origin with the style's justification. The
 * width helpers measure the same formatted strings in the value font.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.garretra.graphics.util.jxd;
using java.awt;
using java.lang;

namespace com.garretra.graphics.util.visualize
{
	public abstract class Legend : java.lang.Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Vec3f originDefault;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Color colorDefault;

        public virtual void setFormattedValues(string[] strarr)
        {
            formattedValues = strarr;
        }

        public virtual void setValueStyles(TextStyle ts)
        {
            valueStyle = ts;
        }

        public virtual TextStyle getValueStyles()
        {
            return valueStyle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void addLegend(Channel c, bool b)
        {
            // Offsets start at zero on every call, so each drawing pass builds its layout from a
            // clean state.
            vLegendOffset = 0f;
            hLegendOffset = 0f;
            c.glSelect2DFont(valueStyle.createFont());
            valueHeight = (float) c.glGetTextHeight();
            // Tick length is half the text height, so a 14-unit-high font gives 7-unit ticks;
            // hidden ticks take no space.
            if (hideTickMark)
            {
                tickSize = 0f;
            }
            else
            {
                tickSize = (float) (valueHeight/2.0);
            }
            // When b is false only the value texts are drawn, with no legend shapes.
            if (b)
                addGeometry(c);
            addValues(c, origin, valueStyle.majorJustify, valueStyle.minorJustify);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual float findMaxValueLength(Channel c, bool b)
        {
            double maxWidth = 0.0f;
            var maxChars = valueStyle.getMaxChars();
            c.glSelect2DFont(valueStyle.createFont());
            // The loop runs to values.Length but reads formattedValues, so formattedValues must be
            // at least as long as values; an empty array leaves only the padding width.
            for (var index = 0; index < values.Length; ++index)
            {
                // With b set, each string is trimmed and cut to maxChars: with maxChars 4, "
                // 12345 " becomes "1234"; Math.min keeps the end index inside the string.
                double width = c.glGetTextWidth(b
                    ? java.lang.String.instancehelper_substring(java.lang.String.instancehelper_trim(formattedValues[index]), 0, java.lang.Math.min(maxChars, java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(formattedValues[index]))))
                    : java.lang.String.instancehelper_trim(formattedValues[index]));
                if (width > maxWidth)
                    maxWidth = width;
            }
            // Two spaces of padding are added so neighbouring texts don't touch.
            maxWidth += c.glGetTextWidth("  ");
            return (float) maxWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Legend(Mapper m)
        {
            continuous = false;
            xw = m;
            origin = originDefault;
            valueStyle = new TextStyle();
            geomColor = colorDefault;
            intervals = 1;
            hLegendOffset = 0.0f;
            vLegendOffset = 0.0f;
            hideTickMark = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual float findMaxValueLength(Channel c)
        {
            double maxWidth = 0.0f;
            var maxChars = valueStyle.getMaxChars();
            c.glSelect2DFont(valueStyle.createFont());
            for (var index = 0; index < values.Length; ++index)
            {
                // Unlike the two-argument form, strings are not trimmed and no padding is added.
                double width = c.glGetTextWidth(java.lang.String.instancehelper_substring(formattedValues[index], 0, java.lang.Math.min(maxChars, java.lang.String.instancehelper_length(formattedValues[index]))));
                if (width > maxWidth)
                    maxWidth = width;
            }
            return (float) maxWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal static void xx()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal static int ClippingIndex(string str, int i)
        {
            // Scans back from i to 1 for the first character that is neither letter nor digit;
            // index 0 is never tested. For "ab cd" and i 4 it returns 2, the space; i must be
            // below the string length.
            for (var index = i; index > 0; --index)
            {
                if (!Character.isLetterOrDigit(java.lang.String.instancehelper_charAt(str, index)))
                    return index;
            }
            return 0;
        }

        public virtual void setValues(string[] strarr)
        {
            values = strarr;
            // intervals follows the number of values; until this is called it stays at the
            // constructor's 1.
            intervals = strarr.Length;
        }

        static Legend()
        {
            originDefault = new Vec3f(0.0f, 0.0f, 0.0f);
            colorDefault = SystemColor.windowText;
        }

        /// <summary>
        /// The setter casts to Mapper, so assigning any other object throws.
        /// </summary>
        [Modifiers(Modifiers.Protected)]
        protected internal object mapper
        {
            [HideFromJava]
            get
            {
                return xw;
            }
            [HideFromJava]
            set
            {
                xw = (Mapper) value;
            }
        }

        public Vec3f origin;
        public string[] values;
        public string[] formattedValues;
        public TextStyle valueStyle;
        public Color geomColor;
        public int intervals;
        internal Mapper xw;
        protected internal float valueHeight;
        protected internal float tickSize;
        protected internal float hLegendOffset;
        protected internal float vLegendOffset;
        protected internal bool continuous;
        protected internal bool hideTickMark;
        // Legend orientations by the style positions (LegendStyle EAST, WEST, NORTH, SOUTH): a
        // legend beside the chart runs along its side, one above or below it left to right.
        public const int HORIZONTAL = 0, HORIZONTAL_UP = 1, VERTICAL_LEFT = 2, VERTICAL = 3, VERTICAL_RIGHT = 4;

        protected internal abstract void addGeometry(Channel c);

        protected internal abstract void addValues(Channel c, Vec3f v, string str1, string str2);
    }
}
