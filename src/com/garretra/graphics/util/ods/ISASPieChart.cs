namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Interface)]
    public interface ISASPieChart : global::com.garretra.graphics.util.ods.ISASChart
    {
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            // Sorted for Lookup.binarylookup; PieChart starts with slice labels at 3 (Outside) and
            // value labels at 1 (Hide).
            public static readonly string[] LabelPositions = { "Auto", "Hide", "Inside", "Outside" };
        }
    }
}
