// Stand-in for java.lang.Class: a Java class object over a .NET type. forName finds a class by
// its Java name in any loaded assembly; newInstance calls the no-argument constructor, as the
// runtime did, whatever its access.
using System.Collections.Concurrent;
using System.Reflection;

namespace java.lang
{
	public sealed partial class Class : Object
	{
		private static readonly ConcurrentDictionary<global::System.Type, Class> classes = new ConcurrentDictionary<global::System.Type, Class>();
		internal readonly global::System.Type type;
		private Class(global::System.Type type) { this.type = type; }

		/// <summary>The class of a .NET type; java.lang.String and java.lang.Object are global::System.String and global::System.Object.</summary>
		public static Class forType(global::System.Type type)
		{
			if (type == typeof(String)) type = typeof(string);
			else if (type == typeof(object)) type = typeof(Object);
			return classes.GetOrAdd(type, t => new Class(t));
		}

		public global::System.Type getType() => type;

		public static Class forName(string name) => forName(name, (ikvm.@internal.CallerID)null);

		public static Class forName(string name, ikvm.@internal.CallerID caller)
		{
			if (name == null) throw new NullPointerException();
			string clrName = name.Replace('$', '+');
			global::System.Type found = caller?.getAssembly().GetType(clrName, false);
			if (found == null)
				foreach (Assembly a in global::System.AppDomain.CurrentDomain.GetAssemblies())
					if ((found = a.GetType(clrName, false)) != null) break;
			if (found == null) throw new ClassNotFoundException(name);
			try { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(found.TypeHandle); }
			catch (TargetInvocationException e) { throw new ExceptionInInitializerError(Throwable.instancehelper_toString(e.InnerException)); }
			catch (global::System.TypeInitializationException e) { throw new ExceptionInInitializerError(Throwable.instancehelper_toString(e.InnerException)); }
			return forType(found);
		}

		public object newInstance() => newInstance(null);

		public object newInstance(ikvm.@internal.CallerID caller)
		{
			if (type == typeof(string)) return "";
			if (type.IsAbstract || type.IsInterface) throw new InstantiationException(getName());
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, global::System.Type.EmptyTypes, null);
			if (ctor == null) throw new InstantiationException(getName());
			try { return ctor.Invoke(null); }
			catch (TargetInvocationException e) { global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		public string getName()
		{
			if (type == typeof(string)) return "java.lang.String";
			return type.FullName?.Replace('+', '$');
		}


		public bool isInstance(object o) =>
			o != null && (type == typeof(Object) || (type == typeof(string) ? o is string : type.IsInstanceOfType(o)));


		/// <summary>A resource next to the class (or, with a leading '/', under the program's folder), or null when there is none.</summary>
		public java.io.InputStream getResourceAsStream(string name)
		{
			string rel = name.StartsWith("/") ? name.Substring(1)
				: (type.Namespace == null ? "" : type.Namespace.Replace('.', '/') + "/") + name;
			foreach (string dir in new[] { global::System.AppContext.BaseDirectory, global::System.IO.Directory.GetCurrentDirectory() })
			{
				string path = global::System.IO.Path.Combine(dir, rel);
				if (global::System.IO.File.Exists(path)) return new java.io.FileInputStream(path);
			}
			return null;
		}

		public override string toString() => (type.IsInterface ? "interface " : "class ") + getName();
	}
}
