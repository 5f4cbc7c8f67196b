/*
 * Declares a data set whose variables can be reached either by index or by name. It also reports
 * its variable count, carries an int id, and creates a variable from three strings. DataTypeTable
 * holds four type names at positions 0 to 3, and NoType is -1, outside the table.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Interface)]
    public interface ISASData
    {
        global::com.garretra.graphics.util.ods.ISASDataVariable GetVariableByIndex(int i);

        global::com.garretra.graphics.util.ods.ISASDataVariable GetVariable(string str);

        int GetNumberOfVariables();

        string GetVariableName(int i);

        bool RemoveVariable(global::com.garretra.graphics.util.ods.ISASDataVariable isasdv);

        bool SetId(int i);

        global::com.garretra.graphics.util.ods.ISASDataVariable NewVariable(string str1, string str2, string str3);

        int GetId();

        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            public static readonly string[] DataTypeTable = { "Numeric", "Text", "TimeDate", "TimeDelta" };

            public const int NoType = -1;

            public const int Numeric = 0;

            public const int Text = 1;

            public const int TimeDate = 2;

            public const int TimeDelta = 3;
        }
    }
}
