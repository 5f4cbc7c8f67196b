/*
 * Draws a polar legend: for each angular bin it places a value label, a short radial tick and, if
 * asked, a box around the label, using the channel's GL-style calls. weight holds the bins:
 * weight[0] is the starting angle and each later entry is one bin's angular width, so every method
 * walks the same running sum to find a bin's middle angle. addValues places the text, records the
 * widest label and adds each label's width into offset. addOutline reads those widened offsets to
 * size its boxes and nudges them by the same angle bands as the text.
 */
using System;
using System.Runtime.CompilerServices;
using java.applet;
using java.awt;
using java.io;
using java.lang;
using java.net;
using java.util;
using com.garretra.graphics.util.jxd;
using IKVM.Attributes;

namespace com.garretra.graphics.util.visualize
{
	[Modifiers(Modifiers.Super)]
	internal sealed class PolarLegend : Legend
	{
		/// <summary>
		/// Distance from the centre to the inner end of each tick; labels sit at radius + tickSize.
		/// </summary>
		protected internal double radius;

		/// <summary>
		/// weight[0] is the start angle in radians; weight[1..n] are bin widths, so n bins need n +
		/// 1 entries.
		/// </summary>
		protected internal float[] weight;

		/// <summary>
		/// Per-bin horizontal shift of the label anchor; addValues adds the label width to it.
		/// </summary>
		protected internal float[] offset;

		/// <summary>
		/// Height used for labels whose middle angle falls outside the band from 0.2618 to 2.8798
		/// radians; those inside it stay at 0.
		/// </summary>
		protected internal double height;

		private const double TWOPI = 6.2831853071795862;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void yd()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PolarLegend(Mapper mapper, float[] weights, float[] offsets) : base(mapper)
		{
			weight = weights;
			offset = offsets;
			height = 1.0;
		}

