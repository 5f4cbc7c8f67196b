// Stand-in for the part of java.util.Formatter that String.format uses: %[index$][flags][width][.precision]conversion
// with the conversions s S d x X o f e E c b n %.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace java.lang
{
	internal static partial class Formatter
	{
		private static readonly Regex Spec = new Regex(@"%(\d+\$)?([-#+ 0,(]*)(\d+)?(\.\d+)?([a-zA-Z%])");

		internal static string format(string fmt, object[] args)
		{
			int next = 0;
			return Spec.Replace(fmt, m =>
			{
				char conv = m.Groups[5].Value[0];
				if (conv == 'n') return global::System.Environment.NewLine;
				if (conv == '%') return "%";
				string flags = m.Groups[2].Value;
				int width = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : -1;
				int prec = m.Groups[4].Success ? int.Parse(m.Groups[4].Value.Substring(1)) : -1;
				int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value.TrimEnd('$')) - 1 : next++;
				if (index >= args.Length) throw new java.util.MissingFormatArgumentException("Format specifier '" + m.Value + "'");
				object arg = args[index];
				string body;
				bool numeric = false;
				switch (conv)
				{
					case 's': case 'S':
						body = String.valueOf(arg);
						if (prec >= 0 && body.Length > prec) body = body.Substring(0, prec);
						if (conv == 'S') body = body.ToUpperInvariant();
						break;
					// %B stays lower case here, where Java prints TRUE or FALSE.
					case 'b': case 'B': body = arg == null ? "false" : arg is Boolean bo ? String.valueOf(bo.booleanValue()) : arg is bool bb ? String.valueOf(bb) : "true"; break;
					case 'c': body = arg is Character ch ? ch.charValue().ToString() : global::System.Convert.ToChar(unbox(arg)).ToString(); break;
					case 'd':
						numeric = true;
						// A Double or Float argument is rounded to a whole number here, where
						// Java's %d throws IllegalFormatConversionException.
						body = global::System.Convert.ToInt64(unbox(arg)).ToString(flags.Contains(',') ? "#,0" : "0", CultureInfo.InvariantCulture);
						break;
					case 'x': case 'X': case 'o':
						{
							// A negative Byte or Short prints all 64 bits here, where Java masks
							// it to its own width, as ff for a Byte of -1.
							long v = global::System.Convert.ToInt64(unbox(arg));
							// An int prints as its 32-bit two's complement, as in Java.
							if (arg is Integer || arg is int) v = (uint)(int)v;
							body = conv == 'o' ? global::System.Convert.ToString(v, 8) : v.ToString("x");
							if (conv == 'X') body = body.ToUpperInvariant();
							break;
						}
					case 'f':
						numeric = true;
						body = global::System.Convert.ToDouble(unbox(arg)).ToString((flags.Contains(',') ? "#,0." : "0.") + new string('0', prec < 0 ? 6 : prec), CultureInfo.InvariantCulture).TrimEnd('.');
						break;
					case 'e': case 'E':
						numeric = true;
						{
							string s = global::System.Convert.ToDouble(unbox(arg)).ToString("0." + new string('0', prec < 0 ? 6 : prec) + "e+00", CultureInfo.InvariantCulture);
							body = conv == 'E' ? s.ToUpperInvariant() : s;
							break;
						}
					default: throw new java.util.UnknownFormatConversionException(conv.ToString());
				}
				if (numeric)
				{
					bool neg = body.StartsWith("-");
					if (neg) body = body.Substring(1);
					string sign = neg ? (flags.Contains('(') ? "(" : "-") : flags.Contains('+') ? "+" : flags.Contains(' ') ? " " : "";
					string tail = neg && flags.Contains('(') ? ")" : "";
					if (flags.Contains('0') && width > 0)
						body = body.PadLeft(width - sign.Length - tail.Length, '0');
					body = sign + body + tail;
				}
				if (width > body.Length)
					body = flags.Contains('-') ? body.PadRight(width) : body.PadLeft(width);
				return body;
			});
		}

		private static object unbox(object o) => o is Number n ? (o is Double || o is Float ? (object)n.doubleValue() : n.longValue()) : o is Character c ? c.charValue() : o;
	}
}
