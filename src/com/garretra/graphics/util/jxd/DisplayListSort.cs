/*
 * Makes a display list take part in depth sorting through its contents rather than as one unit.
 * insertToSortlist walks the list and hands each Sortable item its own insert, so nested sort
 * lists are flattened level by level. Items that are not Sortable go to the state's non-sorted
 * list. The depth and comparison methods print a message and return fixed values: 0,
 * double.MaxValue, null and double.MinValue.
 */
namespace com.garretra.graphics.util.jxd
{
	using StringBuffer = java.lang.StringBuffer;
	using Vector = java.util.Vector;


	/// <summary>
	/// DisplayListSort 
	/// </summary>

	[IKVM.Attributes.ImplementsAttribute(new string[]{"com.garretra.graphics.util.jxd.Sortable"})]
	internal sealed class DisplayListSort : DisplayList, Sortable, DepthInfo
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int test(Sortable other)
		{
			java.lang.System.@out.println("DisplayListSort:test() Invalid call.");
			return 0;
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double getZmin()
		{
			java.lang.System.@out.println("DisplayListSort:getZmin() Invalid call.");
			// MaxValue for zmin and MinValue for zmax give an empty depth range.
			return double.MaxValue;
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal DisplayListSort(long id) : base(id)
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public java.util.Vector getPolygonList()
		{
			java.lang.System.@out.println("DisplayListSort:getPolygonList() Invalid call.");
			return null;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void insertToSortlist(State state)
		{
			for (int count = this.list.size(), i = 0 ; i < count ; i++)
			{
				object item;
				item = this.list.elementAt(i);
				// A nested DisplayListSort is Sortable, so this recursion reaches items inside
				// sub-lists too.
				if (item is Sortable)
				{
					((Sortable) item).insertToSortlist(state);
				}
				else
				{
					// Non-sortable items keep their list order in the non-sorted list.
					state.getNSPlist().addElement(item);
				}
			}

		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double getZmax()
		{
			java.lang.System.@out.println("DisplayListSort:getZmax() Invalid call.");
			return double.MinValue;
		}
	}
}
