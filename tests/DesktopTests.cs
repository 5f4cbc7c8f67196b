// The desktop program's jobs, from its start as the README runs it: Module.Main ->
// Main.main with the MariaDB server of .ci/mariadb on 127.0.0.1 (MARIADB_PORT, MARIADB_USER,
// MARIADB_PASSWORD; defaults 3306, belvimex, belvimex) and the quote-service stand-in reached as
// the HTTP proxy. Exits and the lock are checked on the program run as its own process; the main
// window's jobs run in this process, one start for all of them, driven through Main's own fields
// (the dialogs are answered on standard input, as a person would answer them).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MySqlConnector;
using Xunit;

namespace DesktopTests
{
    /// <summary>Where the program, its database and the quote stand-in are.</summary>
    internal static class Setup
    {
        internal static readonly string Port = Environment.GetEnvironmentVariable("MARIADB_PORT") ?? "3306";
        internal static readonly string User = Environment.GetEnvironmentVariable("MARIADB_USER") ?? "belvimex";
        internal static readonly string Password = Environment.GetEnvironmentVariable("MARIADB_PASSWORD") ?? "belvimex";

        internal static string Program => Path.Combine(AppContext.BaseDirectory, "MarketData.dll");

        internal static string NewHome()
        {
            string home = Path.Combine(Path.GetTempPath(), "desk-" + Guid.NewGuid().ToString("N").Substring(0, 10));
            Directory.CreateDirectory(home);
            return home;
        }

        internal static string NewDatabase() => "desk_" + Guid.NewGuid().ToString("N").Substring(0, 10);

        internal static string SettingsFile(string home) => Path.Combine(home, ".belvimex", "jfb.prp");

        /// <summary>A settings file as a person leaves it by hand (no HexDate: the program never wrote it).</summary>
        internal static void WriteSettings(string home, params string[] lines)
        {
            Directory.CreateDirectory(Path.Combine(home, ".belvimex"));
            File.WriteAllLines(SettingsFile(home), lines);
        }

        internal static Dictionary<string, string> ReadSettings(string home)
        {
            var p = new java.util.Properties();
            var input = new java.io.FileInputStream(SettingsFile(home));
            p.load(input);
            input.close();
            var d = new Dictionary<string, string>();
            for (var keys = p.keys(); keys.hasMoreElements();) { string k = (string)keys.nextElement(); d[k] = p.getProperty(k); }
            return d;
        }

        internal static MySqlConnection Connect(string database = "mysql")
        {
            var c = new MySqlConnection($"Server=127.0.0.1;Port={Port};User ID={User};Password={Password};Database={database};AllowUserVariables=true");
            c.Open();
            return c;
        }

        internal static object Scalar(string database, string sql)
        {
            using var c = Connect(database);
            using var cmd = new MySqlCommand(sql, c);
            return cmd.ExecuteScalar();
        }

        internal static bool WaitFor(Func<bool> done, int seconds = 60)
        {
            var sw = Stopwatch.StartNew();
            while (sw.Elapsed.TotalSeconds < seconds)
            {
                if (done()) return true;
                Thread.Sleep(100);
            }
            return done();
        }
    }

    /// <summary>The program run as its own process, as the README starts it; its dialogs read the lines given.</summary>
    internal sealed class Run : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        internal Run(string home, string options = "")
        {
            var info = new ProcessStartInfo("dotnet", "\"" + Setup.Program + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = home,
            };
            info.Environment["HOME"] = home;
            info.Environment["JAVA_TOOL_OPTIONS"] = ("-Duser.home=" + home + " " + options).Trim();
            process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        internal string Output { get { lock (output) return output.ToString(); } }

        internal bool WaitForOutput(string text, int seconds = 60) => Setup.WaitFor(() => Output.Contains(text), seconds);

        internal void Answer(string line)
        {
            process.StandardInput.WriteLine(line);
            process.StandardInput.Flush();
        }

        internal int End(int seconds = 60)
        {
            try { process.StandardInput.Close(); } catch (IOException) { }
            if (!process.WaitForExit(seconds * 1000)) { process.Kill(true); throw new TimeoutException("the program did not end:\n" + Output); }
            process.WaitForExit();
            return process.ExitCode;
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill(true);
            process.Dispose();
        }
    }

    public class DesktopStartTests
    {
        [Fact]
        public void SecondStartIsRefusedWhileOneRuns()
        {
            string home = Setup.NewHome();
            using var first = new Run(home);
            Assert.True(first.WaitForOutput("Continue"), first.Output);
            using var second = new Run(home);
            Assert.True(second.WaitForOutput("Already running!"), second.Output);
            Assert.Equal(1, second.End());
            first.Answer("Exit");
            Assert.Equal(0, first.End());
        }

