/*
 * Gives each distinct string a number from its rank in a sorted, duplicate-free Vector: mapped
 * value = start + rank * increment. Every lookup goes through binarySearch, which inserts strings
 * it has not seen. So getMappedValue also records new values and can shift the rank of later
 * strings. For example, with start 0 and increment 1, "b" maps to 0, but after "a" is looked up
 * "b" maps to 1. getValueLabels and getIntervalCount report the values gathered so far.
 */
using System;

namespace com.garretra.graphics.util.visualize
{
	internal class SortedDiscreteMapper : global::com.garretra.graphics.util.visualize.Mapper
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal SortedDiscreteMapper(float start) : this(start, 1.0f) {  }
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual int binarySearch(string value) { int count = this.values.size(); int position; if (count == 0) { this.values.addElement(value); position = 0; } else { int low = 0; int high = count - 1; int mid; int cmp; do { mid = (low + high) / 2; cmp = global::java.lang.String.instancehelper_compareTo(value, (string)this.values.elementAt(mid)); if (cmp < 0) { high = mid - 1; } else { low = mid + 1; } } while (cmp != 0 && low <= high); if (cmp == 0) { position = mid; } else { position = global::java.lang.Math.max(low, high); this.values.insertElementAt(value, position); } } return position; }
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal SortedDiscreteMapper(float start, float increment) { this.mappedValueStart = start; this.mappedValueIncrement = increment; this.values = new global::java.util.Vector(); }
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override float getMappedValue(string value) { int position = this.binarySearch(value); return (float)(this.mappedValueStart + (float)((float)position * this.mappedValueIncrement)); }
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal SortedDiscreteMapper() : this(0.0f, 1.0f) {  }
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void addValue(string value) { this.binarySearch(value); }
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override string[] getValueLabels() { int count = this.values.size(); string[] labels = new string[count]; for (int i = 0; i < count; i++) { labels[i] = (string)this.values.elementAt(i); } return labels; }
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override int getIntervalCount() { return this.values.size(); }
		protected internal global::java.util.Vector values;
		protected internal float mappedValueStart;
		protected internal float mappedValueIncrement;
	}
}
