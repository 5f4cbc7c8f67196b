// Stand-in for java.io.Serializable. As in the runtime, it is a "ghost" interface: classes
// implement Serializable.__Interface, and the Serializable value wraps any object that is one.
namespace java.io
{
	public partial struct Serializable
	{
		private object obj;
		public partial interface __Interface { }
		public static Serializable Cast(object o) => new Serializable { obj = o };
		public static implicit operator Serializable(string s) => Cast(s);
	}
}
