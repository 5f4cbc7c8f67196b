// The desktop program's jobs (issues 5 to 8), from its start as the README runs it: Module.Main ->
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
            foreach (string k in p.stringPropertyNames().toArray(new string[0])) d[k] = p.getProperty(k);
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
        public void ContinueWithoutSymbolsShowsTheNoticeAndExitEnds()
        {
            string home = Setup.NewHome();
            using var run = new Run(home);
            Assert.True(run.WaitForOutput("Continue"), run.Output);
            run.Answer("Continue");
            Assert.True(run.WaitForOutput("Please insert or select from 1 to 30 symbols"), run.Output);
            run.Answer("OK");
            // Back at the start-up dialog: its choices are printed a second time.
            Assert.True(Setup.WaitFor(() => run.Output.Split("3) Register").Length == 3), run.Output);
            run.Answer("Exit");
            Assert.Equal(0, run.End());
            Assert.False(File.Exists(Setup.SettingsFile(home)));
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
            Assert.True(run.WaitForOutput("licence") || run.WaitForOutput("file"), run.Output);
            run.Answer(key);
            // The start-up dialog opens again with the name and location cleared.
            Assert.True(Setup.WaitFor(() => run.Output.Split("3) Register").Length == 3), run.Output);
            string again = run.Output.Substring(run.Output.IndexOf("3) Register", StringComparison.Ordinal) + 1);
            Assert.DoesNotContain("[Ann Tester]", again);
            run.Answer("Exit");
            Assert.Equal(0, run.End());
            Assert.False(File.Exists(Path.Combine(home, ".belvimex", "jti.key")));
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
            var start = new Thread(() => global::Main.main(new string[0])) { IsBackground = true };
            start.Start();
            if (!start.Join(120000)) throw new TimeoutException("the main window did not open");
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

        /// <summary>The quote-service stand-in (stubs/QuoteServer) on a free port of 127.0.0.1.</summary>
        private int StartQuoteServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string dll = Path.Combine(AppContext.BaseDirectory, "QuoteServer.dll");
            var info = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            QuoteServer = Process.Start(info);
            Setup.WaitFor(() =>
            {
                try { using var c = new TcpClient("127.0.0.1", port); return true; } catch (SocketException) { return false; }
            }, 30);
            return port;
        }

        internal void StopQuoteServer()
        {
            if (QuoteServer != null && !QuoteServer.HasExited) QuoteServer.Kill(true);
        }

        /// <summary>A button of the main window, pressed; then waits until the job has given the controls back.</summary>
        internal void Press(int index, int seconds = 120)
        {
            Main.button[index].doClick();
            Assert.True(Setup.WaitFor(() => Main.progressDownload.getValue() == 100 && Main.button[index].isEnabled(), seconds), "button " + index + " did not finish");
        }

        public void Dispose()
        {
            StopQuoteServer();
        }
    }

    [CollectionDefinition("desktop session")]
    public class SessionCollection : ICollectionFixture<Session> { }
}
