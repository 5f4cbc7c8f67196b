// Stand-in for the IKVM runtime's ikvm.internal and ikvm.runtime helpers: caller identity,
// class literals, serialization hooks, exception mapping and the main-thread start-up.
using System;
using System.Runtime.Serialization;

namespace ikvm.@internal
{
	/// <summary>Identifies the calling class; each caller nests a subclass of it.</summary>
	public abstract partial class CallerID
	{
		protected CallerID() { }
		public Type getCallerType() => GetType().DeclaringType ?? GetType();
		public System.Reflection.Assembly getAssembly() => getCallerType().Assembly;
	}

	/// <summary>The class object of T, as Java's T.class.</summary>
	public static partial class ClassLiteral<T>
	{
		public static java.lang.Class Value => java.lang.Class.forType(typeof(T));
	}

	/// <summary>The default form of Java serialization hooks: the object's fields by name.</summary>
	public static partial class Serialization
	{
		public static void writeObject(object obj, SerializationInfo info)
		{
			for (Type t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized) info.AddValue(t.FullName + "." + f.Name, f.GetValue(obj));
		}

		public static void readObject(object obj, SerializationInfo info)
		{
			for (Type t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(obj, info.GetValue(t.FullName + "." + f.Name, f.FieldType));
		}
	}
}

namespace ikvm.runtime
{
	public static partial class Util
	{
		public static java.lang.Class getClassFromTypeHandle(RuntimeTypeHandle handle) => java.lang.Class.forType(Type.GetTypeFromHandle(handle));

		/// <summary>The Java exception that stands for a .NET one (Java exceptions map to themselves).</summary>
		public static Exception mapException(Exception x)
		{
			switch (x)
			{
				case null: return null;
				case java.lang.Throwable _: return x;
				case NullReferenceException _: return new java.lang.NullPointerException(x);
				case IndexOutOfRangeException _: return new java.lang.ArrayIndexOutOfBoundsException(x);
				case ArgumentOutOfRangeException _: return new java.lang.StringIndexOutOfBoundsException(x);
				case InvalidCastException _: return new java.lang.ClassCastException(x);
				case ArrayTypeMismatchException _: return new java.lang.ArrayStoreException(x);
				case DivideByZeroException _: return new java.lang.ArithmeticException(x);
				case OverflowException _: return new java.lang.ArithmeticException(x);
				case OutOfMemoryException _: return new java.lang.OutOfMemoryError(x);
				case StackOverflowException _: return new java.lang.StackOverflowError(x);
				case System.Threading.ThreadInterruptedException _: return new java.lang.InterruptedException(x);
				case System.IO.FileNotFoundException _: return new java.io.FileNotFoundException(x);
				case System.IO.DirectoryNotFoundException _: return new java.io.FileNotFoundException(x);
				case System.IO.IOException _: return new java.io.IOException(x);
				case UnauthorizedAccessException _: return new java.lang.SecurityException(x);
				case System.Reflection.TargetInvocationException t when t.InnerException != null: return mapException(t.InnerException);
				case FormatException _: return new java.lang.NumberFormatException(x);
				case ArgumentException _: return new java.lang.IllegalArgumentException(x);
				case NotSupportedException _: return new java.lang.UnsupportedOperationException(x);
				case InvalidOperationException _: return new java.lang.IllegalStateException(x);
				default: return new java.lang.RuntimeException(x);
			}
		}
	}

	/// <summary>The start of a Java program on .NET: its arguments and its main thread.</summary>
	public static partial class Startup
	{
		/// <summary>The program's arguments from index <paramref name="skip"/> on (no shell globbing is left to do here).</summary>
		public static string[] glob(string[] args, int skip)
		{
			string[] r = new string[Math.Max(0, args.Length - skip)];
			Array.Copy(args, skip, r, 0, r.Length);
			return r;
		}

		public static void enterMainThread() { java.lang.Thread.currentThread(); }

		/// <summary>Waits for the program's non-daemon threads, as a JVM does before it exits.</summary>
		public static void exitMainThread() { java.lang.Thread.joinNonDaemonThreads(); }
	}
}

namespace ikvm.lang
{
	/// <summary>Conversions between Java and CLI values (the runtime's ikvm.lang.CIL).</summary>
	public static partial class CIL { }
}

namespace ikvm.extensions
{
	/// <summary>Java's String methods on .NET strings, as extension methods.</summary>
	public static partial class ExtensionMethods
	{
		public static bool equalsIgnoreCase(this string s, string other) => java.lang.String.instancehelper_equalsIgnoreCase(s, other);
	}
}
