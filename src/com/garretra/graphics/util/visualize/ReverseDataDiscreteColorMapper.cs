/*
 * Colour mapper whose discrete mapper places new values first. Each constructor installs that
 * mapper before any colours are set.
 */
using System.Runtime.CompilerServices;
using java.awt;
using java.util;
using IKVM.Attributes;

namespace com.garretra.graphics.util.visualize
{
	[Modifiers(Modifiers.Super)]
	internal sealed class ReverseDataDiscreteColorMapper : DiscreteColorMapper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseDataDiscreteColorMapper()
		{
			dMapper = new ReverseDataDiscreteMapper(0f, 1f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ReverseDataDiscreteColorMapper(Vector mappedColors2)
		{
			// The mapper is assigned before setMappedColors runs, so the colours are applied with
			// the reversing mapper already in place.
			dMapper = new ReverseDataDiscreteMapper(0f, 1f);
			setMappedColors(mappedColors2);
		}
	}
}
