using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// The example that plays the browser for the applet: a page hands GraphApplet its parameters
/// through the applet stub, the browser sizes it and calls init and start, runs the page's script,
/// then paints it; the picture goes to a BMP file through the applet's own SaveAsImage. Then the
/// applet stays showing in the page's window, titled with the document's address, until it closes.
/// Words after --applet: NAME=VALUE page parameters (they add to or replace the sample page's),
/// --script FILE (the page's script, one call a line; the page then keeps only the sample page's
/// size) and a file name for the picture.
/// Status lines and the documents the applet asks to show are printed.
/// </summary>
internal sealed class AppletPage : java.lang.Object, java.applet.AppletStub, java.applet.AppletContext
{
    private static readonly string[] samplePage = {
        "GRAPHTYPE=VBAR", "Width=480", "Height=320", "COLORSCHEME=Pastel",
        "G_INDEP=REGION", "G_INDEPT=TEXT", "G_DEP=SALES", "G_DEPF=DOLLAR8.",
        "G_INDEPV1=East", "G_DEPV1=120", "G_INDEPV2=West", "G_DEPV2=80",
        "G_INDEPV3=North", "G_DEPV3=200", "G_INDEPV4=South", "G_DEPV4=150" };

    private readonly java.util.Hashtable parameters = new java.util.Hashtable();

    public static void run(string[] a)
    {
        AppletPage page = new AppletPage();
        string file = "applet.bmp", script = null;
        // A page whose script builds its chart carries only the tag's size of the sample page.
        bool scripted = System.Array.IndexOf(a, "--script") > 0;
        foreach (string word in samplePage) if (!scripted || word.StartsWith("Width=") || word.StartsWith("Height=")) page.put(word);
        for (int i = 1; i < a.Length; i++)
        {
            if (a[i] == "--script" && i + 1 < a.Length) script = a[++i];
            else if (a[i].IndexOf('=') > 0) page.put(a[i]);
            else file = a[i];
        }
        GraphApplet applet = new GraphApplet();
        applet.setStub(page);
        // As a browser does, the applet gets the size of its tag before init.
        int width = java.lang.Integer.parseInt(page.getParameter("Width")), height = java.lang.Integer.parseInt(page.getParameter("Height"));
        applet.resize(width, height);
        applet.init();
        applet.start();
        if (script != null) Script.run(applet, System.IO.File.ReadAllLines(script));
        java.lang.System.@out.println(applet.SaveAsImage(file, 0, 0, 0, 0) ? "Chart painted to " + file : "No chart painted");
        PageWindow window = new PageWindow(page.getDocumentBase().toString(), applet);
        window.setSize(width, height);
        window.setVisible(true);
    }

    private void put(string word)
    {
        int eq = word.IndexOf('=');
        parameters.put(word.Substring(0, eq).ToUpperInvariant(), word.Substring(eq + 1));
    }

    // The applet stub: the page's parameters (names in any case, as in HTML), its address.
    public bool isActive() => true;
    public java.net.URL getDocumentBase() => new java.net.URL("http://localhost/charts/page.html");
    public java.net.URL getCodeBase() => new java.net.URL("http://localhost/charts/");
    public string getParameter(string name) => (string)parameters.get(name.ToUpperInvariant());
    public java.applet.AppletContext getAppletContext() => this;
    public void appletResize(int width, int height) { }

    // The applet context: the browser's status line and windows; images at file: addresses (no
    // web server stands behind the page's http: address).
    public java.awt.Image getImage(java.net.URL url) => url.getProtocol() == "file" ? java.awt.Toolkit.getDefaultToolkit().getImage(url.getPath()) : null;
    public void showDocument(java.net.URL url) => showDocument(url, "_self");
    public void showDocument(java.net.URL url, string target) => java.lang.System.@out.println("Show " + url + " in " + target);
    public void showStatus(string status) => java.lang.System.@out.println("Status: " + status);

    /// <summary>The page's window: it holds the applet; closing it stops and destroys the applet.</summary>
    private sealed class PageWindow : java.awt.Frame
    {
        private readonly java.applet.Applet applet;

