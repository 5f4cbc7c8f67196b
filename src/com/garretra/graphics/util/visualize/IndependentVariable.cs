/*
 * Describes a category variable: the Variable fields plus a sort mode from NONE_SORT (0) to
 * REVERSE_SORT (3). Constructors store the sort as given, while setSort checks the range.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using com.garretra.util;
using ikvm.@internal;
using ikvm.lang;

namespace com.garretra.graphics.util.visualize
{
	[Implements(new string[] { "java.io.Serializable" }), Serializable]
	public class IndependentVariable : Variable, java.io.Serializable.__Interface
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IndependentVariable()
			: this(NONE_SORT)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setSort(int i)
		{
			// A value outside 0 to 3 leaves the current sort unchanged.
			if (this.sortValid(i))
			{
				this.sort = i;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IndependentVariable(IndependentVariable iv)
		{
			// Copies identity, labels, indices, flags and sort field by field.
			this.name = iv.name;
			this.label = iv.label;
			this.userLabel = iv.userLabel;
			this.index = iv.index;
			this.indexIn = iv.indexIn;
			this.automatic = iv.automatic;
			this.hideLabel = iv.hideLabel;
			this.sort = iv.sort;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IndependentVariable(int i)
		{
			// Stored without the range check that setSort applies.
			this.sort = i;
		}

		private bool sortValid(int a)
		{
			return a >= NONE_SORT && a <= REVERSE_SORT;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IndependentVariable(string str1, string str2, int i)
			: base(str1, str2)
		{
			this.sort = i;
		}

		public virtual int getSort()
		{
			return this.sort;
		}

		[HideFromJava]
		protected IndependentVariable(SerializationInfo A_0, StreamingContext A_1)
			: base(A_0, A_1)
		{
		}

		internal const long serialVersionUID = 7288535046633052217L;

		public const int NONE_SORT = 0;

		public const int ASCENDING_SORT = 1;

		public const int DESCENDING_SORT = 2;

		public const int REVERSE_SORT = 3;

		protected internal int sort;
	}
}
