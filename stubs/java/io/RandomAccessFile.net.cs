// Stand-in for java.io.RandomAccessFile (the net helper's part): getChannel, the file's java.nio
// channel, through which src/AppLock.cs locks it; readLine, as src/jcontroller reads a file back.
namespace java.io
{
	public partial class RandomAccessFile
	{
		private java.nio.channels.FileChannel fileChannel;

		public java.nio.channels.FileChannel getChannel()
		{
			lock (this) return fileChannel ?? (fileChannel = java.nio.channels.FileChannel.of(stream));
		}

		/// <summary>The next line, each byte taken as one character; null at the end of the file.</summary>
		public string readLine()
		{
			var line = new global::System.Text.StringBuilder();
			int c = -1;
			bool eol = false;
			while (!eol)
			{
				switch (c = read())
				{
					case -1:
					case '\n':
						eol = true;
						break;
					case '\r':
						eol = true;
						long cur = getFilePointer();
						if (read() != '\n') seek(cur);
						break;
					default:
						line.Append((char)c);
						break;
				}
			}
			return c == -1 && line.Length == 0 ? null : line.ToString();
		}
	}
}
