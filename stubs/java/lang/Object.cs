// Stand-in for java.lang.Object of the Java class library: the base of the project's classes,
// bridging Java's toString/equals/hashCode to .NET's and giving the runtime's instancehelper_* forms.
using System.Runtime.CompilerServices;

namespace java.lang
{
	public partial class Object
	{
		public virtual string toString() => getClass().getName() + "@" + Integer.toHexString(hashCode());
		public override string ToString() => toString();
		public virtual bool equals(object obj) => ReferenceEquals(this, obj);
		public override bool Equals(object obj) => equals(obj);
		public virtual int hashCode() => RuntimeHelpers.GetHashCode(this);
		public override int GetHashCode() => hashCode();
		public Class getClass() => Class.forType(GetType());
		protected internal virtual object clone() => MemberwiseClone();
		public void notify() { System.Threading.Monitor.Pulse(this); }
		public void notifyAll() { System.Threading.Monitor.PulseAll(this); }
		public void wait() { System.Threading.Monitor.Wait(this); }
		public void wait(long ms) { System.Threading.Monitor.Wait(this, (int)ms); }

		public static string instancehelper_toString(object o) => o is Object j ? j.toString() : o.ToString();
		public static bool instancehelper_equals(object o, object other) => o.Equals(other);
		public static int instancehelper_hashCode(object o) => o is string s ? String.instancehelper_hashCode(s) : o.GetHashCode();
		public static Class instancehelper_getClass(object o) => Class.forType(o.GetType());
	}
}
