/// <summary>
/// The shutdown hook that Main.main registers: when the program ends (System.exit included) it
/// writes the preferences out (the trial's "jti" limit lives there) and releases the lock file,
/// so the next start is not refused.
/// </summary>
internal sealed class TableRunnable : java.lang.Object, java.lang.Runnable
{
    public void run()
    {
        try
        {
            java.util.prefs.Preferences.userRoot().node("belvimex").flush();
        }
        catch (java.util.prefs.BackingStoreException)
        {
        }
        AppLock.unlock();
    }
}
