/*
 * Extends ISASDataVariable with double writes: SetValue at an index and Append, each returning
 * bool.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASNDataVariable : ISASDataVariable
	{
        bool SetValue(int i, double d);

        bool Append(double d);
	}
}
