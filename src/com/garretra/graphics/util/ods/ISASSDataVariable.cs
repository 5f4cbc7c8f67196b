/*
 * Extends ISASDataVariable with string writes: SetValue at an index and Append, each returning
 * bool.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASSDataVariable : ISASDataVariable
	{
        bool SetValue(int i, string str);

        bool Append(string str);
	}
}
