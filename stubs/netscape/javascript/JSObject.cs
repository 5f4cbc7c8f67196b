// Stand-in for netscape.javascript.JSObject and JSException, the browser's script bridge. No
// browser hosts the applet here, so the bridge behaves as a page without scripting does: there
// is no script window to reach, and asking for one raises JSException.
namespace netscape.javascript
{
	public partial class JSException : java.lang.RuntimeException
	{
		public JSException() { }
		public JSException(string message) : base(message) { }
	}

	public abstract partial class JSObject : java.lang.Object
	{
		protected JSObject() { }

		/// <summary>The script window of the page holding the applet: a page without scripting has none.</summary>
		public static JSObject getWindow(java.applet.Applet applet) =>
			throw new JSException("the page holding the applet runs no scripts");

		public abstract object call(string methodName, object[] args);
		public abstract object eval(string s);
		public abstract object getMember(string name);
		public abstract void setMember(string name, object value);
	}
}
