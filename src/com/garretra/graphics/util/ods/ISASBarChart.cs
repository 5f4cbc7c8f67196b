/*
 * Declares a bar-chart interface that adds bar-specific getters and setters to ISASChart. Fill,
 * width, join-line and error-bar settings are returned as other interface objects, while shape and
 * flags are set through strings, a double and booleans. ShapeTable lists four shape names, and
 * each constant gives a name's position in that table.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Interface)]
    [global::IKVM.Attributes.Implements(new string[]
    {
        "com.garretra.graphics.util.ods.ISASChart"
    })]
    public interface ISASBarChart : global::com.garretra.graphics.util.ods.ISASChart
    {
        global::com.garretra.graphics.util.ods.ISASFill GetFill();

        global::com.garretra.graphics.util.ods.ISASUnit GetBarWidth();

        global::com.garretra.graphics.util.ods.ISASLine GetJoinLine();

        global::com.garretra.graphics.util.ods.ISASFill GetErrorBarFill();

        bool SetErrorBarConfidenceLimits(double d);

        bool SetBarShape(string str);

        bool SetCalculatePctByGroup(bool b);

        bool SetIncludeZeroHeightBars(bool b);

        bool SetErrorBarShape(string str);

        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            /// <summary>
            /// Each constant indexes this table: ShapeTable[Cylinder] is "Cylinder", and
            /// ShapeTable[Prism] is "Prism".
            /// </summary>
            public static readonly string[] ShapeTable = { "Block", "Cylinder", "Hexagon", "Prism" };

            public const int Block = 0;

            public const int Cylinder = 1;

            public const int Hexagon = 2;

            public const int Prism = 3;
        }
    }
}
