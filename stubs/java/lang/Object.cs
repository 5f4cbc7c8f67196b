// Stand-in for java.lang.Object of the Java class library: the base of the project's classes,
// bridging Java's toString/equals/hashCode to .NET's and giving the runtime's instancehelper_* forms.
using System.Runtime.CompilerServices;

namespace java.lang
{
	public partial class Object
	{
		public Object() { }
		/// <summary>The deserialization constructor the runtime gave every class.</summary>
		protected Object(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) { }
		public virtual string toString() => getClass().getName() + "@" + Integer.toHexString(hashCode());
		public override string ToString() => toString();
		public virtual bool equals(object obj) => ReferenceEquals(this, obj);
		public override bool Equals(object obj) => equals(obj);
		public virtual int hashCode() => RuntimeHelpers.GetHashCode(this);
		public override int GetHashCode() => hashCode();
		public Class getClass() => Class.forType(GetType());
		public void wait() { global::System.Threading.Monitor.Wait(this); }
		/// <summary>
		/// In this stub, wait(0) returns at once, since Monitor.Wait treats zero as no wait; in
		/// Java, wait(0) waits until the object is notified.
		/// </summary>
		public void wait(long ms) { global::System.Threading.Monitor.Wait(this, (int)ms); }

		public static string instancehelper_toString(object o) =>
			o is Object j ? j.toString() : o is string s ? s : o is global::System.Exception e ? Throwable.instancehelper_toString(e)
			: o is double d ? Double.toString(d) : o is float f ? Float.toString(f) : o is bool b ? (b ? "true" : "false") : o.ToString();
		public static bool instancehelper_equals(object o, object other) => o is Object j ? j.equals(other) : o.Equals(other);
		public static int instancehelper_hashCode(object o) => o is string s ? String.instancehelper_hashCode(s) : o is Object j ? j.hashCode() : o.GetHashCode();
		public static Class instancehelper_getClass(object o) => Class.forType(o.GetType());
	}
}
