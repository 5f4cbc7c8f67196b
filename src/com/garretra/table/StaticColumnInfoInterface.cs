/*
 * Declares named column info. getColumnInfoNames returns a string array, and getColumnInfo takes
 * an int and a string and returns an object. Both may throw TableException.
 */
namespace com.garretra.table
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface StaticColumnInfoInterface
	{
        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        string[] getColumnInfoNames();

        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        object getColumnInfo(int i, string str);
    }
}
