/*
 * Maps string categories to evenly spaced floats in reverse order of first arrival. addValue puts
 * each new value at the front of the list, so the newest value gets mappedValueStart.
 * getMappedValue and getValueLabels both read that same list order.
 */
using System.Runtime.CompilerServices;
using java.awt;
using java.util;
using IKVM.Attributes;

namespace com.garretra.graphics.util.visualize
{
	[Modifiers(Modifiers.Super)]
	internal sealed class ReverseDataDiscreteMapper : Mapper
	{
		protected internal Vector values;

		protected internal float mappedValueStart;

		protected internal float mappedValueIncrement;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseDataDiscreteMapper(float start) : this(start, 1f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseDataDiscreteMapper(float start, float increment)
		{
			mappedValueStart = start;
			mappedValueIncrement = increment;
			values = new Vector();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override float getMappedValue(string value)
		{
			int i = values.indexOf(value);
			return mappedValueStart + (float)(i * mappedValueIncrement);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseDataDiscreteMapper() : this(0f, 1f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addValue(string value)
		{
			// A duplicate is ignored and keeps the position of its first insertion.
			if (!values.contains(value))
			{
				values.insertElementAt(value, 0);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string[] getValueLabels()
		{
			int count = values.size();
			string[] labels = new string[count];
			for (int i = 0; i < count; i++)
			{
				labels[i] = (string)values.elementAt(i);
			}
			return labels;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override int getIntervalCount()
		{
			return values.size();
		}
	}
}
