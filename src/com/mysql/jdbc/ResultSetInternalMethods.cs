/*
 * Extends java.sql.ResultSet with further members. realClose closes. setOwningStatement,
 * setWrapperStatement and setStatementUsedForFetchingRows link statements. getUpdateCount and
 * getUpdateID return update results, and getNextResultSet and clearNextResult chain result sets.
 * Cached metadata and index mapping handle set-up. Implementers must also supply every
 * java.sql.ResultSet member.
 */
namespace com.mysql.jdbc
{
	public interface ResultSetInternalMethods : global::java.sql.ResultSet
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void realClose(bool b);
		
		void setStatementUsedForFetchingRows(com.mysql.jdbc.PreparedStatement ps);
		
		long getUpdateID();
		
		/// <summary>
		/// Stores a single char that getFirstCharOfQuery returns.
		/// </summary>
		void setFirstCharOfQuery(char ch);
		
		bool reallyResult();
		
		long getUpdateCount();
		
		string getServerInfo();
		
		char getFirstCharOfQuery();
		
		/// <summary>
		/// Returns the same interface type, so result sets can be chained one after another.
		/// </summary>
		com.mysql.jdbc.ResultSetInternalMethods getNextResultSet();
		
		void clearNextResult();
		
		/// <summary>
		/// The four getObjectStoredProc overloads take the column as an int or a string, an
		/// optional java.util.Map, and a trailing int.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		object getObjectStoredProc(int i1, int i2);
		
		/// <summary>
		/// Returns the same interface type and may throw SQLException.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		com.mysql.jdbc.ResultSetInternalMethods copy();
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void buildIndexMapping();
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void initializeWithMetadata();
		
		/// <summary>
		/// Declares SQLException, while initializeFromCachedMetaData takes the same
		/// CachedResultSetMetaData type and declares none.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void populateCachedMetaData(com.mysql.jdbc.CachedResultSetMetaData crsmd);
		
		void initializeFromCachedMetaData(com.mysql.jdbc.CachedResultSetMetaData crsmd);
		
		void setOwningStatement(com.mysql.jdbc.StatementImpl si);
		
		void redefineFieldsForDBMD(com.mysql.jdbc.Field[] farr);
		
		void setWrapperStatement(java.sql.Statement s);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		object getObjectStoredProc(int i1, global::java.util.Map m, int i2);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		object getObjectStoredProc(string str, int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		object getObjectStoredProc(string str, global::java.util.Map m, int i);
	}
}
