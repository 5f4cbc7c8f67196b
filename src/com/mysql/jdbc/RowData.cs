/*
 * Declares a cursor over ResultSetRow values. beforeFirst, afterLast, beforeLast, setCurrentRow
 * and moveRowRelative position it. hasNext and next read forward, the is... members check
 * position, getAt reads at an index, and addRow and removeRow edit rows. setOwner takes a
 * ResultSetImpl, while getOwner returns a ResultSetInternalMethods. RESULT_SET_SIZE_UNKNOWN, -1,
 * is declared beside size; a negative value can never be a real row count.
 */
using IKVM.Attributes;

namespace com.mysql.jdbc
{
	public interface RowData
	{
		/// <summary>
		/// Holds the same constant as the interface member below and is hidden from Java by
		/// HideFromJava; keep both values equal at -1.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields
		{
			public const int RESULT_SET_SIZE_UNKNOWN = -1;
		}
		
        const int RESULT_SET_SIZE_UNKNOWN = -1;
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		int size();
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void close();
		
		void setOwner(com.mysql.jdbc.ResultSetImpl rsi);
		
		void setMetadata(com.mysql.jdbc.Field[] farr);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void setCurrentRow(int i);
		
		/// <summary>
		/// Returns a ResultSetRow, the same row type that next returns and addRow takes.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		com.mysql.jdbc.ResultSetRow getAt(int i);

        [global::IKVM.Attributes.Throws(new string[]
            {
              "java.sql.SQLException"
            })]
        void afterLast();

        [global::IKVM.Attributes.Throws(new string[]
            {
              "java.sql.SQLException"
            })]
        void beforeFirst();

        [global::IKVM.Attributes.Throws(new string[]
            {
              "java.sql.SQLException"
            })]
        bool isDynamic();
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		bool isBeforeFirst();
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		bool isAfterLast();
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		bool isEmpty();

		[global::IKVM.Attributes.Throws(new string[]
            {
              "java.sql.SQLException"
            })]
		com.mysql.jdbc.ResultSetRow next();
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		int getCurrentRowNumber();

        [global::IKVM.Attributes.Throws(new string[]
            {
              "java.sql.SQLException"
            })]
        bool isFirst();

        [global::IKVM.Attributes.Throws(new string[]
            {
              "java.sql.SQLException"
            })]
        bool isLast();
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void beforeLast();
		
		/// <summary>
		/// Unlike isEmpty, wasEmpty declares no SQLException.
		/// </summary>
		bool wasEmpty();
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void moveRowRelative(int i);

		[global::IKVM.Attributes.Throws(new string[]
            {
              "java.sql.SQLException"
            })]
		void removeRow(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void addRow(com.mysql.jdbc.ResultSetRow rsr);
		
		com.mysql.jdbc.ResultSetInternalMethods getOwner();

        [global::IKVM.Attributes.Throws(new string[]
            {
              "java.sql.SQLException"
            })]
        bool hasNext();
	}
}
