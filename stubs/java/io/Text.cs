// Stand-in for java.io's character streams (Reader, Writer and their buffered, stream and file
// forms) and for the java.io exceptions.
namespace java.io
{
	public abstract partial class Reader : java.lang.Object, Closeable
	{
		public virtual int read() { char[] c = new char[1]; return read(c, 0, 1) <= 0 ? -1 : c[0]; }
		public abstract int read(char[] cbuf, int off, int len);
		public abstract void close();
	}

	/// <summary>Decodes a byte stream (UTF-8 unless named) into characters.</summary>
	public partial class InputStreamReader : Reader
	{
		private readonly global::System.IO.StreamReader reader;
		public InputStreamReader(InputStream @in) : this(@in, "UTF-8") { }
		public InputStreamReader(InputStream @in, string charset) { reader = new global::System.IO.StreamReader(new JavaInputAdapter(@in), java.lang.String.charsetOf(charset), false); }
		public override int read(char[] cbuf, int off, int len) { if (len == 0) return 0; int n = IO.run(() => reader.Read(cbuf, off, len)); return n == 0 ? -1 : n; }
		public override void close() => reader.Dispose();
	}


	public partial class BufferedReader : Reader
	{
		private readonly Reader @in;
		private readonly char[] buf = new char[8192];
		private int pos, count;
		private bool skipLF;
		public BufferedReader(Reader @in) { this.@in = @in; }
		/// <summary>
		/// The size argument is ignored and the buffer is always 8192 chars, where Java's
		/// BufferedReader sizes its buffer from it and throws IllegalArgumentException for zero or
		/// less.
		/// </summary>
		public BufferedReader(Reader @in, int size) : this(@in) { }
		private bool fill() { if (pos < count) return true; count = @in.read(buf, 0, buf.Length); pos = 0; if (count <= 0) { count = 0; return false; } return true; }
		public override int read(char[] cbuf, int off, int len)
		{
			// Unlike Java, a len of 0 still waits for input and gives -1 at the end instead of 0.
			// A '\n' left after a '\r' that ended readLine is returned here, where Java skips it.
			if (!fill()) return -1;
			int n = global::System.Math.Min(len, count - pos);
			global::System.Array.Copy(buf, pos, cbuf, off, n);
			pos += n;
			return n;
		}
		/// <summary>A line without its terminator (\n, \r or \r\n), or null at the end.</summary>
		public string readLine()
		{
			var sb = new global::System.Text.StringBuilder();
			bool any = false;
			while (fill())
			{
				char c = buf[pos++];
				if (skipLF) { skipLF = false; if (c == '\n') continue; }
				any = true;
				if (c == '\n') return sb.ToString();
				if (c == '\r') { skipLF = true; return sb.ToString(); }
				sb.Append(c);
			}
			return any ? sb.ToString() : null;
		}
		public override void close() => @in.close();
	}

	public abstract partial class Writer : java.lang.Object, Closeable
	{
		public virtual void write(string s) => write(s.ToCharArray(), 0, s.Length);
		public virtual void write(int c) => write(new[] { (char)c }, 0, 1);
		public abstract void write(char[] cbuf, int off, int len);
		public abstract void flush();
		public abstract void close();
	}

	/// <summary>Encodes characters (UTF-8 unless named) onto a byte stream.</summary>
	public partial class OutputStreamWriter : Writer
	{
		private readonly OutputStream @out;
		private readonly global::System.Text.Encoder encoder;
		public OutputStreamWriter(OutputStream @out) : this(@out, "UTF-8") { }
		public OutputStreamWriter(OutputStream @out, string charset) { this.@out = @out; encoder = java.lang.String.charsetOf(charset).GetEncoder(); }
		public override void write(char[] cbuf, int off, int len)
		{
			// The bytes reach the stream on every write, where Java's OutputStreamWriter holds
			// them in its own buffer until flush or close.
			byte[] b = new byte[encoder.GetByteCount(cbuf, off, len, false)];
			int n = encoder.GetBytes(cbuf, off, len, b, 0, false);
			@out.write(b, 0, n);
		}
		public override void flush() => @out.flush();
		public override void close() { flush(); @out.close(); }
	}

	public partial class FileWriter : OutputStreamWriter
	{
		public FileWriter(string name) : base(new FileOutputStream(name)) { }
		public FileWriter(string name, bool append) : base(new FileOutputStream(name, append)) { }
		public FileWriter(File file) : base(new FileOutputStream(file)) { }
		public FileWriter(File file, bool append) : base(new FileOutputStream(file, append)) { }
	}

