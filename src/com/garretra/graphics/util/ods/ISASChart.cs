/*
 * Declares the base chart interface, which covers the legend, outline, labels, baseline, colour
 * matching and attaching an ISASChartData object. StyleByTable holds six names in alphabetical
 * order, and the StyleBy constants give each name's position, so StyleByTable[StyleByGroup] is
 * "Group".
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Interface)]
    public interface ISASChart
    {
        global::com.garretra.graphics.util.ods.ISASLegend GetLegend();

        bool SetStyleBy(string str);

        bool SetLabelPosition(string str);

        /// <summary>
        /// This is the only member here that takes the data object; it returns nothing.
        /// </summary>
        void SetChartData(global::com.garretra.graphics.util.ods.ISASChartData isascd);

        global::com.garretra.graphics.util.ods.ISASLine GetOutline();

        bool ShowBaseline(bool b);

        bool SetMatchOutline(bool b);

        bool SetMatchColor(bool b);

        bool SetLabelStatistic(string str);

        bool SetLabelsVisible(bool b);

        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            public static readonly string[] StyleByTable = { "Category", "Chart", "Default", "Group", "Series", "Subgroup" };

            public const int StyleByCategory = 0;

            public const int StyleByChart = 1;

            public const int StyleByDefault = 2;

            public const int StyleByGroup = 3;

            public const int StyleBySeries = 4;

            public const int StyleBySubgroup = 5;
        }
    }
}
