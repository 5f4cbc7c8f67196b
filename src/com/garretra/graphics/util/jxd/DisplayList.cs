/*
 * Holds an id and a vector of Drawable items, and passes each Drawable call on to every item in
 * the order they were added. computeScreen and render simply forward their arguments to each item.
 * isClipped combines the items' answers, so the list counts as clipped only when every item is
 * clipped. Every element is cast to Drawable when it is read, so the vector must hold only
 * Drawables.
 */
using System;

namespace com.garretra.graphics.util.jxd
{
	using Vector = java.util.Vector;


	/// <summary>
	/// DisplayList 
	/// </summary>

	[IKVM.Attributes.ImplementsAttribute(new string[]{"com.garretra.graphics.util.jxd.Drawable"})]
	internal class DisplayList : java.lang.Object, Drawable
	{
		// Identifier given at construction; nothing else in this class reads it.
		internal long id;
		// Items in draw order. Subclasses and callers add to it directly.
		internal java.util.Vector list;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal DisplayList(long id)
		{
			this.id = id;
			this.list = new java.util.Vector();

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void computeScreen(ChannelLite channel)
		{
			// The size is read once before the loop, so items added while the loop runs are not
			// visited.
			for (int count = this.list.size(), i = 0 ; i < count ; i++)
			{
				Drawable item;
				item = ((Drawable)this.list.elementAt(i));
				item.computeScreen(channel);
			}

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool isClipped()
		{
			// Starts true so an empty list counts as clipped; any single visible item clears it.
			bool clipped = true;
			for (int count = this.list.size(), i = 0 ; i < count ; i++)
			{
				Drawable item;
				item = ((Drawable)this.list.elementAt(i));
				// Each item's isClipped runs even after the result is already false, since &= does not
				// short-circuit.
				clipped &= item.isClipped();
			}

			return clipped;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void render(StateLite state, java.awt.Graphics graphics)
		{
			// Items are drawn in list order, so later items paint over earlier ones on the same
			// Graphics.
			for (int count = this.list.size(), i = 0 ; i < count ; i++)
			{
				Drawable item;
				item = ((Drawable)this.list.elementAt(i));
				item.render(state, graphics);
			}

		}
	}
}
