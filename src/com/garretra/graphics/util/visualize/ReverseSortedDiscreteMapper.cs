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
		protected internal ReverseSortedDiscreteMapper(float mappedValueStart2) : this(mappedValueStart2, 1f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseSortedDiscreteMapper(float mappedValueStart2, float mappedValueIncrement2) : base(mappedValueStart2, mappedValueIncrement2)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override float getMappedValue(string str)
		{
			int i = binarySearch(str);
			int nInt = values.size();
			// Reverses the sorted index: with three values, index 0 maps to start + 2 * increment
			// and index 2 to start.
			return mappedValueStart + (float)((nInt - 1 - i) * mappedValueIncrement);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseSortedDiscreteMapper() : this(0f, 1f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string[] getValueLabels()
		{
			int nInt = values.size();
			string[] labels = new string[nInt];
			for (int i = 0; i < nInt; i++)
			{
				// Labels are returned in descending order so label i matches mapped value start +
				// i * increment.
				labels[i] = (string)values.elementAt(nInt - 1 - i);
			}
			return labels;
		}
	}
}