		/// <summary>
		/// Draws nothing unless valuesOn is set; the outline is drawn only after the base legend
		/// and only if geomOn is also set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void addLegend(Channel channel, bool valuesOn, bool tickLabelsOn, bool geomOn)
		{
			if (!valuesOn)
			{
				return;
			}
			base.addLegend(channel, tickLabelsOn);
			if (!geomOn)
			{
				return;
			}
			addOutline(channel, origin);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void addOutline(Channel channel, Vec3f orig)
		{
			double labelHeight = channel.glGetTextAscent();
			channel.glDisable(3);
			// With weight = {0, π, π}, arcBins is 2, giving middle angles π/2 and 3π/2.
			int arcBins = weight.Length - 1;
			float angle = weight[0];
			float nextAngle = angle;
			for (int i = 0; i < arcBins; i++)
			{
				nextAngle = (float)(nextAngle + weight[i + 1]);
				float midAngle = (float)(angle + nextAngle) / 2f;
				double xCoord = java.lang.Math.cos(midAngle) * (radius + tickSize) + (double)offset[i];
				double zCoord = java.lang.Math.sin(midAngle) * (radius + tickSize);
				double a = midAngle;
				// These bands match addValues, except that offset[i] stands in for the label width
				// so the box lines up with its text.
				if (a <= 1.3089969389957472 || a >= 4.9741883681838393)
				{
					if (a < 0.2617993877991494 || a > 6.0213859193804356)
					{
						zCoord -= labelHeight / 2.0;
					}
					else if (a > 3.141592653589793)
					{
						zCoord -= valueHeight;
					}
				}
				else if (a >= 1.832595714594046 && a <= 4.4505895925855405)
				{
					xCoord -= offset[i];
					if (a < 3.4033920413889427 && a > 2.8797932657906435)
					{
						zCoord -= labelHeight / 2.0;
					}
					else if (a > 3.141592653589793)
					{
						zCoord -= valueHeight;
					}
				}
				else if (a > 1.3089969389957472 && a < 1.832595714594046)
				{
					xCoord -= offset[i] / 2.0;
				}
				else
				{
					xCoord -= offset[i] / 2.0;
					zCoord -= valueHeight;
				}
				double thisVOffset;
				if (a <= 2.8797932657906435 && a >= 0.2617993877991494)
				{
					thisVOffset = 0.0;
				}
				else
				{
					thisVOffset = height;
				}
				channel.glColor(geomColor);
				// Five vertices, the last repeating the first, trace a closed rectangle offset[i]
				// wide and valueHeight tall.
				channel.glBegin(1);
				channel.glVertex(xCoord, thisVOffset, zCoord + valueHeight);
				channel.glVertex(xCoord + (double)offset[i], thisVOffset, zCoord + valueHeight);
				channel.glVertex(xCoord + (double)offset[i], thisVOffset, zCoord);
				channel.glVertex(xCoord, thisVOffset, zCoord);
				channel.glVertex(xCoord, thisVOffset, zCoord + valueHeight);
				channel.glEnd();
				angle = nextAngle;
			}
			channel.glEnable(3);
		}

		/// <summary>
		/// Writes one label per bin at radius + tickSize along its middle angle; values[i] must
		/// exist for every bin.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addValues(Channel channel, Vec3f orig, string title, string footNote)
		{
			double yCoord = channel.glGetTextAscent();
			Color textColor = valueStyle.getColor();
			channel.glPolygonMode(3);
			channel.glTextAlign(0, 0);
			channel.glDisable(3);
			int arcBins = weight.Length - 1;
			float angle = weight[0];
			float nextAngle = angle;
			// Reset so the loop leaves the widest label width in it.
			hLegendOffset = 0f;
			for (int i = 0; i < arcBins; i++)
			{
				nextAngle = (float)(nextAngle + weight[i + 1]);
				float midAngle = (float)(angle + nextAngle) / 2f;
				double xCoord = java.lang.Math.cos(midAngle) * (radius + tickSize) + (double)offset[i];
				double zCoord = java.lang.Math.sin(midAngle) * (radius + tickSize);
				string text = values[i];
				double labelWidth = channel.glGetTextWidth(text);
				double a = midAngle;
				// Right side (up to 1.309 or from 4.974): the text starts at the anchor; near 0 it
				// is centred vertically on half the ascent, and below the axis (past π) it drops
				// by valueHeight.
				if (a <= 1.3089969389957472 || a >= 4.9741883681838393)
				{
					if (a < 0.2617993877991494 || a > 6.0213859193804356)
					{
						zCoord -= yCoord / 2.0;
					}
					else if (a > 3.141592653589793)
					{
						zCoord -= valueHeight;
					}
				}
				else if (a >= 1.832595714594046 && a <= 4.4505895925855405)
				{
					// Left side: shifting by the full width makes the text end at the anchor; near
					// π it is centred vertically.
					xCoord -= labelWidth;
					if (a < 3.4033920413889427 && a > 2.8797932657906435)
					{
						zCoord -= yCoord / 2.0;
					}
					else if (a > 3.141592653589793)
					{
						zCoord -= valueHeight;
					}
				}
				else if (a > 1.3089969389957472 && a < 1.832595714594046)
				{
					// Near the top (1.309 to 1.833) the text is centred horizontally; for π/2 with
					// a 40-unit label, x moves left by 20.
					xCoord -= labelWidth / 2.0;
				}
				else
				{
					xCoord -= labelWidth / 2.0;
					zCoord -= valueHeight;
				}
				double thisVOffset;
				if (a <= 2.8797932657906435 && a >= 0.2617993877991494)
				{
					thisVOffset = 0.0;
				}
				else
				{
					thisVOffset = height;
				}
				channel.glColor(textColor);
				channel.gl2DText(text, xCoord, thisVOffset, zCoord);
				angle = nextAngle;
				if (labelWidth > (double)hLegendOffset)
				{
					hLegendOffset = (float)labelWidth;
				}
				// Adds the label width into the shared offset array, which addOutline then reads.
				offset[i] += (float)labelWidth;
			}
			channel.glEnable(3);
			// The vertical room the legend needs is the tick length plus one label height.
			vLegendOffset = (float)(tickSize + valueHeight);
		}

		/// <summary>
		/// Draws one radial tick per bin, from radius to radius + tickSize, at the bin's middle
		/// angle and the same height rule as the labels.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addGeometry(Channel channel)
		{
			channel.glColor(geomColor);
			int arcBins = weight.Length - 1;
			float angle = weight[0];
			float nextAngle = angle;
			for (int i = 0; i < arcBins; i++)
			{
				nextAngle = (float)(nextAngle + weight[i + 1]);
				float midAngle = (float)(angle + nextAngle) / 2f;
				double xCoord = java.lang.Math.cos(midAngle) * radius;
				double zCoord = java.lang.Math.sin(midAngle) * radius;
				double a = midAngle;
				double thisVOffset;
				if (a <= 2.8797932657906435 && a >= 0.2617993877991494)
				{
					thisVOffset = 0.0;
				}
				else
				{
					thisVOffset = height;
				}
				channel.glBegin(1);
				channel.glVertex(xCoord, thisVOffset, zCoord);
				xCoord = java.lang.Math.cos(midAngle) * (radius + tickSize);
				zCoord = java.lang.Math.sin(midAngle) * (radius + tickSize);
				channel.glVertex(xCoord, thisVOffset, zCoord);
				channel.glEnd();
				angle = nextAngle;
			}
		}

		[HideFromJava]
		static PolarLegend()
		{
			Legend.xx();
		}
	}
}
