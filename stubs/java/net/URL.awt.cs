// Stand-in for java.net.URL: only the type, named by the applet stand-in; its members come from the net stand-in.
namespace java.net
{
	public partial class URL { }
}
