// Stand-in for java.lang.Throwable and its main subclasses: Java exceptions are .NET exceptions.
namespace java.lang
{
	public partial class Throwable : System.Exception
	{
		public Throwable() { }
		public Throwable(string message) : base(message) { }
		public Throwable(string message, System.Exception cause) : base(message, cause) { }
		public Throwable(System.Exception cause) : base(cause?.ToString(), cause) { }
		public virtual string getMessage() => message0();
		private string message0() => base.Message == DefaultMessage ? null : base.Message;
		private string DefaultMessage => new System.Exception(null).Message.Replace("System.Exception", GetType().FullName);
		public virtual string getLocalizedMessage() => getMessage();
		public virtual System.Exception getCause() => InnerException;
		public virtual string toString() { string m = getLocalizedMessage(); return GetType().FullName + (m != null ? ": " + m : ""); }
		public override string ToString() => toString();
		public virtual void printStackTrace() { System.Console.Error.WriteLine(toString()); System.Console.Error.WriteLine(StackTrace); }
	}
	public partial class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		public Exception(string message, System.Exception cause) : base(message, cause) { }
		public Exception(System.Exception cause) : base(cause) { }
	}
	public partial class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
		public RuntimeException(string message, System.Exception cause) : base(message, cause) { }
		public RuntimeException(System.Exception cause) : base(cause) { }
	}
	public partial class Error : Throwable
	{
		public Error() { }
		public Error(string message) : base(message) { }
	}
}
