/*
 * Holds the settings of a color legend with discrete entries: an integer color scheme code and a
 * protected thumb value, added on top of the ColorLegendStyle base. A new instance starts with
 * thumb 0.0 and COMMERCE_COLOR_SCHEME. The copy constructor lets the base copy its own state
 * first, then reads both fields from the source through its getters, so a subclass that overrides
 * getThumb or getColorScheme changes what gets copied. Instances convert implicitly to
 * java.io.Serializable.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using System;
#pragma warning disable 109
namespace com.garretra.graphics.util.visualize
{
	
	[Serializable]
	[global::IKVM.Attributes.Implements(new string[]{"java.io.Serializable"})]
	public class DiscreteColorLegendStyle:global::com.garretra.graphics.util.visualize.ColorLegendStyle, global::java.io.Serializable.__Interface
	{
		internal const long serialVersionUID = -2435764572409830750L;
		private double thumb;
		protected internal int colorScheme;
		[System.NonSerialized]
		public const int USER_SUPPLIED_COLORS = -1;
		[System.NonSerialized]
		public const int BEACH_COLOR_SCHEME = 0;
		[System.NonSerialized]
		public const int COMMERCE_COLOR_SCHEME = 1;
		[System.NonSerialized]
		public const int FALL_COLOR_SCHEME = 2;
		[System.NonSerialized]
		public const int FINANCE_COLOR_SCHEME = 3;
		[System.NonSerialized]
		public const int JAVA_COLOR_SCHEME = 4;
		[System.NonSerialized]
		public const int INDUSTRY_COLOR_SCHEME = 5;
		[System.NonSerialized]
		public const int INTERNATIONAL_COLOR_SCHEME = 6;
		[System.NonSerialized]
		public const int PASTEL_COLOR_SCHEME = 7;
		[System.NonSerialized]
		public const int PRIMARY_COLOR_SCHEME = 8;
		[System.NonSerialized]
		public const int RANDOM_COLOR_SCHEME = 9;
		[System.NonSerialized]
		public const int SOUTHWEST_COLOR_SCHEME = 10;
		[System.NonSerialized]
		public const int SPRING_COLOR_SCHEME = 11;
		// Legend positions: below the chart (SOUTH), or no legend at all.
		public const int GLOB_BOTTOM = 3, GLOB_NONE = -1;
		
		public virtual int getColorScheme()
		{
			return colorScheme;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DiscreteColorLegendStyle()
		{
			thumb = 0.0;
			colorScheme = COMMERCE_COLOR_SCHEME;
		}
		
		protected internal virtual double getThumb()
		{
			return thumb;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DiscreteColorLegendStyle(DiscreteColorLegendStyle dcls):base(dcls)
		{
			thumb = dcls.getThumb();
			colorScheme = dcls.getColorScheme();
		}
		
		public virtual void  setColorScheme(int i)
		{
			// Any integer is stored as given, so a code outside -1 to 11 is kept, unlike
			// DependentVariable.setStatistic, which drops codes outside its range.
			colorScheme = i;
		}
		
		protected internal virtual void  setThumb(double d)
		{
			thumb = d;
		}
		
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(DiscreteColorLegendStyle a)
		{
			return global::java.io.Serializable.Cast(a);
		}
		
		[HideFromJava]
        protected DiscreteColorLegendStyle(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context)
        {
        }
	}
}
