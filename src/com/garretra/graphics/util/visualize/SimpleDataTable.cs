/*
 * Holds a fixed-size grid of cells addressed with 1-based row and column indexes, plus a name, a
 * label and a class for each column. The public constructor builds the whole grid from string
 * rows, turning columns into java.lang.Double or keeping them as strings according to per-column
 * type codes. The protected constructor makes an empty grid whose column classes must be set
 * through setColumnClass before setCell will accept any non-null value. Row and column counts come
 * from array sizes fixed at construction. Column metadata can also be read by key through
 * getColumnInfo, using the two keys that getColumnInfoNames lists.
 */
namespace com.garretra.graphics.util.visualize
{
	using System;

	public class SimpleDataTable : java.lang.Object, com.garretra.table.StaticRowTemplateTableInterface, com.garretra.table.StaticTableInterface, com.garretra.table.StaticColumnLabelInterface, com.garretra.table.StaticColumnInfoInterface
	{
		/// <summary>
		/// table[r][c] holds the cell for row r+1 and column c+1; names, labels and types are
		/// parallel per-column arrays, each as long as a row.
		/// </summary>
		protected internal object[][] table;
		protected internal string[] names;
		protected internal string[] labels;
		protected internal java.lang.Class[] types;

		/// <summary>
		/// Allocates every row with all cells null, and leaves all column names, labels and classes
		/// null.
		/// </summary>
		protected internal SimpleDataTable(int rows, int columns)
		{
		    names = new string[columns];
		    labels = new string[columns];
		    types = new java.lang.Class[columns];
		    table = new object[rows][];
		    for (int r = 0; r < rows; r++)
		        table[r] = new object[columns];
		}

		public virtual void setColumnName(int i, object obj)
		{
		    // Indexes outside 1..column count are ignored rather than thrown.
		    if (i >= 1 && i <= names.Length)
		        names[i - 1] = (string) obj;
		}

		public virtual void setColumnLabel(int i, object obj)
		{
		    if (i >= 1 && i <= labels.Length)
		        labels[i - 1] = (string) obj;
		}

		/// <summary>
		/// There is no range check here, so an index outside 1..column count throws.
		/// </summary>
		protected internal virtual void setColumnClass(int i, java.lang.Class @class)
		{
		    types[i - 1] = @class;
		}

		public virtual void setCell(int row, int column, object value)
		{
		    // Null clears a cell whatever the column class. A non-null value is stored only when
		    // its runtime class is exactly the column class, so a subclass instance, or a column
		    // with no class set, leaves the cell unchanged without error.
		    if (value == null)
		        table[row - 1][column - 1] = null;
		    else
		        if ((object) java.lang.Object.instancehelper_getClass(value) == (object) types[column - 1])
		            table[row - 1][column - 1] = value;
		}

		public virtual int getRowCount()
		{
		    return table.Length;
		}

		public virtual int getColumnCount()
		{
		    return names.Length;
		}

		public virtual java.lang.Class[][] getCellClasses(int i1, int i2, int i3, int i4)
		{
		    return null;
		}

		/// <summary>
		/// Column 0 of each input row, of columnNames and of typeCodes is skipped. For input rows
		/// of length 4, the table gets 3 columns taken from input indexes 1 to 3, and the row count
		/// equals rows.Length. With no rows the table has zero columns.
		/// </summary>
		public SimpleDataTable(string[][] rows, string[] columnNames, int[] typeCodes)
		{
		    int i = rows.Length;
		    int j;
		    if (i > 0)
		        j = rows[0].Length - 1;
		    else
		        j = 0;
		    table = new object[i][];
		    for (int r = 0; r < i; r++)
		        table[r] = new object[j];
		    names = new string[j];
		    labels = new string[j];
		    types = new java.lang.Class[j];
		    for (int k = 0; k < j; k++)
		    {
		        names[k] = columnNames[k + 1];
		        labels[k] = columnNames[k + 1];
		        // These six codes make the column Double, parsing each string through the
		        // java.lang.Double string constructor; any other code keeps the strings unchanged.
		        if (typeCodes[k + 1] == 4 || typeCodes[k + 1] == 6 || typeCodes[k + 1] == 7 || typeCodes[k + 1] == 8 || typeCodes[k + 1] == 2 || typeCodes[k + 1] == 3)
		        {
		            types[k] = ikvm.runtime.Util.getClassFromTypeHandle(typeof(java.lang.Double).TypeHandle);
		            for (int l = 0; l < i; l++)
		                table[l][k] = new java.lang.Double(rows[l][k + 1]);
		        }
		        else
		        {
		            types[k] = ikvm.runtime.Util.getClassFromTypeHandle(typeof(java.lang.String).TypeHandle);
		            for (int l = 0; l < i; l++)
		                table[l][k] = rows[l][k + 1];
		        }
		    }
		}

		public virtual object getColumnLabel(int i)
		{
		    if (i >= 1 && i <= names.Length)
		        return names[i - 1];
		    else return null;
		}

		public virtual object[][] getCells(int i1, int i2, int i3, int i4)
		{
		    return null;
		}

		public virtual java.lang.Class getColumnClass(int i)
		{
		    if (i >= 1 && i <= types.Length)
		        return types[i - 1];
		    else return null;
		}

		public virtual int countRows(int i)
		{
		    return getRowCount();
		}

		public virtual int countRows()
		{
		    return getRowCount();
		}

		public virtual object getCell(int row, int column)
		{
		    // There is no range check here, so out-of-range indexes throw.
		    return table[row - 1][column - 1];
		}

		public virtual int countColumns(int i)
		{
		    return getColumnCount();
		}

		public virtual string[] getColumnInfoNames()
		{
		    string[] strarr = new string[2];
		    strarr[0] = "name";
		    strarr[1] = "label";
		    return strarr;
		}

		public virtual int countColumns()
		{
		    return getColumnCount();
		}

		public virtual java.lang.Class[] getColumnClasses(int i1, int i2)
		{
		    return null;
		}

		public virtual object[] getRow(int i)
		{
		    return null;
		}

		public virtual bool isColumnLabelsSupported()
		{
		    return false;
		}

		public virtual bool isColumnsLabelSupported()
		{
		    return false;
		}

		public virtual object[] getColumnLabels(int i1, int i2)
		{
		    return null;
		}

		public virtual java.lang.Class getCellClass(int i1, int i2)
		{
		    return null;
		}

		/// <summary>
		/// Unlike getColumnLabel, this does not range-check indexes, and any key other than the two
		/// listed in getColumnInfoNames yields null.
		/// </summary>
		public virtual object getColumnInfo(int i, string str)
		{
		    if (str.Equals("name"))
		        return names[i - 1];
		    else if (str.Equals("label"))
		        return labels[i - 1];
		    else return null;
		}

		public virtual object[] getColumn(int i)
		{
		    return null;
		}
	}
}
