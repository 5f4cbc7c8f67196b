// Stand-in for java.io.Serializable; the runtime's code names the interface as Serializable.__Interface.
namespace java.io
{
	public static partial class Serializable
	{
		public partial interface __Interface { }
	}
}
