// Stand-in for IKVM.Runtime.ByteCodeHelper: the helpers the IKVM compiler called for bytecodes
// that .NET does differently (Java's float-to-int rules, exception mapping, multi-dimensional
// arrays, array copy, instanceof against a class known only by name).
using System;

namespace IKVM.Runtime
{
	public static partial class ByteCodeHelper
	{
		public enum MapFlags { None = 0, NoRemapping = 1, Unused = 2 }

		// Java's narrowing: NaN gives 0, out-of-range values saturate.
		public static int d2i(double d)
		{
			if (double.IsNaN(d)) return 0;
			if (d >= int.MaxValue) return int.MaxValue;
			if (d <= int.MinValue) return int.MinValue;
			return (int)d;
		}

		public static long d2l(double d)
		{
			if (double.IsNaN(d)) return 0;
			if (d >= long.MaxValue) return long.MaxValue;
			if (d <= long.MinValue) return long.MinValue;
			return (long)d;
		}

		public static int f2i(float f) => d2i(f);
		public static long f2l(float f) => d2l(f);

		/// <summary>Maps a .NET exception to its Java form and returns it when it is a T, else null.</summary>
		public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
		{
			Exception mapped = (mode & MapFlags.NoRemapping) != 0 ? x : ikvm.runtime.Util.mapException(x);
			return mapped as T;
		}

		public static void arraycopy_primitive_4(Array src, int srcPos, Array dest, int destPos, int length) =>
			java.lang.System.arraycopy(src, srcPos, dest, destPos, length);

		public static object multianewarray(RuntimeTypeHandle typeHandle, int[] lengths)
		{
			foreach (int len in lengths) if (len < 0) throw new java.lang.NegativeArraySizeException();
			return Make(Type.GetTypeFromHandle(typeHandle), lengths, 0);
		}

		private static Array Make(Type arrayType, int[] lengths, int i)
		{
			Type element = arrayType.GetElementType();
			Array a = Array.CreateInstance(element, lengths[i]);
			if (i + 1 < lengths.Length)
				for (int k = 0; k < lengths[i]; k++) a.SetValue(Make(element, lengths, i + 1), k);
			return a;
		}

		/// <summary>instanceof against a Java class named by a string; false when that class is not loaded.</summary>
		public static bool DynamicInstanceOf(object obj, RuntimeTypeHandle context, string clazz)
		{
			if (obj == null) return false;
			try { return java.lang.Class.forName(clazz).isInstance(obj); }
			catch (java.lang.ClassNotFoundException) { return false; }
		}
	}
}