        [Fact]
        public void ContinueWithABlankFieldShowsTheNoticeAndExitEnds()
        {
            string home = Setup.NewHome();
            // The server field left blank.
            Setup.WriteSettings(home, "IPaddress=");
            using var run = new Run(home);
            Assert.True(run.WaitForOutput("Continue"), run.Output);
            run.Answer("Continue");
            Assert.True(run.WaitForOutput("Please insert or select from 1 to 30 symbols"), run.Output);
            run.Answer("OK");
            // Back at the start-up dialog: its choices are printed a second time.
            Assert.True(Setup.WaitFor(() => run.Output.Split("3) Register").Length == 3), run.Output);
            run.Answer("Exit");
            Assert.Equal(0, run.End());
            Assert.Equal("IPaddress=", File.ReadAllText(Setup.SettingsFile(home)).Trim());
        }

        [Fact]
        public void ClosingTheStartUpDialogEndsTheProgram()
        {
            string home = Setup.NewHome();
            using var run = new Run(home);
            Assert.True(run.WaitForOutput("Continue"), run.Output);
            Assert.Equal(0, run.End());
        }

        [Fact]
        public void AFailedConnectionShowsTheErrorAndEnds()
        {
            string home = Setup.NewHome();
            // A port where no server listens.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Setup.WriteSettings(home, "IPaddress=127.0.0.1", "Port=" + port, "DataBase=" + Setup.NewDatabase(), "UserName=" + Setup.User, "List=IBM", "Index=International Business Machines");
            using var run = new Run(home);
            Assert.True(run.WaitForOutput("Continue"), run.Output);
            run.Answer("Continue");
            Assert.True(run.WaitForOutput("Cannot connect to this database."), run.Output);
            Assert.True(run.WaitForOutput("[Warning]"), run.Output);
            Assert.Equal(0, run.End());
            // Nothing was saved: the settings are as they were written.
            Assert.DoesNotContain("HexDate", File.ReadAllText(Setup.SettingsFile(home)));
        }

        // The display takes the person's part in the start-up dialog: list, type, click, picture.
        [Fact]
        public void ThePersonsLinesWorkTheStartUpDialog()
        {
            string home = Setup.NewHome();
            using var run = new Run(home);
            Assert.True(run.WaitForOutput("3) Register"), run.Output);
            run.Answer("list");
            Assert.True(run.WaitForOutput(">|\""), run.Output);
            int Number(string pattern) => int.Parse(System.Text.RegularExpressions.Regex.Match(run.Output, @"(\d+) " + pattern).Groups[1].Value);
            run.Answer("type " + (Number("JLabel \"Code:\"") + 1) + " aapl");
            run.Answer("type " + (Number("JLabel \"Name:\"") + 1) + " Apple Inc.");
            run.Answer("click " + Number("JButton \"Add\""));
            run.Answer("click " + Number("JTree") + " Selected symbols double");
            run.Answer("click 999");
            run.Answer("picture dialog.png");
            run.Answer("list");
            Assert.True(run.WaitForOutput("picture dialog.png"), run.Output);
            Assert.True(run.WaitForOutput("AAPL Apple Inc."), run.Output);
            Assert.Contains("no component 999", run.Output);
            Assert.True(new FileInfo(Path.Combine(home, "dialog.png")).Length > 0);
            run.Answer("Exit");
            Assert.Equal(0, run.End());
        }

        [Fact]
        public void RegisteringWithAKeyFileIsRefused()
        {
            string home = Setup.NewHome();
            Setup.WriteSettings(home, "RegisteredTo=Ann Tester", "Location=ann@example.org");
            // 256 bytes, the size of a signature, but no signature of the maker.
            string key = Path.Combine(home, "licence.key");
            File.WriteAllBytes(key, Enumerable.Range(0, 256).Select(i => (byte)i).ToArray());
            using var run = new Run(home);
            Assert.True(run.WaitForOutput("[Ann Tester]"), run.Output);
            run.Answer("Register");
            Assert.True(run.WaitForOutput("(*.key)"), run.Output);
            run.Answer(key);
            // The start-up dialog opens again with the name and location cleared.
            Assert.True(Setup.WaitFor(() => run.Output.Split("3) Register").Length == 3), run.Output);
            string again = run.Output.Substring(run.Output.IndexOf("3) Register", StringComparison.Ordinal) + 1);
            Assert.DoesNotContain("[Ann Tester]", again);
            run.Answer("Exit");
            Assert.Equal(0, run.End());
            Assert.False(File.Exists(Path.Combine(home, ".belvimex", "jti.key")));
        }

        private sealed class Heard : java.lang.Object, java.util.Observer
        {
            internal int Count;
            public void update(java.util.Observable o, object arg) => Count++;
        }

        [Fact]
        public void AJobThatEndsBeforeItIsObservedStillReportsItsEnd()
        {
            // A symbol already up to date (nothing to fetch) and a backup of no symbols end at once;
            // Main adds itself as the observer only after the constructor has started the thread.
            var download = new belvimex.exe.Download(null, null, 0, "x", 0, 0L);
            string home = Setup.NewHome();
            var backup = new jcontroller.application.Datafile(null, new string[0][], home + "/", Path.Combine(home, "b", "x.zip"));
            Assert.True(Setup.WaitFor(() => download.getStatus() == belvimex.exe.Download.COMPLETE && backup.getStatus() == jcontroller.application.Datafile.COMPLETE));
            Heard heardDownload = new Heard(), heardBackup = new Heard();
            download.addObserver(heardDownload);
            backup.addObserver(heardBackup);
            Assert.Equal(1, heardDownload.Count);
            Assert.Equal(1, heardBackup.Count);
        }
    }
}

