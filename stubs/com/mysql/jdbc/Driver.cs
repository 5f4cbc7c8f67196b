// Stand-in for the MySQL JDBC driver (Connector/J): com.mysql.jdbc.Driver, loaded by name, registers
// itself with java.sql.DriverManager and takes jdbc:mysql://host:port/db?params URLs; its
// connections, statements and result sets hand on to the MySqlConnector package. Result sets are
// read whole on execute, as Connector/J does by default.
using System.Collections.Generic;
using System.Globalization;
using MySqlConnector;

namespace com.mysql.jdbc
{
	public partial class NonRegisteringDriver : java.lang.Object, java.sql.Driver
	{
		private const string Prefix = "jdbc:mysql://";

		public NonRegisteringDriver() { }

		public virtual bool acceptsURL(string url) => url != null && url.StartsWith(Prefix, System.StringComparison.Ordinal);

		public virtual java.sql.Connection connect(string url, java.util.Properties info)
		{
			if (!acceptsURL(url)) return null;
			MySqlConnectionStringBuilder settings = parseURL(url, info);
			MySqlConnection connection = new MySqlConnection(settings.ConnectionString);
			try
			{
				connection.Open();
			}
			catch (System.Exception ex) when (ex is MySqlException || ex is System.InvalidOperationException || ex is System.TimeoutException)
			{
				connection.Dispose();
				throw ConnectionImpl.toSQLException(ex);
			}
			return new ConnectionImpl(connection);
		}

		/// <summary>host[:port][/database][?name=value&amp;...]; the user and password may come from the URL or from info.</summary>
		internal static MySqlConnectionStringBuilder parseURL(string url, java.util.Properties info)
		{
			string rest = url.Substring(Prefix.Length);
			string query = null;
			int q = rest.IndexOf('?');
			if (q >= 0) { query = rest.Substring(q + 1); rest = rest.Substring(0, q); }
			string database = "";
			int slash = rest.IndexOf('/');
			if (slash >= 0) { database = System.Uri.UnescapeDataString(rest.Substring(slash + 1)); rest = rest.Substring(0, slash); }
			string host = rest.Length == 0 ? "localhost" : rest;
			uint port = 3306;
			int colon = host.LastIndexOf(':');
			if (colon >= 0 && host.IndexOf(']') < colon)
			{
				string p = host.Substring(colon + 1);
				host = host.Substring(0, colon);
				if (p.Length > 0 && !uint.TryParse(p, NumberStyles.None, CultureInfo.InvariantCulture, out port))
					throw new java.sql.SQLException("Cannot parse the port of the URL " + url, "08001");
			}
			var settings = new MySqlConnectionStringBuilder
			{
				Server = host.Trim('[', ']'),
				Port = port,
				Database = database,
				// One physical connection per java.sql.Connection, kept as it is between statements
				// (session variables such as @dx live on it).
				Pooling = false,
				AllowUserVariables = true,
				AllowPublicKeyRetrieval = true,
				ConvertZeroDateTime = true,
				// CHAR(36) and BINARY(16) stay text and bytes, as Connector/J reads them.
				GuidFormat = MySqlGuidFormat.None,
				SslMode = MySqlSslMode.Preferred,
			};
			var values = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
			if (info != null)
			{
				foreach (string key in new[] { "user", "password", "connectTimeout", "useSSL", "zeroDateTimeBehavior", "characterEncoding" })
				{
					string v = info.getProperty(key);
					if (v != null) values[key] = v;
				}
			}
			if (query != null)
			{
				foreach (string pair in query.Split('&'))
				{
					if (pair.Length == 0) continue;
					int eq = pair.IndexOf('=');
					string name = eq < 0 ? pair : pair.Substring(0, eq);
					values[System.Uri.UnescapeDataString(name)] = eq < 0 ? "" : System.Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
				}
			}
			// Only user, password, connectTimeout, useSSL and characterEncoding change the
			// settings. zeroDateTimeBehavior and every other Connector/J property are taken
			// without effect, so ConvertZeroDateTime always turns zero dates into
			// DateTime.MinValue, while Connector/J by default throws on them.
			foreach (var pair in values)
			{
				switch (pair.Key.ToLowerInvariant())
				{
					case "user": settings.UserID = pair.Value; break;
					case "password": settings.Password = pair.Value; break;
					// The value is in milliseconds and is rounded up to whole seconds, so 1500
					// gives 2. Zero, negative or non-numeric values keep the MySqlConnector
					// default timeout, unlike Connector/J, where 0 means no timeout.
					case "connecttimeout":
						if (int.TryParse(pair.Value, out int ms) && ms > 0) settings.ConnectionTimeout = (uint)System.Math.Max(1, (ms + 999) / 1000);
						break;
					case "usessl":
						settings.SslMode = pair.Value.Equals("true", System.StringComparison.OrdinalIgnoreCase) ? MySqlSslMode.Required : MySqlSslMode.None;
						break;
					case "characterencoding":
						if (pair.Value.Length > 0) settings.CharacterSet = pair.Value.Replace("-", "").ToLowerInvariant() == "utf8" ? "utf8mb4" : pair.Value;
						break;
				}
			}
			return settings;
		}
	}

