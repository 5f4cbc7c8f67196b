/*
 * Holds the settings for one pattern as public mutable fields: a width range, a flag, an array of
 * format names and a default width, all starting at zero, false or null.
 */
using System;


#pragma warning disable 109

namespace com.garretra.text
{
	[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Super)]
	[global::IKVM.Attributes.SourceFile("GARRETRAFormat.java")]
	public class FormatPatternSpec : global::java.lang.Object
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FormatPatternSpec()
		{
			minWidth = 0;
			maxWidth = 0;
			dValue = false;
			formatNames = null;
			defaultWidth = 0;
		}

		public int minWidth;

		public int maxWidth;

		public bool dValue;

		public string[] formatNames;

		public int defaultWidth;
	}
}
