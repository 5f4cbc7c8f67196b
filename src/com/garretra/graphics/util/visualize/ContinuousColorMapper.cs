/*
 * Maps numbers to colors by blending two end colors. Counts, labels, values and the
 * number-to-fraction mapping are delegated to a wrapped ContinuousMapper. The fraction that mapper
 * returns for a value scales the difference between the end colors, channel by channel.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.awt;
using java.lang;
using java.util;
namespace com.garretra.graphics.util.visualize
{
	[Modifiers(Modifiers.Super)]
	internal sealed class ContinuousColorMapper : ColorMapper
	{
		protected internal override int getIntervalCount()
		{
			return cMapper.getIntervalCount();
		}
		
		protected internal override System.String[] getValueLabels()
		{
			return cMapper.getValueLabels();
		}
		
		protected internal ContinuousColorMapper(int numBins, float minValue, float maxValue, Color minColor, Color maxColor)
		{
			// Passes 0 and 1 as the mapper's last two arguments, and its result t then scales the
			// color difference.
			cMapper = new ContinuousMapper(numBins, minValue, maxValue, 0, 1);
			
			mappedMin = minColor;
			mappedMax = maxColor;
		}
		
		protected internal ContinuousColorMapper(int bins, Color minColor, Color maxColor)
		{
			cMapper = new ContinuousMapper(bins);
			
			mappedMin = minColor;
			mappedMax = maxColor;
		}
		
		protected internal override void  addValue(System.String value)
		{
			cMapper.addValue(value);
		}
		
		protected internal Color getMappedRGBColor(float x)
		{
			float r;
			float g;
			float b;
			// The float is turned back into a string because ContinuousMapper maps strings. The
			// string overload below parses first, so strings make a round trip.
			float t = cMapper.getMappedValue(FloatData.toString((float)x));
			// Each channel is min/255 plus t times the difference over 255. For red running 0 to
			// 255, t 0.5 gives 0.5. java.awt.Color's float constructor rejects components outside
			// 0 to 1.
			r = (mappedMin.getRed() / 255f) + (t * (mappedMax.getRed() - mappedMin.getRed())) / 255f;
			g = (mappedMin.getGreen() / 255f) + (t * (mappedMax.getGreen() - mappedMin.getGreen())) / 255f;
			b = (mappedMin.getBlue() / 255f) + (t * (mappedMax.getBlue() - mappedMin.getBlue())) / 255f;
			
			return new Color(r, g, b);
		} // getMappedRGBColor ()
		
		protected internal override float getMappedValue(System.String value)
		{
			return cMapper.getMappedValue(value);
		}
		
		/// <summary>
		/// The default colors run from black to white.
		/// </summary>
		protected internal ContinuousColorMapper():this(1, new Color(0f, 0f, 0f), new Color(1f, 1f, 1f))
		{
		}
		
		protected internal ContinuousColorMapper(int bins):this(bins, new Color(0f, 0f, 0f), new Color(1f, 1f, 1f))
		{
		}
		
		protected internal override System.Object[] getValues(java.lang.Class postFix)
		{
			return cMapper.getValues(postFix);
		}
		
		protected internal override Color getMappedRGBColor(System.String value)
		{
			return getMappedRGBColor(FloatData.valueOf(value));
		}
		private ContinuousMapper cMapper;
		private Color mappedMin;
		private Color mappedMax;
	}
}
