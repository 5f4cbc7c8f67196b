/*
 * Extends java.sql.Statement with streaming toggles, a LocalInfile InputStream set and read back
 * through a matching getter, and a PingTarget setter.
 */
namespace com.mysql.jdbc
{
	public interface Statement : global::java.sql.Statement
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void enableStreamingResults();
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void disableStreamingResults();
		
		void setLocalInfileInputStream(java.io.InputStream @is);
		
		java.io.InputStream getLocalInfileInputStream();
		
		void setPingTarget(com.mysql.jdbc.PingTarget pt);
	}
}
