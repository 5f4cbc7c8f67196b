/*
 * Serves string resources through one shared instance created in the static constructor. Each
 * static method forwards to that instance's RBBase methods. The two-argument lookup joins its
 * arguments into a single key.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using com.garretra.util;
using IKVM.Attributes;

namespace com.garretra.graphics.util.visualize
{
	public sealed class RB : RBBase
	{
		private static RB rb;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ye()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getStringResource(string str)
		{
			return rb._getStringResource(str);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RB()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ResourceBundle getResources()
		{
			return rb._getResources();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getStringResource(string str1, string str2)
		{
			// Looks up str1 and str2 joined together, so ("a", "b") looks up the key "ab".
			return rb._getStringResource(new StringBuffer().append(str1).append(str2).toString());
		}

		static RB()
		{
			rb = new RB();
		}
	}
}
