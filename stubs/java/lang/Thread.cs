// Stand-in for java.lang.Thread, ThreadGroup and Runtime: Java threads over .NET threads,
// the uncaught-exception report and shutdown hooks.
using System.Collections.Generic;

namespace java.lang
{
	public partial interface Runnable { void run(); }

	public partial class Thread : Object, Runnable
	{
		[global::System.ThreadStatic] private static Thread current;
		private static readonly List<Thread> started = new List<Thread>();
		private readonly Runnable target;
		private global::System.Threading.Thread thread;
		private string name;
		private bool daemon;
		private int priority = NORM_PRIORITY;
		private static readonly ThreadGroup mainGroup = new ThreadGroup("main");
		public const int MIN_PRIORITY = 1, NORM_PRIORITY = 5, MAX_PRIORITY = 10;

		public Thread() : this(null, null) { }
		public Thread(Runnable target) : this(target, null) { }
		public Thread(string name) : this(null, name) { }
		public Thread(Runnable target, string name) { this.target = target; this.name = name ?? "Thread-" + global::System.Threading.Interlocked.Increment(ref count); }
		private static int count = -1;

		public static Thread currentThread()
		{
			if (current == null) { current = new Thread(null, global::System.Threading.Thread.CurrentThread.Name ?? "main"); current.thread = global::System.Threading.Thread.CurrentThread; }
			return current;
		}

		public virtual void run() { target?.run(); }

		public virtual void start()
		{
			if (thread != null) throw new IllegalThreadStateException();
			thread = new global::System.Threading.Thread(() =>
			{
				current = this;
				try { run(); }
				catch (global::System.Exception e) { getThreadGroup().uncaughtException(this, ikvm.runtime.Util.mapException(e)); }
			});
			thread.IsBackground = daemon;
			thread.Name = name;
			lock (started) started.Add(this);
			thread.Start();
		}

		internal static void joinNonDaemonThreads()
		{
			while (true)
			{
				Thread t;
				lock (started) { t = started.Find(x => !x.daemon && x.thread.IsAlive && x.thread != global::System.Threading.Thread.CurrentThread); }
				if (t == null) return;
				t.thread.Join();
			}
		}

		public static void sleep(long millis)
		{
			if (millis < 0) throw new IllegalArgumentException("timeout value is negative");
			try { global::System.Threading.Thread.Sleep((int)global::System.Math.Min(millis, int.MaxValue)); }
			catch (global::System.Threading.ThreadInterruptedException) { throw new InterruptedException("sleep interrupted"); }
		}
		public static void yield() => global::System.Threading.Thread.Yield();
		public void join() { try { thread?.Join(); } catch (global::System.Threading.ThreadInterruptedException) { throw new InterruptedException(); } }
		/// <summary>
		/// Java's join(0) waits until the thread ends, but .NET Join(0) returns at once, so passing
		/// 0 here does not wait.
		/// </summary>
		public void join(long millis) { try { thread?.Join((int)millis); } catch (global::System.Threading.ThreadInterruptedException) { throw new InterruptedException(); } }
		public string getName() => name;
		public void setName(string n) { name = n; }
		public ThreadGroup getThreadGroup() => mainGroup;
		public override string toString() => "Thread[" + name + "," + priority + ",main]";
	}

	public partial class ThreadGroup : Object
	{
		private readonly string name;
		public ThreadGroup(string name) { this.name = name; }
		public string getName() => name;
		/// <summary>Prints the exception that ended a thread, as the JVM's default handler does.</summary>
		public virtual void uncaughtException(Thread t, global::System.Exception e)
		{
			if (e is ThreadDeath) return;
			System.err.print("Exception in thread \"" + t.getName() + "\" ");
			if (e is Throwable th) th.printStackTrace(System.err);
			else System.err.println(e.ToString());
		}
	}

	public partial class Runtime : Object
	{
		private static readonly Runtime runtime = new Runtime();
		private readonly List<Thread> hooks = new List<Thread>();
		private bool ranHooks;
		private Runtime() { global::System.AppDomain.CurrentDomain.ProcessExit += (s, e) => runShutdownHooks(); }
		public static Runtime getRuntime() => runtime;
		public void addShutdownHook(Thread hook) { lock (hooks) hooks.Add(hook); }
		internal void runShutdownHooks()
		{
			List<Thread> run;
			lock (hooks) { if (ranHooks) return; ranHooks = true; run = new List<Thread>(hooks); }
			// Hooks run one after another on the calling thread through run(). Java instead starts
			// every hook as its own thread and lets them run concurrently.
			foreach (var h in run) { try { h.run(); } catch (global::System.Exception e) { System.err.println(e.ToString()); } }
		}
	}
}
