/*
 * Declares per-index appearance settings. Every member takes an int index first, and the string
 * setters return bool. GetMarkerSize and GetLineThickness return ISASUnit objects, whose value and
 * unit type are set through ISASUnit.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASDataAppearancePool
	{
        bool SetTexture(int i, string str);

        bool SetFillType(int i, string str);

        ISASUnit GetMarkerSize(int i);

        bool SetMarkerSymbol(int i, string str);

        bool SetDataValue(int i, string str);

        bool SetColor(int i, string str);

        /// <summary>
        /// Takes only the index with no value, unlike the other setters.
        /// </summary>
        bool SetDataMissing(int i);

        ISASUnit GetLineThickness(int i);

        bool SetLineStyle(int i, string str);

        bool SetPattern(int i, string str);
	}
}
