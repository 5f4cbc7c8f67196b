// Stand-in for java.applet.Applet, AppletStub and AppletContext: the applet is a headless Panel
// whose page (parameters, document and code base, status line, links) is reached through the stub
// that its host hands it with setStub, as a browser does.
using java.awt;
using java.net;

namespace java.applet
{
	public partial interface AppletStub
	{
		bool isActive();
		URL getDocumentBase();
		URL getCodeBase();
		string getParameter(string name);
		AppletContext getAppletContext();
		void appletResize(int width, int height);
	}

	public partial interface AppletContext
	{
		Image getImage(URL url);
		void showDocument(URL url);
		void showDocument(URL url, string target);
		void showStatus(string status);
	}

	public partial class Applet : Panel
	{
		private AppletStub stub;

		public Applet() { }
		protected Applet(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

		public void setStub(AppletStub stub) { this.stub = stub; }
		public virtual URL getDocumentBase() => stub.getDocumentBase();
		public virtual URL getCodeBase() => stub.getCodeBase();
		public virtual string getParameter(string name) => stub.getParameter(name);
		public virtual AppletContext getAppletContext() => stub.getAppletContext();
		public virtual void showStatus(string msg) => getAppletContext().showStatus(msg);
		public virtual Image getImage(URL url) => getAppletContext().getImage(url);
		public override void resize(int width, int height)
		{
			Dimension d = getSize();
			if (d.width != width || d.height != height)
			{
				base.resize(width, height);
				stub?.appletResize(width, height);
			}
		}
		/// <summary>An applet on a page with nothing around it in the stand-in takes the page box's colour, white as the plug-in paints it.</summary>
		public override java.awt.Color getBackground() => base.getBackground() ?? (stub != null ? java.awt.Color.white : null);
		public virtual void init() { }
		public virtual void start() { }
		public virtual void stop() { }
		public virtual void destroy() { }
	}
}
