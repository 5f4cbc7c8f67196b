// Stand-in for the quote service whose addresses src/edu/obrovik/belvimex/Main.cs builds
// (finance.yahoo.com/d/quotes.csv, chartapi.finance.yahoo.com/instrument/1.0/<symbol>/chartdata,
// chart.finance.yahoo.com/table.csv), which no longer exists. It listens on 127.0.0.1:<port> and
// is reached as the HTTP proxy (-Dhttp.proxyHost=127.0.0.1 -Dhttp.proxyPort=<port> in
// JAVA_TOOL_OPTIONS), so the program's requests arrive with absolute URLs; plain paths are answered
// too. It answers from the CSV files in data/ (symbols, daily prices, one day of intraday points),
// in the formats that src/belvimex/exe/Download.cs reads:
//   /d/quotes.csv?s=<symbols>&f=<field letters>  one CSV line per symbol, fields in letter order
//       (ETFVector's letters), computed from the prices; N/A where the data has no value and for
//       every field of an unknown symbol.
//   /instrument/1.0/<symbol>/chartdata;type=quote;range=1d/csv  header lines (name:value), then
//       timestamp,close,high,low,open,volume per point of the intraday day.
//   /table.csv?s=<symbol>&a=&b=&c=&d=&e=&f=&g=d  daily history between the two dates (months
//       counted from 0), newest first, after a "Date,Open,High,Low,Close,Volume,Adj Close" header.
// Usage: dotnet run --project stubs/QuoteServer -- <port> [data folder]   (port 0: a free one, named in
// the first line printed)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

internal sealed class Day
{
	public DateTime Date;
	public double Open, High, Low, Close;
	public long Volume;
}

internal sealed class Point
{
	public long Time;
	public double Close, High, Low, Open;
	public long Volume;
}

internal sealed class Symbol
{
	public string Code, Name, Exchange, Currency;
	public List<Day> Days = new List<Day>();
	public List<Point> Points = new List<Point>();
	public int Decimals = 2;
}

internal static class Program
{
	private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	private static Dictionary<string, Symbol> symbols;