	public partial class Driver : NonRegisteringDriver
	{
		static Driver()
		{
			java.sql.DriverManager.registerDriver(new Driver());
		}

		public Driver() { }
	}

	/// <summary>The driver's connection type, as Connector/J names it.</summary>
	public partial interface Connection : java.sql.Connection { }

	public partial class ConnectionImpl : java.lang.Object, Connection
	{
		internal readonly MySqlConnection connection;
		private bool closed;

		internal ConnectionImpl(MySqlConnection connection) { this.connection = connection; }

		public virtual java.sql.Statement createStatement() { checkOpen(); return new StatementImpl(this); }

		public virtual java.sql.PreparedStatement prepareStatement(string sql) { checkOpen(); return new PreparedStatement(this, sql); }

		public virtual bool isClosed() => closed;

		public virtual void close()
		{
			if (closed) return;
			closed = true;
			connection.Dispose();
		}

		internal void checkOpen()
		{
			if (closed) throw new java.sql.SQLException("No operations allowed after connection closed.", "08003");
		}

		internal static java.sql.SQLException toSQLException(System.Exception ex)
		{
			if (ex is MySqlException my)
			{
				string state = my.SqlState ?? (my.ErrorCode == MySqlErrorCode.UnableToConnectToHost ? "08S01" : null);
				return new java.sql.SQLException(my.Message, state, my.Number, ex);
			}
			return new java.sql.SQLException(ex.Message, "08S01", 0, ex);
		}
	}

	public partial class StatementImpl : java.lang.Object, java.sql.Statement
	{
		internal readonly ConnectionImpl owner;
		private ResultSetImpl results;
		private int updateCount = -1;
		private bool closed;

		internal StatementImpl(ConnectionImpl owner) { this.owner = owner; }

		public virtual bool execute(string sql) => run(newCommand(sql));

		public virtual java.sql.ResultSet executeQuery(string sql)
		{
			// The SQL has already run on the server when this throws, whereas Connector/J rejects
			// data manipulation statements by their text before sending them.
			if (!execute(sql)) throw new java.sql.SQLException("Can not issue data manipulation statements with executeQuery().", "S1009");
			return results;
		}

		public virtual int executeUpdate(string sql)
		{
			if (execute(sql)) throw new java.sql.SQLException("Can not issue executeUpdate() for SELECTs", "S1009");
			return updateCount;
		}

		public virtual java.sql.ResultSet getResultSet() => results;

		public virtual int getUpdateCount() => updateCount;

		public virtual void close()
		{
			// The current result set is dropped but not closed, so a ResultSetImpl already handed
			// out stays readable, whereas JDBC and Connector/J close it along with its statement.
			closed = true;
			results = null;
		}

