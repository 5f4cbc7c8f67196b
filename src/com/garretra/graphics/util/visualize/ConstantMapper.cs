/*
 * Mapper that returns the same float for every value and reports a fixed interval count. It keeps
 * no values, so addValue does nothing and getValueLabels returns an empty array.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
namespace com.garretra.graphics.util.visualize
{
	[Modifiers(Modifiers.Super)]
	internal sealed class ConstantMapper : Mapper
	{
		protected internal override float getMappedValue(System.String value)
		{
			return mappedValue;
		}
		
		protected internal ConstantMapper(int bins, float value)
		{
			intervals = bins;
			mappedValue = value;
		}
		
		/// <summary>
		/// The defaults give one interval and a mapped value of 1.
		/// </summary>
		protected internal ConstantMapper():this(1, 1)
		{
		}
		
		protected internal ConstantMapper(int bins):this(bins, 1)
		{
		}
		
		protected internal override void  addValue(System.String value)
		{
		}
		
		protected internal override System.String[] getValueLabels()
		{
			System.String[] returnVal = new System.String[0];
			return returnVal;
		}
		
		protected internal override int getIntervalCount()
		{
			return intervals;
		}
		protected internal float mappedValue = 1;
		protected internal int intervals = 1;
	}
}
