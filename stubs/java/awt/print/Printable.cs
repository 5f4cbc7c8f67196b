// Stand-in for the java.awt.print package: src names the package in a using directive and calls none of it.
namespace java.awt.print
{
	public partial interface Printable { }
}
