/*
 * Declares the legend interface, with SetVisible taking and returning a flag, plus a nested holder
 * for the sorted table of legend position names.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Interface)]
    public interface ISASLegend
    {
        bool SetVisible(bool b);

        /// <summary>
        /// The attribute keeps this holder out of the Java view of the interface, so .NET code
        /// reaches PositionTable through __Fields.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            // Sorted for Lookup.binarylookup; Legend starts at index 1.
            public static readonly string[] PositionTable = { "Auto", "Bottom", "Left", "Right", "Top" };
        }
    }
}
