// Stand-in for java.io's byte streams (InputStream, OutputStream and the file, byte-array, data,
// object and print streams): real reads and writes over System.IO streams.
using Stream = global::System.IO.Stream;

namespace java.io
{
	public partial interface Closeable { void close(); }

	public abstract partial class InputStream : java.lang.Object, Closeable
	{
		/// <summary>The next byte (0..255), or -1 at the end.</summary>
		public abstract int read();
		public virtual int read(byte[] b) => read(b, 0, b.Length);
		public virtual int read(byte[] b, int off, int len)
		{
			if (len == 0) return 0;
			int c = read();
			if (c < 0) return -1;
			b[off] = (byte)c;
			int i = 1;
			// Stops once available() reports nothing, and available() is 0 unless overridden, so a
			// subclass that overrides only read() gets one byte per call. Java's default keeps
			// calling read() until len bytes are read or the end is reached.
			for (; i < len; i++) { if (available() <= 0) break; c = read(); if (c < 0) break; b[off + i] = (byte)c; }
			return i;
		}
		public virtual long skip(long n) { long k = 0; while (k < n && read() >= 0) k++; return k; }
		public virtual int available() => 0;
		public virtual void close() { }
	}

	public abstract partial class OutputStream : java.lang.Object, Closeable
	{
		public abstract void write(int b);
		public virtual void write(byte[] b) => write(b, 0, b.Length);
		public virtual void write(byte[] b, int off, int len) { for (int i = 0; i < len; i++) write(b[off + i]); }
		public virtual void flush() { }
		public virtual void close() { }
	}

	/// <summary>An InputStream over a .NET stream (files, standard input, network bodies).</summary>
	public partial class FileInputStream : InputStream
	{
		internal readonly Stream stream;
		public FileInputStream(string name) { stream = IO.openRead(name); }
		public FileInputStream(File file) : this(file.getPath()) { }
		public FileInputStream(Stream s) { stream = s; }
		public override int read() => IO.run(() => stream.ReadByte());
		public override int read(byte[] b, int off, int len)
		{
			if (len == 0) return 0;
			int n = IO.run(() => stream.Read(b, off, len));
			return n == 0 ? -1 : n;
		}
		public override int available() => IO.run(() => stream.CanSeek ? (int)global::System.Math.Min(int.MaxValue, stream.Length - stream.Position) : 0);
		/// <summary>
		/// A seekable stream skips no further than its end, where Java's FileInputStream may seek
		/// past it and still report n.
		/// </summary>
		public override long skip(long n) { if (stream.CanSeek) { long k = global::System.Math.Min(n, stream.Length - stream.Position); stream.Position += k; return k; } return base.skip(n); }
		public override void close() => stream.Dispose();
	}

	/// <summary>An OutputStream over a .NET stream: a file (created, or appended to; unbuffered, as Java's) or a standard stream.</summary>
	public partial class FileOutputStream : OutputStream
	{
		internal readonly Stream stream;
		public FileOutputStream(string name) : this(name, false) { }
		public FileOutputStream(string name, bool append) { stream = IO.openWrite(name, append); }
		public FileOutputStream(File file) : this(file.getPath(), false) { }
		public FileOutputStream(File file, bool append) : this(file.getPath(), append) { }
		public FileOutputStream(Stream s) { stream = s; }
		public override void write(int b) => IO.run(() => stream.WriteByte((byte)b));
		public override void write(byte[] b, int off, int len) => IO.run(() => stream.Write(b, off, len));
		public override void flush() => IO.run(() => stream.Flush());
		public override void close() => IO.run(() => stream.Dispose());
	}

	public partial class ByteArrayInputStream : InputStream
	{
		protected byte[] buf;
		protected int pos, count;
		public ByteArrayInputStream(byte[] buf) : this(buf, 0, buf.Length) { }
		public ByteArrayInputStream(byte[] buf, int offset, int length) { this.buf = buf; pos = offset; count = global::System.Math.Min(offset + length, buf.Length); }
		public override int read() => pos < count ? buf[pos++] : -1;
		public override int read(byte[] b, int off, int len)
		{
			if (pos >= count) return len == 0 ? 0 : -1;
			int n = global::System.Math.Min(len, count - pos);
			global::System.Array.Copy(buf, pos, b, off, n);
			pos += n;
			return n;
		}
		public override int available() => count - pos;
	}

	public partial class ByteArrayOutputStream : OutputStream
	{
		private readonly global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream();
		public ByteArrayOutputStream() { }
		/// <summary>
		/// The size is ignored, and a negative one is not rejected as Java's constructor rejects
		/// it.
		/// </summary>
		public ByteArrayOutputStream(int size) { }
		public override void write(int b) => ms.WriteByte((byte)b);
		public override void write(byte[] b, int off, int len) => ms.Write(b, off, len);
		public byte[] toByteArray() => ms.ToArray();
		public int size() => (int)ms.Length;
		public void reset() => ms.SetLength(0);
		public override string toString() => global::System.Text.Encoding.UTF8.GetString(ms.ToArray());
	}

	public partial class FilterInputStream : InputStream
	{
		protected InputStream @in;
		protected FilterInputStream(InputStream @in) { this.@in = @in; }
		public override int read() => @in.read();
		public override int read(byte[] b, int off, int len) => @in.read(b, off, len);
		public override int available() => @in.available();
		public override void close() => @in.close();
	}


