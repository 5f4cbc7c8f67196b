// Stand-in for java.net of the Java class library: URL with its parts and relative resolution,
// URLConnection/HttpURLConnection making real requests (System.Net.Http) that go through the proxy
// named by the http.proxyHost/http.proxyPort (https.*) system properties as a JVM does, file: URLs,
// URLEncoder, and the exceptions and socket types the program names.
using System.Collections.Generic;
using System.Net.Http;

namespace java.net
{
	public partial class MalformedURLException : java.io.IOException
	{
		public MalformedURLException() { }
		public MalformedURLException(string message) : base(message) { }
	}

	public partial class SocketException : java.io.IOException
	{
		public SocketException() { }
		public SocketException(string message) : base(message) { }
	}

	public partial class ConnectException : SocketException
	{
		public ConnectException(string message) : base(message) { }
	}

	public partial class UnknownHostException : java.io.IOException
	{
		public UnknownHostException(string message) : base(message) { }
	}

	/// <summary>A client socket; the program names the type only (the driver's SocketFactory interface).</summary>
	public partial class Socket : java.lang.Object { }

	public sealed partial class URL : java.lang.Object
	{
		private static readonly Dictionary<string, int> defaultPorts = new Dictionary<string, int> { { "http", 80 }, { "https", 443 }, { "ftp", 21 }, { "file", -1 }, { "jar", -1 } };
		private readonly string protocol, host, path, query, @ref, authority;
		private readonly int port;

		public URL(string spec) : this(null, spec) { }

		public URL(URL context, string spec)
		{
			if (spec == null) throw new MalformedURLException("null");
			string s = spec.Trim();
			if (s.StartsWith("url:", System.StringComparison.OrdinalIgnoreCase)) s = s.Substring(4);
			int hash = s.IndexOf('#');
			if (hash >= 0) { @ref = s.Substring(hash + 1); s = s.Substring(0, hash); }
			string scheme = schemeOf(s);
			if (scheme != null) s = s.Substring(scheme.Length + 1);
			if (context != null && (scheme == null || scheme == context.protocol) && !(scheme != null && s.StartsWith("//")))
			{
				protocol = context.protocol;
				authority = context.authority; host = context.host; port = context.port;
				if (s.StartsWith("//")) { parseAuthority(s, out authority, out host, out port, out s); path = s; }
				else if (s.Length == 0) { path = context.path; query = context.query; if (hash < 0) @ref = context.@ref; }
				else if (s.StartsWith("?")) path = context.path;
				else if (s.StartsWith("/")) path = s;
				else
				{
					string dir = context.path ?? "";
					int slash = dir.LastIndexOf('/');
					path = (slash >= 0 ? dir.Substring(0, slash + 1) : (context.authority != null ? "/" : "")) + s;
				}
				if (s.Length > 0 || path == null) splitQuery(ref path, ref query);
				path = normalize(path);
			}
			else
			{
				if (scheme == null) throw new MalformedURLException("no protocol: " + spec);
				protocol = scheme;
				if (s.StartsWith("//")) parseAuthority(s, out authority, out host, out port, out s);
				else { host = ""; port = -1; }
				path = s;
				splitQuery(ref path, ref query);
			}
			// Only http, https, ftp, file and jar are accepted here, while a JVM also builds URLs
			// for other protocols it has handlers for, such as mailto.
			if (!defaultPorts.ContainsKey(protocol)) throw new MalformedURLException("unknown protocol: " + protocol);
		}

