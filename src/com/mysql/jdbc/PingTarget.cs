/*
 * Declares a single doPing method that returns nothing and may throw SQLException.
 */
namespace com.mysql.jdbc
{
	public interface PingTarget
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		void doPing();
	}
}
