/*
 * Declares read access to a two-dimensional table of objects. Sizes come from getRowCount,
 * getColumnCount, countRows and countColumns. Values come from getCell, getRow, getColumn and the
 * block form getCells. Value types come from getCellClass and getCellClasses. The block forms
 * return jagged arrays, object[][] and Class[][].
 */
namespace com.garretra.table
{
    /// <summary>
    /// Every member may throw com.garretra.table.TableException, which C# does not force callers to
    /// catch.
    /// </summary>
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface StaticTableInterface
	{
        /// <summary>
        /// Four ints select a block of cells; the interface does not fix their meaning, so check an
        /// implementation before relying on it.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        object[][] getCells(int i1, int i2, int i3, int i4);

        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        int getRowCount();

        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        int getColumnCount();

        /// <summary>
        /// Takes an int, unlike getRowCount, so the count it returns can depend on that argument;
        /// countColumns has the same shape.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        int countRows(int i);

        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        object getCell(int i1, int i2);

        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        int countColumns(int i);

        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        object[] getRow(int i);

        /// <summary>
        /// Has the same four-int shape as getCells, returning classes in place of values.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        java.lang.Class[][] getCellClasses(int i1, int i2, int i3, int i4);
        
        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        java.lang.Class getCellClass(int i1, int i2);

        [global::IKVM.Attributes.Throws(new string[] { "com.garretra.table.TableException" })]
        object[] getColumn(int i);
    }
}
