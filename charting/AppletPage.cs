/// <summary>
/// The example that plays the browser for the applet: a page hands GraphApplet its parameters
/// through the applet stub, the browser sizes it and calls init and start, then paints it; the picture goes to
/// a BMP file through the applet's own SaveAsImage. Words after --applet: NAME=VALUE page
/// parameters (they add to or replace the sample page's) and a file name for the picture.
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
        string file = "applet.bmp";
        foreach (string word in samplePage) page.put(word);
        for (int i = 1; i < a.Length; i++)
        {
            if (a[i].IndexOf('=') > 0) page.put(a[i]);
            else file = a[i];
        }
        GraphApplet applet = new GraphApplet();
        applet.setStub(page);
        // As a browser does, the applet gets the size of its tag before init.
        applet.resize(java.lang.Integer.parseInt(page.getParameter("Width")), java.lang.Integer.parseInt(page.getParameter("Height")));
        applet.init();
        applet.start();
        java.lang.System.@out.println(applet.SaveAsImage(file, 0, 0, 0, 0) ? "Chart painted to " + file : "No chart painted");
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

    // The applet context: the browser's status line and windows.
    public java.awt.Image getImage(java.net.URL url) => null;
    public void showDocument(java.net.URL url) => showDocument(url, "_self");
    public void showDocument(java.net.URL url, string target) => java.lang.System.@out.println("Show " + url + " in " + target);
    public void showStatus(string status) => java.lang.System.@out.println("Status: " + status);
}
