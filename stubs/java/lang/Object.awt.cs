// Stand-in for the IKVM runtime's class-initialisation hook, which converted code calls on Java
// library classes (java.awt.Dialog, java.awt.Rectangle, javax.swing classes) from its static constructors.
namespace java.lang
{
	public partial class Object
	{
		public static void __n3f1040d18b54b1c2cd1e4b5e() { }
	}
}
