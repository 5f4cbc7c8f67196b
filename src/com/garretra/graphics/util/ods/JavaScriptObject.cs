using System;

using IKVM.Runtime;

using com.garretra.graphics.util.ods;

namespace com.garretra.graphics.util.ods
{
	/// <summary>
	/// The bridge to the page's scripts. On a page without scripting js stays null, so every call
	/// returns null.
	/// </summary>
	public class JavaScriptObject : global::java.lang.Object
	{
		public virtual object CallJavaScriptFunction(System.String str, object[] objarr)
		{
			if (global::com.garretra.graphics.util.ods.JavaScriptObject.js == null)
			{
				return null;
			}
			try
			{
				return ((global::netscape.javascript.JSObject)global::com.garretra.graphics.util.ods.JavaScriptObject.js).call(str, objarr);
			}
			catch (global::System.Exception serious)
			{
				if (IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(serious, IKVM.Runtime.ByteCodeHelper.MapFlags.Unused) == null)
					throw;
			}
			return null;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JavaScriptObject(global::java.applet.Applet a)
			: base()
		{
			try
			{
				// A page without scripting answers with a JSException, which leaves js null.
				global::com.garretra.graphics.util.ods.JavaScriptObject.js = global::netscape.javascript.JSObject.getWindow(a);
			}
			catch (global::System.Exception serious)
			{
				if (IKVM.Runtime.ByteCodeHelper.DynamicInstanceOf(IKVM.Runtime.ByteCodeHelper.MapException<global::System.Exception>(serious, IKVM.Runtime.ByteCodeHelper.MapFlags.Unused), typeof(global::com.garretra.graphics.util.ods.JavaScriptObject).TypeHandle, "netscape.javascript.JSException"))
				{
					global::com.garretra.graphics.util.ods.JavaScriptObject.js = null;
				}
				else
				{
					throw ;
				}
			}
		}
		protected internal static object js = null;
	}
}
