/*
 * Binary searches over sorted strings, doubles or Vector contents, returning the matching index
 * or, on a miss, a negative value encoding the insertion point as -(point + 1). Each overload
 * follows one pattern: a negative count means the whole collection, a halving loop is driven by
 * COMPARE overloads that reduce every comparison to -1, 0 or 1, and a closing step turns the last
 * probe into the insertion point. The object overloads choose the comparison from a Class argument
 * and can search through an index list.
 */
using java.lang;
using java.util;

namespace com.garretra.graphics.util.ods.collections
{
	public abstract class Lookup : Object
	{
		/// <summary>
		/// Class handles matched by reference against the Class argument of the object overloads to
		/// decide how the key and elements are cast and compared.
		/// </summary>
		private static readonly Class stringClass = ikvm.runtime.Util.getClassFromTypeHandle(typeof (string).TypeHandle);

		private static readonly Class integerClass = ikvm.runtime.Util.getClassFromTypeHandle(typeof (Integer).TypeHandle);

		private static readonly Class doubleClass = ikvm.runtime.Util.getClassFromTypeHandle(typeof (Double).TypeHandle);

		public Lookup()
		{
		}

		/// <summary>
		/// Searches the first i strings, or all of them when i is negative. With flag set, both the
		/// key and each probe are upper-cased, so the array must be sorted in that case-folded
		/// order. A null key returns -1, the same value as a miss at insertion point 0.
		/// </summary>
		public static int binarylookup(string str, string[] strarr, int i, bool flag)
		{
			var count = i;

			if (count < 0)
			{
				count = strarr.Length;
			}
			if (str == null)
			{
				return -1;
			}
			string key;
			if (flag)
			{
				key = String.instancehelper_toUpperCase(str);
			}
			else
			{
				key = str;
			}
			var cmp = -1;
			int low;
			int mid = low = 0;
			// With count 0, high is -1, so the loop is skipped, cmp stays -1 and the result is -1,
			// insertion point 0.
			var high = count - 1;
			while (low <= high)
			{
				mid = (low + high)/2;
				string probe;
				if (flag)
				{
					probe = String.instancehelper_toUpperCase(strarr[mid]);
				}
				else
				{
					probe = strarr[mid];
				}
				cmp = COMPARE(key, probe);
				// The switch relies on COMPARE returning exactly -1, 0 or 1.
				switch (cmp)
				{
					case -1:
						high = mid - 1;
						break;

					case 0:
						return mid;

					case 1:
						low = mid + 1;
						break;
				}
			}
			// The insertion point is mid + 1 if the key is above the last probe, otherwise mid.
			// For example, searching 25 in {10, 20, 30} ends at mid = 2 with -1, which gives -(2
			// + 1) = -3, insertion point 2.
			if (cmp != 1)
			{
				cmp = 0;
			}
			return -(mid + 1 + cmp);
		}

		internal static int COMPARE(double _a, double _b)
		{
			// Equal values, and any comparison involving NaN, fall through to 0.
			if (_a < _b)
			{
				return -1;
			}
			if (_a > _b)
			{
				return 1;
			}
			return 0;
		}

		internal static int COMPARE(string _a, string _b)
		{
			// Folds compareTo's signed difference into -1, 0 or 1 for the search switches.
			var cmp = String.instancehelper_compareTo(_a, _b);
			if (cmp < 0)
			{
				return -1;
			}
			if (cmp > 0)
			{
				return 1;
			}
			return 0;
		}

		internal static int COMPARE(Integer _a, Integer _b)
		{
			// A null sorts before every value, and two nulls compare equal.
			if (_a == null)
			{
				if (_b == null)
				{
					return 0;
				}
				return -1;
			}
			if (_b == null)
			{
				return 1;
			}
			if (_a.intValue() < _b.intValue())
			{
				return -1;
			}
			if (_a.intValue() > _b.intValue())
			{
				return 1;
			}
			return 0;
		}

