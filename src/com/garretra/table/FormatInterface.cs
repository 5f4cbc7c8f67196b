/*
 * Declares one method that maps an int and an object array to a string array. The Throws attribute
 * records TableException without making C# callers catch it.
 */
namespace com.garretra.table
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface FormatInterface
	{
        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        string[] formatValues(int i, object[] objarr);
    }
}
