/*
 * Declares a measurement pair: a double value and a unit type given as a string, each set
 * separately and each returning bool.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASUnit
	{
        bool SetValue(double d);

        bool SetUnitType(string str);
	}
}
