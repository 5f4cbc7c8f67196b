/*
 * Maps discrete string values to colors through a SortedDiscreteMapper with start 0.0 and
 * increment 1.0, so each distinct value's mapped number is its rank in sorted order (0, 1, 2,
 * ...).
 */
namespace com.garretra.graphics.util.visualize
{
	[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class SortedDiscreteColorMapper : DiscreteColorMapper
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal SortedDiscreteColorMapper() { this.dMapper = new global::com.garretra.graphics.util.visualize.SortedDiscreteMapper(0.0f, 1.0f); }
		/// <summary>
		/// The sorted mapper is built before the given colors are passed to setMappedColors.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal SortedDiscreteColorMapper(global::java.util.Vector colors) { this.dMapper = new global::com.garretra.graphics.util.visualize.SortedDiscreteMapper(0.0f, 1.0f); this.setMappedColors(colors); }
	}
}
