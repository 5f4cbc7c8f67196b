/*
 * Declares socket creation. connect takes a string, an int and java.util.Properties and returns a
 * java.net.Socket. beforeHandshake and afterHandshake each also return a Socket. Each may throw
 * SocketException or IOException.
 */
namespace com.mysql.jdbc
{
	public interface SocketFactory
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.net.SocketException", "java.io.IOException" })]
		global::java.net.Socket connect(string str, int i, global::java.util.Properties p);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.net.SocketException", "java.io.IOException" })]
		global::java.net.Socket beforeHandshake();
		
		[global::IKVM.Attributes.Throws(new string[] { "java.net.SocketException", "java.io.IOException" })]
		global::java.net.Socket afterHandshake();
	}
}
