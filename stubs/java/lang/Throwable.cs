// Stand-in for java.lang.Throwable and the java.lang exceptions and errors: Java exceptions are
// .NET exceptions (Throwable derives from global::System.Exception); the instancehelper_* forms serve
// any global::System.Exception, as the runtime's did.
namespace java.lang
{
	public partial class Throwable : global::System.Exception
	{
		private readonly string detail;
		private global::System.Exception cause;
		public Throwable() { }
		protected Throwable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		public Throwable(string message) : base(message) { detail = message; }
		public Throwable(string message, global::System.Exception cause) : base(message, cause) { detail = message; this.cause = cause; }
		/// <summary>As Java: the message of a wrapping throwable is its cause's text.</summary>
		public Throwable(global::System.Exception cause) : base(cause == null ? null : textOf(cause), cause) { detail = cause == null ? null : textOf(cause); this.cause = cause; }
		private static string textOf(global::System.Exception e) => e is Throwable t ? t.toString() : e.Message;

		public virtual string getMessage() => detail;
		public virtual string getLocalizedMessage() => getMessage();
		public virtual global::System.Exception getCause() => cause;
		public virtual string toString() { string m = getLocalizedMessage(); string n = GetType().FullName.Replace('+', '$'); return m != null ? n + ": " + m : n; }
		public override string ToString() => toString();
		public virtual void printStackTrace() => printStackTrace(System.err);
		public virtual void printStackTrace(java.io.PrintStream s)
		{
			s.println(toString());
			// StackTrace is .NET's text, not Java's tab-and-"at" frame lines. It is null until the
			// exception has been thrown, so a Throwable printed without being thrown shows only
			// its first line here, while Java records frames when the Throwable is built.
			if (StackTrace != null) s.println(StackTrace);
			// Java prints the cause's frames that it shares with the enclosing trace as "... n
			// more". This prints the cause's full trace, and it prints no suppressed exceptions.
			if (cause != null) { s.print("Caused by: "); if (cause is Throwable t) t.printStackTrace(s); else s.println(cause.ToString()); }
		}

		public static string instancehelper_getMessage(global::System.Exception e) => e is Throwable t ? t.getMessage() : e.Message;
		public static string instancehelper_toString(global::System.Exception e) => e is Throwable t ? t.toString() : e.GetType().FullName + ": " + e.Message;
		public static void instancehelper_printStackTrace(global::System.Exception e) => instancehelper_printStackTrace(e, System.err);
		public static void instancehelper_printStackTrace(global::System.Exception e, java.io.PrintStream s)
		{
			if (e is Throwable t) t.printStackTrace(s);
			else { s.println(instancehelper_toString(e)); if (e.StackTrace != null) s.println(e.StackTrace); }
		}
		public static global::System.Exception instancehelper_getCause(global::System.Exception e) => e is Throwable t ? t.getCause() : e.InnerException;
	}

