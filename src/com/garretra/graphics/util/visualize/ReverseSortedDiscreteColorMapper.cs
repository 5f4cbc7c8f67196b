using System.Runtime.CompilerServices;
using java.awt;
using java.util;
using IKVM.Attributes;

namespace com.garretra.graphics.util.visualize
{
	[Modifiers(Modifiers.Super)]
	internal sealed class ReverseSortedDiscreteColorMapper : DiscreteColorMapper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseSortedDiscreteColorMapper()
		{
			// Colours follow descending sorted order of the category values.
			dMapper = new ReverseSortedDiscreteMapper(0f, 1f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseSortedDiscreteColorMapper(Vector mappedColors2)
		{
			dMapper = new ReverseSortedDiscreteMapper(0f, 1f);
			// Colours are set after the mapper is created so the mapper is in place before they
			// are applied.
			setMappedColors(mappedColors2);
		}
	}
}