	private static int Main(string[] args)
	{
		if (args.Length < 1 || !int.TryParse(args[0], out int port))
		{
			Console.Error.WriteLine("usage: QuoteServer <port> [data folder]");
			return 2;
		}
		string dataDir = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data");
		symbols = Load(dataDir);
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		// Port 0 takes a free port; the first line tells which.
		port = ((IPEndPoint)listener.LocalEndpoint).Port;
		Console.WriteLine("Quote server on 127.0.0.1:" + port + " with " + symbols.Count + " symbols from " + dataDir);
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			Task.Run(() => Serve(client));
		}
	}

	private static Dictionary<string, Symbol> Load(string dir)
	{
		var result = new Dictionary<string, Symbol>(StringComparer.OrdinalIgnoreCase);
		foreach (string[] f in Rows(Path.Combine(dir, "symbols.csv")))
			result[f[0]] = new Symbol { Code = f[0], Name = f[1], Exchange = f[2], Currency = f[3] };
		foreach (string[] f in Rows(Path.Combine(dir, "prices.csv")))
		{
			Symbol s = result[f[0]];
			s.Decimals = Math.Max(s.Decimals, f[5].Length - f[5].IndexOf('.') - 1);
			s.Days.Add(new Day { Date = DateTime.ParseExact(f[1], "yyyy-MM-dd", Inv), Open = D(f[2]), High = D(f[3]), Low = D(f[4]), Close = D(f[5]), Volume = long.Parse(f[6], Inv) });
		}
		foreach (string[] f in Rows(Path.Combine(dir, "intraday.csv")))
			result[f[0]].Points.Add(new Point { Time = long.Parse(f[1], Inv), Close = D(f[2]), High = D(f[3]), Low = D(f[4]), Open = D(f[5]), Volume = long.Parse(f[6], Inv) });
		foreach (Symbol s in result.Values)
		{
			s.Days.Sort((x, y) => x.Date.CompareTo(y.Date));
			s.Points.Sort((x, y) => x.Time.CompareTo(y.Time));
		}
		return result;
	}

	private static IEnumerable<string[]> Rows(string file) =>
		File.ReadLines(file).Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split(','));

	private static double D(string s) => double.Parse(s, NumberStyles.Float, Inv);

	private static void Serve(TcpClient client)
	{
		using (client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				var reader = new StreamReader(stream, Encoding.ASCII, false, 1, true);
				string requestLine = reader.ReadLine();
				if (requestLine == null) return;
				string line;
				while (!string.IsNullOrEmpty(line = reader.ReadLine())) { }
				string[] parts = requestLine.Split(' ');
				int status = 200;
				string body;
				if (parts.Length < 3 || (parts[0] != "GET" && parts[0] != "HEAD"))
				{
					status = 405;
					body = "Method not allowed\n";
				}
				else
				{
					body = Answer(parts[1], out status);
				}
				Console.WriteLine(parts.Length > 1 ? status + " " + parts[0] + " " + parts[1] : status + " " + requestLine);
				byte[] content = Encoding.UTF8.GetBytes(body);
				string head = "HTTP/1.1 " + status + " " + (status == 200 ? "OK" : status == 404 ? "Not Found" : status == 405 ? "Method Not Allowed" : "Bad Request") + "\r\n" +
					"Content-Type: " + (status == 200 ? "text/csv" : "text/plain") + "; charset=utf-8\r\n" +
					"Content-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(head));
				if (parts[0] != "HEAD") stream.Write(content);
				stream.Flush();
			}
			catch (IOException) { }
			catch (SocketException) { }
		}
	}

	/// <summary>Routes a request target (an absolute URL when reached as a proxy, or a path) to its answer.</summary>
	private static string Answer(string target, out int status)
	{
		status = 200;
		string pathAndQuery = target;
		if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
		{
			int slash = target.IndexOf('/', 7);
			pathAndQuery = slash < 0 ? "/" : target.Substring(slash);
		}
		string path = pathAndQuery, query = "";
		int q = pathAndQuery.IndexOf('?');
		if (q >= 0) { path = pathAndQuery.Substring(0, q); query = pathAndQuery.Substring(q + 1); }
		path = Uri.UnescapeDataString(path);
		var parameters = new Dictionary<string, string>();
		foreach (string pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int eq = pair.IndexOf('=');
			string name = eq < 0 ? pair : pair.Substring(0, eq);
			parameters[Uri.UnescapeDataString(name)] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1));
		}
		if (path == "/d/quotes.csv" && parameters.ContainsKey("s") && parameters.ContainsKey("f"))
			return Quotes(parameters["s"], parameters["f"]);
		Match intraday = Regex.Match(path, "^/instrument/1\\.0/([^/]+)/chartdata;type=quote;range=1d/csv$");
		if (intraday.Success)
			return Intraday(intraday.Groups[1].Value);
		if (path == "/table.csv" && parameters.ContainsKey("s"))
		{
			try
			{
				DateTime from = new DateTime(int.Parse(parameters["c"], Inv), int.Parse(parameters["a"], Inv) + 1, int.Parse(parameters["b"], Inv));
				DateTime to = new DateTime(int.Parse(parameters["f"], Inv), int.Parse(parameters["d"], Inv) + 1, int.Parse(parameters["e"], Inv));
				string history = History(parameters["s"], from, to);
				if (history != null) return history;
			}
			catch (Exception ex) when (ex is FormatException || ex is KeyNotFoundException || ex is ArgumentOutOfRangeException)
			{
				status = 400;
				return "Bad request: " + ex.Message + "\n";
			}
		}
		status = 404;
		return "Not found\n";
	}

	// Current quotes --------------------------------------------------------------------------------

	private static string Quotes(string symbolList, string letters)
	{
		var fields = Regex.Matches(letters, "[a-z][0-9]*").Select(m => m.Value).ToList();
		var sb = new StringBuilder();
		foreach (string code in symbolList.Split(',', StringSplitOptions.RemoveEmptyEntries))
		{
			symbols.TryGetValue(code.Trim(), out Symbol s);
			sb.Append(string.Join(",", fields.Select(f => s != null && s.Days.Count > 0 ? Field(s, f) : f == "s" ? Quote(code.Trim()) : "N/A")));
			sb.Append("\r\n");
		}
		return sb.ToString();
	}

	private static string Quote(string s) => "\"" + s + "\"";

	private static string Signed(double v, string format) => (v >= 0 ? "+" : "") + v.ToString(format, Inv);

	/// <summary>One quote field of a symbol, from its newest day and the days before it.</summary>
	private static string Field(Symbol s, string f)
	{
		string px = "F" + s.Decimals;
		Day last = s.Days[s.Days.Count - 1];
		Day previous = s.Days.Count > 1 ? s.Days[s.Days.Count - 2] : last;
		DateTime yearAgo = last.Date.AddDays(-365);
		var year = s.Days.Where(d => d.Date > yearAgo).ToList();
		double low52 = year.Min(d => d.Low), high52 = year.Max(d => d.High);
		double change = last.Close - previous.Close;
		double changePercent = previous.Close == 0 ? 0 : change / previous.Close * 100;
		double ma50 = s.Days.Skip(Math.Max(0, s.Days.Count - 50)).Average(d => d.Close);
		double ma200 = s.Days.Skip(Math.Max(0, s.Days.Count - 200)).Average(d => d.Close);
		// The time is shown at a fixed offset of five hours behind UTC, so during daylight saving
		// it reads an hour earlier than the Eastern time US quotes use; with no intraday points it
		// is always 4:00pm.
		string lastTime = s.Points.Count > 0
			? DateTimeOffset.FromUnixTimeSeconds(s.Points[s.Points.Count - 1].Time).ToOffset(TimeSpan.FromHours(-5)).ToString("h:mmtt", Inv).ToLowerInvariant()
			: "4:00pm";
		switch (f)
		{
			case "s": return Quote(s.Code);
			case "n": return Quote(s.Name);
			case "x": return Quote(s.Exchange);
			case "c4": return Quote(s.Currency);
			case "d1": return Quote(last.Date.ToString("M/d/yyyy", Inv));
			case "t1": return Quote(lastTime);
			case "l": return Quote(lastTime + " - <b>" + last.Close.ToString(px, Inv) + "</b>");
			case "l1": return last.Close.ToString(px, Inv);
			case "p": return previous.Close.ToString(px, Inv);
			case "o": return last.Open.ToString(px, Inv);
			case "h": return last.High.ToString(px, Inv);
			case "g": return last.Low.ToString(px, Inv);
			case "m": return Quote(last.Low.ToString(px, Inv) + " - " + last.High.ToString(px, Inv));
			case "v": return last.Volume.ToString(Inv);
			case "a2": return ((long)Math.Round(s.Days.Skip(Math.Max(0, s.Days.Count - 63)).Average(d => (double)d.Volume))).ToString(Inv);
			case "c1": return Signed(change, px);
			case "p2": return Quote(Signed(changePercent, "F2") + "%");
			case "c": return Quote(Signed(change, px) + " - " + Signed(changePercent, "F2") + "%");
			case "j": return low52.ToString(px, Inv);
			case "k": return high52.ToString(px, Inv);
			case "w": return Quote(low52.ToString(px, Inv) + " - " + high52.ToString(px, Inv));
			case "j5": return Signed(last.Close - low52, px);
			case "j6": return Quote(Signed((last.Close - low52) / low52 * 100, "F2") + "%");
			case "k4": return Signed(last.Close - high52, px);
			case "k5": return Quote(Signed((last.Close - high52) / high52 * 100, "F2") + "%");
			case "m3": return ma50.ToString(px, Inv);
			case "m4": return ma200.ToString(px, Inv);
			case "m5": return Signed(last.Close - ma200, px);
			case "m6": return Quote(Signed((last.Close - ma200) / ma200 * 100, "F2") + "%");
			case "m7": return Signed(last.Close - ma50, px);
			case "m8": return Quote(Signed((last.Close - ma50) / ma50 * 100, "F2") + "%");
			default: return "N/A";
		}
	}

	// Intraday points ------------------------------------------------------------------------------

	private static string Intraday(string code)
	{
		var sb = new StringBuilder();
		sb.Append("uri:/instrument/1.0/").Append(code).Append("/chartdata;type=quote;range=1d/csv\n");
		if (!symbols.TryGetValue(code, out Symbol s) || s.Points.Count == 0)
		{
			sb.Append("errorid:1\n");
			sb.Append("error:No data for ").Append(code).Append('\n');
			return sb.ToString();
		}
		string px = "F" + s.Decimals;
		Day previous = s.Days.Count > 1 ? s.Days[s.Days.Count - 2] : null;
		sb.Append("ticker:").Append(s.Code.ToLowerInvariant()).Append('\n');
		sb.Append("Company-Name:").Append(s.Name).Append('\n');
		sb.Append("Exchange-Name:").Append(s.Exchange).Append('\n');
		sb.Append("unit:MIN\ntimezone:EST\n");
		sb.Append("currency:").Append(s.Currency).Append('\n');
		// The timezone and offset lines are the same whatever the date of the points, so unlike
		// Eastern time they never switch to daylight saving.
		sb.Append("gmtoffset:-18000\n");
		if (previous != null) sb.Append("previous_close:").Append(previous.Close.ToString(px, Inv)).Append('\n');
		sb.Append("Timestamp:").Append(s.Points[0].Time).Append(',').Append(s.Points[s.Points.Count - 1].Time).Append('\n');
		sb.Append("values:Timestamp,close,high,low,open,volume\n");
		sb.Append("close:").Append(s.Points.Min(p => p.Close).ToString(px, Inv)).Append(',').Append(s.Points.Max(p => p.Close).ToString(px, Inv)).Append('\n');
		sb.Append("high:").Append(s.Points.Min(p => p.High).ToString(px, Inv)).Append(',').Append(s.Points.Max(p => p.High).ToString(px, Inv)).Append('\n');
		sb.Append("low:").Append(s.Points.Min(p => p.Low).ToString(px, Inv)).Append(',').Append(s.Points.Max(p => p.Low).ToString(px, Inv)).Append('\n');
		sb.Append("open:").Append(s.Points.Min(p => p.Open).ToString(px, Inv)).Append(',').Append(s.Points.Max(p => p.Open).ToString(px, Inv)).Append('\n');
		sb.Append("volume:").Append(s.Points.Min(p => p.Volume)).Append(',').Append(s.Points.Max(p => p.Volume)).Append('\n');
		foreach (Point p in s.Points)
		{
			sb.Append(p.Time).Append(',').Append(p.Close.ToString(px, Inv)).Append(',').Append(p.High.ToString(px, Inv)).Append(',')
				.Append(p.Low.ToString(px, Inv)).Append(',').Append(p.Open.ToString(px, Inv)).Append(',').Append(p.Volume).Append('\n');
		}
		return sb.ToString();
	}

	// Daily history --------------------------------------------------------------------------------

	/// <summary>The days from..to (both included), newest first; null for an unknown symbol.</summary>
	private static string History(string code, DateTime from, DateTime to)
	{
		if (!symbols.TryGetValue(code, out Symbol s)) return null;
		string px = "F" + s.Decimals;
		var sb = new StringBuilder("Date,Open,High,Low,Close,Volume,Adj Close\n");
		foreach (Day d in s.Days.Where(d => d.Date >= from && d.Date <= to).OrderByDescending(d => d.Date))
		{
			// The last column repeats the day's close, whereas a real quote history gives the
			// close adjusted for splits and dividends there, so adjusted prices from this stub
			// never show such adjustments.
			sb.Append(d.Date.ToString("yyyy-MM-dd", Inv)).Append(',').Append(d.Open.ToString(px, Inv)).Append(',').Append(d.High.ToString(px, Inv)).Append(',')
				.Append(d.Low.ToString(px, Inv)).Append(',').Append(d.Close.ToString(px, Inv)).Append(',').Append(d.Volume).Append(',')
				.Append(d.Close.ToString(px, Inv)).Append('\n');
		}
		return sb.ToString();
	}
}
