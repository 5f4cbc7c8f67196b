// Stand-in for java.util.Vector (partial of the core stand-in): Java's toArray(T[]), which fills the
// given array when it is large enough (a null after the last element, if room) or else returns a new
// one of the same element type; and the serialization constructor that src/ETFVector.cs chains to.
using System.Runtime.Serialization;

namespace java.util
{
	public partial class Vector
	{
		protected Vector(SerializationInfo info, StreamingContext context)
		{
		}

		public virtual object[] toArray(object[] a)
		{
			if (a.Length < items.Count)
			{
				a = (object[])System.Array.CreateInstance(a.GetType().GetElementType(), items.Count);
			}
			for (int i = 0; i < items.Count; i++)
			{
				a[i] = items[i];
			}
			if (a.Length > items.Count)
			{
				a[items.Count] = null;
			}
			return a;
		}
	}
}

namespace java.util
{
	// Java's Vector is synchronized: Main.updateProgress reads one download's vector (isEmpty,
	// lastElement) on another download's thread while that one adds to it. An element is stored
	// before it is counted, so a reader never finds a counted slot still empty.
	public partial class Vector
	{
		public override bool add(object o)
		{
			lock (items)
			{
				items.Insert(items.Count, o);
			}
			return true;
		}
	}
}