        internal PageWindow(string title, java.applet.Applet applet) : base(title)
        {
            this.applet = applet;
            add("Center", applet);
        }

        protected override void processWindowEvent(java.awt.@event.WindowEvent e)
        {
            base.processWindowEvent(e);
            if (e.getID() != java.awt.@event.WindowEvent.WINDOW_CLOSING) return;
            applet.stop();
            applet.destroy();
            dispose();
        }
    }

    /// <summary>
    /// The page's script: each line "[NAME =] [NAME.]Method(ARG, ...)" calls a public method, found by
    /// name and argument count, of the applet or of an object an earlier line named. An ARG is a
    /// quoted string, a number, true, false, null or a NAME. Each line is printed with the value
    /// the call returned or the exception it raised.
    /// </summary>
    private static class Script
    {
        private static readonly Regex call = new Regex(@"^(?:(\w+)\s*=\s*)?(?:(\w+)\s*\.\s*)?(\w+)\s*\((.*)\)$");
        private static readonly Regex argument = new Regex(@"\G\s*(""[^""]*""|[^,]*?)\s*(,|$)");

        internal static void run(object applet, string[] lines)
        {
            var names = new Dictionary<string, object>();
            foreach (string text in lines)
            {
                string line = text.Trim();
                if (line.Length == 0) continue;
                string result;
                try
                {
                    Match m = call.Match(line);
                    if (!m.Success) throw new java.lang.IllegalArgumentException("not a call");
                    object target = m.Groups[2].Success ? value(m.Groups[2].Value, names) : applet;
                    var args = new List<object>();
                    string list = m.Groups[4].Value;
                    for (Match a = argument.Match(list); list.Trim().Length > 0 && a.Success && a.Length > 0; a = a.NextMatch())
                    {
                        args.Add(value(a.Groups[1].Value, names));
                        if (a.Groups[2].Value.Length == 0) break;
                    }
                    object returned = invoke(target, m.Groups[3].Value, args.ToArray(), out bool isVoid);
                    if (m.Groups[1].Success) names[m.Groups[1].Value] = returned;
                    result = isVoid ? "" : " -> " + (returned is string s ? "\"" + s + "\"" : java.lang.String.valueOf(returned));
                }
                catch (System.Exception e)
                {
                    result = " -> " + java.lang.String.valueOf(ikvm.runtime.Util.mapException(e));
                }
                java.lang.System.@out.println(line + result);
            }
        }

        private static object value(string word, Dictionary<string, object> names)
        {
            if (word.Length > 1 && word[0] == '"' && word[word.Length - 1] == '"') return word.Substring(1, word.Length - 2);
            if (word == "true" || word == "false") return word == "true";
            if (word == "null") return null;
            if (names.TryGetValue(word, out object named)) return named;
            return java.lang.Double.parseDouble(word);
        }

        private static object invoke(object target, string name, object[] args, out bool isVoid)
        {
            if (target == null) throw new java.lang.NullPointerException(name);
            foreach (System.Reflection.MethodInfo method in target.GetType().GetMethods())
            {
                System.Reflection.ParameterInfo[] parameters = method.GetParameters();
                if (method.Name != name || parameters.Length != args.Length) continue;
                object[] converted = new object[args.Length];
                int i = 0;
                for (; i < args.Length; i++)
                {
                    System.Type type = parameters[i].ParameterType;
                    if (args[i] is double d && type.IsPrimitive && type != typeof(bool) && type != typeof(char)) converted[i] = System.Convert.ChangeType(d, type);
                    else if (args[i] == null ? !type.IsValueType : type.IsInstanceOfType(args[i])) converted[i] = args[i];
                    else break;
                }
                if (i < args.Length) continue;
                isVoid = method.ReturnType == typeof(void);
                return method.Invoke(target, converted);
            }
            throw new java.lang.IllegalArgumentException("no public method " + name + " of " + args.Length + " arguments");
        }
    }
}