		internal static int COMPARE(Double _a, Double _b)
		{
			// Same null ordering as the Integer overload, applied to the unboxed double values.
			if (_a == null)
			{
				if (_b == null)
				{
					return 0;
				}
				return -1;
			}
			if (_b == null)
			{
				return 1;
			}
			if (_a.doubleValue() < _b.doubleValue())
			{
				return -1;
			}
			if (_a.doubleValue() > _b.doubleValue())
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Same search over doubles, with no null check because the key is a primitive.
		/// </summary>
		public static int binarylookup(double d, double[] darr, int i)
		{
			var count = i;

			if (count < 0)
			{
				count = darr.Length;
			}

			var cmp = -1;

			int low;
			int mid = low = 0;
			var high = count - 1;
			while (low <= high)
			{
				mid = (low + high)/2;
				cmp = COMPARE(d, darr[mid]);
				switch (cmp)
				{
					case -1:
						high = mid - 1;
						break;

					case 0:
						return mid;

					case 1:
						low = mid + 1;
						break;
				}
			}
			if (cmp != 1)
			{
				cmp = 0;
			}
			return -(mid + 1 + cmp);
		}

		/// <summary>
		/// v2 holds Integer positions into v1, so elements are probed in the order v2 lists them
		/// and that order must be sorted. A hit returns the position within v2, not within v1. When
		/// v2 is null, v1 is probed directly.
		/// </summary>
		public static int binarylookup(object obj, Vector v1, Vector v2, Class c, int i, bool flag)
		{
			var count = i;

			if (count < 0)
			{
				count = v1.size();
			}
			if (obj == null)
			{
				return -1;
			}
			object key;
			if (flag && c == stringClass)
			{
				key = String.instancehelper_toUpperCase((string) obj);
			}
			else
			{
				key = obj;
			}
			var cmp = -1;
			int low;
			int mid = low = 0;
			var high = count - 1;
			while (low <= high)
			{
				mid = (low + high)/2;
				object probe;
				if (v2 == null)
				{
					probe = v1.elementAt(mid);
				}
				else
				{
					probe = v1.elementAt(((Integer) v2.elementAt(mid)).intValue());
				}
				if (c == integerClass)
				{
					cmp = COMPARE((Integer) key, (Integer) probe);
				}
				else if (c == doubleClass)
				{
					cmp = COMPARE((Double) key, (Double) probe);
				}
				else
				{
					// Any Class other than Integer or Double lands here and is cast to string, but
					// the key was upper-cased only when c is the string class.
					if (flag)
					{
						probe = String.instancehelper_toUpperCase((string) probe);
					}
					cmp = COMPARE((string) key, (string) probe);
				}
				switch (cmp)
				{
					case -1:
						high = mid - 1;
						break;

					case 0:
						return mid;

					case 1:
						low = mid + 1;
						break;
				}
			}
			if (cmp != 1)
			{
				cmp = 0;
			}
			return -(mid + 1 + cmp);
		}

		/// <summary>
		/// Works like the Vector-index overload, except that the positions into v come from an int
		/// array.
		/// </summary>
		public static int binarylookup(object obj, Vector v, int[] iarr, Class c, int i, bool flag)
		{
			var count = i;

			if (count < 0)
			{
				count = v.size();
			}
			if (obj == null)
			{
				return -1;
			}
			object key;
			if (flag && c == stringClass)
			{
				key = String.instancehelper_toUpperCase((string) obj);
			}
			else
			{
				key = obj;
			}
			var cmp = -1;
			int low;
			int mid = low = 0;

			var high = count - 1;

			while (low <= high)
			{
				mid = (low + high)/2;

				object probe;

				if (iarr == null)
				{
					probe = v.elementAt(mid);
				}
				else
				{
					probe = v.elementAt(iarr[mid]);
				}

				if (c == integerClass)
				{
					cmp = COMPARE((Integer) key, (Integer) probe);
				}
				else if (c == doubleClass)
				{
					cmp = COMPARE((Double) key, (Double) probe);
				}
				else
				{
					if (flag)
					{
						probe = String.instancehelper_toUpperCase((string) probe);
					}
					cmp = COMPARE((string) key, (string) probe);
				}
				switch (cmp)
				{
					case -1:
						high = mid - 1;
						break;

					case 0:
						return mid;

					case 1:
						low = mid + 1;
						break;
				}
			}
			if (cmp != 1)
			{
				cmp = 0;
			}
			return -(mid + 1 + cmp);
		}
	}
}
