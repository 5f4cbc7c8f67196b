/*
 * Declares how chart data is tied to an ISASData object and how roles are assigned.
 * SetRoleVariable takes two strings and returns an ISASChartDataRole, and GetRole looks a role up
 * by a single string. SubroleTable holds fifteen role names in alphabetical order, and the
 * constants 0 to 14 give their positions.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Interface)]
    public interface ISASChartData
    {
        global::com.garretra.graphics.util.ods.ISASData GetDataObject();

        bool Prebuild();

        bool SetDataObject(global::com.garretra.graphics.util.ods.ISASData isasd);

        global::com.garretra.graphics.util.ods.ISASChartDataRole SetRoleVariable(string str1, string str2);

        global::com.garretra.graphics.util.ods.ISASChartDataRole GetRole(string str);

        bool Postbuild();

        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            public static readonly string[] SubroleTable = { "Category", "Color", "Error", "Frequency", "Group", "Response", "Series", "Shape", "Size", "Subgroup", "URL", "Width", "X", "Y", "Z" };
            
            /// <summary>
            /// NoRole is -1, so it lies outside SubroleTable and must not be used as an index into
            /// it.
            /// </summary>
            public const int NoRole = -1;
            
            public const int Category = 0;
            
            public const int Color = 1;
            
            public const int Error = 2;

            public const int Frequency = 3;

            public const int Group = 4;

            public const int Response = 5;
            
            public const int Series = 6;
            
            public const int Shape = 7;
            
            public const int Size = 8;
            
            public const int Subgroup = 9;
            
            public const int URL = 10;
            
            public const int Width = 11;
            
            public const int X = 12;
            
            public const int Y = 13;

            public const int Z = 14;
        }
    }
}
