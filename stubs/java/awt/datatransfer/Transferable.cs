// Stand-in for the java.awt.datatransfer package: src names the package in a using directive and calls none of it.
namespace java.awt.datatransfer
{
	public partial interface Transferable { }
}
