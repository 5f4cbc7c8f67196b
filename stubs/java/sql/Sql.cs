// Stand-in for java.sql of the Java class library: the JDBC interfaces, the driver registry
// (DriverManager), SQLException, the SQL date/time values and the type codes, as far as the
// program calls them. The driver behind them is com.mysql.jdbc.Driver (stubs/com/mysql/jdbc).
using System.Collections.Generic;

namespace java.sql
{
	public partial interface Driver
	{
		/// <summary>Returns null when the URL is not one this driver takes.</summary>
		Connection connect(string url, java.util.Properties info);
		bool acceptsURL(string url);
	}

	public partial interface Connection
	{
		Statement createStatement();
		PreparedStatement prepareStatement(string sql);
		void close();
		bool isClosed();
	}

	public partial interface Statement
	{
		bool execute(string sql);
		ResultSet executeQuery(string sql);
		int executeUpdate(string sql);
		ResultSet getResultSet();
		int getUpdateCount();
		void close();
	}

	public partial interface PreparedStatement : Statement
	{
		bool execute();
		ResultSet executeQuery();
		int executeUpdate();
		void setString(int index, string value);
		void setInt(int index, int value);
		void setLong(int index, long value);
		void setDouble(int index, double value);
		void setDate(int index, Date value);
		void setTimestamp(int index, Timestamp value);
		void setObject(int index, object value);
		void setNull(int index, int sqlType);
	}

	public partial interface ResultSet
	{
		bool next();
		void close();
		bool wasNull();
		ResultSetMetaData getMetaData();
		int findColumn(string label);
		string getString(int column);
		string getString(string label);
		object getObject(int column);
		object getObject(string label);
		int getInt(int column);
		long getLong(int column);
		double getDouble(int column);
		Date getDate(int column);
		Timestamp getTimestamp(int column);
	}

	public partial interface ResultSetMetaData
	{
		int getColumnCount();
		string getColumnLabel(int column);
		string getColumnName(int column);
		int getColumnType(int column);
		string getColumnTypeName(int column);
		string getTableName(int column);
	}

	/// <summary>Values the driver's interfaces name; this driver hands none of them out.</summary>
	public partial interface Array { }
	public partial interface Blob { }
	public partial interface Clob { }
	public partial interface Ref { }

	/// <summary>The JDBC type codes (java.sql.Types).</summary>
	public sealed partial class Types
	{
		private Types() { }
		public const int BIT = -7, TINYINT = -6, SMALLINT = 5, INTEGER = 4, BIGINT = -5, FLOAT = 6, REAL = 7,
			DOUBLE = 8, NUMERIC = 2, DECIMAL = 3, CHAR = 1, VARCHAR = 12, LONGVARCHAR = -1, DATE = 91, TIME = 92,
			TIMESTAMP = 93, BINARY = -2, VARBINARY = -3, LONGVARBINARY = -4, NULL = 0, OTHER = 1111, BOOLEAN = 16;
	}

	public partial class SQLException : java.lang.Exception
	{
		private readonly string sqlState;
		private readonly int vendorCode;
		public SQLException() { }
		public SQLException(string reason) : base(reason) { }
		public SQLException(string reason, string sqlState) : base(reason) { this.sqlState = sqlState; }
		public SQLException(string reason, string sqlState, int vendorCode) : base(reason) { this.sqlState = sqlState; this.vendorCode = vendorCode; }
		public SQLException(string reason, string sqlState, int vendorCode, System.Exception cause) : base(reason, cause) { this.sqlState = sqlState; this.vendorCode = vendorCode; }
		public virtual string getSQLState() => sqlState;
		public virtual int getErrorCode() => vendorCode;
	}

	/// <summary>The registry of loaded drivers; a driver registers itself when its class is loaded.</summary>
	public partial class DriverManager : java.lang.Object
	{
		private static readonly List<Driver> drivers = new List<Driver>();
		private DriverManager() { }

		/// <summary>
		/// A null driver is added to the list here, while Java's DriverManager throws
		/// NullPointerException for it.
		/// </summary>
		public static void registerDriver(Driver driver)
		{
			lock (drivers) { if (!drivers.Contains(driver)) drivers.Add(driver); }
		}

		public static void deregisterDriver(Driver driver)
		{
			lock (drivers) drivers.Remove(driver);
		}

		public static Connection getConnection(string url, string user, string password)
		{
			java.util.Properties info = new java.util.Properties();
			if (user != null) info.put("user", user);
			if (password != null) info.put("password", password);
			return getConnection(url, info);
		}

		/// <summary>
		/// The caller is ignored here, while Java's DriverManager uses the caller's class loader to
		/// skip drivers that caller may not use.
		/// </summary>
		public static Connection getConnection(string url, string user, string password, ikvm.@internal.CallerID callerID) => getConnection(url, user, password);

		public static Connection getConnection(string url, java.util.Properties info)
		{
			if (url == null) throw new SQLException("The url cannot be null", "08001");
			Driver[] registered;
			lock (drivers) registered = drivers.ToArray();
			SQLException reason = null;
			foreach (Driver driver in registered)
			{
				try
				{
					Connection connection = driver.connect(url, info);
					if (connection != null) return connection;
				}
				catch (SQLException ex)
				{
					if (reason == null) reason = ex;
				}
			}
			if (reason != null) throw reason;
			throw new SQLException("No suitable driver found for " + url, "08001");
		}
	}

	/// <summary>An SQL DATE: a java.util.Date at midnight, written yyyy-mm-dd.</summary>
	public partial class Date : java.util.Date
	{
		public Date(long millis) : base(millis) { }
		/// <summary>
		/// A malformed string raises a .NET FormatException here, and a null one a
		/// NullReferenceException, where Java's Date.valueOf throws IllegalArgumentException.
		/// </summary>
		public static Date valueOf(string s)
		{
			System.DateTime d = System.DateTime.ParseExact(s.Trim(), new[] { "yyyy-M-d" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
			return new Date(SqlTime.toMillis(d));
		}
		public override string toString() => SqlTime.toLocal(getTime()).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>An SQL TIME: a java.util.Date on 1970-01-01, written hh:mm:ss.</summary>
	public partial class Time : java.util.Date
	{
		public Time(long millis) : base(millis) { }
		public override string toString() => SqlTime.toLocal(getTime()).ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>An SQL TIMESTAMP, written yyyy-mm-dd hh:mm:ss.f as a JVM does.</summary>
	public partial class Timestamp : java.util.Date
	{
		private int nanos;
		public Timestamp(long millis) : base(millis) { nanos = (int)(((millis % 1000) + 1000) % 1000) * 1000000; }
		public virtual int getNanos() => nanos;
		public override string toString()
		{
			string s = SqlTime.toLocal(getTime()).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
			if (nanos == 0) return s + ".0";
			return s + "." + nanos.ToString("000000000").TrimEnd('0');
		}
	}

	/// <summary>Local wall-clock time to and from milliseconds since 1970, as the JVM's default time zone.</summary>
	internal static class SqlTime
	{
		internal static long toMillis(System.DateTime local)
		{
			local = System.DateTime.SpecifyKind(local, System.DateTimeKind.Unspecified);
			return new System.DateTimeOffset(local, System.TimeZoneInfo.Local.GetUtcOffset(local)).ToUnixTimeMilliseconds();
		}
		internal static System.DateTime toLocal(long millis) => System.TimeZoneInfo.ConvertTime(System.DateTimeOffset.FromUnixTimeMilliseconds(millis), System.TimeZoneInfo.Local).DateTime;
	}
}
