/*
 * Lazily loads and caches a per-instance ResourceBundle named after the package of the runtime
 * subclass, then looks up strings in it. Lookup failures print a message to standard output and
 * reach the caller as MissingResourceException, either rethrown or wrapping the other exception.
 */
using java.lang;
using java.util;
using ikvm.@internal;

namespace com.garretra.util
{
	public class RBBase : java.lang.Object
	{
		private ResourceBundle resourceBundle;

		private static string ResourceBundleName;

		private static CallerID callerId;

		protected internal ResourceBundle _getResources()
		{
			// The bundle is cached only after a successful load; a failed load leaves the field
			// null, so the next call tries again.
			if (resourceBundle == null)
				try
			{
					resourceBundle = ResourceBundle.getBundle(resourceName(), getCallerId());
				}
			catch (MissingResourceException)
			{
				java.lang.System.@out.println("Missing resource bundle " + resourceName());
				throw;
			}
			return resourceBundle;
		}

		private string resourceName()
		{
			string name = getClass().getName();
			int num = name.LastIndexOf('.');
			// Uses the runtime subclass's package, so "com.garretra.util.Foo" loads
			// "com.garretra.util.Resources"; a class with no package gets "Resources.Resources".
			return (num != -1 ? name.Substring(0, num) : ResourceBundleName) + "." + ResourceBundleName;
		}

		protected internal RBBase()
			: base()
		{
		}

		protected internal string _getStringResource(string str)
		{
			try
			{
				return _getResources().getString(str);
			}
			catch (MissingResourceException)
			{
				java.lang.System.@out.println("Missing resource " + str + " for " + resourceName());
				throw;
			}
			catch (java.lang.Exception ex2)
			{
				java.lang.System.@out.println("Caught exception trying to load resource " + str);
				// Other java.lang.Exception failures are wrapped, keeping the resource key and
				// bundle name.
				throw new MissingResourceException(ex2.getMessage(), resourceName(), str);
			}
		}

		static RBBase()
		{
			ResourceBundleName = "Resources";
		}

		private static CallerID getCallerId()
		{
			// A single CallerIdImpl is created lazily and shared by all instances as the caller
			// passed to getBundle.
			if (callerId == null)
			{
				callerId = new CallerIdImpl();
			}
			return callerId;
		}

		private sealed class CallerIdImpl : CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
