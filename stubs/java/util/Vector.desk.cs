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
