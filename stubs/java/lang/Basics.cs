// Stand-in for small parts of java.lang (Runnable, Integer, String helpers); the rest lives beside it.
namespace java.lang
{
	public partial interface Runnable { void run(); }
	public sealed partial class Integer : Number
	{
		public static string toHexString(int i) => ((uint)i).ToString("x");
	}
	public abstract partial class Number : Object { }
	/// <summary>java.lang.String is System.String; this class holds the runtime's static helpers and names the type in class literals.</summary>
	public sealed partial class String
	{
		private String() { }
		public static int instancehelper_hashCode(string s) { int h = 0; foreach (char c in s) h = 31 * h + c; return h; }
	}
}
