// Stand-in for java.util.Properties: only the type, named by Toolkit.getPrintJob; its members come from the core stand-in.
namespace java.util
{
	public partial class Properties { }
}