		internal MySqlCommand newCommand(string sql)
		{
			if (closed) throw new java.sql.SQLException("No operations allowed after statement closed.", "S1009");
			owner.checkOpen();
			return new MySqlCommand(sql, owner.connection);
		}

		/// <summary>Runs the command; true when its first result is a result set, which is then read whole.</summary>
		internal bool run(MySqlCommand command)
		{
			results = null;
			updateCount = -1;
			try
			{
				lock (owner.connection)
				{
					using (command)
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						if (reader.FieldCount > 0)
						{
							results = new ResultSetImpl(reader);
						}
						else
						{
							updateCount = reader.RecordsAffected < 0 ? 0 : reader.RecordsAffected;
						}
						while (reader.NextResult()) { }
					}
				}
			}
			catch (System.Exception ex) when (ex is MySqlException || ex is System.InvalidOperationException)
			{
				throw ConnectionImpl.toSQLException(ex);
			}
			return results != null;
		}
	}

	public partial class PreparedStatement : StatementImpl, java.sql.PreparedStatement
	{
		private readonly string sql;
		private readonly SortedDictionary<int, object> parameters = new SortedDictionary<int, object>();

		internal PreparedStatement(ConnectionImpl owner, string sql) : base(owner) { this.sql = sql; }

		public virtual bool execute()
		{
			MySqlCommand command = newCommand(sql);
			int expected = 1;
			foreach (var pair in parameters)
			{
				if (pair.Key != expected++) throw new java.sql.SQLException("No value specified for parameter " + (expected - 1), "07001");
				command.Parameters.Add(new MySqlParameter { Value = pair.Value ?? System.DBNull.Value });
			}
			return run(command);
		}

		public virtual java.sql.ResultSet executeQuery()
		{
			// As with the plain statement, the SQL has already run on the server when this throws,
			// unlike in Connector/J.
			if (!execute()) throw new java.sql.SQLException("Can not issue data manipulation statements with executeQuery().", "S1009");
			return getResultSet();
		}

		public virtual int executeUpdate()
		{
			if (execute()) throw new java.sql.SQLException("Can not issue executeUpdate() for SELECTs", "S1009");
			return getUpdateCount();
		}

		/// <summary>
		/// No set method checks the index, unlike Connector/J, which throws at once for an index
		/// out of range. A gap or an index below 1 fails only at execute, as a missing parameter:
		/// with only index 0 set, execute reports parameter 1.
		/// </summary>
		public virtual void setString(int index, string value) => parameters[index] = value;
		public virtual void setInt(int index, int value) => parameters[index] = value;
		public virtual void setLong(int index, long value) => parameters[index] = value;
		public virtual void setDouble(int index, double value) => parameters[index] = value;
		public virtual void setDate(int index, java.sql.Date value) => parameters[index] = value == null ? null : (object)java.sql.SqlTime.toLocal(value.getTime()).Date;
		public virtual void setTimestamp(int index, java.sql.Timestamp value) => parameters[index] = value == null ? null : (object)java.sql.SqlTime.toLocal(value.getTime());
		public virtual void setNull(int index, int sqlType) => parameters[index] = null;

		public virtual void setObject(int index, object value)
		{
			switch (value)
			{
				case java.sql.Date d: setDate(index, d); break;
				case java.sql.Timestamp t: setTimestamp(index, t); break;
				case java.util.Date d: parameters[index] = java.sql.SqlTime.toLocal(d.getTime()); break;
				case java.lang.Integer i: parameters[index] = i.intValue(); break;
				case java.lang.Long l: parameters[index] = l.longValue(); break;
				case java.lang.Double d: parameters[index] = d.doubleValue(); break;
				case java.lang.Float f: parameters[index] = f.floatValue(); break;
				case java.lang.Boolean b: parameters[index] = b.booleanValue(); break;
				case java.math.BigDecimal n: parameters[index] = decimal.Parse(n.toString(), NumberStyles.Float, CultureInfo.InvariantCulture); break;
				case java.lang.Object o: parameters[index] = o.toString(); break;
				default: parameters[index] = value; break;
			}
		}
	}

	/// <summary>A column of a result: its names, its table and its JDBC type code.</summary>
	public partial class Field : java.lang.Object
	{
		internal string label, name, table, typeName;
		internal int sqlType;
		internal bool unsigned;
	}

	/// <summary>One row of a result, as the values the server sent.</summary>
	public partial class ResultSetRow : java.lang.Object
	{
		internal readonly object[] values;
		internal ResultSetRow(object[] values) { this.values = values; }
	}

	public partial class ResultSetImpl : java.lang.Object, java.sql.ResultSet, java.sql.ResultSetMetaData
	{
		private readonly Field[] fields;
		private readonly List<ResultSetRow> rows = new List<ResultSetRow>();
		private int current = -1;
		private bool lastNull;
		private bool closed;

		internal ResultSetImpl(MySqlDataReader reader)
		{
			var schema = reader.GetColumnSchema();
			fields = new Field[reader.FieldCount];
			for (int i = 0; i < fields.Length; i++)
			{
				var column = (MySqlDbColumn)schema[i];
				fields[i] = new Field
				{
					label = column.ColumnName,
					name = string.IsNullOrEmpty(column.BaseColumnName) ? column.ColumnName : column.BaseColumnName,
					table = column.BaseTableName ?? "",
					unsigned = column.ProviderType.ToString().StartsWith("U"),
					typeName = column.DataTypeName,
					sqlType = jdbcType(column.ProviderType, column.ColumnSize),
				};
			}
			while (reader.Read())
			{
				object[] values = new object[fields.Length];
				for (int i = 0; i < values.Length; i++) values[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
				rows.Add(new ResultSetRow(values));
			}
		}

		/// <summary>The type codes Connector/J reports for the server's column types.</summary>
		private static int jdbcType(MySqlDbType type, int? size)
		{
			switch (type)
			{
				case MySqlDbType.Bool: return java.sql.Types.BIT;
				case MySqlDbType.Bit: return size > 1 ? java.sql.Types.VARBINARY : java.sql.Types.BIT;
				case MySqlDbType.Byte: case MySqlDbType.UByte: return java.sql.Types.TINYINT;
				case MySqlDbType.Int16: case MySqlDbType.UInt16: return java.sql.Types.SMALLINT;
				case MySqlDbType.Int24: case MySqlDbType.UInt24: case MySqlDbType.Int32: case MySqlDbType.UInt32: return java.sql.Types.INTEGER;
				case MySqlDbType.Int64: case MySqlDbType.UInt64: return java.sql.Types.BIGINT;
				case MySqlDbType.Float: return java.sql.Types.REAL;
				case MySqlDbType.Double: return java.sql.Types.DOUBLE;
				case MySqlDbType.Decimal: case MySqlDbType.NewDecimal: return java.sql.Types.DECIMAL;
				case MySqlDbType.Date: case MySqlDbType.Newdate: case MySqlDbType.Year: return java.sql.Types.DATE;
				case MySqlDbType.DateTime: case MySqlDbType.Timestamp: return java.sql.Types.TIMESTAMP;
				case MySqlDbType.Time: return java.sql.Types.TIME;
				case MySqlDbType.String: case MySqlDbType.Enum: case MySqlDbType.Set: case MySqlDbType.Guid: return java.sql.Types.CHAR;
				case MySqlDbType.VarChar: case MySqlDbType.VarString: return java.sql.Types.VARCHAR;
				case MySqlDbType.TinyText: case MySqlDbType.Text: case MySqlDbType.MediumText: case MySqlDbType.LongText: case MySqlDbType.JSON: return java.sql.Types.LONGVARCHAR;
				case MySqlDbType.Binary: case MySqlDbType.Geometry: return java.sql.Types.BINARY;
				case MySqlDbType.VarBinary: return java.sql.Types.VARBINARY;
				case MySqlDbType.TinyBlob: case MySqlDbType.Blob: case MySqlDbType.MediumBlob: case MySqlDbType.LongBlob: return java.sql.Types.LONGVARBINARY;
				case MySqlDbType.Null: return java.sql.Types.NULL;
				default: return java.sql.Types.OTHER;
			}
		}

		public virtual bool next()
		{
			checkOpen();
			if (current < rows.Count) current++;
			return current < rows.Count;
		}

		public virtual void close() { closed = true; }

		public virtual bool wasNull() => lastNull;

		public virtual java.sql.ResultSetMetaData getMetaData() { checkOpen(); return this; }

		public virtual int findColumn(string label)
		{
			for (int i = 0; i < fields.Length; i++) if (string.Equals(fields[i].label, label, System.StringComparison.OrdinalIgnoreCase)) return i + 1;
			for (int i = 0; i < fields.Length; i++) if (string.Equals(fields[i].name, label, System.StringComparison.OrdinalIgnoreCase)) return i + 1;
			throw new java.sql.SQLException("Column '" + label + "' not found.", "S0022");
		}

		private object value(int column)
		{
			checkOpen();
			if (current < 0 || current >= rows.Count) throw new java.sql.SQLException(current < 0 ? "Before start of result set" : "After end of result set", "S1000");
			if (column < 1 || column > fields.Length) throw new java.sql.SQLException("Column Index out of range, " + column + " > " + fields.Length + ".", "S1009");
			object v = rows[current].values[column - 1];
			lastNull = v == null;
			return v;
		}

		/// <summary>The column's value as the server writes it.</summary>
		public virtual string getString(int column)
		{
			object v = value(column);
			int type = fields[column - 1].sqlType;
			switch (v)
			{
				case null: return null;
				case string s: return s;
				case byte[] bytes: return System.Text.Encoding.UTF8.GetString(bytes);
				case bool b: return b ? "1" : "0";
				case System.DateTime d:
					if (type == java.sql.Types.DATE) return fields[column - 1].typeName == "YEAR" ? d.Year.ToString("0000") : d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
					return d.ToString(d.Ticks % System.TimeSpan.TicksPerSecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.FFFFFF", CultureInfo.InvariantCulture);
				case System.TimeSpan t: return (t < System.TimeSpan.Zero ? "-" : "") + ((long)System.Math.Abs(t.TotalHours)).ToString("00") + t.ToString(@"\:mm\:ss", CultureInfo.InvariantCulture);
				case double d: return d.ToString("R", CultureInfo.InvariantCulture);
				case float f: return f.ToString("R", CultureInfo.InvariantCulture);
				case System.IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
				default: return v.ToString();
			}
		}

		public virtual string getString(string label) => getString(findColumn(label));

		/// <summary>The column's value as the Java object Connector/J gives for its type.</summary>
		public virtual object getObject(int column)
		{
			object v = value(column);
			Field field = fields[column - 1];
			switch (v)
			{
				case null: return null;
				case bool b: return java.lang.Boolean.valueOf(b);
				case ulong bits when field.sqlType == java.sql.Types.BIT: return java.lang.Boolean.valueOf(bits != 0);
				case sbyte n: return java.lang.Integer.valueOf(n);
				case byte n: return java.lang.Integer.valueOf(n);
				case short n: return java.lang.Integer.valueOf(n);
				case ushort n: return java.lang.Integer.valueOf(n);
				case int n: return java.lang.Integer.valueOf(n);
				case uint n: return java.lang.Long.valueOf(n);
				case long n: return java.lang.Long.valueOf(n);
				case ulong n: return n <= long.MaxValue ? (object)java.lang.Long.valueOf((long)n) : new java.math.BigInteger(n.ToString(CultureInfo.InvariantCulture));
				case float f: return java.lang.Float.valueOf(f);
				case double d: return java.lang.Double.valueOf(d);
				case decimal m: return new java.math.BigDecimal(m.ToString(CultureInfo.InvariantCulture));
				case System.DateTime d:
					if (field.sqlType == java.sql.Types.DATE) return new java.sql.Date(java.sql.SqlTime.toMillis(d.Date));
					return new java.sql.Timestamp(java.sql.SqlTime.toMillis(d));
				case System.TimeSpan t: return new java.sql.Time(java.sql.SqlTime.toMillis(new System.DateTime(1970, 1, 1).Add(t)));
				case System.Guid g: return g.ToString();
				case byte[] bytes: return field.sqlType == java.sql.Types.BIT ? (object)java.lang.Boolean.valueOf(System.Array.Exists(bytes, x => x != 0)) : bytes;
				default: return v;
			}
		}

		public virtual object getObject(string label) => getObject(findColumn(label));

		/// <summary>
		/// The cast drops the high bits of a value outside the int range, so 4294967297 gives 1.
		/// Connector/J by default throws for such a value instead.
		/// </summary>
		public virtual int getInt(int column) => (int)getLong(column);

		public virtual long getLong(int column)
		{
			object v = value(column);
			if (v == null) return 0;
			if (v is bool b) return b ? 1 : 0;
			if (v is System.IConvertible && !(v is string) && !(v is System.DateTime)) return System.Convert.ToInt64(v, CultureInfo.InvariantCulture);
			string s = getString(column).Trim();
			if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
			if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return (long)d;
			throw new java.sql.SQLException("Value '" + s + "' can not be represented as long", "S1009");
		}

		public virtual double getDouble(int column)
		{
			object v = value(column);
			if (v == null) return 0;
			if (v is bool b) return b ? 1 : 0;
			if (v is System.IConvertible && !(v is string) && !(v is System.DateTime)) return System.Convert.ToDouble(v, CultureInfo.InvariantCulture);
			string s = getString(column).Trim();
			if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return d;
			throw new java.sql.SQLException("Value '" + s + "' can not be represented as double", "S1009");
		}

		public virtual java.sql.Date getDate(int column)
		{
			object v = value(column);
			if (v == null) return null;
			if (v is System.DateTime d) return new java.sql.Date(java.sql.SqlTime.toMillis(d.Date));
			try { return java.sql.Date.valueOf(getString(column)); }
			catch (System.FormatException) { throw new java.sql.SQLException("Value '" + getString(column) + "' can not be represented as java.sql.Date", "S1009"); }
		}

		public virtual java.sql.Timestamp getTimestamp(int column)
		{
			object v = value(column);
			if (v == null) return null;
			if (v is System.DateTime d) return new java.sql.Timestamp(java.sql.SqlTime.toMillis(d));
			throw new java.sql.SQLException("Value '" + getString(column) + "' can not be represented as java.sql.Timestamp", "S1009");
		}

		// ResultSetMetaData
		public virtual int getColumnCount() => fields.Length;
		public virtual string getColumnLabel(int column) => field(column).label;
		public virtual string getColumnName(int column) => field(column).name;
		public virtual int getColumnType(int column) => field(column).sqlType;
		public virtual string getColumnTypeName(int column) => field(column).typeName + (field(column).unsigned ? " UNSIGNED" : "");
		public virtual string getTableName(int column) => field(column).table;

		private Field field(int column)
		{
			if (column < 1 || column > fields.Length) throw new java.sql.SQLException("Column index out of range.", "S1002");
			return fields[column - 1];
		}

		private void checkOpen()
		{
			if (closed) throw new java.sql.SQLException("Operation not allowed after ResultSet closed", "S1000");
		}
	}

	// Connector/J types that the driver interfaces in src/com/mysql/jdbc name; this stand-in has no use for them.
	public partial interface Extension { }
	public partial class CachedResultSetMetaData : java.lang.Object { }
	public partial class WatchableWriter : java.lang.Object { }
}
