// Stand-in for java.lang.String (part added by the chart engine): new String(), the empty string.
namespace java.lang
{
	public sealed partial class String
	{
		public static string newhelper() => "";
	}
}
