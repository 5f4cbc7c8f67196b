using java.lang;
using java.util;

namespace com.garretra.graphics.util.ods.collections
{
	public abstract class Lookup : Object
	{
		private static readonly Class stringClass = ikvm.runtime.Util.getClassFromTypeHandle(typeof (string).TypeHandle);

		private static readonly Class integerClass = ikvm.runtime.Util.getClassFromTypeHandle(typeof (Integer).TypeHandle);

		private static readonly Class doubleClass = ikvm.runtime.Util.getClassFromTypeHandle(typeof (Double).TypeHandle);

		public Lookup()
		{
		}

		/// <summary>
		/// Searches strarr[0..i) for str, with a negative i meaning the whole array. When flag is
		/// set, both sides are uppercased on every probe, so the array must be sorted by its
		/// uppercased values. A null key returns -1, the same result as a miss before index 0.
		/// </summary>
		public static int binarylookup(string str, string[] strarr, int i, bool flag)
		{
			var num = i;

			if (num < 0)
			{
				num = strarr.Length;
			}
			if (str == null)
			{
				return -1;
			}
			string s;
			if (flag)
			{
				s = String.instancehelper_toUpperCase(str);
			}
			else
			{
				s = str;
			}
			// Holds the last comparison result. When the range is empty the loop never runs, and
			// -1 is normalised to 0 below, so the result is -1.
			var num1 = -1;
			int i1;
			int num2 = i1 = 0;
			var num3 = num - 1;
			while (i1 <= num3)
			{
				num2 = (i1 + num3)/2;
				string s1;
				if (flag)
				{
					s1 = String.instancehelper_toUpperCase(strarr[num2]);
				}
				else
				{
					s1 = strarr[num2];
				}
				num1 = COMPARE(s, s1);
				switch (num1)
				{
					case -1:
						num3 = num2 - 1;
						break;

					case 0:
						return num2;

					case 1:
						i1 = num2 + 1;
						break;
				}
			}
			// The insertion point is num2 + 1 if the key is above the last probe, otherwise num2.
			// For example, searching 25 in {10, 20, 30} ends at num2 = 2 with -1, which gives -(2
			// + 1) = -3, insertion point 2.
			if (num1 != 1)
			{
				num1 = 0;
			}
			return -(num2 + 1 + num1);
		}

		/// <summary>
		/// If either value is NaN, neither test holds, so the result is 0 and the probe counts as a
		/// match.
		/// </summary>
		internal static int COMPARE(double _a, double _b)
		{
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

		/// <summary>
		/// Normalised to -1/0/1 because the callers' switch handles only those three values.
		/// </summary>
		internal static int COMPARE(string _a, string _b)
		{
			var num = String.instancehelper_compareTo(_a, _b);
			if (num < 0)
			{
				return -1;
			}
			if (num > 0)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// A null value sorts before any value, and two nulls are equal.
		/// </summary>
		internal static int COMPARE(Integer _a, Integer _b)
		{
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

		public static int binarylookup(double d, double[] darr, int i)
		{
			var num = i;

			if (num < 0)
			{
				num = darr.Length;
			}

			var num1 = -1;

			int i1;
			int num2 = i1 = 0;
			var num3 = num - 1;
			while (i1 <= num3)
			{
				num2 = (i1 + num3)/2;
				num1 = COMPARE(d, darr[num2]);
				switch (num1)
				{
					case -1:
						num3 = num2 - 1;
						break;

					case 0:
						return num2;

					case 1:
						i1 = num2 + 1;
						break;
				}
			}
			if (num1 != 1)
			{
				num1 = 0;
			}
			return -(num2 + 1 + num1);
		}

		/// <summary>
		/// When v2 is given, v1 is searched in the order v2 lists, and the returned position
		/// indexes v2. Any c other than the Integer or Double class is compared as strings.
		/// </summary>
		public static int binarylookup(object obj, Vector v1, Vector v2, Class c, int i, bool flag)
		{
			var num = i;

			if (num < 0)
			{
				num = v1.size();
			}
			if (obj == null)
			{
				return -1;
			}
			object _obj;
			if (flag && c == stringClass)
			{
				_obj = String.instancehelper_toUpperCase((string) obj);
			}
			else
			{
				_obj = obj;
			}
			int num3;
			var num1 = num3 = -1;
			int i1;
			int num2 = i1 = 0;
			var num4 = num - 1;
			while (i1 <= num4)
			{
				num2 = (i1 + num4)/2;
				object obj1;
				if (v2 == null)
				{
					obj1 = v1.elementAt(num2);
				}
				else
				{
					obj1 = v1.elementAt(((Integer) v2.elementAt(num2)).intValue());
				}
				if (c == integerClass)
				{
					num3 = COMPARE((Integer) _obj, (Integer) obj1);
				}
				else if (c == doubleClass)
				{
					num3 = COMPARE((Double) _obj, (Double) obj1);
				}
				else
				{
					if (flag)
					{
						obj1 = String.instancehelper_toUpperCase((string) obj1);
					}
					num3 = COMPARE((string) _obj, (string) obj1);
				}
				switch (num3)
				{
					case -1:
						num4 = num2 - 1;
						break;

					case 0:
						return num2;

					case 1:
						i1 = num2 + 1;
						break;
				}
			}
			if (num3 != 1)
			{
				num3 = 0;
			}
			return -(num2 + 1 + num3);
		}

		public static int binarylookup(object obj, Vector v, int[] iarr, Class c, int i, bool flag)
		{
			var num = i;

			if (num < 0)
			{
				num = v.size();
			}
			if (obj == null)
			{
				return -1;
			}
			object _obj;
			if (flag && c == stringClass)
			{
				_obj = String.instancehelper_toUpperCase((string) obj);
			}
			else
			{
				_obj = obj;
			}
			int num3;
			var num1 = num3 = -1;
			int i1;
			int num2 = i1 = 0;

			var num4 = num - 1;

			while (i1 <= num4)
			{
				num2 = (i1 + num4)/2;

				object obj1;

				if (iarr == null)
				{
					obj1 = v.elementAt(num2);
				}
				else
				{
					obj1 = v.elementAt(iarr[num2]);
				}

				if (c == integerClass)
				{
					num3 = COMPARE((Integer) _obj, (Integer) obj1);
				}
				else if (c == doubleClass)
				{
					num3 = COMPARE((Double) _obj, (Double) obj1);
				}
				else
				{
					if (flag)
					{
						obj1 = String.instancehelper_toUpperCase((string) obj1);
					}
					num3 = COMPARE((string) _obj, (string) obj1);
				}
				switch (num3)
				{
					case -1:
						num4 = num2 - 1;
						break;

					case 0:
						return num2;

					case 1:
						i1 = num2 + 1;
						break;
				}
			}
			if (num3 != 1)
			{
				num3 = 0;
			}
			return -(num2 + 1 + num3);
		}
	}
}