namespace DesktopTests
{
    /// <summary>
    /// Standard input of this process while the program runs in it: each line that a dialog reads
    /// comes from the next step, which may first act on the dialog that is showing (as a person
    /// types into its fields before choosing).
    /// </summary>
    internal sealed class Answers : TextReader
    {
        private readonly Queue<Func<string>> steps = new Queue<Func<string>>();
        internal readonly List<string> Asked = new List<string>();

        internal void Then(string line) => Then(() => line);

        internal void Then(Func<string> step) { lock (steps) steps.Enqueue(step); }

        public override string ReadLine()
        {
            Func<string> step;
            lock (steps) step = steps.Count > 0 ? steps.Dequeue() : null;
            string line = step?.Invoke();
            lock (Asked) Asked.Add(line);
            return line;
        }

        /// <summary>The window in front: the dialog that is reading its answer.</summary>
        internal static java.awt.Window Front()
        {
            var display = typeof(java.awt.Window).Assembly.GetType("java.awt.Display");
            var showing = (System.Collections.IList)display.GetField("showing", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            lock (showing) return showing.Count > 0 ? (java.awt.Window)showing[showing.Count - 1] : null;
        }
    }

    /// <summary>
    /// One start of the program in this process, as far as the main window: a fresh home and a
    /// fresh database, the start-up dialog filled in (server, port, database, user, password with
    /// "Keep password", two symbols added to the selection) and continued.
    /// </summary>
    public sealed class Session : IDisposable
    {
        internal readonly string Home = Setup.NewHome();
        internal readonly string Database = Setup.NewDatabase();
        internal readonly Answers Answers = new Answers();
        internal Main Main;
        internal Process QuoteServer;
        internal int QuotePort;

        public Session()
        {
            java.lang.System.setProperty("user.home", Home);
            QuotePort = StartQuoteServer();
            java.lang.System.setProperty("http.proxyHost", "127.0.0.1");
            java.lang.System.setProperty("http.proxyPort", QuotePort.ToString());
            Console.SetIn(Answers);
            Answers.Then(() =>
            {
                var dialog = (javax.swing.JDialog)Answers.Front();
                var pane = (javax.swing.JOptionPane)dialog.getContentPane().getComponent(0);
                Main = (Main)FindButton((java.awt.Container)pane.getMessage(), "Add").getActionListeners()[0];
                Main.serverField.setText("127.0.0.1");
                Main.portField.setText(Setup.Port);
                Main.driverField.setText(Database);
                Main.userNameField.setText(Setup.User);
                Main.passwordField.setText(Setup.Password);
                Main.passCheck.setSelected(true);
                Main.codeList.setText("MSFT");
                Main.textList.setText("Microsoft Corporation");
                Main.adt.doClick();
                Main.codeList.setText("IBM");
                Main.textList.setText("International Business Machines");
                Main.adt.doClick();
                return "Continue";
            });
            // The program's own thread: a background one, so that no display loop takes over this
            // process's standard input once main returns.
            Exception failed = null;
            var start = new Thread(() => { try { global::Main.main(new string[0]); } catch (Exception e) { failed = e; } }) { IsBackground = true };
            start.Start();
            if (!start.Join(120000)) throw new TimeoutException("the main window did not open");
            if (failed != null) throw new InvalidOperationException("the start failed", failed);
        }

        private static javax.swing.JButton FindButton(java.awt.Container c, string text)
        {
            foreach (java.awt.Component k in c.getComponents())
            {
                if (k is javax.swing.JButton b && b.getText() == text) return b;
                if (k is java.awt.Container kc) { var f = FindButton(kc, text); if (f != null) return f; }
            }
            return null;
        }

        /// <summary>The quote-service stand-in (stubs/QuoteServer) on a free port of 127.0.0.1, as the README starts it.</summary>
        private int StartQuoteServer()
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "QuoteServer", "QuoteServer.csproj"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            var info = new ProcessStartInfo("dotnet", "run --project \"" + Path.Combine(root, "stubs", "QuoteServer") + "\" -- 0")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            QuoteServer = Process.Start(info);
            QuoteServer.ErrorDataReceived += (o, e) => { };
            QuoteServer.BeginErrorReadLine();
            // Its first line names the port: "Quote server on 127.0.0.1:<port> ...".
            string line;
            while ((line = QuoteServer.StandardOutput.ReadLine()) != null && !line.StartsWith("Quote server on 127.0.0.1:")) { }
            if (line == null) throw new InvalidOperationException("the quote server did not start");
            string rest = line.Substring("Quote server on 127.0.0.1:".Length);
            return int.Parse(rest.Substring(0, rest.IndexOf(' ')));
        }

