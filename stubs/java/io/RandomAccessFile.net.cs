// Stand-in for java.io.RandomAccessFile (the net helper's part): getChannel, the file's
// java.nio channel, through which src/AppLock.cs locks it.
namespace java.io
{
	public partial class RandomAccessFile
	{
		private java.nio.channels.FileChannel fileChannel;

		public java.nio.channels.FileChannel getChannel()
		{
			lock (this) return fileChannel ?? (fileChannel = java.nio.channels.FileChannel.of(stream));
		}
	}
}