	public partial class DataInputStream : FilterInputStream
	{
		public DataInputStream(InputStream @in) : base(@in) { }
		public void readFully(byte[] b) => readFully(b, 0, b.Length);
		public void readFully(byte[] b, int off, int len)
		{
			while (len > 0)
			{
				int n = @in.read(b, off, len);
				if (n < 0) throw new EOFException();
				off += n; len -= n;
			}
		}
		public int readInt() { byte[] b = new byte[4]; readFully(b); return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3]; }
	}

	public partial class FilterOutputStream : OutputStream
	{
		protected OutputStream @out;
		public FilterOutputStream(OutputStream @out) { this.@out = @out; }
		public override void write(int b) => @out.write(b);
		public override void write(byte[] b, int off, int len) => @out.write(b, off, len);
		public override void flush() => @out.flush();
		public override void close() { flush(); @out.close(); }
	}


	/// <summary>Text output in the platform encoding (UTF-8), with Java's text forms of values.</summary>
	public partial class PrintStream : FilterOutputStream
	{
		private readonly bool autoFlush;
		private bool error;
		public PrintStream(OutputStream @out) : this(@out, false) { }
		public PrintStream(OutputStream @out, bool autoFlush) : base(@out) { this.autoFlush = autoFlush; }
		public PrintStream(string file) : this(new FileOutputStream(file)) { }

		public void print(string s)
		{
			try
			{
				byte[] b = global::System.Text.Encoding.UTF8.GetBytes(s ?? "null");
				// With autoFlush, every print flushes, while Java's PrintStream flushes a print
				// only when its text holds a newline.
				lock (this) { @out.write(b, 0, b.Length); if (autoFlush) @out.flush(); }
			}
			catch (IOException) { error = true; }
		}
		public void print(object o) => print(java.lang.String.valueOf(o));
		public void print(char c) => print(c.ToString());
		public void print(int i) => print(java.lang.String.valueOf(i));
		public void print(long l) => print(java.lang.String.valueOf(l));
		public void print(double d) => print(java.lang.String.valueOf(d));
		public void print(float f) => print(java.lang.String.valueOf(f));
		public void print(bool b) => print(java.lang.String.valueOf(b));
		/// <summary>
		/// A null array prints nothing here, because new string of null is empty, while Java's
		/// print(char[]) throws NullPointerException.
		/// </summary>
		public void print(char[] c) => print(new string(c));
		public void println() => print(global::System.Environment.NewLine);
		public void println(string s) { lock (this) { print(s); println(); } }
		public void println(object o) => println(java.lang.String.valueOf(o));
		public void println(char c) => println(c.ToString());
		public void println(int i) => println(java.lang.String.valueOf(i));
		public void println(long l) => println(java.lang.String.valueOf(l));
		public void println(double d) => println(java.lang.String.valueOf(d));
		public void println(float f) => println(java.lang.String.valueOf(f));
		public void println(bool b) => println(java.lang.String.valueOf(b));
		public void println(char[] c) => println(new string(c));
	}

	/// <summary>Opens files for the streams and turns .NET I/O errors into Java's.</summary>
	internal static partial class IO
	{
		internal static Stream openRead(string name)
		{
			if (name == null) throw new java.lang.NullPointerException();
			try { return new global::System.IO.FileStream(name, global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read, global::System.IO.FileShare.ReadWrite | global::System.IO.FileShare.Delete); }
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
			{ throw new FileNotFoundException(name + " (" + (e is global::System.UnauthorizedAccessException ? "Permission denied" : global::System.IO.Directory.Exists(name) ? "Is a directory" : "No such file or directory") + ")"); }
		}

		internal static Stream openWrite(string name, bool append)
		{
			if (name == null) throw new java.lang.NullPointerException();
			try { return new global::System.IO.FileStream(name, append ? global::System.IO.FileMode.Append : global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write, global::System.IO.FileShare.ReadWrite | global::System.IO.FileShare.Delete, 1); }
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
			{ throw new FileNotFoundException(name + " (" + (e is global::System.UnauthorizedAccessException ? "Permission denied" : global::System.IO.Directory.Exists(name) ? "Is a directory" : "No such file or directory") + ")"); }
		}

		internal static T run<T>(global::System.Func<T> f)
		{
			try { return f(); }
			catch (global::System.IO.IOException e) { throw new IOException(e.Message); }
			catch (global::System.ObjectDisposedException) { throw new IOException("Stream Closed"); }
		}

		internal static void run(global::System.Action f) => run(() => { f(); return 0; });
	}
}

namespace java.io
{
	/// <summary>Stand-in for java.io.ObjectOutputStream: the primitive writes its callers make (big-endian, as Java's data streams).</summary>
	public partial class ObjectOutputStream : OutputStream
	{
		private readonly OutputStream @out;
		/// <summary>
		/// No stream header is written, and writeInt puts out four bare bytes with no block-data
		/// framing, so output does not match Java's ObjectOutputStream format.
		/// </summary>
		public ObjectOutputStream(OutputStream @out) { this.@out = @out; }
		public override void write(int b) => @out.write(b);
		public void writeInt(int v) { @out.write((int)((uint)v >> 24)); @out.write((v >> 16) & 0xff); @out.write((v >> 8) & 0xff); @out.write(v & 0xff); }
		public override void flush() => @out.flush();
		public override void close() => @out.close();
	}

	/// <summary>Stand-in for java.io.ObjectInputStream: the primitive reads its callers make.</summary>
	public partial class ObjectInputStream : InputStream
	{
		private readonly DataInputStream @in;
		/// <summary>
		/// No stream header is read or checked, as Java's ObjectInputStream does on construction.
		/// </summary>
		public ObjectInputStream(InputStream @in) { this.@in = new DataInputStream(@in); }
		public override int read() => @in.read();
		public int readInt() => @in.readInt();
		public override void close() => @in.close();
	}
}
