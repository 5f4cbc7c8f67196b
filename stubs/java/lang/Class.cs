// Stand-in for java.lang.Class: a Java class object over a .NET type.
using System.Collections.Concurrent;

namespace java.lang
{
	public sealed partial class Class : Object
	{
		private static readonly ConcurrentDictionary<System.Type, Class> classes = new ConcurrentDictionary<System.Type, Class>();
		internal readonly System.Type type;
		private Class(System.Type type) { this.type = type; }
		public static Class forType(System.Type type) => classes.GetOrAdd(type, t => new Class(t));
		public string getName() => type.FullName?.Replace('+', '$');
		public override string toString() => (type.IsInterface ? "interface " : "class ") + getName();
	}
}
