/*
 * Keeps the program to one running copy per user by holding an exclusive lock on a file in a
 * hidden folder under the home directory. lock() reports false when another process holds that
 * lock, and unlock() releases it and deletes the file. The static fields carry the file, channel
 * and lock from lock() to unlock().
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.nio.channels;

public class AppLock : Object
{
    [LineNumberTable(7)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public AppLock()
    {
    }

    [LineNumberTable(new byte[] { 159, 156, 127, 35, 127, 59, 121, 111, 103, 127, 4, 130, 129 })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool @lock()
    {
        try
        {
            new File(java.lang.System.getProperty("user.home") + java.lang.System.getProperty("file.separator") + ".belvimex").mkdirs();
            f = new File(java.lang.System.getProperty("user.home") + java.lang.System.getProperty("file.separator") + ".belvimex" + java.lang.System.getProperty("file.separator") + "jti.lck");
            channel = new RandomAccessFile(f, "rw").getChannel();
            // tryLock returns null rather than waiting when another process already holds the
            // lock.
            fileLock = channel.tryLock();
            if (fileLock == null)
            {
                channel.close();
                return false;
            }
        }
        catch (Exception)
        {
        }
        return true;
    }

    [LineNumberTable(new byte[] { 159, 171, 103, 106, 106, 154, 131 })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void unlock()
    {
        try
        {
            // fileLock is set only by a successful lock(), so calling unlock() without one does
            // nothing.
            if (fileLock != null)
            {
                fileLock.release();
                channel.close();
                f.delete();
            }
        }
        catch (IOException)
        {
        }
    }

    private static File f;

    private static FileChannel channel;

    private static FileLock fileLock;
}
