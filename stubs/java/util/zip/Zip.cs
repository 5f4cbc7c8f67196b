// Stand-in for java.util.zip of the Java class library: ZipEntry, ZipOutputStream and
// ZipInputStream, writing and reading real zip archives through System.IO.Compression.
using System.IO.Compression;

namespace java.util.zip
{
	public partial class ZipEntry : java.lang.Object
	{
		private readonly string name;
		private long entrySize = -1;
		private long time = -1;

		public ZipEntry(string name)
		{
			// Only a null name is checked here; the Java class also throws
			// IllegalArgumentException for a name longer than 0xFFFF bytes, which this stub
			// accepts.
			if (name == null) throw new java.lang.NullPointerException("name");
			this.name = name;
		}

		internal ZipEntry(ZipArchiveEntry entry) : this(entry.FullName)
		{
			entrySize = entry.Length;
			time = entry.LastWriteTime.ToUnixTimeMilliseconds();
		}

		public virtual string getName() => name;
		public virtual long getSize() => entrySize;
		public virtual long getTime() => time;
		public virtual void setTime(long time) { this.time = time; }
		public virtual bool isDirectory() => name.EndsWith("/");
		public override string toString() => name;
	}

	public partial class ZipException : java.io.IOException
	{
		public ZipException(string message) : base(message) { }
	}

	/// <summary>Writes entries one after another into the stream it was given; close writes the directory.</summary>
	public partial class ZipOutputStream : java.io.OutputStream
	{
		private readonly java.io.OutputStream @out;
		private readonly ZipArchive archive;
		private System.IO.Stream current;
		private bool closed;

		public ZipOutputStream(java.io.OutputStream @out)
		{
			this.@out = @out;
			archive = new ZipArchive(new JavaOutput(@out), ZipArchiveMode.Create, true);
		}

		public virtual void putNextEntry(ZipEntry e)
		{
			checkOpen();
			closeEntry();
			// A name given twice is not refused by this stub, which passes every name on to
			// CreateEntry; the Java class throws ZipException for a duplicate entry.
			ZipArchiveEntry entry = archive.CreateEntry(e.getName(), CompressionLevel.Optimal);
			if (e.getTime() != -1) entry.LastWriteTime = System.DateTimeOffset.FromUnixTimeMilliseconds(e.getTime()).ToLocalTime();
			current = entry.Open();
		}

		public virtual void closeEntry()
		{
			checkOpen();
			current?.Dispose();
			current = null;
		}

		public override void write(int b) => write(new byte[] { (byte)b }, 0, 1);

		public override void write(byte[] b, int off, int len)
		{
			checkOpen();
			if (current == null) throw new ZipException("no current ZIP entry");
			current.Write(b, off, len);
		}

		public override void close()
		{
			if (closed) return;
			closeEntry();
			closed = true;
			archive.Dispose();
			@out.close();
		}

		private void checkOpen()
		{
			if (closed) throw new java.io.IOException("Stream closed");
		}
	}

	/// <summary>Reads the entries of an archive one after another; read gives the current entry's bytes.</summary>
	public partial class ZipInputStream : java.io.InputStream
	{
		private readonly java.io.InputStream @in;
		private ZipArchive archive;
		private int next;
		private System.IO.Stream current;
		private bool closed;

		public ZipInputStream(java.io.InputStream @in) { this.@in = @in; }

		public virtual ZipEntry getNextEntry()
		{
			checkOpen();
			closeEntry();
			if (archive == null)
			{
				// The whole stream is read first: the archive's directory sits at its end.
				var buffer = new System.IO.MemoryStream();
				byte[] chunk = new byte[8192];
				int n;
				while ((n = @in.read(chunk, 0, chunk.Length)) > 0) buffer.Write(chunk, 0, n);
				buffer.Position = 0;
				try { archive = new ZipArchive(buffer, ZipArchiveMode.Read); }
				catch (System.IO.InvalidDataException ex) { throw new ZipException(ex.Message); }
			}
			if (next >= archive.Entries.Count) return null;
			ZipArchiveEntry entry = archive.Entries[next++];
			try { current = entry.Open(); }
			catch (System.IO.InvalidDataException ex) { throw new ZipException(ex.Message); }
			return new ZipEntry(entry);
		}

		public virtual void closeEntry()
		{
			checkOpen();
			current?.Dispose();
			current = null;
		}

		public override int read()
		{
			byte[] one = new byte[1];
			return read(one, 0, 1) == 1 ? one[0] : -1;
		}

		public override int read(byte[] b, int off, int len)
		{
			checkOpen();
			if (current == null) return -1;
			if (len == 0) return 0;
			try
			{
				int n = current.Read(b, off, len);
				return n == 0 ? -1 : n;
			}
			catch (System.IO.InvalidDataException ex) { throw new ZipException(ex.Message); }
		}

		/// <summary>
		/// Stays 1 until the entry is closed, even after all its bytes are read; the Java class
		/// gives 0 once the current entry's data has reached its end.
		/// </summary>
		public override int available() => current == null ? 0 : 1;

		public override void close()
		{
			if (closed) return;
			current?.Dispose();
			archive?.Dispose();
			closed = true;
			@in.close();
		}

		private void checkOpen()
		{
			if (closed) throw new java.io.IOException("Stream closed");
		}
	}

	/// <summary>A write-only .NET stream over a java.io.OutputStream.</summary>
	internal sealed class JavaOutput : System.IO.Stream
	{
		private readonly java.io.OutputStream @out;
		private long written;
		internal JavaOutput(java.io.OutputStream @out) { this.@out = @out; }
		public override bool CanRead => false;
		public override bool CanSeek => false;
		public override bool CanWrite => true;
		public override long Length => throw new System.NotSupportedException();
		public override long Position { get => written; set => throw new System.NotSupportedException(); }
		public override void Flush() => @out.flush();
		public override int Read(byte[] buffer, int offset, int count) => throw new System.NotSupportedException();
		public override long Seek(long offset, System.IO.SeekOrigin origin) => throw new System.NotSupportedException();
		public override void SetLength(long value) => throw new System.NotSupportedException();
		public override void Write(byte[] buffer, int offset, int count) { @out.write(buffer, offset, count); written += count; }
	}
}
