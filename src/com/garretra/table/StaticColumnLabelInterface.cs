/*
 * Declares column label access, either single by int or as an array selected by two ints, plus two
 * bool capability queries. Each member may throw TableException.
 */
namespace com.garretra.table
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface StaticColumnLabelInterface
	{
        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        object getColumnLabel(int i);

        /// <summary>
        /// isColumnLabelsSupported and isColumnsLabelSupported differ by one letter; each is a
        /// separate member implementers must supply.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        bool isColumnLabelsSupported();

        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        bool isColumnsLabelSupported();

        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        object[] getColumnLabels(int i1, int i2);
    }
}
