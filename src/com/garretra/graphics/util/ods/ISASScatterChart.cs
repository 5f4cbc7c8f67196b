namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Interface)]
    public interface ISASScatterChart : global::com.garretra.graphics.util.ods.ISASChart
    {
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            // Interpolation styles: entry 0 leaves the points unjoined, entries 1 to 6 join them.
            public static readonly string[] JoinTable = { "None", "Join", "Lagrange", "Regression", "Smooth", "Spline", "Step" };
        }
    }
}
