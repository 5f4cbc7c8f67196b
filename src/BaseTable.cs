/*
 * Runs a semicolon-separated list of queries against a JDBCAdapter on a background thread and
 * reports progress to observers. The constructor stores its inputs and starts the thread at once.
 * run then executes each query in order, raising the count and notifying observers after each one.
 * process marks the whole job COMPLETE. Observers read the status, counters and progress through
 * the getters while the thread is still writing them.
 */
using Global;
[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.lang.Runnable" })]
[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
public sealed class BaseTable : java.util.Observable, java.lang.Runnable
{
    [global::IKVM.Attributes.LineNumberTable(new byte[] { 11, 103, 104 })]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void download()
    {
		new java.lang.Thread(this).start();
    }

    public const int DOWNLOADING = 0;

    public const int COMPLETE = 2;

    private string text;

    private JDBCAdapter dataBase;

    private bool proc;

    private bool comp;

    private bool flag;

    private int size;

    private int downloaded;

    private int status;

    [global::IKVM.Attributes.LineNumberTable(new byte[] { 36, 102, 104 })]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void stateChanged()
    {
        // setChanged must come first, because Observable.notifyObservers does nothing unless the
        // changed flag is set, and it clears the flag afterwards.
        setChanged();
        notifyObservers();
    }

    [global::IKVM.Attributes.LineNumberTable(new byte[] { 3, 104, 103, 108, 136 })]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void process()
    {
		// The guard limits completion to a single transition and notification, and it forces
		// downloaded up to size, so progress ends at 100 percent.
		if(status == DOWNLOADING) {
			status = COMPLETE;
		        downloaded = size;
			stateChanged();
		}
    }

    // Starts the background thread before returning; an observer added after construction hears
    // of the end through addObserver below, if the thread has finished by then.
    [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 72, 104, 103, 103, 103, 103, 103, 103, 103, 103, 104 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BaseTable(string queries, JDBCAdapter adapter, bool procValue, bool compValue, bool flagValue)
    {
        text = queries;
        dataBase = adapter;
        proc = procValue;
        comp = compValue;
        flag = flagValue;
        size = 0;
        downloaded = 0;
        status = DOWNLOADING;
        download();
    }

    public override void addObserver(java.util.Observer o)
    {
        base.addObserver(o);
        // The call notifies every registered observer again, not only o.
        if (status == COMPLETE)
        {
            stateChanged();
        }
    }

    public bool isProc()
    {
        return proc;
    }

    public bool isComp()
    {
        return comp;
    }

    public bool isFlag()
    {
        return flag;
    }

    public int getDownloaded()
    {
        return downloaded;
    }

    public float getProgress()
    {
        // Two queries done out of four gives 2 / 4 * 100 = 50. Before run sets size, both values
        // are 0 and the float division yields NaN.
        float done = downloaded;
        float total = size;
        return done / total * 100;
    }

    public int getStatus()
    {
        return status;
    }
    
    [global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		17, 103, 118, 104, 104, 103, 98, 100,
		105, 108, 110, 230, 60, 233, 71, 113,
		131
	})]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void run()
    {
		// An interrupt is swallowed here, process never runs, and status stays DOWNLOADING.
		try {
			java.lang.Thread.sleep(1L);
			// Java split drops trailing empty strings, so " a; b; " trims to "a; b;" and yields
			// two items, each trimmed again before it is run.
			var items = java.lang.String.instancehelper_split(java.lang.String.instancehelper_trim(text), ";");
			size = items.Length;
			// Text made only of separators, such as ";", splits to no items; size 1 keeps
			// getProgress from dividing by zero, and process then sets downloaded to 1.
			if(size == 0) size = 1;
			for(int i=0; i<items.Length; i++) {
				var t = java.lang.String.instancehelper_trim(items[i]);
				dataBase.callQuery(t);
				downloaded++;
				stateChanged();
			}
			process();
		}
        catch (java.lang.InterruptedException)
        {
        }
    }
}