	public partial class Exception : Throwable
	{
		public Exception() { }
		protected Exception(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		public Exception(string message) : base(message) { }
		public Exception(string message, global::System.Exception cause) : base(message, cause) { }
		public Exception(global::System.Exception cause) : base(cause) { }
	}
	public partial class RuntimeException : Exception
	{
		public RuntimeException() { }
		protected RuntimeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		public RuntimeException(string message) : base(message) { }
		public RuntimeException(string message, global::System.Exception cause) : base(message, cause) { }
		public RuntimeException(global::System.Exception cause) : base(cause) { }
	}
	public partial class Error : Throwable
	{
		public Error() { }
		public Error(string message) : base(message) { }
		public Error(string message, global::System.Exception cause) : base(message, cause) { }
		public Error(global::System.Exception cause) : base(cause) { }
	}
	public partial class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }
		public IllegalArgumentException(string message) : base(message) { }
		public IllegalArgumentException(string message, global::System.Exception cause) : base(message, cause) { }
		public IllegalArgumentException(global::System.Exception cause) : base(cause) { }
	}
	public partial class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException() { }
		public NumberFormatException(string message) : base(message) { }
		internal NumberFormatException(global::System.Exception cause) : base(cause.Message) { }
		internal static NumberFormatException forInputString(string s) => new NumberFormatException("For input string: \"" + s + "\"");
	}
	public partial class IllegalStateException : RuntimeException
	{
		public IllegalStateException() { }
		public IllegalStateException(string message) : base(message) { }
		public IllegalStateException(global::System.Exception cause) : base(cause) { }
	}
	public partial class IllegalThreadStateException : IllegalArgumentException { }
	public partial class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }
		public UnsupportedOperationException(string message) : base(message) { }
		public UnsupportedOperationException(global::System.Exception cause) : base(cause) { }
	}
	public partial class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
		internal NullPointerException(global::System.Exception cause) : base(null, cause) { }
	}
	public partial class ClassCastException : RuntimeException
	{
		public ClassCastException() { }
		public ClassCastException(string message) : base(message) { }
		internal ClassCastException(global::System.Exception cause) : base(cause.Message, cause) { }
	}
	public partial class ArrayStoreException : RuntimeException
	{
		public ArrayStoreException() { }
		public ArrayStoreException(string message) : base(message) { }
		internal ArrayStoreException(global::System.Exception cause) : base(cause.Message, cause) { }
	}
	public partial class ArithmeticException : RuntimeException
	{
		public ArithmeticException() { }
		public ArithmeticException(string message) : base(message) { }
		internal ArithmeticException(global::System.Exception cause) : base(cause is global::System.DivideByZeroException ? "/ by zero" : cause.Message, cause) { }
	}
	public partial class NegativeArraySizeException : RuntimeException
	{
		public NegativeArraySizeException() { }
		public NegativeArraySizeException(string message) : base(message) { }
	}
	public partial class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException() { }
		public IndexOutOfBoundsException(string message) : base(message) { }
		internal IndexOutOfBoundsException(global::System.Exception cause) : base(cause.Message, cause) { }
	}
	public partial class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public ArrayIndexOutOfBoundsException() { }
		public ArrayIndexOutOfBoundsException(string message) : base(message) { }
		public ArrayIndexOutOfBoundsException(int index) : base("Array index out of range: " + index) { }
		internal ArrayIndexOutOfBoundsException(global::System.Exception cause) : base(cause) { }
	}
	public partial class StringIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public StringIndexOutOfBoundsException() { }
		public StringIndexOutOfBoundsException(string message) : base(message) { }
		public StringIndexOutOfBoundsException(int index) : base("String index out of range: " + index) { }
		internal StringIndexOutOfBoundsException(global::System.Exception cause) : base(cause) { }
	}
	public partial class SecurityException : RuntimeException
	{
		public SecurityException() { }
		public SecurityException(string message) : base(message) { }
		public SecurityException(global::System.Exception cause) : base(cause) { }
	}
	public partial class InterruptedException : Exception
	{
		public InterruptedException() { }
		public InterruptedException(string message) : base(message) { }
		internal InterruptedException(global::System.Exception cause) : base(null, cause) { }
	}
	public partial class ReflectiveOperationException : Exception
	{
		public ReflectiveOperationException() { }
		public ReflectiveOperationException(string message) : base(message) { }
		public ReflectiveOperationException(string message, global::System.Exception cause) : base(message, cause) { }
	}
	public partial class ClassNotFoundException : ReflectiveOperationException
	{
		public ClassNotFoundException() { }
		public ClassNotFoundException(string message) : base(message) { }
		public ClassNotFoundException(string message, global::System.Exception cause) : base(message, cause) { }
	}
	public partial class InstantiationException : ReflectiveOperationException
	{
		public InstantiationException() { }
		public InstantiationException(string message) : base(message) { }
	}
	public partial class LinkageError : Error
	{
		public LinkageError() { }
		public LinkageError(string message) : base(message) { }
	}
	public partial class NoClassDefFoundError : LinkageError
	{
		public NoClassDefFoundError() { }
		public NoClassDefFoundError(string message) : base(message) { }
	}
	public partial class ExceptionInInitializerError : LinkageError
	{
		public ExceptionInInitializerError() { }
		public ExceptionInInitializerError(string message) : base(message) { }
	}
	public partial class VirtualMachineError : Error
	{
		public VirtualMachineError() { }
		public VirtualMachineError(string message) : base(message) { }
		internal VirtualMachineError(global::System.Exception cause) : base(cause.Message, cause) { }
	}
	public partial class OutOfMemoryError : VirtualMachineError
	{
		public OutOfMemoryError() { }
		public OutOfMemoryError(string message) : base(message) { }
		internal OutOfMemoryError(global::System.Exception cause) : base(cause) { }
	}
	public partial class StackOverflowError : VirtualMachineError
	{
		public StackOverflowError() { }
		internal StackOverflowError(global::System.Exception cause) : base(cause) { }
	}
	public partial class ThreadDeath : Error { }
}
