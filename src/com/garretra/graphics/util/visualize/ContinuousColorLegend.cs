/*
 * Draws a continuous color legend: a horizontal bar of numPolygons quads whose colors blend from
 * the color of the first value to that of the second. Value texts are placed along the bar, and
 * the label is written into a gap in a surrounding frame. orientLegend runs first within
 * ColorLegend.addLegend and computes the widths the other hooks share: minValueLength and
 * maxValueLength from the first and last formatted values, numLabelChars and labelWidth from the
 * fitted label, and legendWidth. values and formattedValues are read as parallel arrays, and
 * addGeometry needs at least two values.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.garretra.graphics.util.jxd;
using java.awt;
using java.lang;
namespace com.garretra.graphics.util.visualize
{
	[Modifiers(Modifiers.Super)]
	internal sealed class ContinuousColorLegend : ColorLegend
	{
		public ContinuousColorLegend(ColorMapper m):base(m)
		{
		}
		
		public void  setNumPolygons(int n)
		{
			this.numPolygons = n;
		}
		
		protected internal override void  drawBBox(com.garretra.graphics.util.jxd.Channel c)
		{
			c.glSelect2DFont(labelStyle.createFont());
			// labelHeight*(1/2) give 1/2 of the labels height off the legend
			double labelOffset = labelHeight / 2;
			// Without a label, the frame's top edge drops by half a label height.
			if (this.label == null)
			{
				labelOffset = 0;
			}
			
			// draw four sided box around polygons
			c.glColor(geomColor);
			
			// The two vertex runs end on the top edge at x = -minValueLength + labelWidth +
			// valueHeight/2 and at x = -minValueLength + valueHeight/2. These bracket the span
			// where addLabel starts its text.
			c.glBegin(1);
			
			c.glVertex(- minValueLength, - valueHeight / 4, (System.Double) ( float ) 0);
			c.glVertex(legendWidth + maxValueLength, - valueHeight / 4, (System.Double) ( float ) 0);
			c.glVertex(legendWidth + maxValueLength, labelHeight + labelOffset + (valueHeight / 4), (System.Double) ( float ) 0);
			c.glVertex(- minValueLength + labelWidth + (valueHeight / 2), labelHeight + labelOffset + (valueHeight / 4), (System.Double) ( float ) 0);
			
			c.glEnd();
			
			c.glBegin(1);
			c.glVertex(- minValueLength, - valueHeight / 4, (System.Double) ( float ) 0);
			c.glVertex(- minValueLength, labelHeight + labelOffset + (valueHeight / 4), (System.Double) ( float ) 0);
			c.glVertex(- minValueLength + (valueHeight / 2), labelHeight + labelOffset + (valueHeight / 4), (System.Double) ( float ) 0);
			c.glEnd();
		}
		
		protected internal override void  addLabel(com.garretra.graphics.util.jxd.Channel c, Vec3f origin, System.String majorJustify, System.String minorJustify, bool horizontal)
		{
			if (this.label == null) return ;
			c.glColor(this.labelStyle.color);
			
			c.glSelect2DFont(labelStyle.createFont());
			
			// move the pointer
			Vec3f textOrigin = new Vec3f(origin);
			Vec3f offset = new Vec3f(this.incrementVector);
			
			// The label starts valueHeight/2 past the frame's left edge at -minValueLength,
			// matching the gap drawBBox leaves.
			offset.scale((float) ( - minValueLength + (valueHeight / 2)));
			textOrigin.add(offset);
			
			c.glTextAlign(LABEL_BEGIN_ALIGN, 3);
			// Uses the character count that orientLegend fitted to the available width.
			c.gl2DText(" " + this.label.Trim().Substring(0, this.numLabelChars), (System.Double) textOrigin.x, (System.Double) (textOrigin.y + (valueHeight / 4)), (System.Double) textOrigin.z);
		}
		
		protected internal override void  addValues(com.garretra.graphics.util.jxd.Channel c, Vec3f origin, System.String majorJustify, System.String minorJustify)
		{
			c.glColor(valueStyle.color);
			c.glSelect2DFont(valueStyle.createFont());
			
			for (int i = 0; i < values.Length; i++)
			{
				// move the pointer
				Vec3f textOrigin = new Vec3f(origin);
				Vec3f offset = new Vec3f(this.incrementVector);
				
				System.String valueI = values[i];
				offset.scale((float) legendWidth);
				// Each value sits legendWidth times its mapped value along the bar. With
				// legendWidth 140, a mapped 0.5 lands 70 units in.
				offset.scale((float) xw.getMappedValue(valueI));
				textOrigin.add(offset);
				
				// The first value is end-aligned so it extends left of its point. All others begin
				// there and extend right.
				if (i == 0)
				{
					c.glTextAlign(LABEL_END_ALIGN, LABEL_MIDDLE_ALIGN);
					
					//draw top
				}
				else
				{
					c.glTextAlign(LABEL_BEGIN_ALIGN, LABEL_MIDDLE_ALIGN);
					
					//draw bottom
				}
				
				c.gl2DText("  " + formattedValues[i].Trim() + " ", (System.Double) textOrigin.x, (System.Double) (textOrigin.y - (labelHeight / 2)), (System.Double) textOrigin.z);
			}
			
			return ;
		}
		
		// create vertices for the bbox
		protected internal override void  orientLegend(com.garretra.graphics.util.jxd.Channel c)
		{
			c.glSelect2DFont(valueStyle.createFont());
			// The trailing spaces pad the measured widths, which set how far the frame reaches
			// past each end of the bar.
			minValueLength = c.glGetTextWidth(formattedValues[0].Trim() + "   ");
			maxValueLength = c.glGetTextWidth(formattedValues[values.Length - 1].Trim() + "   ");
			
			if (this.label == null)
			{
				this.vLegendOffset = labelHeight + valueHeight;
				numLabelChars = 0;
				labelWidth = 0;
				legendWidth = (double) ( float ) (visBodySize.x / 4);
			}
			else
			{
				// A label adds one more labelHeight to the vertical offset.
				this.vLegendOffset = 2 * labelHeight + valueHeight;
				// The label must fit within the body width less one value height, for example 400
				// - 12 = 388.
				float maxWidth = visBodySize.x - valueHeight;
				System.String legendText = this.label.Trim();
				c.glSelect2DFont(labelStyle.createFont());
				
				numLabelChars = legendText.Length;
				if (numLabelChars > this.labelStyle.maxChars)
				{
					numLabelChars = this.labelStyle.maxChars;
					legendText = legendText.Substring(0, numLabelChars);
				}
				
				double space = c.glGetTextWidth("  ");         
				labelWidth = c.glGetTextWidth(legendText) + space;
				// Each pass asks Legend.ClippingIndex for a length below the current one and
				// measures again. This repeats until the label plus two spaces fits or no
				// characters remain.
				while (labelWidth > maxWidth && numLabelChars > 0)
				{
					numLabelChars = Legend.ClippingIndex(legendText, numLabelChars - 1);
					legendText = legendText.Substring(0, numLabelChars);
					labelWidth = c.glGetTextWidth(legendText) + space;
				}
				// The bar is at least a quarter of the body width, and wider if the label needs
				// it. For a 400 body, labelWidth 200, valueHeight 12, min 30 and max 40 give 142,
				// which beats 100.
				legendWidth = (double) java.lang.Math.max((float) (visBodySize.x / 4), valueHeight + labelWidth - minValueLength - maxValueLength);
			}
			
			// translate localChannel origin to final position
			Vec3f newOrigin = new Vec3f(this.legendPosition);
			
			// These assignments come before addLegend reads the value justification it passes to
			// addValues.
			valueStyle.majorJustify = "RIGHT";
			valueStyle.minorJustify = "CENTER";
			if (this.label == null)
			{
				// Shifting x by half of legendWidth centers the bar on legendPosition. y drops one
				// more labelHeight when a label is shown.
				c.glTranslate(newOrigin.x - legendWidth / 2, (newOrigin.y - labelHeight) - (valueHeight / 2), newOrigin.z);
			}
			else
			{
				c.glTranslate(newOrigin.x - legendWidth / 2, (newOrigin.y - (2 * labelHeight)) - (valueHeight / 2), newOrigin.z);
			}
		}
		
		protected internal override void  addGeometry(com.garretra.graphics.util.jxd.Channel c)
		{
			ColorMapper m = (ColorMapper) xw;
			
			// calculate how much to increment each v/h interval
			// using linear interpolation
			ContinuousColorMapper colorMap = new ContinuousColorMapper(0, (float) 0, (float) (numPolygons - 1), m.getMappedRGBColor(values[0]), m.getMappedRGBColor(values[1]));
			Vec3f localOrigin = new Vec3f(this.origin);
			Vec3f offset = new Vec3f(this.incrementVector);
			// Each quad is legendWidth/numPolygons wide and labelHeight tall. With numPolygons 0,
			// the loop draws nothing.
			offset.scale((float) (legendWidth / numPolygons));
			
			for (int i = 0; i < numPolygons; i++)
			{
				c.glBegin(2);
				c.glColor((Color) colorMap.getMappedRGBColor(i));
				
				c.glVertex(localOrigin.x, localOrigin.y, (System.Double) ( float ) 0);
				c.glVertex(localOrigin.x + offset.x, localOrigin.y, (System.Double) ( float ) 0);
				c.glVertex(localOrigin.x + offset.x, (System.Double) (localOrigin.y + labelHeight), (System.Double) ( float ) 0);
				c.glVertex(localOrigin.x, (System.Double) (localOrigin.y + labelHeight), (System.Double) ( float ) 0);
				
				c.glEnd();
				
				localOrigin.add(offset);
			}
			
			// bbox
			c.glColor(geomColor);
			c.glBegin(1);
			
			// The fifth vertex returns to the start, closing the outline around the bar.
			c.glVertex(origin.x, origin.y, (System.Double) origin.z);
			c.glVertex(origin.x + legendWidth, origin.y, (System.Double) origin.z);
			c.glVertex(origin.x + legendWidth, (System.Double) (origin.y + labelHeight), (System.Double) origin.z);
			c.glVertex(origin.x, (System.Double) (origin.y + labelHeight), (System.Double) origin.z);
			c.glVertex(origin.x, origin.y, (System.Double) origin.z);
			
			c.glEnd();
		}
		
		/// <summary>
		/// Set by setNumPolygons; defaults to 0.
		/// </summary>
		protected internal int numPolygons;
		protected internal double legendWidth;
		protected internal double minValueLength;
		protected internal double maxValueLength;
		protected internal int numLabelChars;
		protected internal double labelWidth;
	}
}
