// Stand-in for java.lang.IllegalArgumentException and NullPointerException, as far as the awt stand-in throws them.
namespace java.lang
{
	public partial class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message) : base(message) { }
	}
	public partial class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
	}
}
