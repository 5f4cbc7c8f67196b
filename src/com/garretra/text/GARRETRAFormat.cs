/*
 * Builds fixed-width text formats picked by a short name such as "BEST8.2". The static constructor
 * collects table entries from the numeric, date/time and character format classes into one
 * hashtable keyed by every base format name. getInstance splits a spec into name, width and
 * decimals, looks up the entry, creates its class by name, sets locale and baseInfo, and only then
 * calls the subclass's init, which depends on both. Also shared are the padding, rounding and
 * missing-value helpers that the subclasses call from their format methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using StringBuffer = java.lang.StringBuffer;


namespace com.garretra.text
{
	[Serializable]
	public abstract class GARRETRAFormat : java.text.Format
	{
		
		protected internal java.util.Locale locale;
		
		internal Info baseInfo;
		
		/// <summary>
		/// Maps each base format name to its TableEntry; filled once in the static constructor.
		/// </summary>
		protected internal static java.util.Hashtable lookUpTable;
		
		private static ikvm.@internal.CallerID callerId;
		
		static GARRETRAFormat()
		{
			object[] numericFormats = GARRETRANumericFormat.getSupportedFormats();
			object[] dateTimeFormats = GARRETRADateTimeFormat.getSupportedFormats();
			object[] characterFormats = GARRETRACharacterFormat.getSupportedFormats();
			// Tables are added numeric, then date/time, then character; put replaces an existing
			// key, so a name listed in several tables maps to the last one.
			lookUpTable = new java.util.Hashtable(55);
			for (int i = 0; i < numericFormats.Length; i++)
			{
				string[] baseFormatNames = ((TableEntry) numericFormats[i]).getBaseFormatNames();
				foreach (string key in baseFormatNames)
				{
					lookUpTable.put(key, numericFormats[i]);
				}
			}
			for (int j = 0; j < dateTimeFormats.Length; j++)
			{
				string[] baseFormatNames = ((TableEntry) dateTimeFormats[j]).getBaseFormatNames();
				foreach (string key in baseFormatNames)
				{
					lookUpTable.put(key, dateTimeFormats[j]);
				}
			}
			for (int k = 0; k < characterFormats.Length; k++)
			{
				string[] baseFormatNames = ((TableEntry) characterFormats[k]).getBaseFormatNames();
				foreach (string key in baseFormatNames)
				{
					lookUpTable.put(key, characterFormats[k]);
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static void initClass()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static GARRETRAFormat getInstance(string str, int i1, int i2, java.util.Locale l)
		{
			// The key must match exactly; only the single-string overloads trim and uppercase
			// their input.
			TableEntry tableEntry = (TableEntry) lookUpTable.get(str);
			if (tableEntry != null)
			{
				GARRETRAFormat result;
				try
				{
					// The class named by the entry is loaded and created through its no-argument
					// constructor.
					java.lang.Class type = java.lang.Class.forName(tableEntry.getClassName(), getCallerId());
					GARRETRAFormat instance = (GARRETRAFormat) type.newInstance(getCallerId());
					instance.locale = l;
					// Entries of the GARRETRAFormatEntry kind get width and decimals, other
					// entries get width only.
					if (tableEntry is GARRETRAFormatEntry)
					{
						instance.baseInfo = new GARRETRAFormatInfo((GARRETRAFormatEntry) tableEntry, str, i1, i2);
					}
					else
					{
						instance.baseInfo = new Info(tableEntry, str, i1);
					}
					// init runs last because subclasses read baseInfo and locale there.
					instance.init();
					result = instance;
				}
				catch (Exception ex)
				{
					// Java exceptions become a RuntimeException naming the class; other exceptions
					// are rethrown unchanged.
					if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
					{
						throw;
					}
					throw new java.lang.RuntimeException("Unable to Instantiate " + tableEntry.getClassName());
				}
				return result;
			}
			// An unknown name yields null rather than an exception.
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static GARRETRAFormat getInstance(string str, java.util.Locale l)
		{
			// Example: " best8.2" becomes "BEST8.2" and splits into "BEST", "8" and "2".
			string[] parts = parseFormat(java.lang.String.instancehelper_toUpperCase(java.lang.String.instancehelper_trim(str)));
			// With no name part the lookup key is a single space.
			string baseName = ((parts[0] != null) ? parts[0] : java.lang.String.valueOf(' '));
			// Width -1 marks "no width"; insertLeadingBlanks then never pads.
			int width = ((parts[1] != null) ? java.lang.Integer.parseInt(parts[1], 10) : (-1));
			int decimals = ((parts[2] != null) ? java.lang.Integer.parseInt(parts[2], 10) : 0);
			// Example: "F5.7" gives width 5 and decimals 7, so both messages are printed and
			// decimals becomes 4.
			if (decimals != 0 && width != -1 && decimals >= width)
			{
				java.lang.System.@out.println(new java.lang.StringBuffer().append("The decimal specification of").append(decimals).append(" must be less than the width specification of ").append(width).append(".")
					.toString());
				decimals = width - 1;
				java.lang.System.@out.println(new java.lang.StringBuffer().append("Changing decimal specification to ").append(decimals).append(".")
					.toString());
			}
			return getInstance(baseName, width, decimals, l);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string[] parseFormat(string s)
		{
			string[] parts = new string[3];
			// StringTokenizer skips empty tokens, so "F5." counts as one token, and ".2" yields no
			// name, width "2" and no decimals.
			java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(s, ".");
			int tokenCount = stringTokenizer.countTokens();
			// No tokens or more than two, as in "A.1.2", is an invalid spec.
			if (stringTokenizer.hasMoreTokens() && tokenCount <= 2)
			{
				string token = stringTokenizer.nextToken();
				StringBuffer digits = new StringBuffer(3);
				// Collects the trailing run of digits from right to left; for "DOLLAR10" the name
				// is "DOLLAR" and the width "10".
				for (int pos = token.Length - 1; pos >= 0 && java.lang.Character.isDigit(token[pos]); pos--)
				{
					digits.insert(0, java.lang.Character.digit(token[pos], 10));
				}
				int length = token.Length - digits.length();
				parts[0] = ((length > 0) ? token.Substring(0, length) : null);
				parts[1] = ((digits.length() != 0) ? digits.toString() : null);
				parts[2] = ((tokenCount != 1) ? stringTokenizer.nextToken() : null);
			}
			else
			{
				throw new java.lang.RuntimeException("Invalid format " + s);
			}
			return parts;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual StringBuffer insertTrailingWhitespaces(StringBuffer sb, int i)
		{
			// Appends i spaces; zero or a negative i leaves sb unchanged.
			for (int j = 0; j < i; j++)
			{
				sb.append(' ');
			}
			return sb;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void insertLeadingBlanks(StringBuffer sb)
		{
			insertLeadingBlanks(sb, 0);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void insertLeadingBlanks(StringBuffer sb, int i)
		{
			// Example: width 6 and "12.5" gives padding 2, so two spaces are inserted at index i,
			// giving "  12.5" for i = 0.
			int width = baseInfo.getWidth();
			int padding = width - sb.length();
			if (padding > 0)
			{
				sb.ensureCapacity(width);
				for (int j = 0; j < padding; j++)
				{
					sb.insert(i, ' ');
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static GARRETRAFormat getInstance(string str, int i1, int i2)
		{
			return getInstance(str, i1, i2, java.util.Locale.getDefault());
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static GARRETRAFormat getInstance(string str, int i, java.util.Locale l)
		{
			return getInstance(str, i, 0, l);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override StringBuffer format(object obj, StringBuffer sb, java.text.FieldPosition fp)
		{
			// A missing value longer than the width is cut to the width; a shorter one is padded
			// to the right for names starting with '$' and to the left for all others.
			if (obj is MissingValues)
			{
				StringBuffer stringBuffer = new StringBuffer(obj.ToString());
				if (baseInfo.width - stringBuffer.length() < 0)
				{
					stringBuffer.setLength(baseInfo.width);
				}
				else
				{
					string baseFormat = baseInfo.getBaseFormat();
					if (baseFormat[0] == '$')
					{
						insertTrailingWhitespaces(stringBuffer, baseInfo.width - stringBuffer.length());
					}
					else
					{
						insertLeadingBlanks(stringBuffer);
					}
				}
				return sb.append((object) stringBuffer);
			}
			// null tells subclasses the value was not a missing value and is theirs to format.
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual double round(double d, int i)
		{
			// Rounds to i decimal places with Math.round; round(1.25, 1) scales to 12.5, rounds to
			// 13 and returns 1.3.
			double factor = java.lang.Math.pow(10.0, (double) i);
			return (double) java.lang.Math.round(d * factor) / factor;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static GARRETRAFormat getInstance(string str, int i)
		{
			return getInstance(str, i, 0, java.util.Locale.getDefault());
		}
		
		/// <summary>
		/// Created lazily on the first call and reused for every reflective class load and
		/// instantiation.
		/// </summary>
		private static ikvm.@internal.CallerID getCallerId()
		{
			if (GARRETRAFormat.callerId == null)
			{
				GARRETRAFormat.callerId = new CallerIdImpl();
			}
			return GARRETRAFormat.callerId;
		}
		
		public abstract override object parseObject(string str, java.text.ParsePosition pp);
		
		[HideFromJava]
		protected GARRETRAFormat(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GARRETRAFormat()
		{
		}
		
		/// <summary>
		/// Called by getInstance after locale and baseInfo are set; subclasses cache their typed
		/// info here.
		/// </summary>
		protected internal abstract void init();
		
		/// <summary>
		/// Exposes baseInfo; the setter casts, so a value that is not an Info throws.
		/// </summary>
		[Modifiers(Modifiers.Protected)]
		protected internal object formatInfo
		{
			[HideFromJava]
			get
			{
				return baseInfo;
			}
			[HideFromJava]
			set
			{
				baseInfo = (Info) value;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static GARRETRAFormat getInstance(string str)
		{
			return getInstance(str, java.util.Locale.getDefault());
		}
		
		private sealed class CallerIdImpl : CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
