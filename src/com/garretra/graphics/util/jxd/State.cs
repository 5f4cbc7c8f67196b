/*
 * Adds depth-ordered drawing and picking to the base state for display lists. Finish is the entry
 * point. In pick mode it collects the unclipped items that report a hit and fills the select
 * buffer from a chosen hit's name stack; otherwise it may call depthSort and then renders the
 * display list in order. depthSort hands each Sortable item to its own insertToSortlist,
 * heap-sorts index permutations of s1list and s2list by Zmin, refines the first list with test()
 * and interleaves the second into a rebuilt display list. The static tables intarray and swap are
 * shared by every instance, and the four sort vectors are emptied only by CallList.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.garretra.graphics.util.jxd
{
	/// <summary>
	/// Construction sets capabilities 5 through 8 and clears 10, so Finish sorts before drawing and
	/// picks with test() unless those flags are changed.
	/// </summary>
	[Modifiers(Modifiers.Final)]
	public sealed class State : StateLite
	{
		internal const int ARRAY_INCREMENT_SIZE = 64;

		/// <summary>
		/// Identity table shared by every State, where entry i holds i; it is copied into index1
		/// and index2 to start each sort. Each constructor call replaces it with a fresh 64-entry
		/// table, and depthSort and Finish extend it to the needed length plus 64.
		/// </summary>
		internal static int[] intarray;

		/// <summary>
		/// Scratch space for secondDepthSort, shared by every instance; it is grown to the list
		/// size and never shrunk.
		/// </summary>
		internal static int[] swap;

		/// <summary>
		/// Primary sort list: depthSort orders it by Zmin, may refine that order with test(), and
		/// places the s2list entries around its items.
		/// </summary>
		internal global::java.util.Vector s1list;

		internal global::java.util.Vector s2list;

		internal global::java.util.Vector sprimlist;

		/// <summary>
		/// Items that are not Sortable; depthSort makes this vector the new display list, so these
		/// items come before all sorted ones.
		/// </summary>
		internal global::java.util.Vector nprimlist;

		internal bool sorted;

		/// <summary>
		/// Permutation of positions in s1list; only the first s1list.size() entries are meaningful,
		/// and the rest is spare capacity.
		/// </summary>
		internal int[] index1;

		internal int[] index2;

		internal int sortsize;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void ut()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal State(Channel channel)
			: base(channel)
		{
			// Each vector starts with 64 slots and grows by 64.
			this.s1list = new global::java.util.Vector(64, 64);
			this.s2list = new global::java.util.Vector(64, 64);
			this.sprimlist = new global::java.util.Vector(64, 64);
			this.nprimlist = new global::java.util.Vector(64, 64);
			this.sortsize = 0;
			this.index1 = new int[64];
			this.index2 = new int[64];
			this.capabilities[5] = true;
			this.capabilities[6] = true;
			this.capabilities[7] = true;
			this.capabilities[8] = true;
			this.capabilities[10] = false;
			// Resetting the shared table here also sets its length back to 64 for all instances;
			// depthSort and Finish regrow it when they need more.
			State.intarray = new int[64];
			int i = 0;
			do
			{
				State.intarray[i] = i;
				i++;
			}
			while (i < 64);
		}

		internal global::java.util.Vector getNSPlist()
		{
			return this.nprimlist;
		}

		/// <summary>
		/// Heap-sorts the first count entries of index so the DepthInfo items they reference run in
		/// ascending Zmin, with hash codes ordering items of equal depth. Heap positions are
		/// 1-based, hence the -1 on every access. Example: Zmin values 3, 1, 2 with index 0, 1, 2
		/// end as index 1, 2, 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void indexSortZmin(global::java.util.Vector list, int[] index, int count)
		{
			if (count < 2)
			{
				return;
			}
			// The first phase builds a max-heap by sifting down from the last parent; once left
			// reaches 1, each step moves the current maximum to the shrinking end.
			int left = (count >> 1) + 1;
			int right = count;
			while (true)
			{
				int current;
				if (left > 1)
				{
					left--;
					current = index[left - 1];
				}
				else
				{
					current = index[right - 1];
					index[right - 1] = index[0];
					right--;
					// With one element left, it is the minimum and goes to slot 0.
					if (right == 1)
					{
						index[0] = current;
						return;
					}
				}
				global::com.garretra.graphics.util.jxd.DepthInfo currentInfo = (global::com.garretra.graphics.util.jxd.DepthInfo)list.elementAt(current);
				double currentZ = currentInfo.getZmin();
				int parent = left;
				int child = 2 * left;
				while (child <= right)
				{
					global::com.garretra.graphics.util.jxd.DepthInfo childInfo = (global::com.garretra.graphics.util.jxd.DepthInfo)list.elementAt(index[child - 1]);
					double childZ = childInfo.getZmin();
					if (child < right)
					{
						global::com.garretra.graphics.util.jxd.DepthInfo siblingInfo = (global::com.garretra.graphics.util.jxd.DepthInfo)list.elementAt(index[child]);
						double siblingZ = siblingInfo.getZmin();
						// Takes the larger of the two children, letting the hash code decide
						// between equal depths.
						if (childZ < siblingZ || (childZ == siblingZ && global::java.lang.Object.instancehelper_hashCode(childInfo) < global::java.lang.Object.instancehelper_hashCode(siblingInfo)))
						{
							child++;
							childZ = siblingZ;
							childInfo = siblingInfo;
						}
					}
					if (currentZ < childZ || (currentZ == childZ && global::java.lang.Object.instancehelper_hashCode(currentInfo) < global::java.lang.Object.instancehelper_hashCode(childInfo)))
					{
						index[parent - 1] = index[child - 1];
						parent = child;
						// parent now equals child, so this doubles child to reach the next level.
						child += parent;
					}
					else
					{
						child = right + 1;
					}
				}
				index[parent - 1] = current;
			}
		}

		/// <summary>
		/// Appends the items of two Zmin-sorted index lists to displaylist in ascending Zmin. A
		/// second-list item is taken only when its Zmin is strictly lower, so on equal Zmin the
		/// first list's item goes first. depthSort calls this only when capability 10 is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mergeLists(global::java.util.Vector firstList, int[] firstIndex, int firstCount, global::java.util.Vector secondList, int[] secondIndex, int secondCount)
		{
			int second = 0;
			global::com.garretra.graphics.util.jxd.Sortable next;
			double nextZ;
			if (secondCount > 0)
			{
				next = (global::com.garretra.graphics.util.jxd.Sortable)secondList.elementAt(secondIndex[second]);
				nextZ = next.getZmin();
			}
			else
			{
				next = null;
				// nextZ is not read when secondCount is 0, because the second < secondCount guard
				// skips the loop.
				nextZ = 0;
			}
			for (int first = 0; first < firstCount; first++)
			{
				global::com.garretra.graphics.util.jxd.Sortable item = (global::com.garretra.graphics.util.jxd.Sortable)firstList.elementAt(firstIndex[first]);
				double itemZ = item.getZmin();
				if (second < secondCount)
				{
					while (nextZ < itemZ)
					{
						this.displaylist.addElement(next);
						second++;
						if (second == secondCount)
						{
							break;
						}
						next = (global::com.garretra.graphics.util.jxd.Sortable)secondList.elementAt(secondIndex[second]);
						nextZ = next.getZmin();
					}
				}
				this.displaylist.addElement(item);
			}
			// The remaining second-list items have Zmin at least that of the last first-list item,
			// so they go at the end.
			while (second < secondCount)
			{
				this.displaylist.addElement(secondList.elementAt(secondIndex[second]));
				second++;
			}
		}

		/// <summary>
		/// Reorders the index permutation using pairwise test(). Whenever the item at i tests 0
		/// against a later item j, j is moved in front of it. Items between them that j also tests
		/// 0 against go in front as well, in their original order, while the others shift up behind
		/// the item from i. Example: A B C D, with i at A and j at D, where D tests 0 against B
		/// only, become B D A C.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void secondDepthSort(global::java.util.Vector list, int[] index)
		{
			int count = list.size();
			if (count < 2)
			{
				return;
			}
			if (count > State.swap.Length)
			{
				State.swap = new int[count];
			}
			// restart is set only when an item between i and j also tested 0. Each restart
			// increments passes, and none is started once passes reaches count, which bounds the
			// work.
			bool restart = false;
			int limit = count;
			int passes = 0;
			for (int i = 0; i < count; i++)
			{
				for (int j = i + 1; j < count; j++)
				{
					global::com.garretra.graphics.util.jxd.Sortable first = (global::com.garretra.graphics.util.jxd.Sortable)list.elementAt(index[i]);
					global::com.garretra.graphics.util.jxd.Sortable other = (global::com.garretra.graphics.util.jxd.Sortable)list.elementAt(index[j]);
					if (first.test(other) == 0)
					{
						State.swap[0] = index[j];
						int swapCount = 1;
						int pos = j;
						global::com.garretra.graphics.util.jxd.Sortable pivot = other;
						for (int k = j - 1; k > i; k--)
						{
							other = (global::com.garretra.graphics.util.jxd.Sortable)list.elementAt(index[k]);
							if (pivot.test(other) != 0)
							{
								index[pos] = index[k];
								pos--;
							}
							else
							{
								State.swap[swapCount] = index[k];
								swapCount++;
								if (passes < limit)
								{
									restart = true;
								}
							}
						}
						index[pos] = index[i];
						pos--;
						for (int l = 0; l < swapCount; l++)
						{
							index[pos] = State.swap[l];
							pos--;
						}
						if (restart)
						{
							// i-- cancels the coming i++ and j = count ends the inner loop, so
							// scanning resumes at position i with its new item. Without a restart,
							// the inner loop simply continues with j + 1 against the item now at
							// i.
							i--;
							j = count;
							restart = false;
							passes++;
						}
					}
				}
			}
		}

		/// <summary>
		/// A candidate replaces closest when closest.test(candidate) returns 1, and the scan then
		/// starts again. The old closest is written into the candidate's slot, so hits is changed
		/// in place. After count restarts, replacements still happen but the scan only moves
		/// forward, which ends the loop however test() behaves. A single hit is returned as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal global::com.garretra.graphics.util.jxd.Pickable getClosest(global::java.util.Vector hits)
		{
			int count = hits.size();
			if (count < 2)
			{
				return (global::com.garretra.graphics.util.jxd.Pickable)hits.elementAt(0);
			}
			global::com.garretra.graphics.util.jxd.Sortable closest = (global::com.garretra.graphics.util.jxd.Sortable)hits.elementAt(0);
			int restarts = 0;
			for (int i = 1; i < count; i++)
			{
				global::com.garretra.graphics.util.jxd.Sortable candidate = (global::com.garretra.graphics.util.jxd.Sortable)hits.elementAt(i);
				if (closest.test(candidate) == 1)
				{
					hits.setElementAt(closest, i);
					closest = candidate;
					if (restarts < count)
					{
						// After the loop's increment i is 1, because slot 0 holds the first hit,
						// which was the initial closest.
						i = 0;
						restarts++;
					}
				}
			}
			return (global::com.garretra.graphics.util.jxd.Pickable)closest;
		}

		/// <summary>
		/// Uses the same restarting scan as getClosest but compares Zmin values, so it returns a
		/// hit with the lowest Zmin.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal global::com.garretra.graphics.util.jxd.Pickable getClosestCenter(global::java.util.Vector hits)
		{
			int count = hits.size();
			if (count < 2)
			{
				return (global::com.garretra.graphics.util.jxd.Pickable)hits.elementAt(0);
			}
			global::com.garretra.graphics.util.jxd.Sortable closest = (global::com.garretra.graphics.util.jxd.Sortable)hits.elementAt(0);
			int restarts = 0;
			for (int i = 1; i < count; i++)
			{
				global::com.garretra.graphics.util.jxd.Sortable candidate = (global::com.garretra.graphics.util.jxd.Sortable)hits.elementAt(i);
				// Takes the candidate only on strictly lower Zmin; on equal Zmin the current
				// closest is kept.
				if (!(closest.getZmin() < candidate.getZmin()) && closest.getZmin() != candidate.getZmin())
				{
					hits.setElementAt(closest, i);
					closest = candidate;
					if (restarts < count)
					{
						i = 0;
						restarts++;
					}
				}
			}
			return (global::com.garretra.graphics.util.jxd.Pickable)closest;
		}

		/// <summary>
		/// Rebuilds displaylist in depth order. Items that are not Sortable are appended to
		/// nprimlist, which then becomes the display list. The index arrays for s1list and s2list
		/// start as identity permutations and are heap-sorted by Zmin before the two lists are
		/// combined.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void depthSort()
		{
			int count = this.displaylist.size();
			if (count == 0)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				object obj = this.displaylist.elementAt(i);
				if (obj is global::com.garretra.graphics.util.jxd.Sortable)
				{
					global::com.garretra.graphics.util.jxd.Sortable item = (global::com.garretra.graphics.util.jxd.Sortable)obj;
					item.insertToSortlist(this);
				}
				else
				{
					this.nprimlist.addElement(obj);
				}
			}
			this.displaylist = this.nprimlist;
			int firstCount = this.s1list.size();
			int secondCount = this.s2list.size();
			// With nothing to sort, the display list holds only the non-Sortable items.
			if (firstCount + secondCount == 0)
			{
				return;
			}
			int length = this.index1.Length;
			int[] old;
			// Growth leaves 64 spare slots. The shared identity table is regrown first when it is
			// shorter, so the copy has enough entries to read. Example: 100 items with a 64-entry
			// table give a 164-entry table and a 164-entry index1.
			if (firstCount > length)
			{
				int newLength = firstCount + 64;
				if (firstCount > State.intarray.Length)
				{
					old = State.intarray;
					State.intarray = new int[newLength];
					ByteCodeHelper.arraycopy_primitive_4(old, 0, State.intarray, 0, length);
					for (int i = length; i < newLength; i++)
					{
						State.intarray[i] = i;
					}
				}
				this.index1 = new int[newLength];
				ByteCodeHelper.arraycopy_primitive_4(State.intarray, 0, this.index1, 0, firstCount);
			}
			else
			{
				ByteCodeHelper.arraycopy_primitive_4(State.intarray, 0, this.index1, 0, firstCount);
			}
			length = this.index2.Length;
			if (secondCount > length)
			{
				int newLength = secondCount + 64;
				if (secondCount > State.intarray.Length)
				{
					old = State.intarray;
					State.intarray = new int[newLength];
					ByteCodeHelper.arraycopy_primitive_4(old, 0, State.intarray, 0, length);
					for (int i = length; i < newLength; i++)
					{
						State.intarray[i] = i;
					}
				}
				this.index2 = new int[newLength];
				ByteCodeHelper.arraycopy_primitive_4(State.intarray, 0, this.index2, 0, secondCount);
			}
			else
			{
				ByteCodeHelper.arraycopy_primitive_4(State.intarray, 0, this.index2, 0, secondCount);
			}
			State.indexSortZmin(this.s1list, this.index1, firstCount);
			State.indexSortZmin(this.s2list, this.index2, secondCount);
			// Capability 10 merges purely by Zmin and skips the test()-based steps below.
			if (this.capabilities[10])
			{
				this.mergeLists(this.s1list, this.index1, firstCount, this.s2list, this.index2, secondCount);
				return;
			}
			// With fillmode 2, s1list keeps its plain Zmin order.
			if (this.fillmode != 2)
			{
				this.secondDepthSort(this.s1list, this.index1);
			}
			int secondPos = 0;
			global::com.garretra.graphics.util.jxd.Sortable pending;
			if (secondCount > 0)
			{
				pending = (global::com.garretra.graphics.util.jxd.Sortable)this.s2list.elementAt(this.index2[secondPos]);
			}
			else
			{
				pending = null;
			}
			for (int i = 0; i < firstCount; i++)
			{
				global::com.garretra.graphics.util.jxd.Sortable current = (global::com.garretra.graphics.util.jxd.Sortable)this.s1list.elementAt(this.index1[i]);
				if (secondPos < secondCount)
				{
					// Before each s1list item, s2list items are emitted as long as they test
					// nonzero against it. The first one that tests 0 waits for a later s1list
					// item.
					while (pending.test(current) != 0)
					{
						this.displaylist.addElement(pending);
						secondPos++;
						if (secondPos == secondCount)
						{
							break;
						}
						pending = (global::com.garretra.graphics.util.jxd.Sortable)this.s2list.elementAt(this.index2[secondPos]);
					}
				}
				this.displaylist.addElement(current);
			}
			// Any s2list items still pending go after all s1list items.
			while (secondPos < secondCount)
			{
				this.displaylist.addElement(this.s2list.elementAt(this.index2[secondPos]));
				secondPos++;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void Text2D(string str, double x, double y, double z)
		{
			// Builds the text with this state and replaces any text stored earlier.
			this.text = new global::com.garretra.graphics.util.jxd.RasterTextSort(this, str, x, y, z);
		}

		/// <summary>
		/// Starts recording display list id, with render mode 10 when compile is true and 11
		/// otherwise. An existing list with that id is emptied and reused; otherwise a new
		/// DisplayListSort is added. Either way displaylist then points at that list's vector, so
		/// later drawing is collected there.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void NewList(long id, bool compile)
		{
			// When a list is already being recorded, a message is printed and render_mode stays as
			// it is, but the lookup below still runs and switches displaylist to id.
			if (this.render_mode >= 10)
			{
				global::java.lang.System.@out.println("Nested Display lists not allowed. glNewList() ignored.");
			}
			else if (compile)
			{
				this.render_mode = 10;
			}
			else
			{
				this.render_mode = 11;
			}
			int count = this.list.size();
			global::com.garretra.graphics.util.jxd.DisplayList displayList = null;
			int i;
			for (i = 0; i < count; i++)
			{
				displayList = (global::com.garretra.graphics.util.jxd.DisplayList)this.list.elementAt(i);
				if (id == displayList.id)
				{
					break;
				}
			}
			// displayList == null covers an empty list vector, where the loop never ran.
			if (i == count || displayList == null)
			{
				global::com.garretra.graphics.util.jxd.DisplayListSort displayListSort = new global::com.garretra.graphics.util.jxd.DisplayListSort(id);
				this.displaylist = displayListSort.list;
				this.list.addElement(displayListSort);
				return;
			}
			this.displaylist = displayList.list;
			this.displaylist.removeAllElements();
		}

		/// <summary>
		/// Modes 0, 1 and 2 create point, line and solid buffers. Render mode 0 gets the plain
		/// classes and any other mode the Sort variants. Other mode values keep the previous
		/// pbuffer but still set primitive_mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void Begin(int mode)
		{
			// fullPolygon is false only while recording with render_mode 11.
			bool fullPolygon;
			if (this.render_mode == 11)
			{
				fullPolygon = false;
			}
			else
			{
				fullPolygon = true;
			}
			switch (mode)
			{
			case 0:
				this.pbuffer = ((this.render_mode == 0) ? new global::com.garretra.graphics.util.jxd.J3Point(fullPolygon) : new global::com.garretra.graphics.util.jxd.PointSort(fullPolygon));
				break;
			case 1:
				this.pbuffer = ((this.render_mode == 0) ? new global::com.garretra.graphics.util.jxd.J3Line(fullPolygon) : new global::com.garretra.graphics.util.jxd.LineSort(fullPolygon));
				break;
			case 2:
				this.pbuffer = ((this.render_mode == 0) ? new global::com.garretra.graphics.util.jxd.Solid(fullPolygon) : new global::com.garretra.graphics.util.jxd.SolidSort(fullPolygon));
				// Only solids set namelist_used.
				this.namelist_used = true;
				break;
			}
			this.primitive_mode = true;
		}

		static State()
		{
			State.swap = new int[64];
		}

		/// <summary>
		/// Sorts by ascending Zmin like indexSortZmin but without the hash tie-break, and returns
		/// the array it sorted. A null index gets a fresh identity array of size entries, and a
		/// negative count means the whole list. With a null list or fewer than two items, the given
		/// index is returned unchanged, even when it is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int[] heapSort(global::java.util.Vector list, int[] index, int count)
		{
			int size = count;
			int[] array = index;
			if (list == null || list.size() < 2)
			{
				return index;
			}
			if (size < 0)
			{
				size = list.size();
			}
			if (array == null)
			{
				if ((array = new int[size]) == null)
				{
					return null;
				}
				for (int i = 0; i < array.Length; i++)
				{
					array[i] = i;
				}
			}
			int left = size / 2 + 1;
			int right = size;
			while (true)
			{
				int current;
				if (left > 1)
				{
					left--;
					current = array[left - 1];
				}
				else
				{
					current = array[right - 1];
					array[right - 1] = array[0];
					right--;
					// Stops at right 0 rather than 1, so the final step writes slot 0 back onto
					// itself.
					if (right == 0)
					{
						array[0] = current;
						return array;
					}
				}
				int parent = left;
				int child = left + left;
				while (child <= right)
				{
					if (child < right && ((global::com.garretra.graphics.util.jxd.DepthInfo)list.elementAt(array[child - 1])).getZmin() < ((global::com.garretra.graphics.util.jxd.DepthInfo)list.elementAt(array[child])).getZmin())
					{
						child++;
					}
					if (((global::com.garretra.graphics.util.jxd.DepthInfo)list.elementAt(current)).getZmin() < ((global::com.garretra.graphics.util.jxd.DepthInfo)list.elementAt(array[child - 1])).getZmin())
					{
						array[parent - 1] = array[child - 1];
						parent = child;
						child += child;
					}
					else
					{
						child = right + 1;
					}
				}
				array[parent - 1] = current;
			}
		}

		/// <summary>
		/// depthSort only appends to these four vectors, so they are emptied before the base class
		/// replays list id.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void CallList(global::com.garretra.graphics.util.jxd.ChannelLite channel, global::java.awt.Graphics g, long id)
		{
			this.s1list.removeAllElements();
			this.s2list.removeAllElements();
			this.sprimlist.removeAllElements();
			this.nprimlist.removeAllElements();
			base.CallList(channel, g, id);
		}

		/// <summary>
		/// Ends a frame by render_mode. Mode 1 picks, and mode 2 sorts and reports every s1list
		/// item in the select buffer. Any other mode optionally depth-sorts and then renders each
		/// display-list item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void Finish(global::java.awt.Graphics g)
		{
			int count = this.displaylist.size();
			if (this.render_mode == 1)
			{
				// phit is cleared before picking, but hit is only ever set here, so whatever value
				// it held before this call also counts in the check below.
				this.phit = null;
				int hits = 0;
				global::java.util.Vector hitList = new global::java.util.Vector();
				// Walking backwards puts the last item drawn first in hitList.
				for (int i = count - 1; i >= 0; i--)
				{
					object obj = this.displaylist.elementAt(i);
					if (obj is global::com.garretra.graphics.util.jxd.Pickable)
					{
						global::com.garretra.graphics.util.jxd.Pickable pickable = (global::com.garretra.graphics.util.jxd.Pickable)obj;
						if (!pickable.isClipped())
						{
							if (pickable.pick(g, this.pickmatrix, this.phit))
							{
								hitList.addElement(pickable);
								this.hit = true;
								hits++;
							}
						}
					}
				}
				if (!this.hit)
				{
					return;
				}
				if (this.pickAllHits)
				{
					this.selectbuffer.removeAllElements();
					for (int i = 0; i < hits; i++)
					{
						global::com.garretra.graphics.util.jxd.Pickable pickable = (global::com.garretra.graphics.util.jxd.Pickable)hitList.elementAt(i);
						global::java.util.Stack nameList = pickable.getNameList();
						int nameCount = nameList.size();
						// Names are pushed from the top of the item's name stack down to its
						// bottom, so the bottom name ends on top of selectbuffer; for names a, b,
						// c with c on top, the pushes are c, b, a.
						for (int j = 1; j <= nameCount; j++)
						{
							this.selectbuffer.push(nameList.elementAt(nameCount - j));
						}
					}
					return;
				}
				global::com.garretra.graphics.util.jxd.Pickable closest;
				// Capability 5 picks with test(), 10 with the lowest Zmin; otherwise the first
				// hit, the last one drawn, wins.
				if (this.capabilities[5])
				{
					closest = this.getClosest(hitList);
				}
				else if (this.capabilities[10])
				{
					closest = this.getClosestCenter(hitList);
				}
				else
				{
					closest = (global::com.garretra.graphics.util.jxd.Pickable)hitList.elementAt(0);
				}
				this.selectbuffer.removeAllElements();
				global::java.util.Stack closestNames = closest.getNameList();
				count = closestNames.size();
				for (int i = 1; i <= count; i++)
				{
					this.selectbuffer.push(closestNames.elementAt(count - i));
				}
				return;
			}
			else
			{
				// Keeps the shared identity table at least as long as the display list, with 64
				// spare entries.
				int length = State.intarray.Length;
				if (count > length)
				{
					int[] old = State.intarray;
					int newLength = count + 64;
					State.intarray = new int[newLength];
					ByteCodeHelper.arraycopy_primitive_4(old, 0, State.intarray, 0, length);
					for (int k = length; k < newLength; k++)
					{
						State.intarray[k] = k;
					}
				}
				// Mode 2 reports rather than draws. Names are pushed from the last sorted s1list
				// item back to the first, so the item at index1[0] ends on top, and only the top
				// name of each item is used.
				if (this.render_mode == 2)
				{
					this.depthSort();
					this.selectbuffer.removeAllElements();
					length = this.s1list.size();
					for (int i = length - 1; i > -1; i--)
					{
						global::com.garretra.graphics.util.jxd.Pickable sorted = (global::com.garretra.graphics.util.jxd.Pickable)this.s1list.elementAt(this.index1[i]);
						this.selectbuffer.push(sorted.getNameList().peek());
						this.hit = true;
					}
					return;
				}
				// The constructor sets capability 5, so drawing sorts unless the capabilities are
				// changed.
				if (this.capabilities[5] || this.capabilities[10])
				{
					this.depthSort();
				}
				count = this.displaylist.size();
				for (int i = 0; i < count; i++)
				{
					// Every display-list item must be Drawable here, or the cast throws.
					global::com.garretra.graphics.util.jxd.Drawable drawable = (global::com.garretra.graphics.util.jxd.Drawable)this.displaylist.elementAt(i);
					drawable.render(this, g);
				}
				return;
			}
		}
	}
}
