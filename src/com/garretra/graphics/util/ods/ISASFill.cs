/*
 * Declares fill settings, each a setter taking a string or bool and returning bool. No getters are
 * declared, so values set here cannot be read back through this interface.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASFill
	{
        bool SetFile(string str);

        bool SetGradientStartColor(string str);

        bool SetForeColor(string str);

        bool SetBackColor(string str);

        bool SetVisible(bool b);

        bool SetGradientEndColor(string str);

        bool SetPattern(string str);

        bool SetType(string str);
	}
}
