// Stand-in for java.io.File and java.io.RandomAccessFile: paths and file operations on the real
// file system.
using SIO = global::System.IO;

namespace java.io
{
	public partial class File : java.lang.Object, java.io.Serializable.__Interface
	{
		public static readonly string separator = SIO.Path.DirectorySeparatorChar.ToString();
		public static readonly char separatorChar = SIO.Path.DirectorySeparatorChar;
		public static readonly string pathSeparator = SIO.Path.PathSeparator.ToString();
		private readonly string path;

		public File(string pathname) { if (pathname == null) throw new java.lang.NullPointerException(); path = normalize(pathname); }
		public File(string parent, string child) : this(parent == null ? child : combine(parent, child)) { }
		public File(File parent, string child) : this(parent == null ? child : combine(parent.path, child)) { }
		private static string combine(string parent, string child) => parent.Length == 0 ? separator + child : parent.EndsWith(separator) ? parent + child : parent + separator + child;
		private static string normalize(string p)
		{
			// On a '/' platform a backslash becomes a separator, though Java keeps it as a name
			// character there. On Windows forward slashes are left as they are, though Java turns
			// them into backslashes.
			if (separatorChar == '/') p = p.Replace('\\', '/');
			while (p.Contains(separator + separator)) p = p.Replace(separator + separator, separator);
			return p.Length > 1 && p.EndsWith(separator) ? p.Substring(0, p.Length - 1) : p;
		}

		public string getPath() => path;
		public string getName() { int i = path.LastIndexOf(separatorChar); return i < 0 ? path : path.Substring(i + 1); }
		public string getParent() { int i = path.LastIndexOf(separatorChar); return i < 0 ? null : i == 0 ? (path.Length > 1 ? separator : null) : path.Substring(0, i); }
		public File getParentFile() { string p = getParent(); return p == null ? null : new File(p); }
		public string getAbsolutePath() => SIO.Path.IsPathRooted(path) ? path : SIO.Path.Combine(java.lang.System.getProperty("user.dir"), path);
		public bool isAbsolute() => SIO.Path.IsPathRooted(path);
		public bool exists() => SIO.File.Exists(path) || SIO.Directory.Exists(path);
		public bool isFile() => SIO.File.Exists(path);
		public bool isDirectory() => SIO.Directory.Exists(path);
		public long length() => isFile() ? new SIO.FileInfo(path).Length : 0L;

		public bool delete()
		{
			try
			{
				if (SIO.File.Exists(path)) { SIO.File.Delete(path); return true; }
				if (SIO.Directory.Exists(path)) { SIO.Directory.Delete(path, false); return true; }
			}
			catch (global::System.Exception e) when (e is SIO.IOException || e is global::System.UnauthorizedAccessException) { }
			return false;
		}

		public bool mkdir()
		{
			if (exists() || getParentFile() != null && !getParentFile().isDirectory()) return false;
			try { SIO.Directory.CreateDirectory(path); return true; }
			catch (global::System.Exception e) when (e is SIO.IOException || e is global::System.UnauthorizedAccessException) { return false; }
		}

		public bool mkdirs()
		{
			if (exists()) return false;
			try { SIO.Directory.CreateDirectory(path); return true; }
			catch (global::System.Exception e) when (e is SIO.IOException || e is global::System.UnauthorizedAccessException) { return false; }
		}

		public bool createNewFile()
		{
			try { using (new SIO.FileStream(path, SIO.FileMode.CreateNew)) { } return true; }
			catch (SIO.IOException) when (exists()) { return false; }
			catch (global::System.Exception e) when (e is SIO.IOException || e is global::System.UnauthorizedAccessException) { throw new IOException(e.Message); }
		}

		public bool renameTo(File dest)
		{
			try
			{
				if (SIO.File.Exists(path)) SIO.File.Move(path, dest.path, true);
				else if (SIO.Directory.Exists(path)) SIO.Directory.Move(path, dest.path);
				else return false;
				return true;
			}
			catch (global::System.Exception e) when (e is SIO.IOException || e is global::System.UnauthorizedAccessException) { return false; }
		}

		/// <summary>The names in this directory, or null when it is not one.</summary>
		public string[] list()
		{
			if (!isDirectory()) return null;
			var names = new global::System.Collections.Generic.List<string>();
			foreach (string e in SIO.Directory.EnumerateFileSystemEntries(path)) names.Add(SIO.Path.GetFileName(e));
			return names.ToArray();
		}

		public File[] listFiles()
		{
			string[] names = list();
			if (names == null) return null;
			File[] r = new File[names.Length];
			for (int i = 0; i < r.Length; i++) r[i] = new File(this, names[i]);
			return r;
		}

		public override string toString() => path;
		/// <summary>
		/// Paths are compared exactly, case included, on every platform, while Java's File ignores
		/// case on Windows.
		/// </summary>
		public override bool equals(object o) => o is File f && f.path == path;
		public override int hashCode() => java.lang.String.instancehelper_hashCode(path) ^ 1234321;
	}

	/// <summary>A file opened for reading ("r") or reading and writing ("rw"), read and written (unbuffered) at a movable position.</summary>
	public partial class RandomAccessFile : java.lang.Object, Closeable
	{
		internal readonly SIO.FileStream stream;
		public RandomAccessFile(string name, string mode)
		{
			if (mode != "r" && mode != "rw" && mode != "rws" && mode != "rwd") throw new java.lang.IllegalArgumentException("Illegal mode \"" + mode + "\"");
			try
			{
				// rws and rwd open just as rw does, with none of the synchronous writes to the
				// device that Java gives them.
				stream = mode == "r"
					? new SIO.FileStream(name, SIO.FileMode.Open, SIO.FileAccess.Read, SIO.FileShare.ReadWrite | SIO.FileShare.Delete, 1)
					: new SIO.FileStream(name, SIO.FileMode.OpenOrCreate, SIO.FileAccess.ReadWrite, SIO.FileShare.ReadWrite | SIO.FileShare.Delete, 1);
			}
			catch (global::System.Exception e) when (e is SIO.IOException || e is global::System.UnauthorizedAccessException)
			{ throw new FileNotFoundException(name + " (" + e.Message + ")"); }
		}
		public RandomAccessFile(File file, string mode) : this(file.getPath(), mode) { }
		public int read() => IO.run(() => stream.ReadByte());
		public int read(byte[] b, int off, int len) { int n = IO.run(() => stream.Read(b, off, len)); return n == 0 && len > 0 ? -1 : n; }
		public void write(int b) => IO.run(() => stream.WriteByte((byte)b));
		public void write(byte[] b, int off, int len) => IO.run(() => stream.Write(b, off, len));
		public long length() => stream.Length;
		/// <summary>
		/// A negative position throws .NET's ArgumentOutOfRangeException rather than Java's
		/// IOException; length, seek and getFilePointer on a closed file are not turned into
		/// IOException either.
		/// </summary>
		public void seek(long pos) => stream.Position = pos;
		public long getFilePointer() => stream.Position;
		public virtual void close() => stream.Dispose();
	}
}
