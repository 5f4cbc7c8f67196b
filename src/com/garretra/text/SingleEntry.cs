/*
 * Stores a format's patterns, each tied to a width range, in an ordered vector and picks one by
 * requested width. addPattern records each range, putting primary ones at the front, and widens
 * the inherited width bounds to cover it. getPattern scans from the front and returns the first
 * range that fits. The lookup without a width and getDefaultWidth both read the front entry, so at
 * least one pattern must be added before either is called.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.garretra.text
{
	using Modifiers = global::IKVM.Attributes.Modifiers;

	internal partial class SingleEntry : GARRETRAFormatEntry
	{
		[global::IKVM.Attributes.InnerClass(null, Modifiers.Private | Modifiers.Super)]
		[global::IKVM.Attributes.SourceFile("SingleEntry.java")]
		[global::IKVM.Attributes.Modifiers(Modifiers.Super)]
		internal sealed partial class Entry : java.lang.Object
		{
			public int min;

			public int max;

			public string pattern;

			[global::IKVM.Attributes.Modifiers(Modifiers.Final)]
			internal SingleEntry owner;

			internal Entry(SingleEntry owner)
			{
				this.owner = owner;
			}
		}

		protected internal java.util.Vector patterns;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SingleEntry(string format, string baseformat) : base(format, baseformat)
		{
			patterns = new java.util.Vector(5, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void addPattern(int minWidth, int maxWidth, string pattern, bool primary)
		{
			SingleEntry.Entry entry = new SingleEntry.Entry(this);
			entry.min = minWidth;
			entry.max = maxWidth;
			entry.pattern = pattern;

			// Primary patterns go to index 0. A later primary pattern therefore displaces an
			// earlier one as the front entry used for defaults, and it wins when ranges overlap in
			// width lookup.
			if (primary)
				patterns.insertElementAt((object)entry, 0);
			else
				patterns.addElement((object)entry);

			// The bounds only ever widen: adding a 5..10 range to bounds of 8..12 gives 5..12.
			setMinWidth(java.lang.Math.min(getMinWidth(), minWidth));
			setMaxWidth(java.lang.Math.max(getMaxWidth(), maxWidth));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void addPattern(int minWidth, int maxWidth, string pattern)
		{
			((SingleEntry)this).addPattern(minWidth, maxWidth, pattern, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getPattern(string name, int width)
		{
			int count = patterns.size();

			int i = 0;
			while (i < count)
			{
				SingleEntry.Entry entry =
					(SingleEntry.Entry)patterns.elementAt(i);

				// Both ends of the range are inclusive, so an entry of 5..10 matches widths 5
				// through 10. An entry whose max is below its min still matches exactly its min.
				if (width == entry.min || (width > entry.min && width <= entry.max))
					return entry.pattern;
				i++;
			}

			// A null result means no stored range covers the width.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getPattern(string name)
		{
			return ((SingleEntry.Entry)patterns.elementAt(0)).pattern;
		}

		public override string[] getBaseFormatNames()
		{
			return new string[1]
			{
				baseFormat
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int getDefaultWidth()
		{
			SingleEntry.Entry entry = (SingleEntry.Entry)patterns.elementAt(0);
			return entry.min;
		}
	}
}