	public partial class BufferedWriter : Writer
	{
		private readonly Writer @out;
		private readonly global::System.Text.StringBuilder buf = new global::System.Text.StringBuilder();
		public BufferedWriter(Writer @out) { this.@out = @out; }
		/// <summary>
		/// As in BufferedReader, size is ignored here, where Java uses it and rejects zero or less.
		/// </summary>
		public BufferedWriter(Writer @out, int size) : this(@out) { }
		public override void write(char[] cbuf, int off, int len) { buf.Append(cbuf, off, len); if (buf.Length >= 8192) flushBuffer(); }
		private void flushBuffer() { if (buf.Length > 0) { char[] c = buf.ToString().ToCharArray(); buf.Clear(); @out.write(c, 0, c.Length); } }
		public override void flush() { flushBuffer(); @out.flush(); }
		public override void close() { flush(); @out.close(); }
	}

	/// <summary>A java.io.InputStream seen as a .NET stream (for the decoders).</summary>
	internal sealed class JavaInputAdapter : global::System.IO.Stream
	{
		private readonly InputStream @in;
		internal JavaInputAdapter(InputStream @in) { this.@in = @in; }
		public override int Read(byte[] buffer, int offset, int count) { int n = @in.read(buffer, offset, count); return n < 0 ? 0 : n; }
		public override bool CanRead => true;
		public override bool CanSeek => false;
		public override bool CanWrite => false;
		public override long Length => throw new global::System.NotSupportedException();
		public override long Position { get => throw new global::System.NotSupportedException(); set => throw new global::System.NotSupportedException(); }
		public override void Flush() { }
		public override long Seek(long offset, global::System.IO.SeekOrigin origin) => throw new global::System.NotSupportedException();
		public override void SetLength(long value) => throw new global::System.NotSupportedException();
		public override void Write(byte[] buffer, int offset, int count) => throw new global::System.NotSupportedException();
		protected override void Dispose(bool disposing) { if (disposing) @in.close(); base.Dispose(disposing); }
	}

	/// <summary>The process's standard streams as .NET sees them at each call: bytes written are
	/// decoded (UTF-8) onto Console.Out or Console.Error, bytes read come from Console.In encoded as UTF-8.</summary>
	internal sealed class ConsoleStream : global::System.IO.Stream
	{
		private readonly bool error;
		private readonly global::System.Text.Decoder decoder = global::System.Text.Encoding.UTF8.GetDecoder();
		private byte[] pending = new byte[0];
		private int pendingPos;
		internal ConsoleStream(bool error) { this.error = error; }
		public override void Write(byte[] buffer, int offset, int count)
		{
			char[] chars = new char[decoder.GetCharCount(buffer, offset, count, false)];
			int n = decoder.GetChars(buffer, offset, count, chars, 0, false);
			(error ? global::System.Console.Error : global::System.Console.Out).Write(chars, 0, n);
		}
		public override void Flush() => (error ? global::System.Console.Error : global::System.Console.Out).Flush();
		public override int Read(byte[] buffer, int offset, int count)
		{
			if (pendingPos >= pending.Length)
			{
				string line = global::System.Console.In.ReadLine();
				if (line == null) return 0;
				pending = global::System.Text.Encoding.UTF8.GetBytes(line + "\n");
				pendingPos = 0;
			}
			int k = global::System.Math.Min(count, pending.Length - pendingPos);
			global::System.Array.Copy(pending, pendingPos, buffer, offset, k);
			pendingPos += k;
			return k;
		}
		public override bool CanRead => !error;
		public override bool CanSeek => false;
		public override bool CanWrite => true;
		public override long Length => throw new global::System.NotSupportedException();
		public override long Position { get => throw new global::System.NotSupportedException(); set => throw new global::System.NotSupportedException(); }
		public override long Seek(long offset, global::System.IO.SeekOrigin origin) => throw new global::System.NotSupportedException();
		public override void SetLength(long value) => throw new global::System.NotSupportedException();
	}

	public partial class IOException : java.lang.Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
		public IOException(string message, global::System.Exception cause) : base(message, cause) { }
		public IOException(global::System.Exception cause) : base(cause) { }
	}
	public partial class FileNotFoundException : IOException
	{
		public FileNotFoundException() { }
		public FileNotFoundException(string message) : base(message) { }
		internal FileNotFoundException(global::System.Exception cause) : base(cause.Message, cause) { }
	}
	public partial class EOFException : IOException
	{
		public EOFException() { }
		public EOFException(string message) : base(message) { }
	}
	public partial class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException() { }
		public UnsupportedEncodingException(string message) : base(message) { }
	}
}
