/*
 * Draws an axis legend through a Channel, for either a flat or a 3D axis: grid lines across the
 * plot, tick marks and value labels along the axis, and the axis title. addGeometry, addValues and
 * addLabel each read the axis vectors, sizes and interval count held in the AxisLegend base class.
 * addValues and addLabel also grow or reset the shared hLegendOffset and vLegendOffset fields, so
 * text drawn earlier pushes later text outward, and the order of these calls changes where the
 * title lands. The file also declares the unchecked VisualizationException.
 */
namespace com.garretra.graphics.util.visualize
{
    using System;

    /// <summary>
    /// Unchecked exception that carries only a message. The no-argument form passes a null message.
    /// </summary>
    [global::System.Serializable]
    public class VisualizationException : global::java.lang.RuntimeException
    {

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VisualizationException(string str) : base(str)
        {

        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VisualizationException() : this((string)null)
        {

        }

        /// <summary>
        /// Used by .NET serialization to rebuild the exception from stored data.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        protected VisualizationException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {

        }

    }

}


namespace com.garretra.graphics.util.visualize
{
    using System;

    /// <summary>
    /// Lays out grid lines, ticks and labels with either discrete or continuous spacing. By default
    /// it draws the grid line at both ends of the axis.
    /// </summary>
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
    internal sealed class WireLegend : global::com.garretra.graphics.util.visualize.AxisLegend
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void zf()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WireLegend(global::com.garretra.graphics.util.visualize.Mapper mapper) : base(mapper)
        {
            // Both end grid lines start visible. addGeometry draws the first line only for
            // discrete axes, and it stops before the last line when lastGridLineVisible is false.
            this.firstGridLineVisible = true;
            this.lastGridLineVisible = true;
        }

        [global::IKVM.Attributes.HideFromJava]
        static WireLegend()
        {
            global::com.garretra.graphics.util.visualize.AxisLegend.wk();
        }

        protected internal bool firstGridLineVisible;

        protected internal bool lastGridLineVisible;

        /// <summary>
        /// Computes value % divisor, but answers a divisor of -1 directly with 0. In C#,
        /// int.MinValue % -1 throws OverflowException, while the result is 0 for any value. A
        /// divisor of 0 is not caught and throws DivideByZeroException, so skip must be at least 1.
        /// For example, remainder(7, 3) is 1 and remainder(-7, 3) is -1.
        /// </summary>
        private static int remainder(int value, int divisor)
        {
            if (divisor == -1)
            {
                return 0;
            }

            return value % divisor;
        }

        /// <summary>
        /// Computes value / divisor, but handles -1 by negation so int.MinValue / -1 does not
        /// throw. In the default unchecked context, negating int.MinValue gives int.MinValue back.
        /// C# truncates toward zero, so quotient(7, 2) is 3 and quotient(-7, 2) is -3.
        /// </summary>
        private static int quotient(int value, int divisor)
        {
            if (divisor == -1)
            {
                return -value;
            }

            return value / divisor;
        }

