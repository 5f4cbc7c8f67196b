/*
 * Base class for color legends. Setters store the label, interval count, placement, styles and
 * size, and addLegend draws the legend in a fixed order. addLegend measures the label and value
 * font heights and sets the increment and end vectors. It then pushes the channel matrix and lets
 * the subclass position it with orientLegend. Finally it draws values, geometry, label and box,
 * and pops the matrix. The abstract hooks read labelHeight, valueHeight, the vectors and the
 * offsets that addLegend fills in, so they depend on running inside it after those fields are set.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.awt;
using java.lang;
using java.util;
namespace com.garretra.graphics.util.visualize
{
	internal abstract class ColorLegend : Legend
	{
		public virtual void setLabel(System.String l)
		{
			this.label = l;
		}

		/// <summary>
		/// The count drives addLabel. The label moves intervals/2 increments along in middle
		/// alignment, and intervals increments otherwise.
		/// </summary>
		public virtual void  setIntervals(int n)
		{
			this.intervals = n;
		}

		/// <summary>
		/// position selects the vector setup in addLegend. visBodySz and legendPos are kept for the
		/// subclass's orientLegend to read.
		/// </summary>
		public virtual void  setPosition(int position, Vec3f visBodySz, Vec3f legendPos)
		{
			this.relativePosition = position;
			this.visBodySize = visBodySz;
			this.legendPosition = legendPos;
		}

		public override void  addLegend(com.garretra.graphics.util.jxd.Channel localChannel, bool geom)
		{
			// Nothing is drawn unless geom is true. The offsets are reset first so label stacking
			// in addLabel starts from zero on each draw.
			if (!geom) return ;
			
			vLegendOffset = 0;
			hLegendOffset = 0;
			
			// get font height
			localChannel.glSelect2DFont(labelStyle.createFont());
			// Each height is measured with its own font selected, so the value font is the one
			// still selected afterwards.
			labelHeight = (float) localChannel.glGetTextHeight();
			
			localChannel.glSelect2DFont(valueStyle.createFont());
			valueHeight = (float) localChannel.glGetTextHeight();
			tickSize = valueHeight / 2;
			
			// An unmatched position keeps the previous vectors, which at first are a copy of the
			// default increment vector and the shared default end vector.
			switch (relativePosition)
			{
				
				// Vertical and horizontal positions get the same setup. Values step along a copy
				// of Vec3f.xAxis, and the end vector is a copy of Vec3f.yAxis scaled by
				// labelHeight.
				case Legend.VERTICAL: 
				case Legend.VERTICAL_LEFT: 
				case Legend.VERTICAL_RIGHT:
					
					//TOP_TO_BOTTOM    
					endVector = new Vec3f(Vec3f.yAxis);
					endVector.scale(labelHeight);
					incrementVector = new Vec3f(Vec3f.xAxis);
					break;
				
				case Legend.HORIZONTAL: 
				case Legend.HORIZONTAL_UP: 
					
					//LEFT_TO_RIGHT
					incrementVector = new Vec3f(Vec3f.xAxis);
					endVector = new Vec3f(Vec3f.yAxis);
					endVector.scale(labelHeight);
					break;
				
				default: 
					break;
				
			}
			
			// The push pairs with the pop at the end, so orientLegend's translation applies only
			// to this legend's drawing.
			localChannel.glPushMatrix();
			
			orientLegend(localChannel);
			
			// draw values, labels, geometry
			Vec3f valueOrigin = new Vec3f(this.origin);
			valueOrigin.add(this.endVector);
			addValues(localChannel, valueOrigin, valueStyle.getMajorJustify(), valueStyle.getMinorJustify());
			
			addGeometry(localChannel);
			
			addLabel(localChannel, valueOrigin, labelStyle.getMajorJustify(), labelStyle.getMinorJustify(), false);
			
			drawBBox(localChannel);
			
			
			localChannel.glPopMatrix();
		}
		
		protected internal virtual void  addLabel(com.garretra.graphics.util.jxd.Channel c, Vec3f origin, System.String majorJustify, System.String minorJustify, bool horizontal)
		{
			// horizontal only flips the outward offset direction in middle alignment.
			if (!(this.label == null))
			{
				Vec3f textOrigin = new Vec3f(origin);
				Vec3f offset = new Vec3f(this.incrementVector);
				if (this.labelPosition == LABEL_MIDDLE_ALIGN)
				{
					// Middle alignment centers the label along the legend. With intervals 5, it
					// moves 2.5 increment vectors.
					offset.scale((float) (intervals / 2.0));
					textOrigin.add(offset);
					
					// scale vLegendOffset to point outwards
					offset = new Vec3f(this.endVector); offset.normalize();
					if (horizontal)
					{
						offset.scale(- 1);
					}
					offset.scale(this.vLegendOffset);
					textOrigin.add(offset);
					
					// Each middle-aligned label pushes the next one a further labelHeight outward.
					vLegendOffset += labelHeight;
				}
				else
				{
					// The label is trimmed and cut to at most getMaxChars characters, and Math.min
					// keeps Substring in range for shorter labels. hLegendOffset only grows, to
					// half the widest clipped label width.
					if (c.glGetTextWidth(this.label.Trim().Substring(0, java.lang.Math.min(this.labelStyle.getMaxChars(), this.label.Trim().Length))) / 2.0 > hLegendOffset)
					{
						hLegendOffset = (float) c.glGetTextWidth(this.label.Trim().Substring(0, java.lang.Math.min(this.labelStyle.getMaxChars(), this.label.Trim().Length))) / 2;
					}
					vLegendOffset = (valueHeight / 2) + labelHeight;
					
					// advance the localChannel height/width interval lengths, fix for label height
					offset.scale(intervals);          // move ( I*h ) or ( I*w )
					textOrigin.add(offset);
					
					offset = new Vec3f(this.incrementVector);
					offset.normalize();
					offset.scale(valueHeight / 2);
					offset.z += - 1;
					textOrigin.add(offset);
				}
				
				c.glColor(this.labelStyle.getColor());
				// majorJustify is compared with an instance Equals, so it must not be null. Any
				// value other than BEGIN or END falls to middle alignment.
				if (majorJustify.Equals("BEGIN"))
				{
					c.glTextAlign(LABEL_BEGIN_ALIGN, LABEL_END_ALIGN);
				}
				else if (majorJustify.Equals("END"))
				{
					c.glTextAlign(LABEL_END_ALIGN, LABEL_END_ALIGN);
				}
				else
				{
					// is label position is centered, then justify differently
					if (this.labelPosition == LABEL_MIDDLE_ALIGN)
					{
						c.glTextAlign(LABEL_MIDDLE_ALIGN, 0);
					}
					else
					{
						// even outs the Y justification
						c.glTextAlign(LABEL_MIDDLE_ALIGN, 3);
					}
				}
				
				c.gl2DText(this.label.Trim().Substring(0, java.lang.Math.min(this.labelStyle.getMaxChars(), this.label.Trim().Length)), (System.Double) textOrigin.x, (System.Double) textOrigin.y, (System.Double) textOrigin.z);
			}
		}
		
		public virtual void  setStyles(TextStyle vs, TextStyle ls)
		{
			valueStyle = vs;
			labelStyle = ls;
		}
		
		public virtual void  setColors(Color vc, Color lc)
		{
			valueStyle.setColor(vc);
			labelStyle.setColor(lc);
		}
		
		/// <summary>
		/// Normalizing first makes factor the vector's new length, whatever its previous length.
		/// addLegend later replaces the vector for the vertical and horizontal positions.
		/// </summary>
		public virtual void  scaleIncrementVector(float factor)
		{
			incrementVector.normalize();
			incrementVector.scale((float) factor);
		}
		
		public virtual void  setLabelStyles(TextStyle ls)
		{
			this.labelStyle = ls;
		}
		
		public virtual TextStyle getLabelStyles()
		{
			return this.labelStyle;
		}
		
		public virtual void  setSize(Vec3f dim)
		{
			this.legendBodySize = dim;
		}
		
		/// <summary>
		/// Subclasses translate the channel here. addLegend calls it after pushing the matrix and
		/// before any drawing.
		/// </summary>
		protected internal abstract void  orientLegend(com.garretra.graphics.util.jxd.Channel localChannel);
		
		protected internal abstract override void  addGeometry(com.garretra.graphics.util.jxd.Channel localChannel);
		
		protected internal abstract void  drawBBox(com.garretra.graphics.util.jxd.Channel c);
		public ColorLegend(ColorMapper m):base((Mapper) m)
		{
			this.backgroundColor = Color.lightGray;
			this.relativePosition = 3;
			// Each legend gets its own increment vector, so scaleIncrementVector leaves the
			// shared default alone.
			this.incrementVector = new Vec3f(incrementVectorDefault);
			this.endVector = endVectorDefault;
			this.labelStyle = new TextStyle();
		}
		static ColorLegend()
		{
			incrementVectorDefault = new Vec3f(Vec3f.xAxis);
			endVectorDefault = new Vec3f(Vec3f.zAxis);
		}
		/// <summary>
		/// These constants serve both as labelPosition values and as alignment codes passed to
		/// glTextAlign.
		/// </summary>
		protected internal const int LABEL_BEGIN_ALIGN = 0;
		protected internal const int LABEL_MIDDLE_ALIGN = 1;
		protected internal const int LABEL_END_ALIGN = 2;
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Vec3f incrementVectorDefault;
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Vec3f endVectorDefault;
		protected internal Vec3f incrementVector;
		protected internal Vec3f endVector;
		protected internal System.String label;
		protected internal TextStyle labelStyle;
		/// <summary>
		/// Defaults to 0, which is LABEL_BEGIN_ALIGN, so addLabel takes the non-middle branch
		/// unless this is set to LABEL_MIDDLE_ALIGN.
		/// </summary>
		protected internal int labelPosition;
		protected internal float labelHeight;
		protected internal Color backgroundColor;
		protected internal Vec3f visBodySize;
		protected internal Vec3f legendPosition;
		protected internal Vec3f legendBodySize;
		protected internal int relativePosition;
	}
}
