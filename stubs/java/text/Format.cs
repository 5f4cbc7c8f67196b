// Stand-in for java.text's base pieces: Format, FieldPosition, ParsePosition, ParseException,
// MessageFormat ({n} arguments with quotes) and Collator (locale comparison of text).
using StringBuffer = java.lang.StringBuffer;

namespace java.text
{
	public abstract partial class Format : java.lang.Object, java.io.Serializable.__Interface
	{
		protected Format() { }
		protected Format(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) { }
		public abstract StringBuffer format(object obj, StringBuffer toAppendTo, FieldPosition pos);
		public string format(object obj) => format(obj, new StringBuffer(), new FieldPosition(0)).toString();
		public abstract object parseObject(string source, ParsePosition pos);
		/// <summary>Parses from the start of the text; nothing parsed is an error.</summary>
		public virtual object parseObject(string source)
		{
			var pos = new ParsePosition(0);
			object r = parseObject(source, pos);
			if (pos.getIndex() == 0) throw new ParseException("Format.parseObject(String) failed", pos.getErrorIndex());
			return r;
		}
	}

	public partial class FieldPosition : java.lang.Object
	{
		private readonly int field;
		private int begin, end;
		public FieldPosition(int field) { this.field = field; }
		public void setBeginIndex(int i) { begin = i; }
		public void setEndIndex(int i) { end = i; }
	}

	public partial class ParsePosition : java.lang.Object
	{
		private int index, errorIndex = -1;
		public ParsePosition(int index) { this.index = index; }
		public int getIndex() => index;
		public void setIndex(int i) { index = i; }
		public int getErrorIndex() => errorIndex;
		public void setErrorIndex(int i) { errorIndex = i; }
		public override string toString() => "java.text.ParsePosition[index=" + index + ",errorIndex=" + errorIndex + "]";
	}

	public partial class ParseException : java.lang.Exception
	{
		private readonly int errorOffset;
		public ParseException(string message, int errorOffset) : base(message) { this.errorOffset = errorOffset; }
	}

	/// <summary>Text with {n} placeholders; '' is a quote and quoted text is literal. Numbers and dates print in their default forms.</summary>
	public partial class MessageFormat : Format
	{
		private string pattern;
		private java.util.Locale locale = java.util.Locale.getDefault();
		public MessageFormat(string pattern) { applyPattern(pattern); }
		public MessageFormat(string pattern, java.util.Locale locale) { this.locale = locale; applyPattern(pattern); }
		/// <summary>
		/// The pattern is stored unchecked here, so unmatched braces or a bad argument number show
		/// up only when formatting; Java's applyPattern throws IllegalArgumentException at once.
		/// </summary>
		public void applyPattern(string p) { pattern = p; }
		public string format(object[] args) => format((object)args, new StringBuffer(), new FieldPosition(0)).toString();
		public static string format(string pattern, params object[] args) => new MessageFormat(pattern).format(args);

		public override StringBuffer format(object obj, StringBuffer sb, FieldPosition pos)
		{
			object[] args = obj as object[];
			bool quoted = false;
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				if (c == '\'')
				{
					if (i + 1 < pattern.Length && pattern[i + 1] == '\'') { sb.append('\''); i++; }
					else quoted = !quoted;
				}
				else if (c == '{' && !quoted)
				{
					int close = pattern.IndexOf('}', i);
					if (close < 0) throw new java.lang.IllegalArgumentException("Unmatched braces in the pattern.");
					string[] spec = pattern.Substring(i + 1, close - i - 1).Split(',');
					if (!int.TryParse(spec[0].Trim(), out int n) || n < 0) throw new java.lang.IllegalArgumentException("can't parse argument number: " + spec[0]);
					if (args == null || n >= args.Length) sb.append("{" + n + "}");
					else sb.append(argText(args[n], spec));
					i = close;
				}
				else sb.append(c);
			}
			return sb;
		}

		/// <summary>
		/// A style after the type is used as a raw pattern here, so named styles such as integer,
		/// percent, short or long fail or misprint, and choice formats are not supported, unlike
		/// Java's MessageFormat.
		/// </summary>
		private string argText(object a, string[] spec)
		{
			if (a == null) return "null";
			string type = spec.Length > 1 ? spec[1].Trim() : "";
			if (a is java.lang.Number num)
			{
				if (spec.Length > 2) return new DecimalFormat(spec[2].Trim(), new DecimalFormatSymbols(locale)).format(num);
				return (type == "number" || type == "" ? NumberFormat.getInstance(locale) : NumberFormat.getInstance(locale)).format(num);
			}
			if (a is java.util.Date d)
				return new SimpleDateFormat(spec.Length > 2 ? spec[2].Trim() : type == "time" ? "h:mm:ss a" : type == "date" ? "MMM d, yyyy" : "M/d/yy h:mm a", locale).format(d);
			return java.lang.String.valueOf(a);
		}

		/// <summary>
		/// Parsing is unsupported here, while Java's MessageFormat parses text back into its
		/// arguments.
		/// </summary>
		public override object parseObject(string source, ParsePosition pos) => throw new java.lang.UnsupportedOperationException();
	}

	/// <summary>Compares text by the locale's rules (culture-aware comparison).</summary>
	public partial class Collator : java.lang.Object, java.util.Comparator
	{
		private readonly global::System.Globalization.CompareInfo info;
		private Collator(java.util.Locale l) { info = l.culture().CompareInfo; }
		public static Collator getInstance() => new Collator(java.util.Locale.getDefault());
		public static Collator getInstance(java.util.Locale l) => new Collator(l);
		public int compare(string a, string b) => global::System.Math.Sign(info.Compare(a, b, global::System.Globalization.CompareOptions.None));
		public int compare(object a, object b) => compare((string)a, (string)b);
		public bool equals(string a, string b) => compare(a, b) == 0;
	}
}