		private static string schemeOf(string s)
		{
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == ':') return i > 0 ? s.Substring(0, i).ToLowerInvariant() : null;
				if (!(char.IsLetter(c) || (i > 0 && (char.IsDigit(c) || c == '+' || c == '-' || c == '.')))) return null;
			}
			return null;
		}

		private static void parseAuthority(string s, out string authority, out string host, out int port, out string rest)
		{
			int end = 2;
			while (end < s.Length && s[end] != '/' && s[end] != '?') end++;
			authority = s.Substring(2, end - 2);
			rest = s.Substring(end);
			string hostPort = authority.Substring(authority.LastIndexOf('@') + 1);
			port = -1;
			int colon = hostPort.LastIndexOf(':');
			if (colon >= 0 && hostPort.IndexOf(']') < colon)
			{
				string p = hostPort.Substring(colon + 1);
				hostPort = hostPort.Substring(0, colon);
				if (p.Length > 0 && !int.TryParse(p, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out port))
					throw new MalformedURLException("For input string: \"" + p + "\"");
			}
			host = hostPort;
		}

		private static void splitQuery(ref string path, ref string query)
		{
			int q = path.IndexOf('?');
			if (q >= 0) { query = path.Substring(q + 1); path = path.Substring(0, q); }
		}

		private static string normalize(string path)
		{
			if (path.IndexOf("./", System.StringComparison.Ordinal) < 0 && !path.EndsWith("/.") && !path.EndsWith("/..")) return path;
			var parts = new List<string>(path.Split('/'));
			var result = new List<string>();
			for (int i = 0; i < parts.Count; i++)
			{
				string part = parts[i];
				bool last = i == parts.Count - 1;
				if (part == ".") { if (last) result.Add(""); continue; }
				if (part == ".." && result.Count > 1 && result[result.Count - 1] != "..") { result.RemoveAt(result.Count - 1); if (last) result.Add(""); continue; }
				result.Add(part);
			}
			return string.Join("/", result);
		}

		public string getProtocol() => protocol;
		public string getHost() => host;
		public int getPort() => port;
		public int getDefaultPort() => defaultPorts[protocol];
		public string getAuthority() => authority;
		public string getPath() => path;
		public string getQuery() => query;
		public string getFile() => query == null ? path : path + "?" + query;
		public string getRef() => @ref;

		public string toExternalForm() => protocol + ":" + (authority != null ? "//" + authority : "") + getFile() + (@ref != null ? "#" + @ref : "");
		public override string toString() => toExternalForm();
		/// <summary>
		/// Equality and hash come from the external form text alone, while Java's URL treats two
		/// hosts as equal when their names resolve to the same addresses.
		/// </summary>
		public override bool equals(object obj) => obj is URL other && other.toExternalForm() == toExternalForm();
		public override int hashCode() => java.lang.Object.instancehelper_hashCode(toExternalForm());

		public URLConnection openConnection()
		{
			switch (protocol)
			{
				case "http":
				case "https": return new HttpURLConnection(this);
				case "file": return new FileURLConnection(this);
				// ftp and jar URLs parse but cannot be opened here, while a JVM opens both.
				default: throw new java.io.IOException("unknown protocol: " + protocol);
			}
		}

		public java.io.InputStream openStream() => openConnection().getInputStream();
	}

	public abstract partial class URLConnection : java.lang.Object
	{
		protected internal URL url;
		protected internal bool connected;
		protected URLConnection(URL url) { this.url = url; }
		public virtual URL getURL() => url;
		public abstract void connect();
		public abstract java.io.InputStream getInputStream();
		public virtual string getContentType() => getHeaderField("content-type");
		public virtual int getContentLength() => int.TryParse(getHeaderField("content-length"), out int n) ? n : -1;
		/// <summary>
		/// File connections answer null for every header here, whereas Java's file: connection
		/// reports content-length, content-type and last-modified.
		/// </summary>
		public virtual string getHeaderField(string name) => null;
		public virtual void setRequestProperty(string key, string value) { }
		/// <summary>
		/// This prints the short type name, while Java prints the fully qualified class name before
		/// the URL.
		/// </summary>
		public override string toString() => GetType().Name + ":" + url;
	}

	/// <summary>An http/https connection: the request is sent at connect (or first read).</summary>
	public partial class HttpURLConnection : URLConnection
	{
		private static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();
		protected internal string method = "GET";
		protected internal int responseCode = -1;
		private readonly List<KeyValuePair<string, string>> requestProperties = new List<KeyValuePair<string, string>>();
		private HttpResponseMessage response;
		private System.IO.Stream body;

		protected internal HttpURLConnection(URL url) : base(url) { }

		public virtual void setRequestMethod(string method) { this.method = method; }
		public virtual string getRequestMethod() => method;
		/// <summary>
		/// Each call appends, so setting a key twice sends both values, and calls made after
		/// connect are silently ignored; Java replaces an earlier value for the key and throws
		/// IllegalStateException once connected.
		/// </summary>
		public override void setRequestProperty(string key, string value) { requestProperties.Add(new KeyValuePair<string, string>(key, value)); }

		/// <summary>The proxy a JVM would take for this URL: host and port from the system properties, unless http.nonProxyHosts names the host.</summary>
		private static string proxyFor(URL url)
		{
			string prefix = url.getProtocol() == "https" ? "https." : "http.";
			string proxyHost = java.lang.System.getProperty(prefix + "proxyHost");
			if (string.IsNullOrEmpty(proxyHost)) return null;
			string nonProxy = java.lang.System.getProperty("http.nonProxyHosts") ?? "localhost|127.*|[::1]|0.0.0.0|[::0]";
			foreach (string pattern in nonProxy.Split('|'))
			{
				string p = pattern.Trim();
				if (p.Length == 0) continue;
				string regex = "^" + System.Text.RegularExpressions.Regex.Escape(p).Replace("\\*", ".*") + "$";
				if (System.Text.RegularExpressions.Regex.IsMatch(url.getHost(), regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase)) return null;
			}
			string proxyPort = java.lang.System.getProperty(prefix + "proxyPort");
			int portNumber = int.TryParse(proxyPort, out int n) ? n : (prefix == "https." ? 443 : 80);
			return proxyHost + ":" + portNumber;
		}

		private static HttpClient clientFor(string proxy)
		{
			lock (clients)
			{
				if (!clients.TryGetValue(proxy ?? "", out HttpClient client))
				{
					// Redirects are followed even from http to https, which Java's
					// HttpURLConnection declines, returning the 3xx response instead.
					var handler = new SocketsHttpHandler { AllowAutoRedirect = true, UseCookies = false };
					if (proxy != null) { handler.Proxy = new System.Net.WebProxy("http://" + proxy); handler.UseProxy = true; }
					else handler.UseProxy = false;
					client = new HttpClient(handler) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
					clients[proxy ?? ""] = client;
				}
				return client;
			}
		}

		public override void connect()
		{
			if (connected) return;
			string proxy = proxyFor(url);
			var request = new HttpRequestMessage(new HttpMethod(method), url.toExternalForm().Split('#')[0]);
			request.Headers.TryAddWithoutValidation("User-Agent", "Java/" + (java.lang.System.getProperty("java.version") ?? "1.8.0"));
			// Headers that .NET treats as content headers, such as Content-Type, are refused by
			// request.Headers and silently dropped, unlike in Java, where they are sent.
			foreach (var pair in requestProperties) request.Headers.TryAddWithoutValidation(pair.Key, pair.Value);
			try
			{
				response = clientFor(proxy).SendAsync(request, HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult();
			}
			catch (HttpRequestException ex)
			{
				var socket = ex.InnerException as System.Net.Sockets.SocketException;
				if (socket?.SocketErrorCode == System.Net.Sockets.SocketError.HostNotFound || socket?.SocketErrorCode == System.Net.Sockets.SocketError.TryAgain || socket?.SocketErrorCode == System.Net.Sockets.SocketError.NoData)
					throw new UnknownHostException(proxy != null ? proxy.Substring(0, proxy.LastIndexOf(':')) : url.getHost());
				if (socket != null) throw new ConnectException(socket.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused ? "Connection refused" : socket.Message);
				throw new java.io.IOException(ex.Message);
			}
			responseCode = (int)response.StatusCode;
			connected = true;
		}

		public virtual int getResponseCode()
		{
			connect();
			return responseCode;
		}

		public virtual string getResponseMessage()
		{
			connect();
			return response.ReasonPhrase;
		}

		public override string getHeaderField(string name)
		{
			connect();
			// A header sent more than once comes back joined with ", ", whereas Java's
			// getHeaderField returns only its last value.
			if (response.Headers.TryGetValues(name, out var values) || response.Content.Headers.TryGetValues(name, out values)) return string.Join(", ", values);
			return null;
		}

		public override java.io.InputStream getInputStream()
		{
			connect();
			if (responseCode >= 400)
			{
				if (responseCode == 404 || responseCode == 410) throw new java.io.FileNotFoundException(url.toString());
				throw new java.io.IOException("Server returned HTTP response code: " + responseCode + " for URL: " + url);
			}
			if (body == null) body = response.Content.ReadAsStream();
			return new NetInputStream(body);
		}

		public virtual void disconnect()
		{
			body?.Dispose();
			response?.Dispose();
		}
	}

	/// <summary>A file: URL read from the local file system.</summary>
	internal sealed class FileURLConnection : URLConnection
	{
		private System.IO.Stream stream;
		internal FileURLConnection(URL url) : base(url) { }
		public override void connect()
		{
			if (connected) return;
			string file = System.Uri.UnescapeDataString(url.getPath());
			try { stream = System.IO.File.OpenRead(file); }
			catch (System.Exception ex) when (ex is System.IO.IOException || ex is System.UnauthorizedAccessException) { throw new java.io.FileNotFoundException(file); }
			connected = true;
		}
		public override java.io.InputStream getInputStream() { connect(); return new NetInputStream(stream); }
	}

	/// <summary>A java.io.InputStream over a .NET stream.</summary>
	internal sealed class NetInputStream : java.io.InputStream
	{
		private readonly System.IO.Stream stream;
		internal NetInputStream(System.IO.Stream stream) { this.stream = stream; }
		public override int read()
		{
			try { return stream.ReadByte(); }
			catch (System.IO.IOException ex) { throw new java.io.IOException(ex.Message); }
		}
		public override int read(byte[] b, int off, int len)
		{
			if (len == 0) return 0;
			try { int n = stream.Read(b, off, len); return n == 0 ? -1 : n; }
			catch (System.IO.IOException ex) { throw new java.io.IOException(ex.Message); }
		}
		public override int available() => stream.CanSeek ? (int)System.Math.Min(int.MaxValue, stream.Length - stream.Position) : 0;
		public override void close() => stream.Dispose();
	}

	public partial class URLEncoder : java.lang.Object
	{
		private URLEncoder() { }
		/// <summary>application/x-www-form-urlencoded, with the platform's encoding (UTF-8 here).</summary>
		public static string encode(string s) => encode(s, "UTF-8");
		public static string encode(string s, string enc)
		{
			System.Text.Encoding encoding;
			try { encoding = System.Text.Encoding.GetEncoding(enc); }
			catch (System.ArgumentException) { throw new java.io.UnsupportedEncodingException(enc); }
			var sb = new System.Text.StringBuilder();
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				if (safe(c)) { sb.Append(c); i++; }
				else if (c == ' ') { sb.Append('+'); i++; }
				else
				{
					// A run of characters to escape is encoded together, so surrogate pairs stay whole.
					int start = i;
					while (i < s.Length && !(safe(s[i]) || s[i] == ' ')) i++;
					foreach (byte b in encoding.GetBytes(s.Substring(start, i - start))) sb.Append('%').Append(b.ToString("X2"));
				}
			}
			return sb.ToString();
		}
		private static bool safe(char c) => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '.' || c == '-' || c == '*' || c == '_';
	}
}
