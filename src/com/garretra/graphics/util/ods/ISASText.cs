/*
 * Declares text settings. Value and fore color have setters paired with getters. Justification,
 * the character and baseline angles (as doubles) and visibility are set only. The font comes back
 * as an ISASFont. Every setter returns bool.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASText
	{
        ISASFont GetFont();

        bool SetJustify(string str);

        bool SetValue(string str);

        string GetValue();

        bool SetForeColor(string str);

        string GetForeColor();

        bool SetCharacterAngle(double d);

        bool SetVisible(bool b);

        bool SetBaselineAngle(double d);
	}
}
