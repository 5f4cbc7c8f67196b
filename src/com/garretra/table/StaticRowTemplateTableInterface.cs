/*
 * Extends StaticTableInterface with column-level type queries. getColumnClass covers one column
 * and getColumnClasses covers a span given by two ints. They sit beside the per-cell getCellClass,
 * and implementers must still supply every StaticTableInterface member.
 */
namespace com.garretra.table
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface StaticRowTemplateTableInterface : StaticTableInterface
	{
        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        java.lang.Class getColumnClass(int i);

        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        java.lang.Class[] getColumnClasses(int i1, int i2);
    }
}
