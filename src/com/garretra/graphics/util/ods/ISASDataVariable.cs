/*
 * Declares a data column with a name, description, type and format. Values are read by index
 * through GetValue. An index range is set by SetIndexRange and read back through GetRangeMinimum,
 * GetRangeMaximum and GetRangeSize. ISASNDataVariable and ISASSDataVariable extend it with double
 * and string writes.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASDataVariable
	{
        string GetName();

        string GetDescription();

        int GetRangeSize();

        bool AppendMissing(string str);

        string GetType();

        /// <summary>
        /// ISASFormatInterface declares the same signature, so a class implementing both can
        /// satisfy both with one public method.
        /// </summary>
        string GetFormattedValue(object obj);

        bool SetFormat(string str);

        object GetValue(int i);

        int GetRangeMinimum();

        int GetRangeMaximum();

        bool SetIndexRange(int i1, int i2);

        bool AppendFrequency(double d);

        int GetSizeUsed();

        bool AppendError(double d);
	}
}
