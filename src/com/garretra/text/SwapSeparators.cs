/*
 * Numeric pattern formats that write a comma as the decimal separator and a period as the grouping
 * separator. getDefinedFormats builds three built-in definitions once, using ordinary decimal
 * patterns. The constructor swaps the separators on the inherited formatter and in the separator
 * fields, so 1234.5 under #,##0.## prints as 1.234,5.
 */
using System;

using System.Runtime.Serialization;

namespace com.garretra.text
{
	[Serializable]
	public class SwapSeparators : com.garretra.text.Pattern
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static new void ClassInit()
		{
		}

		private static object[] separatorFormats;
		private static java.lang.Class swapSeparatorsClass;
		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID callerId;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object[] getDefinedFormats()
		{
			// Cached after the first call; later calls return the same array.
			if (separatorFormats == null)
			{
				java.util.Vector formatsVector = new java.util.Vector(20, 5);
				java.lang.Class formatClass = (swapSeparatorsClass != null) ? swapSeparatorsClass : (swapSeparatorsClass = class_("com.garretra.text.SwapSeparators"));
				string className = formatClass.getName();
				SingleEntry entry = new SingleEntry("COMMAXw.d", className);
				// Each pattern is a positive;negative pair, so the dollar variant places the
				// currency sign before the minus.
				entry.addPattern(6, 32, "#,##0.##;-#,##0.##", true);
				entry.addPattern(2, 5, "#,##0.##;-#,##0.##");
				formatsVector.addElement(entry);
				entry = new SingleEntry("DOLLARXw.d", className);
				entry.addPattern(6, 32, "$#,##0.##;$-#,##0.##", true);
				entry.addPattern(2, 5, "$#,##0.##;$-#,##0.##");
				formatsVector.addElement(entry);
				entry = new SingleEntry("NUMXw.d", className);
				entry.addPattern(12, 32, "#0.##;-#0.##", true);
				entry.addPattern(1, 11, "#0.##;-#0.##");
				formatsVector.addElement(entry);
				SwapSeparators.separatorFormats = new object[formatsVector.size()];
				formatsVector.copyInto(SwapSeparators.separatorFormats);
			}

			return SwapSeparators.separatorFormats;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static java.lang.Class class_(string className)
		{
			try
			{
				return java.lang.Class.forName(className, GetCallerId());
			}
			catch (java.lang.ClassNotFoundException ex)
			{
				throw new java.lang.NoClassDefFoundError(ex.getMessage());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SwapSeparators() : base()
		{
			// The changed symbols take effect only once written back with setDecimalFormatSymbols.
			// The separator fields are set to match so that code reading them agrees with the
			// formatter.
			java.text.DecimalFormatSymbols eur = this.formatter.getDecimalFormatSymbols();
			eur.setDecimalSeparator(',');
			eur.setGroupingSeparator('.');
			this.formatter.setDecimalFormatSymbols(eur);
			this.decimalSeparator = ',';
			this.groupingSeparator = '.';
		}

		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID GetCallerId() 
		{
			return callerId == null ? callerId = new com.garretra.text.SwapSeparators.CallerIdImpl() : callerId;
		}

		private sealed class CallerIdImpl : ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}

		}

		[IKVM.Attributes.HideFromJavaAttribute]
		static SwapSeparators()
		{
			// Runs the shared numeric pattern setup before this class is used.
			com.garretra.text.Pattern.initNumericClass();
		}

		[IKVM.Attributes.HideFromJavaAttribute]
		protected SwapSeparators(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

	}
}
