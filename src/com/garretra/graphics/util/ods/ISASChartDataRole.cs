/*
 * Declares the settings of one chart role: its variable, statistic, format, sort order,
 * categorization and an "other" bucket. Categorization can be set as none, default or discrete, by
 * interval, by interval range, by number of levels, or by an indexed list. StatisticTable and
 * OtherModeTypes hold names in alphabetical order, and the constants beside them give their
 * positions.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Interface)]
    public interface ISASChartDataRole
    {
        string GetStatistic();

        bool SetStatistic(string str);

        string GetRole();

        string GetVariable();

        string GetSortOrder();

        bool SetIntervalRangeCategorization(double d1, double d2, double d3);

        bool SetNumberOfLevelsCategorization(int i);

        bool SetDefaultCategorization();
        
        /// <summary>
        /// The list entries are addressed by an int index, and GetListCategorizationLength returns
        /// an int alongside them.
        /// </summary>
        bool SetListCategorization(int i, string str);

        bool SetIntervalCategorization(double d);

        bool SetVariable(string str);

        bool GetOtherEnabled();

        string GetOtherLabel();

        bool SetOtherMode(string str, double d);

        string GetCategorization();

        object GetListCategorization(int i);

        bool SetDiscreteCategorization();

        bool RemoveAllListCategorization();

        object GetOtherValue();

        bool SetFormat(string str);

        string GetOtherMode();

        bool SetNoCategorization();

        bool SetSortOrder(string str);

        string GetFormat();

        bool SetOtherEnabled(bool b);

        int GetListCategorizationLength();

        bool SetOtherLabel(string str);

        bool AppendListCategorization(string str);

        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            /// <summary>
            /// Twelve statistic names, indexed 0 to 11 by the constants below, so
            /// StatisticTable[Mean] is "Mean".
            /// </summary>
            public static readonly string[] StatisticTable = { "CumulativeFrequency", "CumulativePercentage", "First", "Frequency", "Last", "Max", "Mean", "Median", "Min", "NoStatistic", "Percentage", "Sum" };

            public const int CumulativeFrequency = 0;

            public const int CumulativePercentage = 1;

            public const int First = 2;

            public const int Frequency = 3;

            public const int Last = 4;

            public const int Max = 5;

            public const int Mean = 6;

            public const int Median = 7;

            public const int Min = 8;

            public const int NoStatistic = 9;

            public const int Percentage = 10;

            public const int Sum = 11;

            /// <summary>
            /// Three mode names, indexed 0 to 2, so OtherModeTypes[OtherModeOutside] is "Outside".
            /// </summary>
            public static readonly string[] OtherModeTypes = { "Count", "Outside", "Percentage" };

            public const int OtherModeCount = 0;

            public const int OtherModeOutside = 1;

            public const int OtherModePercentage = 2;
        }
    }
}
