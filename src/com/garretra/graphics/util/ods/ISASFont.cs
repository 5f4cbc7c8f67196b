/*
 * Declares font style setters returning bool, plus GetSize, which returns an ISASUnit through
 * which the size value and unit type are set.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASFont
	{
        bool SetItalic(bool b);

        ISASUnit GetSize();

        bool SetBold(bool b);

        bool SetStrikethrough(bool b);

        bool SetUnderline(bool b);

        bool SetName(string str);
	}
}
