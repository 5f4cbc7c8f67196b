/*
 * Declares a callback that receives the WatchableWriter passed to writerClosed.
 */
namespace com.mysql.jdbc
{
	public interface WriterWatcher
	{
        void writerClosed(WatchableWriter p0);
    }
}
