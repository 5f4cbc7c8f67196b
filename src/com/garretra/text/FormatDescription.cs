/*
 * Declares format metadata: width limits through getMinWidth, getMaxWidth and getDefaultWidth;
 * getMindValue, getMaxdValue and the isdValue flag; base format names; and a class name.
 */
namespace com.garretra.text
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface FormatDescription
	{
        int getMindValue();

        int getMaxWidth();

        bool isdValue();

        int getMaxdValue();

        string[] getBaseFormatNames();

        int getDefaultWidth();

        int getMinWidth();

        string getClassName();
    }
}
