/*
 * Extends Extension with hooks around statements. init receives a Connection and Properties.
 * preProcess gets a string, a Statement and a Connection, and postProcess additionally gets a
 * ResultSetInternalMethods. Each hook returns a ResultSetInternalMethods. executeTopLevelOnly
 * returns a flag and destroy takes no arguments.
 */
namespace com.mysql.jdbc
{
	public interface StatementInterceptor : com.mysql.jdbc.Extension
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void init(com.mysql.jdbc.Connection c, global::java.util.Properties p);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		com.mysql.jdbc.ResultSetInternalMethods preProcess(string str, com.mysql.jdbc.Statement s, com.mysql.jdbc.Connection c);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		com.mysql.jdbc.ResultSetInternalMethods postProcess(string str, com.mysql.jdbc.Statement s, com.mysql.jdbc.ResultSetInternalMethods rsim, com.mysql.jdbc.Connection c);
		
		bool executeTopLevelOnly();
		
		void destroy();
	}
}
