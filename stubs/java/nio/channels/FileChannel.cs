// Stand-in for java.nio.channels.FileChannel and FileLock of the Java class library: the channel of
// an open file and real whole-file locks on it. As on a JVM, a lock held by another process is
// refused (fcntl record locks, through FileStream.Lock), and a second lock on the same file inside
// this process throws OverlappingFileLockException.
using System.Collections.Generic;

namespace java.nio.channels
{
	public abstract partial class FileChannel : java.lang.Object
	{
		private static readonly HashSet<string> lockedHere = new HashSet<string>();
		private readonly System.IO.FileStream stream;
		private bool open = true;

		protected FileChannel() { }
		private protected FileChannel(System.IO.FileStream stream) { this.stream = stream; }

		/// <summary>The channel of a stream that a java.io file class holds open.</summary>
		internal static FileChannel of(System.IO.FileStream stream) => new StreamChannel(stream);

		public virtual bool isOpen() => open;

		public virtual long size() { checkOpen(); return stream.Length; }

		/// <summary>Locks the whole file; null when another program holds a lock on it.</summary>
		public virtual FileLock tryLock() => tryLock(0L, long.MaxValue, false);

		public virtual FileLock tryLock(long position, long size, bool shared)
		{
			checkOpen();
			string key = stream.Name;
			lock (lockedHere)
			{
				if (lockedHere.Contains(key)) throw new OverlappingFileLockException();
				try
				{
					stream.Lock(position, size);
				}
				catch (System.IO.IOException)
				{
					return null;
				}
				lockedHere.Add(key);
			}
			return new FileLock(this, position, size, shared);
		}

		internal void release(FileLock fileLock)
		{
			lock (lockedHere)
			{
				if (open) stream.Unlock(fileLock.position(), fileLock.size());
				lockedHere.Remove(stream.Name);
			}
		}

		/// <summary>Closes the channel and its file; its locks go with it.</summary>
		public virtual void close()
		{
			if (!open) return;
			lock (lockedHere)
			{
				open = false;
				lockedHere.Remove(stream.Name);
				stream.Dispose();
			}
		}

		private void checkOpen()
		{
			if (!open) throw new ClosedChannelException();
		}

		private sealed class StreamChannel : FileChannel
		{
			internal StreamChannel(System.IO.FileStream stream) : base(stream) { }
		}
	}

	public partial class FileLock : java.lang.Object
	{
		private readonly FileChannel fileChannel;
		private readonly long start, length;
		private readonly bool shared;
		private bool valid = true;

		protected internal FileLock(FileChannel channel, long position, long size, bool shared)
		{
			fileChannel = channel; start = position; length = size; this.shared = shared;
		}

		public FileChannel channel() => fileChannel;
		public long position() => start;
		public long size() => length;
		public bool isShared() => shared;
		public virtual bool isValid() => valid && fileChannel.isOpen();

		public virtual void release()
		{
			if (!valid) return;
			if (!fileChannel.isOpen()) throw new ClosedChannelException();
			valid = false;
			fileChannel.release(this);
		}
	}

	public partial class OverlappingFileLockException : java.lang.IllegalStateException { }

	public partial class ClosedChannelException : java.io.IOException { }
}
