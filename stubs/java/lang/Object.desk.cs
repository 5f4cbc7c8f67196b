// Stand-in for java.lang.Object.finalize (protected, as in Java), which src/Global/JDBCAdapter.cs
// overrides to close its connection. The runtime never calls it on its own here, as a JVM need not.
namespace java.lang
{
	public partial class Object
	{
		protected virtual void finalize()
		{
		}
	}
}
