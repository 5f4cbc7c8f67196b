/*
 * Declares a reference line whose look comes from the ISASLine returned by GetLine and whose
 * placement is given as a string to SetPosition.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASReferenceLine
	{
        ISASLine GetLine();

        bool SetPosition(string str);
	}
}