        internal void StopQuoteServer()
        {
            if (QuoteServer != null && !QuoteServer.HasExited) QuoteServer.Kill(true);
        }

        /// <summary>A button of the main window, pressed; then waits until the job has given the controls back.</summary>
        internal void Press(int index, Func<bool> done = null, int seconds = 120)
        {
            Main.button[index].doClick();
            Assert.True(Setup.WaitFor(() => Main.progressDownload.getValue() == 100 && Main.button[index].isEnabled() && (done == null || done()), seconds), "button " + index + " did not finish: bar " + Main.progressDownload.getValue() + ", enabled " + Main.button[index].isEnabled() + ", " + Main.dataBase.@out.getText() + Locks());
            Settle();
        }

        /// <summary>
        /// The job's last report (after the bar's 100: the table's widths, the divider) has been
        /// handled, so that the next job does not run beside it.
        /// </summary>
        /// <summary>For a job that does not end: which of the locks it may wait for is held.</summary>
        private string Locks()
        {
            object tree = Main.frame.getTreeLock();
            bool t = Monitor.TryEnter(tree, 100); if (t) Monitor.Exit(tree);
            bool d = Monitor.TryEnter(Main.dataBase, 100); if (d) Monitor.Exit(Main.dataBase);
            bool b = Monitor.TryEnter(Main.progressDownload, 100); if (b) Monitor.Exit(Main.progressDownload);
            return " tree lock free " + t + ", database free " + d + ", bar free " + b;
        }

        internal void Settle()
        {
            Assert.True(Setup.WaitFor(() => Main.progressDownload.getValue() == 100 && Main.button[0].isEnabled()), "a job did not finish");
            Thread.Sleep(300);
        }

        /// <summary>
        /// The downloads that history and intraday start, each one finished. (The bar can reach 100
        /// before: a history download counts its rows from half its size up to one and a half.)
        /// </summary>
        internal bool DownloadsEnded() => Main.selectedDownload.All(d => d.getStatus() == belvimex.exe.Download.COMPLETE);

        public void Dispose()
        {
            StopQuoteServer();
        }
    }

    [CollectionDefinition("desktop session", DisableParallelization = true)]
    public class SessionCollection : ICollectionFixture<Session> { }
}

