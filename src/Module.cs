/*
 * Process entry point that runs Main.main between the runtime's main-thread entry and exit,
 * returning 0 normally or 1 after an escaping exception goes to the thread group's
 * uncaught-exception handler.
 */
using System;
using ikvm.runtime;
using java.lang;

internal class Module
{
    [STAThread]
    public static int Main(string[] a)
    {
        int result = 0;
        try
        {
            Startup.enterMainThread();
            global::Main.main(Startup.glob(a, 0));
        }
        catch (System.Exception ex)
        {
            System.Exception ex2 = Util.mapException(ex);
            Thread thread = Thread.currentThread();
            thread.getThreadGroup().uncaughtException(thread, ex2);
            result = 1;
        }
        finally
        {
            // Runs whether or not main threw.
            Startup.exitMainThread();
        }
        return result;
    }
}
