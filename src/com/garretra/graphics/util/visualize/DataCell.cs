/*
 * Accumulates a running count and sum of numbers, and separately concatenates text;
 * accumulate(DataCell) merges another cell's count and sum.
 */
using System.Runtime.CompilerServices;
using java.lang;

namespace com.garretra.graphics.util.visualize {
	public class DataCell : Object {
		public int count;

		public double sum;

		public string str;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataCell() {
			count = 0;
			sum = 0f;
			str = String.newhelper();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataCell(double d) {
			// A cell created from a value already counts that value once.
			count = 1;
			sum = d;
			str = String.newhelper();
		}

		public virtual void accumulate(double d) {
			count++;
			sum = sum + d;
		}

		public virtual void accumulate(DataCell dc) {
			count += dc.count;
			sum = sum + dc.sum;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void accumulate(string str) {
			this.str = String.instancehelper_concat(this.str, str);
		}
	}
}