namespace DesktopTests
{
    /// <summary>Runs the tests of a class in the order of their names (the main window's jobs build on each other).</summary>
    public class ByName : Xunit.Sdk.ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : Xunit.Abstractions.ITestCase =>
            testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
    }

    [Collection("desktop session")]
    [TestCaseOrderer("DesktopTests.ByName", "Tests")]
    public class MainWindowTests
    {
        private readonly Session s;
        private Main m => s.Main;

        public MainWindowTests(Session session) { s = session; }

        private int Count(string table) => Convert.ToInt32(Setup.Scalar(s.Database, "select count(*) from `" + table + "`"));

        private static double Number(object cell) => double.Parse(java.lang.String.valueOf(cell), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The result table's column headers, as it shows them.</summary>
        private List<string> Headers()
        {
            var h = new List<string>();
            var columns = m.tableView.getColumnModel();
            for (int i = 0; i < columns.getColumnCount(); i++) h.Add(java.lang.String.valueOf(columns.getColumn(i).getHeaderValue()));
            return h;
        }

        private void Select(javax.swing.JTree tree, params object[] names)
        {
            var model = (javax.swing.tree.DefaultTreeModel)tree.getModel();
            var node = (javax.swing.tree.TreeNode)model.getRoot();
            var path = new List<object> { node };
            for (int i = 1; i < names.Length; i++)
            {
                javax.swing.tree.TreeNode next = null;
                for (int k = 0; k < node.getChildCount() && next == null; k++)
                    if (java.lang.Object.instancehelper_toString(node.getChildAt(k)) == (string)names[i]) next = node.getChildAt(k);
                Assert.NotNull(next);
                path.Add(next);
                node = next;
            }
            tree.setSelectionPath(new javax.swing.tree.TreePath(path.ToArray()));
        }

        private static void Release(java.awt.Component c, int x, int y, int clicks, bool popup = false)
        {
            var e = new java.awt.@event.MouseEvent(c, java.awt.@event.MouseEvent.MOUSE_RELEASED, 0L, 0, x, y, clicks, popup);
            foreach (var l in c.getMouseListeners()) l.mouseReleased(e);
        }

        // Connected, settings saved (password encrypted), trial passed, main window open.
        [Fact]
        public void J01_ContinueConnectsSavesTheSettingsAndOpensTheMainWindow()
        {
            Assert.True(m.frame.isVisible());
            var settings = Setup.ReadSettings(s.Home);
            Assert.Equal("127.0.0.1", settings["IPaddress"]);
            Assert.Equal(s.Database, settings["DataBase"]);
            Assert.Equal("IBM,MSFT", settings["List"]);
            Assert.Equal("true", settings["Flag"]);
            Assert.NotEqual("", settings["PassWord"]);
            Assert.DoesNotContain(Setup.Password, settings["PassWord"]);
            Assert.Equal(20, settings["HexDate"].Length);
            Assert.Equal(new[] { "USER()", "DATABASE()", "VERSION()", "NOW()" }, Headers());
            Assert.Equal(s.Database, java.lang.String.valueOf(m.dataBase.getValueAt(0, 1)));
            Assert.Equal(0, Count("IBM"));
            Assert.Equal(1L, Convert.ToInt64(Setup.Scalar(s.Database, "select count(*) from information_schema.routines where routine_schema='" + s.Database + "' and routine_name='func_ema'")));
        }

        // Closing the main window ends the program and releases the lock. Run as its
        // own process in a home that holds the settings this start saved (another database named).
        [Fact]
        public void J01b_ClosingTheMainWindowEndsAndReleasesTheLock()
        {
            string home = Setup.NewHome();
            Directory.CreateDirectory(Path.Combine(home, ".belvimex"));
            string other = Setup.NewDatabase();
            File.WriteAllLines(Setup.SettingsFile(home), File.ReadAllLines(Setup.SettingsFile(s.Home)).Select(l => l.StartsWith("DataBase=") ? "DataBase=" + other : l));
            using (var run = new Run(home))
            {
                Assert.True(run.WaitForOutput("Continue"), run.Output);
                run.Answer("Continue");
                Assert.True(run.WaitForOutput("is showing"), run.Output);
                run.Answer("close");
                Assert.Equal(0, run.End());
            }
            using (var again = new Run(home))
            {
                Assert.True(again.WaitForOutput("Continue"), again.Output);
                again.Answer("Exit");
                Assert.Equal(0, again.End());
                Assert.DoesNotContain("Already running!", again.Output);
            }
        }

        // When the limit kept in the "jti" preference has passed, an unregistered
        // copy shows the evaluation notice instead of the main window; Exit ends the program.
        [Fact]
        public void J01c_AnEndedTrialShowsTheEvaluationNotice()
        {
            string home = Setup.NewHome();
            Directory.CreateDirectory(Path.Combine(home, ".belvimex"));
            File.WriteAllLines(Setup.SettingsFile(home), File.ReadAllLines(Setup.SettingsFile(s.Home)).Select(l => l.StartsWith("DataBase=") ? "DataBase=" + Setup.NewDatabase() : l));
            string node = Path.Combine(home, ".java", ".userPrefs", "belvimex");
            Directory.CreateDirectory(node);
            File.WriteAllText(Path.Combine(node, "prefs.xml"), "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\"?>\n<!DOCTYPE map SYSTEM \"http://java.sun.com/dtd/preferences.dtd\">\n<map MAP_XML_VERSION=\"1.0\">\n  <entry key=\"jti\" value=\"1000\"/>\n</map>\n");
            using var run = new Run(home);
            Assert.True(run.WaitForOutput("Continue"), run.Output);
            run.Answer("Continue");
            Assert.True(run.WaitForOutput("evaluation period of this copy has ended"), run.Output);
            run.Answer("Exit");
            Assert.Equal(0, run.End());
            Assert.DoesNotContain("is showing", run.Output);
        }

        // Daily history into each table and cache file, then only newer days.
        [Fact]
        public void J02_HistoryFillsEachTableAndItsCacheFileOnce()
        {
            // setField, run when the last download has ended, writes the latest rows' query.
            m.queryTextArea.setText("");
            s.Press(11, () => s.DownloadsEnded() && m.queryTextArea.getText().Length > 0);
            Assert.True(m.num > 0);
            int ibm = Count("IBM"), msft = Count("MSFT");
            Assert.True(ibm > 20 && msft > 20, ibm + " " + msft + " " + m.dataBase.@out.getText());
            string cache = Path.Combine(s.Home, ".belvimex", "127.0.0.1", s.Database);
            Assert.Equal(ibm, File.ReadAllLines(Path.Combine(cache, "IBM")).Length);
            // setField: the date fields span the stored days, the index box lists the symbols.
            Assert.Equal(Convert.ToDateTime(Setup.Scalar(s.Database, "select min(date) from `IBM`")).ToString("yyyy-MM-dd"), m.firstField.getText());
            Assert.Equal(3, m.indexBox.getItemCount());
            m.queryTextArea.setText("");
            s.Press(11, () => s.DownloadsEnded() && m.queryTextArea.getText().Length > 0);
            Assert.Equal(ibm, Count("IBM"));
            Assert.Equal(ibm, File.ReadAllLines(Path.Combine(cache, "IBM")).Length);
        }

        // Quotes of the chosen symbols, the indices, currencies and commodities.
        [Fact]
        public void J03_QuotesAreStoredAndShown()
        {
            s.Press(1);
            Assert.Equal(2, m.dataBase.getRowCount());
            Assert.Equal("S", Headers()[0]);
            Assert.Equal(2L, Convert.ToInt64(Setup.Scalar(s.Database, "select count(*) from `~ts` where s in ('IBM','MSFT') and l1 > 0")));
            s.Press(6);
            Assert.Equal(3, m.dataBase.getRowCount());
            s.Press(8);
            Assert.Equal(2, m.dataBase.getRowCount());
            Assert.Contains("=X", java.lang.String.valueOf(m.dataBase.getValueAt(0, 0)));
            s.Press(7);
            Assert.Equal(2, m.dataBase.getRowCount());
        }

        // Intraday points into `~ti`, shown one column per symbol.
        [Fact]
        public void J04_IntradayIsStoredAndShownPivoted()
        {
            s.Press(10, s.DownloadsEnded);
            Assert.True(Setup.WaitFor(() => Headers().Contains("IBM") && Headers().Contains("MSFT")), string.Join(",", Headers()));
            Assert.Equal(80, Count("~ti"));
            Assert.Equal(40, m.dataBase.getRowCount());
        }

        // The typed query, clearing the area, an empty query.
        [Fact]
        public void J05_TypedQueryClearAndEmpty()
        {
            m.queryTextArea.setText("select date, close\nfrom `IBM` order by date limit 3");
            s.Press(2);
            Assert.Equal(new[] { "DATE", "CLOSE" }, Headers());
            Assert.Equal(3, m.dataBase.getRowCount());
            s.Press(0);
            Assert.Equal("", m.queryTextArea.getText());
            m.progressDownload.setValue(0);
            s.Press(2);
            Assert.Equal(3, m.dataBase.getRowCount());
        }

        // All chosen symbols over the chosen dates, daily and weekly.
        [Fact]
        public void J06_CompareDailyAndWeekly()
        {
            m.daily.setSelected(true);
            s.Press(9);
            Assert.Equal(new[] { "DATE", "IBM", "%", "MSFT", "%" }, Headers());
            int days = m.dataBase.getRowCount();
            Assert.Equal(Count("IBM"), days);
            m.weekly.setSelected(true);
            s.Press(9);
            int weeks = m.dataBase.getRowCount();
            Assert.InRange(weeks, days / 5, days / 5 + 2);
            m.daily.setSelected(true);
        }

        // Two symbols from the index box with their chart; the charts box.
        [Fact]
        public void J07_CompareTwoWithItsChartAndTheChartsBox()
        {
            m.checkBox.setSelected(true);
            m.indexBox.setSelectedIndex(1);
            s.Settle();
            m.indexBox.setSelectedIndex(2);
            Assert.True(Setup.WaitFor(() => Headers().Count == 9 && Headers()[1] == "MSFT" && m.graphApplet1.getComponentCount() == 1), string.Join(",", Headers()));
            s.Settle();
            Assert.Equal("MSFT", Headers()[1]);
            Assert.Equal("IBM", Headers()[5]);
            // Unticked, the table takes the whole split; ticked again, the charts get their half back.
            int shown = m.tablePanel.getDividerLocation();
            m.checkBox.setSelected(false);
            int hidden = m.tablePanel.getDividerLocation();
            Assert.True(hidden > shown, shown + " " + hidden);
            m.checkBox.setSelected(true);
            Assert.Equal(shown, m.tablePanel.getDividerLocation());
            Assert.Equal(1, m.graphApplet2.getComponentCount());
            // A released divider fits each chart to its panel, at the panel's own corner.
            Release(m.appletDivider, 1, 1, 1);
            Assert.Equal(new java.awt.Rectangle(0, 0, m.graphApplet2.getWidth(), m.graphApplet2.getHeight()), m.graphApplet2.getComponent(0).getBounds());
            // The chart's popup exports it as graph.png, into a BelviMex folder made if missing.
            var chart = m.graphApplet1.getComponent(0);
            var mouse = chart.getMouseListeners().OfType<MouseApplet>().Single();
            Release(chart, 5, 5, 1, true);
            var popup = (java.awt.PopupMenu)typeof(MouseApplet).GetField("popup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(mouse);
            var export = popup.getItem(0);
            string folder = Path.Combine(s.Home, "BelviMex");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            export.dispatchEvent(new java.awt.@event.ActionEvent(export, java.awt.@event.ActionEvent.ACTION_PERFORMED, export.getActionCommand()));
            Assert.True(File.Exists(Path.Combine(folder, "graph.png")));
        }

        // The database tree, the columns of a table, the analysis with func_ema, intraday.
        [Fact]
        public void J08_DatabaseTree()
        {
            Select(m.tree, s.Database);
            Assert.Equal(2, m.treeModel.getChildCount(m.treeNode));
            m.avg.setSelected(true);
            m.spinnerPanel.setValue(java.lang.Integer.valueOf(5));
            var charts = new[] { m.graphApplet1.getComponent(0), m.graphApplet2.getComponent(0) };
            Select(m.tree, s.Database, "IBM");
            Assert.True(Setup.WaitFor(() => Headers().Count == 5 && Headers()[3] == "SMA5" && m.rows == m.dataBase.getRows()), string.Join(",", Headers()));
            Thread.Sleep(500);
            // The 5-day EMA at row 6 follows from the SMA at row 5 (func_ema).
            double sma5 = Number(m.dataBase.getValueAt(4, 3));
            double ema6 = Number(m.dataBase.getValueAt(5, 4));
            double close6 = Number(m.dataBase.getValueAt(5, 2));
            Assert.Equal(sma5 + (close6 - sma5) / 3, ema6, 1);
            // Its chart: both panels get a new one (the second once the first is drawn).
            Assert.True(Setup.WaitFor(() => m.graphApplet2.getComponentCount() == 1 && m.graphApplet2.getComponent(0) != charts[1]));
            Assert.NotSame(charts[0], m.graphApplet1.getComponent(0));
            Thread.Sleep(1000);
            m.day.setSelected(true);
            Select(m.tree, s.Database, "MSFT");
            Assert.True(Setup.WaitFor(() => Headers().Count == 5 && Headers()[4] == "PRICE" && m.rows == m.dataBase.getRows()), string.Join(",", Headers()));
            Thread.Sleep(500);
            m.avg.setSelected(true);
            // A table that holds no prices shows its columns.
            m.queryTextArea.setText("create table notes (id int, text char(20))");
            s.Press(2);
            Select(m.tree, s.Database);
            Select(m.tree, s.Database, "notes");
            Assert.True(Setup.WaitFor(() => Headers().Count > 0 && Headers()[0] == "FIELD" && m.dataBase.getRowCount() == 2), string.Join(",", Headers()));
            s.Settle();
        }

        // The symbol tree.
        [Fact]
        public void J09_SymbolTree()
        {
            var myNode = (javax.swing.tree.TreeNode)m.myNode;
            m.codeList.setText("aapl");
            m.textList.setText("Apple Inc.");
            m.adt.doClick();
            Assert.Equal(3, myNode.getChildCount());
            Assert.Equal("AAPL Apple Inc.", java.lang.Object.instancehelper_toString(myNode.getChildAt(0)));
            m.ads.doClick();
            Assert.Equal(2, myNode.getChildCount());
            m.codeList.setText("");
            m.textList.setText("stoxx");
            m.adr.doClick();
            Assert.True(m.numTrees > 1);
            m.lastList.doClick();
            Assert.Equal(m.numTrees - 1, m.currentTree);
            m.previousList.doClick();
            Assert.Equal(m.numTrees - 2, m.currentTree);
            m.firstList.doClick();
            Assert.Equal(0, m.currentTree);
            m.nextList.doClick();
            Assert.Equal(1, m.currentTree);
            // A double click on the found leaf adds it to the selection, once.
            var path = m.jtree.getSelectionPath();
            string leaf = java.lang.Object.instancehelper_toString(path.getLastPathComponent());
            var bounds = m.jtree.getPathBounds(path);
            var press = new java.awt.@event.MouseEvent(m.jtree, java.awt.@event.MouseEvent.MOUSE_PRESSED, 0L, 0, bounds.x + 2, bounds.y + 2, 2, false);
            foreach (var l in m.jtree.getMouseListeners()) l.mousePressed(press);
            Assert.Equal(3, myNode.getChildCount());
            Assert.Equal(leaf.Substring(0, leaf.IndexOf(' ')), java.lang.Object.instancehelper_toString(myNode.getChildAt(0)).Split(' ')[0]);
            foreach (var l in m.jtree.getMouseListeners()) l.mousePressed(press);
            Assert.Equal(3, myNode.getChildCount());
        }

        // Sort by a header click, ascending, and descending on a double click.
        [Fact]
        public void J10_SortByHeaderClick()
        {
            m.queryTextArea.setText("select date, close from `IBM` order by date limit 10");
            s.Press(2);
            int x = m.tableView.getColumnModel().getColumn(0).getWidth() + 2;
            var click = new java.awt.@event.MouseEvent(m.tableHeader, java.awt.@event.MouseEvent.MOUSE_CLICKED, 0L, 0, x, 2, 1, false);
            foreach (var l in m.tableHeader.getMouseListeners()) l.mouseClicked(click);
            var ascending = Enumerable.Range(0, 10).Select(r => Number(m.tableView.getValueAt(r, 1))).ToList();
            Assert.Equal(ascending.OrderBy(v => v), ascending);
            var twice = new java.awt.@event.MouseEvent(m.tableHeader, java.awt.@event.MouseEvent.MOUSE_CLICKED, 0L, 0, x, 2, 2, false);
            foreach (var l in m.tableHeader.getMouseListeners()) l.mouseClicked(twice);
            var descending = Enumerable.Range(0, 10).Select(r => Number(m.tableView.getValueAt(r, 1))).ToList();
            Assert.Equal(ascending.OrderByDescending(v => v), descending);
        }

        // The calendar.
        [Fact]
        public void J11_Calendar()
        {
            string month = m.label.getText();
            string last = m.lastField.getText();
            m.btn1.doClick();
            Assert.NotEqual(month, m.label.getText());
            m.btn2.doClick();
            Assert.Equal(month, m.label.getText());
            // The first of the month shown: earlier than the last date, so it becomes the first date.
            int row = 0, col = 0;
            for (; col < 7; col++) if ("01".Equals(m.dtm.getValueAt(0, col))) break;
            m.table.changeSelection(row, col, false, false);
            Release(m.table, 1, 1, 1);
            var cal = m.cal;
            string day = cal.get(java.util.Calendar.YEAR) + "-" + (cal.get(java.util.Calendar.MONTH) + 1).ToString("00") + "-01";
            // A first click on a day: after the last date it becomes the last date, else the first.
            Assert.Equal(day, string.CompareOrdinal(last, day) < 0 ? m.lastField.getText() : m.firstField.getText());
        }

        // The result table's popup and the query area's popup.
        [Fact]
        public void J12_Popups()
        {
            m.queryTextArea.setText("select date, open, close from `MSFT` order by date limit 4");
            s.Press(2);
            m.popupMenu.show(m.tableView, 1, 1);
            m.tableView.setRowSelectionInterval(0, 0);
            m.deleteItemRow.doClick();
            Assert.Equal(3, m.dataBase.getRowCount());
            m.tableView.setColumnSelectionAllowed(true);
            m.tableView.setColumnSelectionInterval(1, 1);
            m.deleteItemCol.doClick();
            Assert.Equal(2, m.tableView.getColumnCount());
            m.saveTable.doClick();
            string xls = Path.Combine(s.Home, "BelviMex", "table.xls");
            Assert.Contains("<Workbook", File.ReadAllText(xls));
            Assert.Contains("ss:ExpandedRowCount=\"4\"", File.ReadAllText(xls));
            int height = m.tableView.getRowHeight();
            m.increaseRows.doClick();
            Assert.Equal(height + 1, m.tableView.getRowHeight());
            m.decreaseRows.doClick();
            Assert.Equal(height, m.tableView.getRowHeight());
            m.popupArea.show(m.queryTextArea, 1, 1);
            float size = m.queryTextArea.getFont().getSize2D();
            m.maxFont.doClick();
            Assert.Equal(size + 1, m.queryTextArea.getFont().getSize2D());
            m.minFont.doClick();
            Assert.Equal(size, m.queryTextArea.getFont().getSize2D());
        }

        // Backup, then restore into an emptied database.
        [Fact]
        public void J13_BackupAndRestore()
        {
            int ibm = Count("IBM");
            m.outLabel.setText("");
            s.Press(5, () => m.outLabel.getText().Length > 0);
            string zip = Path.Combine(s.Home, "BelviMex", s.Database + ".zip");
            Assert.True(File.Exists(zip));
            using (var c = Setup.Connect(s.Database))
                new MySqlCommand("delete from `IBM`; delete from `MSFT`", c).ExecuteNonQuery();
            string cache = Path.Combine(s.Home, ".belvimex", "127.0.0.1", s.Database);
            foreach (string f in Directory.GetFiles(cache)) File.Delete(f);
            s.Answers.Then("YES");
            m.outLabel.setText("");
            s.Press(4, () => m.outLabel.getText().Length > 0);
            Assert.Equal(ibm, Count("IBM"));
            Assert.True(File.Exists(Path.Combine(cache, "IBM")));
            Assert.Contains("Restored", m.outLabel.getText());
        }

        // A moved divider rewrites the settings; the bar at 100 gives the controls back.
        [Fact]
        public void J14_DividerAndProgress()
        {
            m.queryPanel.setDividerLocation(123);
            Assert.Equal("123", Setup.ReadSettings(s.Home)["Query"]);
            m.updateComponent(false);
            Assert.False(m.button[2].isEnabled());
            m.progressDownload.setValue(50);
            m.progressDownload.setValue(100);
            Assert.True(m.button[2].isEnabled());
        }

        // With the server stopped, a download fails without ending the program.
        [Fact]
        public void J15_DownloadWithoutTheServer()
        {
            s.StopQuoteServer();
            s.Press(1);
            Assert.True(m.frame.isVisible());
            Assert.True(m.button[11].isEnabled());
        }

        // Reset, "NO" keeps everything, "YES" drops and recreates the database.
        [Fact]
        public void J16_Reset()
        {
            s.Answers.Then("NO");
            m.button[3].doClick();
            Assert.True(Count("IBM") > 0);
            Assert.True(File.Exists(Setup.SettingsFile(s.Home)));
            s.Answers.Then("YES");
            m.button[3].doClick();
            Assert.Equal(0L, Convert.ToInt64(Setup.Scalar("mysql", "select count(*) from information_schema.tables where table_schema='" + s.Database + "'")));
            Assert.False(File.Exists(Setup.SettingsFile(s.Home)));
            Assert.False(Directory.Exists(Path.Combine(s.Home, ".belvimex", "127.0.0.1", s.Database)));
            Assert.Empty(m.grid);
        }
    }
}
