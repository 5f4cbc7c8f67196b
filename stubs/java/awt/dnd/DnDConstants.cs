// Stand-in for the java.awt.dnd package: src names the package in a using directive and calls none of it.
namespace java.awt.dnd
{
	public sealed partial class DnDConstants { private DnDConstants() { } }
}
