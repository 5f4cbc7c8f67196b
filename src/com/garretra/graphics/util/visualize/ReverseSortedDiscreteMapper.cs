/*
 * Sorted discrete mapper that flips the order: the last sorted value gets mappedValueStart. Its
 * labels are flipped the same way, so the labels and the mapped values stay lined up.
 */
using System.Runtime.CompilerServices;
using java.awt;
using java.util;
using IKVM.Attributes;

namespace com.garretra.graphics.util.visualize
{
	[Modifiers(Modifiers.Super)]
	internal sealed class ReverseSortedDiscreteMapper : SortedDiscreteMapper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseSortedDiscreteMapper(float start) : this(start, 1f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseSortedDiscreteMapper(float start, float increment) : base(start, increment)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override float getMappedValue(string value)
		{
			int i = binarySearch(value);
			int count = values.size();
			return mappedValueStart + (float)((count - 1 - i) * mappedValueIncrement);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseSortedDiscreteMapper() : this(0f, 1f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string[] getValueLabels()
		{
			int count = values.size();
			string[] labels = new string[count];
			for (int i = 0; i < count; i++)
			{
				labels[i] = (string)values.elementAt(count - 1 - i);
			}
			return labels;
		}
	}
}
