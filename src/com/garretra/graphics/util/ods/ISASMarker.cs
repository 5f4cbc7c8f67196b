/*
 * Declares marker settings: symbol, color and visibility setters that return bool, GetSymbol to
 * read the symbol back, and an ISASUnit for the size.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASMarker
	{
        ISASUnit GetSize();

        bool SetSymbol(string str);

        bool SetColor(string str);

        bool SetVisible(bool b);

        string GetSymbol();
	}
}
