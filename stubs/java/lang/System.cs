// Stand-in for java.lang.System: standard streams, the system properties (a JVM's usual ones,
// plus -Dname=value words from JAVA_TOOL_OPTIONS as a JVM reads them), time, arraycopy, exit.
namespace java.lang
{
	public static partial class System
	{
		// The standard streams go through .NET's Console (so Console.SetOut/SetIn redirect them too).
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(new java.io.FileOutputStream(new java.io.ConsoleStream(false)), true);
		public static readonly java.io.PrintStream err = new java.io.PrintStream(new java.io.FileOutputStream(new java.io.ConsoleStream(true)), true);
		public static readonly java.io.InputStream @in = new java.io.FileInputStream(new java.io.ConsoleStream(false));

		private static java.util.Properties props;

		public static java.util.Properties getProperties()
		{
			lock (typeof(System))
			{
				if (props == null)
				{
					var p = new java.util.Properties();
					string home = global::System.Environment.GetEnvironmentVariable("HOME");
					if (string.IsNullOrEmpty(home)) home = global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.UserProfile);
					p.setProperty("user.home", home);
					p.setProperty("user.dir", global::System.IO.Directory.GetCurrentDirectory());
					p.setProperty("user.name", global::System.Environment.UserName);
					p.setProperty("file.separator", global::System.IO.Path.DirectorySeparatorChar.ToString());
					p.setProperty("path.separator", global::System.IO.Path.PathSeparator.ToString());
					p.setProperty("line.separator", global::System.Environment.NewLine);
					string tmp = global::System.IO.Path.GetTempPath();
					p.setProperty("java.io.tmpdir", tmp.Length > 1 ? tmp.TrimEnd('/', '\\') : tmp);
					// os.name is one of three fixed words here. A JVM reports the actual name,
					// such as a Windows release name, and any other system comes out as Linux
					// here.
					p.setProperty("os.name", global::System.OperatingSystem.IsWindows() ? "Windows" : global::System.OperatingSystem.IsMacOS() ? "Mac OS X" : "Linux");
					p.setProperty("os.arch", global::System.Runtime.InteropServices.RuntimeInformation.OSArchitecture.ToString().ToLowerInvariant() == "x64" ? "amd64" : global::System.Runtime.InteropServices.RuntimeInformation.OSArchitecture.ToString().ToLowerInvariant());
					p.setProperty("os.version", global::System.Environment.OSVersion.Version.ToString());
					// These are fixed values, whereas a JVM reports its own version and vendor.
					p.setProperty("java.version", "1.8.0");
					p.setProperty("java.vendor", "stand-in");
					p.setProperty("file.encoding", "UTF-8");
					foreach (var word in (global::System.Environment.GetEnvironmentVariable("JAVA_TOOL_OPTIONS") ?? "").Split(new[] { ' ', '\t', '\n' }, global::System.StringSplitOptions.RemoveEmptyEntries))
					{
						if (!word.StartsWith("-D")) continue;
						int eq = word.IndexOf('=');
						if (eq < 0) p.setProperty(word.Substring(2), "");
						else p.setProperty(word.Substring(2, eq - 2), word.Substring(eq + 1));
					}
					props = p;
				}
				return props;
			}
		}

		public static string getProperty(string key) => getProperties().getProperty(key);
		public static string getProperty(string key, string def) => getProperties().getProperty(key, def);
		public static string setProperty(string key, string value) => (string)getProperties().setProperty(key, value);
		public static string lineSeparator() => getProperty("line.separator");

		public static long currentTimeMillis() => global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

		public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
		{
			if (src == null || dest == null) throw new NullPointerException();
			if (!(src is global::System.Array s) || !(dest is global::System.Array d)) throw new ArrayStoreException("arraycopy: not an array");
			if (srcPos < 0 || destPos < 0 || length < 0 || srcPos + length > s.Length || destPos + length > d.Length)
				throw new ArrayIndexOutOfBoundsException("arraycopy: last source index " + (srcPos + length) + " out of bounds for length " + s.Length);
			try { global::System.Array.Copy(s, srcPos, d, destPos, length); }
			catch (global::System.ArrayTypeMismatchException e) { throw new ArrayStoreException(e.Message); }
			catch (global::System.InvalidCastException e) { throw new ArrayStoreException(e.Message); }
		}

		public static void exit(int status)
		{
			Runtime.getRuntime().runShutdownHooks();
			@out.flush(); err.flush();
			global::System.Environment.Exit(status);
		}

	}
}