        /// <summary>
        /// Draws the axis title once, or nothing when label is null. The trimmed title is clipped
        /// to the style's maximum number of characters. It is then placed by labelPosition: at the
        /// middle of the axis, at its beginning, or otherwise past its end. Placement reads and
        /// changes hLegendOffset and vLegendOffset, which addValues also changes, so values drawn
        /// first affect where the title goes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override void addLabel(global::com.garretra.graphics.util.jxd.Channel channel, global::com.garretra.graphics.util.visualize.Vec3f start, string position, string justification, bool flip)
        {

            if (this.label != null)
            {
                string text;

                text = global::java.lang.String.instancehelper_trim(this.label);
                int length;

                length = global::java.lang.String.instancehelper_length(text);
                // The cut point comes from Legend.ClippingIndex, so it can fall before maxChars.
                // length keeps the clipped length for the shrinking loop in the last branch.
                if (length > this.labelStyle.getMaxChars())
                {
                    length = Legend.ClippingIndex(text, this.labelStyle.getMaxChars());
                    text = global::java.lang.String.instancehelper_substring(text, 0, length);
                }

                channel.glSelect2DFont(this.labelStyle.createFont());
                channel.glColor(this.labelStyle.getColor());
                float textWidth;

                textWidth = (float)channel.glGetTextWidth(text);
                Vec3f location;

                location = new Vec3f(start);
                global::com.garretra.graphics.util.visualize.Vec3f.clinit();
                Vec3f step;

                step = new Vec3f(this.incrementVector);
                // Middle: move half the axis length along incrementVector. For example, intervals
                // 10 with step (1,0,0) moves 5 units in x. Then push along endVector's direction
                // by vLegendOffset, in the opposite direction when flip is set. Finally add
                // labelHeight to vLegendOffset so a further label stacks beyond this one.
                if (this.labelPosition == LABEL_MIDDLE_ALIGN)
                {
                    step.scale((float)(this.intervals / 2.0f));
                    location.add(step);
                    global::com.garretra.graphics.util.visualize.Vec3f.clinit();
                    step = new Vec3f(this.endVector);
                    step.normalize();
                    if (flip)
                    {
                        step.scale(-1.0f);
                    }

                    step.scale(this.vLegendOffset);
                    location.add(step);
                    this.vLegendOffset = (float)(this.vLegendOffset + this.labelHeight);
                }
                else if (this.labelPosition == LABEL_BEGIN_ALIGN)
                {
                    Vec3f target;

                    // target is the same object as location, so this add moves the title position
                    // itself: tickSize in x, half of valueHeight in y and -zSize in z.
                    // hLegendOffset only grows, up to the widest begin-aligned title plus
                    // tickSize.
                    target = location;
                    global::com.garretra.graphics.util.visualize.Vec3f.clinit();
                    target.add(new Vec3f(this.tickSize, (float)(this.valueHeight / 2.0f), -(float)this.zSize));
                    if ((float)(textWidth + this.tickSize) > this.hLegendOffset)
                    {
                        this.hLegendOffset = (float)(textWidth + this.tickSize);
                    }
                }
                else
                {
                    // Other positions: shorten the text until its width fits within endVector.x +
                    // hLegendOffset + distortX. Each pass re-clips below the current length and
                    // measures again. The loop stops at labelStyle.minChars even if the text is
                    // still too wide.
                    double maxWidth;

                    maxWidth = (double)((float)(this.endVector.x + this.hLegendOffset) + this.distortX);
                    while (textWidth > maxWidth)
                    {
                        length = Legend.ClippingIndex(text, length - 1);
                        text = global::java.lang.String.instancehelper_substring(text, 0, length);
                        textWidth = (float)channel.glGetTextWidth(text);
                        if (length <= this.labelStyle.minChars)
                        {
                            break;
                        }
                    }

                    global::com.garretra.graphics.util.visualize.Vec3f.clinit();
                    Vec3f offset;

                    offset = new Vec3f(this.endVector);
                    offset.normalize();
                    // Pull back along endVector by half the text width, but never by more than
                    // hLegendOffset. A 40-wide title with hLegendOffset 15 moves back 15; a
                    // 20-wide title moves back 10.
                    if ((float)(textWidth / 2.0f) > this.hLegendOffset)
                    {
                        offset.scale(-this.hLegendOffset);
                    }
                    else
                    {
                        offset.scale((float)(-textWidth / 2.0f));
                    }

                    location.add(offset);
                    // vLegendOffset is replaced, not added to, so any stacking built up earlier by
                    // middle-aligned labels is discarded here.
                    this.vLegendOffset = (float)((float)(this.valueHeight / 2.0f) + this.labelHeight);
                    // step still holds the unchanged incrementVector, so scaling it by intervals
                    // moves the position to the far end of the axis before the half-value-height
                    // nudge below.
                    step.scale(this.intervals);
                    location.add(step);
                    global::com.garretra.graphics.util.visualize.Vec3f.clinit();
                    step = new Vec3f(this.incrementVector);
                    step.normalize();
                    step.scale((float)(this.valueHeight / 2.0f));
                    // Push back in z by one unit for a flat axis, or by zSize for a 3D axis.
                    if (!this.threeDAxis)
                    {
                        step.z = (float)(step.z + -1.0f);
                    }
                    else
                    {
                        step.z = (float)(step.z + -this.zSize);
                    }

                    location.add(step);
                }

                channel.glColor(this.labelStyle.getColor());
                // The position argument takes precedence over labelPosition for alignment. "BEGIN"
                // and "END" pick their own alignment codes whichever branch placed the text; only
                // other positions fall back to labelPosition.
                if (global::java.lang.String.instancehelper_equals(position, (object)"BEGIN"))
                {
                    channel.glTextAlign(0, 3);
                }
                else if (global::java.lang.String.instancehelper_equals(position, (object)"END"))
                {
                    channel.glTextAlign(2, 2);
                }
                else if (this.labelPosition == LABEL_MIDDLE_ALIGN)
                {
                    channel.glTextAlign(1, 0);
                }
                else
                {
                    channel.glTextAlign(0, 3);
                }

                channel.gl2DText(text, (double)location.x, (double)location.y, (double)location.z);
            }
        }

