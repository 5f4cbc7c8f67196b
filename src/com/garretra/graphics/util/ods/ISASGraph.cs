namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Interface)]
    public interface ISASGraph
    {
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            // Sorted for Lookup.binarylookup; the index is the orientation (GRAPHTYPE HBAR sets 0).
            public static readonly string[] OrientationTable = { "Horizontal", "Vertical" };

            public const int Horizontal = 0;

            public const int Vertical = 1;
        }
    }
}
