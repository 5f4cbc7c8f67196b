using System;
using ikvm.runtime;
using java.lang;

/// <summary>
/// Start of the charting program, in Module's shape: GraphApplet.main with w= and h= words.
/// With --applet as the first word it runs AppletPage, the example that plays the browser.
/// </summary>
internal class Charting
{
    [STAThread]
    public static int Main(string[] a)
    {
        int result = 0;
        try
        {
            Startup.enterMainThread();
            if (a.Length > 0 && a[0] == "--applet")
            {
                AppletPage.run(a);
            }
            else
            {
                GraphApplet.main(Startup.glob(a, 0));
            }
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
            Startup.exitMainThread();
        }
        return result;
    }
}
