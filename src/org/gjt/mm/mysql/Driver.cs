/*
 * Exposes the MySQL JDBC driver under the org.gjt.mm.mysql name; the constructor only calls the
 * base constructor.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace org.gjt.mm.mysql
{
	public class Driver : com.mysql.jdbc.Driver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 159, 187, 104 })]
		public Driver()
			: base()
		{
		}
	}
}
