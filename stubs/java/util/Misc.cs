// Stand-in for java.util.Properties, StringTokenizer, Random, Observable/Observer and
// ResourceBundle.
using SCG = System.Collections.Generic;

namespace java.util
{
	/// <summary>String settings with defaults; load/store read and write Java's .properties text (ISO-8859-1, \uXXXX escapes).</summary>
	public partial class Properties : Hashtable
	{
		protected Properties defaults;
		public Properties() { }
		public Properties(Properties defaults) { this.defaults = defaults; }
		public virtual string getProperty(string key) { object v = base.get(key); return v is string s ? s : defaults?.getProperty(key); }
		public virtual string getProperty(string key, string def) => getProperty(key) ?? def;
		public virtual object setProperty(string key, string value) => put(key, value);
		public virtual Enumeration propertyNames()
		{
			var names = new SCG.List<object>();
			if (defaults != null) for (var e = defaults.propertyNames(); e.hasMoreElements();) names.Add(e.nextElement());
			for (var e = keys(); e.hasMoreElements();) { object k = e.nextElement(); if (!names.Contains(k)) names.Add(k); }
			return new ListIterator(names);
		}

		public virtual void load(java.io.InputStream inStream)
		{
			var bytes = new java.io.ByteArrayOutputStream();
			byte[] buf = new byte[4096];
			for (int n; (n = inStream.read(buf, 0, buf.Length)) > 0;) bytes.write(buf, 0, n);
			string text = System.Text.Encoding.Latin1.GetString(bytes.toByteArray());
			string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].TrimStart(' ', '\t', '\f');
				if (line.Length == 0 || line[0] == '#' || line[0] == '!') continue;
				while (endsWithContinuation(line) && i + 1 < lines.Length) line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
				int k = 0;
				var key = new System.Text.StringBuilder();
				for (; k < line.Length; k++)
				{
					char c = line[k];
					if (c == '\\' && k + 1 < line.Length) { k = unescape(line, k, key); continue; }
					if (c == '=' || c == ':' || c == ' ' || c == '\t' || c == '\f') break;
					key.Append(c);
				}
				while (k < line.Length && (line[k] == ' ' || line[k] == '\t' || line[k] == '\f')) k++;
				if (k < line.Length && (line[k] == '=' || line[k] == ':')) k++;
				while (k < line.Length && (line[k] == ' ' || line[k] == '\t' || line[k] == '\f')) k++;
				var value = new System.Text.StringBuilder();
				for (; k < line.Length; k++)
				{
					if (line[k] == '\\' && k + 1 < line.Length) k = unescape(line, k, value);
					else value.Append(line[k]);
				}
				put(key.ToString(), value.ToString());
			}
		}

		private static bool endsWithContinuation(string line)
		{
			int n = 0;
			for (int i = line.Length - 1; i >= 0 && line[i] == '\\'; i--) n++;
			return n % 2 == 1;
		}

		private static int unescape(string s, int k, System.Text.StringBuilder to)
		{
			char c = s[++k];
			switch (c)
			{
				case 't': to.Append('\t'); break;
				case 'n': to.Append('\n'); break;
				case 'r': to.Append('\r'); break;
				case 'f': to.Append('\f'); break;
				case 'u':
					if (k + 4 < s.Length) { to.Append((char)System.Convert.ToInt32(s.Substring(k + 1, 4), 16)); k += 4; }
					break;
				default: to.Append(c); break;
			}
			return k;
		}

		public virtual void store(java.io.OutputStream @out, string comments)
		{
			var sb = new System.Text.StringBuilder();
			// A line break inside comments is written as is, where Java starts a new # line, and
			// every line ends in \n whatever the platform's line separator is.
			if (comments != null) sb.Append('#').Append(comments).Append('\n');
			sb.Append('#').Append(new Date().toString()).Append('\n');
			for (var e = keys(); e.hasMoreElements();)
			{
				object k = e.nextElement();
				sb.Append(escape((string)k, true)).Append('=').Append(escape((string)get(k), false)).Append('\n');
			}
			byte[] b = System.Text.Encoding.Latin1.GetBytes(sb.ToString());
			@out.write(b, 0, b.Length);
			@out.flush();
		}

		private static string escape(string s, bool key)
		{
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '\t': sb.Append("\\t"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\f': sb.Append("\\f"); break;
					case '=': case ':': case '#': case '!': sb.Append('\\').Append(c); break;
					case ' ': sb.Append(key || i == 0 ? "\\ " : " "); break;
					default:
						if (c < 0x20 || c > 0x7e) sb.Append("\\u").Append(((int)c).ToString("X4"));
						else sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}
	}

	public partial class StringTokenizer : java.lang.Object, Enumeration
	{
		private readonly string str, delims;
		private readonly bool returnDelims;
		private int pos;
		public StringTokenizer(string str) : this(str, " \t\n\r\f", false) { }
		public StringTokenizer(string str, string delim) : this(str, delim, false) { }
		public StringTokenizer(string str, string delim, bool returnDelims) { this.str = str; delims = delim; this.returnDelims = returnDelims; }
		private int skip(int p) { if (!returnDelims) while (p < str.Length && delims.IndexOf(str[p]) >= 0) p++; return p; }
		private int scan(int p)
		{
			int start = p;
			while (p < str.Length && delims.IndexOf(str[p]) < 0) p++;
			if (returnDelims && start == p && p < str.Length) p++;
			return p;
		}
		public bool hasMoreTokens() => skip(pos) < str.Length;
		public string nextToken()
		{
			pos = skip(pos);
			if (pos >= str.Length) throw new NoSuchElementException();
			int start = pos;
			pos = scan(pos);
			return str.Substring(start, pos - start);
		}
		/// <summary>
		/// Java switches this tokenizer to the new delimiters and moves past the token, but here a
		/// throwaway tokenizer is used, so pos and delims stay unchanged.
		/// </summary>
		public string nextToken(string delim) => new StringTokenizer(str.Substring(pos), delim, returnDelims).nextToken();
		public int countTokens() { int n = 0; for (int p = skip(pos); p < str.Length; p = skip(scan(p))) n++; return n; }
		public bool hasMoreElements() => hasMoreTokens();
		public object nextElement() => nextToken();
	}

	/// <summary>Java's 48-bit linear congruential generator, so a seed gives Java's sequence.</summary>
	public partial class Random : java.lang.Object, java.io.Serializable.__Interface
	{
		private long seed;
		public Random() : this(System.DateTime.UtcNow.Ticks ^ System.Environment.TickCount64 * 181783497276652981L) { }
		public Random(long seed) { setSeed(seed); }
		public void setSeed(long s) { seed = (s ^ 0x5DEECE66DL) & ((1L << 48) - 1); }
		protected int next(int bits) { seed = (seed * 0x5DEECE66DL + 0xBL) & ((1L << 48) - 1); return (int)((ulong)seed >> (48 - bits)); }
		public int nextInt() => next(32);
		public int nextInt(int bound)
		{
			if (bound <= 0) throw new java.lang.IllegalArgumentException("bound must be positive");
			if ((bound & -bound) == bound) return (int)((bound * (long)next(31)) >> 31);
			int bits, val;
			do { bits = next(31); val = bits % bound; } while (bits - val + (bound - 1) < 0);
			return val;
		}
	}

	public partial interface Observer { void update(Observable o, object arg); }

	public partial class Observable : java.lang.Object
	{
		private readonly SCG.List<Observer> observers = new SCG.List<Observer>();
		private bool changed;
		public Observable() { }
		public virtual void addObserver(Observer o) { if (o == null) throw new java.lang.NullPointerException(); lock (observers) if (!observers.Contains(o)) observers.Add(o); }
		public virtual void notifyObservers() => notifyObservers(null);
		/// <summary>When changed, tells every observer (the last added first) and clears the change.</summary>
		public virtual void notifyObservers(object arg)
		{
			Observer[] list;
			lock (observers) { if (!changed) return; list = observers.ToArray(); changed = false; }
			for (int i = list.Length - 1; i >= 0; i--) list[i].update(this, arg);
		}
		protected virtual void setChanged() { changed = true; }
		protected virtual void clearChanged() { changed = false; }
	}

	/// <summary>Text resources found by name: a ResourceBundle class, else a .properties file beside the program.</summary>
	public abstract partial class ResourceBundle : java.lang.Object
	{
		protected abstract object handleGetObject(string key);
		public object getObject(string key)
		{
			object o = handleGetObject(key);
			if (o == null) throw new MissingResourceException("Can't find resource for bundle " + getClass().getName() + ", key " + key, getClass().getName(), key);
			return o;
		}
		public string getString(string key) => (string)getObject(key);

		public static ResourceBundle getBundle(string baseName) => getBundle(baseName, (ikvm.@internal.CallerID)null);
		public static ResourceBundle getBundle(string baseName, ikvm.@internal.CallerID caller)
		{
			try
			{
				object o = java.lang.Class.forName(baseName, caller).newInstance();
				if (o is ResourceBundle rb) return rb;
			}
			catch (java.lang.ClassNotFoundException) { }
			// The locale is ignored, so no locale-suffixed names are tried, and the file is looked
			// for in the program and working folders, not on a class path.
			string file = baseName.Replace('.', '/') + ".properties";
			foreach (string dir in new[] { System.AppContext.BaseDirectory, System.IO.Directory.GetCurrentDirectory() })
			{
				string path = System.IO.Path.Combine(dir, file);
				if (System.IO.File.Exists(path))
				{
					var p = new Properties();
					var s = new java.io.FileInputStream(path);
					try { p.load(s); } finally { s.close(); }
					return new PropertyResourceBundle(p);
				}
			}
			throw new MissingResourceException("Can't find bundle for base name " + baseName + ", locale " + Locale.getDefault().toString(), baseName + "_" + Locale.getDefault().toString(), "");
		}
	}

	internal sealed class PropertyResourceBundle : ResourceBundle
	{
		private readonly Properties props;
		internal PropertyResourceBundle(Properties p) { props = p; }
		protected override object handleGetObject(string key) => props.get(key);
	}
}