        /// <summary>
        /// Draws one tick and label per entry in values, taking the text from formattedValues at
        /// the same index, so formattedValues must be at least as long as values. The first half
        /// works out, from rotAngle and the position string, how much room a label needs. From that
        /// it sets skip (which labels to leave out) and staggered (whether to alternate rows), and
        /// grows the legend offsets. The loop then places each value at its mapped position and
        /// draws only the ones that pass the skip test.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override void addValues(global::com.garretra.graphics.util.jxd.Channel channel, global::com.garretra.graphics.util.visualize.Vec3f start, string position, string justification)
        {

            int maxChars;

            maxChars = this.valueStyle.getMaxChars();
            channel.glSelect2DFont(this.valueStyle.createFont());
            channel.glColor(this.valueStyle.getColor());

            float maxValueLength;
            bool staggered;
            int skip;

            // Rotated labels: skip is how many y steps one label's length spans. A length of 30
            // over steps of 12 gives ceil(2.5) = 3, so every third label is drawn. hLegendOffset
            // is set here, not added to, at 1.2 text heights.
            if (this.rotAngle != 0)
            {
                maxValueLength = this.findMaxValueLength(channel, !this.continuous);
                staggered = false;
                skip = global::IKVM.Runtime.ByteCodeHelper.d2i(global::java.lang.Math.ceil((double)(float)(maxValueLength / this.incrementVector.y)));
                this.hLegendOffset = (float)(1.2 * channel.glGetTextHeight());
            }
            else if (global::java.lang.String.instancehelper_equals(position, (object)"CENTER"))
            {
                maxValueLength = this.findMaxValueLength(channel, !this.continuous);
                if (this.oneRow)
                {
                    // One row: skip covers as many x steps as the widest label, and the legend
                    // grows by one tick plus one text height.
                    skip = global::IKVM.Runtime.ByteCodeHelper.d2i(global::java.lang.Math.ceil(global::java.lang.Math.ceil((double)maxValueLength) / this.incrementVector.x));
                    this.vLegendOffset = (float)(this.vLegendOffset + (this.tickSize + channel.glGetTextHeight()));
                    staggered = false;
                }
                else if (maxValueLength > this.incrementVector.x)
                {
                    // Two staggered rows give each label room for two steps. A 25-wide label over
                    // steps of 10 gives ceil(25 / 20) = 2, and the legend grows by two text
                    // heights.
                    skip = global::IKVM.Runtime.ByteCodeHelper.d2i(global::java.lang.Math.ceil(global::java.lang.Math.ceil((double)maxValueLength) / (float)(2.0f * this.incrementVector.x)));
                    this.vLegendOffset = (float)(this.vLegendOffset + (this.tickSize + 2.0 * channel.glGetTextHeight()));
                    staggered = true;
                }
                else
                {
                    skip = 1;
                    this.vLegendOffset = (float)(this.vLegendOffset + (this.tickSize + channel.glGetTextHeight()));
                    staggered = false;
                }
            }
            else if (global::java.lang.String.instancehelper_equals(position, (object)"LEFT"))
            {
                maxValueLength = this.findMaxValueLength(channel, false);
                this.hLegendOffset = (float)(this.hLegendOffset + (float)(maxValueLength + this.tickSize));
                double[] nearPoint;
                // Measures row spacing on screen: it projects two points one unit apart in z at
                // the xSize edge and takes three quarters of their screen y distance. Each array
                // is passed as both input and output, so afterwards it holds the projected point.
                nearPoint = new double[] { this.xSize, 0.0, -this.zSize };
                double[] farPoint;
                farPoint = new double[] { this.xSize, 0.0, (double)(-this.zSize - 1.0f) };
                channel.gluProject(nearPoint, nearPoint);
                channel.gluProject(farPoint, farPoint);
                double rowSpacing;
                rowSpacing = (double)(0.75 * global::java.lang.Math.abs(farPoint[1] - nearPoint[1]));
                double fontHeight;
                fontHeight = channel.getGraphics().getFontMetrics(this.valueStyle.font).getMaxAscent() + channel.getGraphics().getFontMetrics(this.valueStyle.font).getMaxDescent();
                // A font taller than the row spacing thins out the labels: a height of 14 over a
                // spacing of 6 gives skip 3.
                if (fontHeight > rowSpacing)
                {
                    skip = global::IKVM.Runtime.ByteCodeHelper.d2i(global::java.lang.Math.ceil(fontHeight / rowSpacing));
                    staggered = true;
                }
                else
                {
                    skip = 1;
                    staggered = false;
                }
            }
            else
            {
                maxValueLength = this.findMaxValueLength(channel, false);
                this.hLegendOffset = (float)(this.hLegendOffset + (float)(maxValueLength + this.tickSize));
                // Any other position compares valueHeight with the y step: 20 over steps of 8
                // gives ceil(2.5) = 3.
                if (this.valueHeight > this.incrementVector.y)
                {
                    skip = global::IKVM.Runtime.ByteCodeHelper.d2i(global::java.lang.Math.ceil((double)(float)(this.valueHeight / this.incrementVector.y)));
                    staggered = true;
                }
                else
                {
                    skip = 1;
                    staggered = false;
                }
            }

            if (global::java.lang.String.instancehelper_equals(position, (object)"LEFT"))
            {
                // start is shifted by endVector, so LEFT values are laid out from the far end of
                // that vector.
                start.add(this.endVector);
            }

            for (int index = 0; index < this.values.Length; index++)
            {
                Vec3f point;
                point = new Vec3f(start);
                global::com.garretra.graphics.util.visualize.Vec3f.clinit();
                Vec3f step;
                step = new Vec3f(this.incrementVector);
                // Continuous axes scale the unit direction by the mapped value; discrete axes
                // scale the full step vector. For LEFT, xw must be a ContinuousMapper or the cast
                // throws InvalidCastException. The mapped value is then further scaled by interval
                // count / 10, so 20 intervals doubles it.
                if (this.continuous)
                {
                    step.normalize();
                    if (global::java.lang.String.instancehelper_equals(position, (object)"LEFT"))
                    {
                        ContinuousMapper continuousMapper;
                        continuousMapper = (ContinuousMapper)(object)this.xw;
                        float intervalScale;
                        intervalScale = (float)(continuousMapper.getIntervalCount() / 10.0f);
                        step.scale((float)(this.xw.getMappedValue(this.values[index]) * intervalScale));
                    }
                    else
                    {
                        step.scale(this.xw.getMappedValue(this.values[index]));
                    }
                }
                else
                {
                    step.scale(this.xw.getMappedValue(this.values[index]));
                }

                point.add(step);
                // Slot numbers for the skip test. Continuous coordinates round to the nearest step
                // by adding 0.5 and truncating, so y 2.9 with step 1 gives slot 3. Discrete values
                // sit at half steps, so 0.5 is taken off before dividing, and y 3.5 gives slot 3.
                int slot;
                if (this.rotAngle != 0)
                {
                    // Rotated labels get no tick mark, only text drawn at rotAngle.
                    slot = global::IKVM.Runtime.ByteCodeHelper.d2i((float)(point.y / this.incrementVector.y) + 0.5);
                    if (remainder(slot, skip) == 0)
                    {
                        channel.glTextAlign(2, 1);
                        channel.gl2DText(global::java.lang.String.instancehelper_trim(this.formattedValues[index]), (double)point.x, (double)point.y, (double)point.z, this.rotAngle);
                    }
                }
                else if (global::java.lang.String.instancehelper_equals(position, (object)"LEFT"))
                {
                    if (this.continuous)
                    {
                        slot = global::IKVM.Runtime.ByteCodeHelper.d2i((float)(point.z / this.incrementVector.z) + 0.5);
                    }
                    else
                    {
                        slot = global::IKVM.Runtime.ByteCodeHelper.d2i((point.z - 0.5) / this.incrementVector.z);
                    }

                    // LEFT leaves out labels only when staggered is set.
                    if (staggered && remainder(slot, skip) != 0)
                    {
                        continue;
                    }

                    channel.glBegin(1);
                    channel.glVertex((double)point.x, (double)point.y, (double)point.z);
                    channel.glVertex((double)(float)(point.x + this.tickSize), (double)point.y, (double)point.z);
                    channel.glEnd();
                    channel.glTextAlign(0, 1);
                    channel.gl2DText(" " + global::java.lang.String.instancehelper_trim(this.formattedValues[index]), (double)(float)(point.x + this.tickSize), (double)point.y, (double)point.z);
                }
                else if (global::java.lang.String.instancehelper_equals(position, (object)"RIGHT"))
                {
                    if (this.continuous)
                    {
                        slot = global::IKVM.Runtime.ByteCodeHelper.d2i((float)(point.y / this.incrementVector.y) + 0.5);
                    }
                    else
                    {
                        slot = global::IKVM.Runtime.ByteCodeHelper.d2i((point.y - 0.5) / this.incrementVector.y);
                    }

                    // On a continuous axis the last value is always drawn, even off the skip
                    // pattern, so the end of the axis keeps its label.
                    if (!this.continuous || index != this.values.Length - 1)
                    {
                        if (staggered && remainder(slot, skip) != 0)
                        {
                            continue;
                        }
                    }

                    channel.glBegin(1);
                    channel.glVertex((double)(float)(point.x - this.tickSize), (double)point.y, (double)point.z);
                    channel.glVertex((double)point.x, (double)point.y, (double)point.z);
                    channel.glEnd();
                    channel.glTextAlign(2, 1);
                    // The text sits 1.5 tick sizes from the axis, half a tick beyond the outer end
                    // of the tick.
                    channel.gl2DText(global::java.lang.String.instancehelper_trim(this.formattedValues[index]), point.x - 1.5 * this.tickSize, (double)point.y, (double)point.z);
                }
                else
                {
                    int column;
                    if (this.continuous)
                    {
                        // The remaining positions count columns from start.x, so the value at
                        // start is column 0.
                        column = global::IKVM.Runtime.ByteCodeHelper.d2i((float)((float)(point.x - start.x) / this.incrementVector.x) + 0.5);
                    }
                    else
                    {
                        column = global::IKVM.Runtime.ByteCodeHelper.d2i(((float)(point.x - start.x) - 0.5) / this.incrementVector.x);
                    }

                    // Here the skip test applies even when staggered is false. With staggered
                    // rows, the drawn columns alternate rows by the parity of the quotient: skip 2
                    // draws columns 0, 2 and 4 as upper, lower, upper.
                    if (remainder(column, skip) == 0)
                    {
                        bool upperRow;
                        if (!staggered)
                        {
                            upperRow = true;
                        }
                        else if (quotient(column, skip) % 2 == 0)
                        {
                            upperRow = true;
                        }
                        else
                        {
                            upperRow = false;
                        }

                        channel.glBegin(1);
                        channel.glVertex((double)point.x, (double)point.y, (double)point.z);
                        channel.glVertex((double)point.x, (double)(float)(point.y - this.tickSize), (double)point.z);
                        channel.glEnd();
                        if (upperRow)
                        {
                            point.y = (float)(point.y - this.tickSize);
                        }
                        else
                        {
                            // The lower row drops a further valueHeight below the tick.
                            point.y = (float)(point.y - (float)(this.tickSize + this.valueHeight));
                        }

                        channel.glTextAlign(1, 0);
                        if (!this.continuous)
                        {
                            string text;
                            text = global::java.lang.String.instancehelper_trim(this.formattedValues[index]);
                            // Discrete labels are clipped to maxChars at the ClippingIndex point,
                            // or cut hard at maxChars when that index is 0. Continuous labels are
                            // never clipped.
                            if (global::java.lang.String.instancehelper_length(text) > maxChars)
                            {
                                int clipIndex;
                                clipIndex = Legend.ClippingIndex(text, maxChars);
                                if (clipIndex != 0)
                                {
                                    text = global::java.lang.String.instancehelper_substring(text, 0, clipIndex);
                                }
                                else
                                {
                                    text = global::java.lang.String.instancehelper_substring(text, 0, maxChars);
                                }
                            }

                            channel.gl2DText(text, (double)point.x, (double)point.y, (double)point.z);
                        }
                        else
                        {
                            channel.gl2DText(global::java.lang.String.instancehelper_trim(this.formattedValues[index]), (double)point.x, (double)point.y, (double)point.z);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the grid lines, passing three vertices per line to the channel. For a flat or 3D
        /// axis these are the start point at z 0, the start point pushed back in z, and the end
        /// point pushed back in z. Continuous axes place lines at 0, 1, up to intervals steps from
        /// origin. Discrete axes draw the optional first line at origin, then shift by half a unit,
        /// then shift back for the last line. With a unit-length step and intervals 3, the lines
        /// fall at 0, 0.5, 1.5, 2.5 and 3.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override void addGeometry(global::com.garretra.graphics.util.jxd.Channel channel)
        {
            global::com.garretra.graphics.util.visualize.Vec3f.clinit();
            Vec3f lineStart;

            lineStart = new Vec3f(this.origin);
            global::com.garretra.graphics.util.visualize.Vec3f.clinit();
            Vec3f lineEnd;

            lineEnd = new Vec3f(this.origin);
            lineEnd.add(this.endVector);
            bool shifted;

            shifted = false;

            bool depthAxis;
            depthAxis = false;

            // This is an exact float comparison: only an increment whose z is exactly -1 counts as
            // a depth axis. A depth axis draws each line from xSize through the point to ySize.
            if (this.incrementVector.z == -1.0f)
            {
                depthAxis = true;
            }

            channel.glColor(this.geomColor);
            global::com.garretra.graphics.util.visualize.Vec3f.clinit();
            Vec3f halfStep;

            halfStep = new Vec3f(this.incrementVector);

            halfStep.normalize();
            if (!this.continuous)
            {
                if (this.firstGridLineVisible)
                {
                    channel.glBegin(1);
                    if (!this.threeDAxis)
                    {
                        channel.glVertex((double)lineStart.x, (double)lineStart.y, 0.0);
                        channel.glVertex((double)lineStart.x, (double)lineStart.y, (double)(float)(lineStart.z - 1.0f));
                        channel.glVertex((double)lineEnd.x, (double)lineEnd.y, (double)(float)(lineEnd.z - 1.0f));
                    }
                    else if (!depthAxis)
                    {
                        channel.glVertex((double)lineStart.x, (double)lineStart.y, 0.0);
                        channel.glVertex((double)lineStart.x, (double)lineStart.y, lineStart.z - this.zSize);
                        channel.glVertex((double)lineEnd.x, (double)lineEnd.y, lineEnd.z - this.zSize);
                    }
                    else
                    {
                        channel.glVertex(this.xSize, (double)lineStart.y, (double)lineStart.z);
                        channel.glVertex((double)lineStart.x, (double)lineStart.y, (double)lineStart.z);
                        channel.glVertex((double)lineStart.x, this.ySize, (double)lineStart.z);
                    }

                    channel.glEnd();
                }

                // halfStep is the unit direction halved, so the shift is half a unit whatever the
                // step length is.
                halfStep.scale(0.5f);
                lineStart.add(halfStep);
                lineEnd.add(halfStep);
                shifted = true;
            }

            for (int line = 0; line <= this.intervals; line++)
            {
                // The check is true only on the final pass, so returning here leaves out just the
                // last line.
                if (!this.lastGridLineVisible && line == this.intervals)
                {
                    return;
                }

                // Undo the half shift before the final line so the last line lands exactly
                // intervals steps from origin.
                if (shifted && line == this.intervals)
                {
                    halfStep.scale(-1.0f);
                    lineStart.add(halfStep);
                    lineEnd.add(halfStep);
                }

                channel.glBegin(1);
                if (!this.threeDAxis)
                {
                    channel.glVertex((double)lineStart.x, (double)lineStart.y, 0.0);
                    channel.glVertex((double)lineStart.x, (double)lineStart.y, (double)(float)(lineStart.z - 1.0f));
                    channel.glVertex((double)lineEnd.x, (double)lineEnd.y, (double)(float)(lineEnd.z - 1.0f));
                }
                else if (!depthAxis)
                {
                    channel.glVertex((double)lineStart.x, (double)lineStart.y, 0.0);
                    channel.glVertex((double)lineStart.x, (double)lineStart.y, lineStart.z - this.zSize);
                    channel.glVertex((double)lineEnd.x, (double)lineEnd.y, lineEnd.z - this.zSize);
                }
                else
                {
                    channel.glVertex(this.xSize, (double)lineStart.y, (double)lineStart.z);
                    channel.glVertex((double)lineStart.x, (double)lineStart.y, (double)lineStart.z);
                    channel.glVertex((double)lineStart.x, this.ySize, (double)lineStart.z);
                }

                channel.glEnd();
                lineStart.add(this.incrementVector);
                lineEnd.add(this.incrementVector);
            }
        }
    }
}
