/*
 * Fetches a URL on a thread of its own, turns the lines it returns into SQL statements for a
 * JDBCAdapter, and reports progress to Observable observers. The constructor stores its arguments
 * and starts run at once, so any field read through the getters may still be changing while
 * observers read it. With no file path, index chooses the parsing. Values 0 to 3 load quoted CSV
 * rows into `~ts` through the column descriptors of an ETFVector and then query them back. Value 4
 * loads timestamped number rows into `~ti`. With a file path, dated rows are inserted into a table
 * named after the file and appended to that file, and process marks the end.
 */
using System;

using IKVM.Attributes;

using ikvm.@internal;

using IKVM.Runtime;

using java.io;

using java.lang;

using java.net;

using java.text;

using java.util;

using Global;
namespace belvimex.exe
{
	/// <summary>
	/// Each instance runs once: the constructor starts the only thread shown, and status only moves
	/// from DOWNLOADING to COMPLETE.
	/// </summary>
	[Implements(new string[] { "java.lang.Runnable" })]
	[Modifiers(Modifiers.Super)]
	public sealed class Download : Observable, Runnable
	{
		public const int DOWNLOADING = 0;

		public const int COMPLETE = 2;

		private URL url;

		private JDBCAdapter dataBase;

		private int index;

		private string file;

		private int size;

		private long time;

		// Counts the rows that passed validation and were inserted, in the index 4 branch and the
		// file branch.
		private int stamp;

		private int downloaded;

		private int status;

		private void download()
		{
			new Thread(this).start();
		}

		private void stateChanged()
		{
			setChanged();
			notifyObservers();
		}

		private static bool isNumberList(string s)
		{
			string[] parts = s.Split(',');
			for (int i = 1; i < parts.Length; i++)
			{
				try
				{
					java.lang.Double.parseDouble(parts[i]);
				}
				catch (NumberFormatException)
				{
					return false;
				}
			}
			return parts.Length > 0 && parts[0].Length == 0;
		}

		[LineNumberTable(new byte[] { 26, 104, 103, 108, 136 })]
		private void process()
		{
			// Acts only from DOWNLOADING, so a second call does nothing and observers hear of the
			// end once. Setting downloaded to size makes getProgress return 100.
			if (status == DOWNLOADING)
			{
				status = COMPLETE;
				downloaded = size;
				stateChanged();
			}
		}

		[LineNumberTable(new byte[]
		{
			159,
			176,
			104,
			103,
			103,
			103,
			104,
			104,
			104,
			103,
			103,
			103,
			104
		})]
		public Download(URL url, JDBCAdapter dataBase, int index, string file, int size, long time)
		{
			// status is set before download starts the thread, so run and process see DOWNLOADING.
			// A size of 0 makes getProgress divide zero by zero (NaN) until run replaces it with
			// 1.
			this.url = url;
			this.dataBase = dataBase;
			this.index = index;
			this.file = file;
			this.size = size;
			this.time = time;
			stamp = 0;
			downloaded = 0;
			status = DOWNLOADING;
			this.download();
		}

		// The thread starts in the constructor; an observer added after it has finished still hears of the end.
		public override void addObserver(Observer o)
		{
			base.addObserver(o);
			// stateChanged notifies every registered observer, not only the one just added.
			if (status == COMPLETE)
			{
				stateChanged();
			}
		}

		public int getIndex()
		{
			return index;
		}

		public string getFile()
		{
			return file;
		}

		public long getTime()
		{
			return time;
		}

		public int getStamp()
		{
			return stamp;
		}

		public int getDownloaded()
		{
			return downloaded;
		}

		public double getProgress()
		{
			// Downloaded 3 of size 4 gives 75.0.
			return (double)downloaded / (double)size * 100.0;
		}

		public int getStatus()
		{
			return status;
		}

		[LineNumberTable(new byte[]
		{
			39,
			98,
			98,
			130,
			103,
			104,
			103,
			101,
			241,
			69,
			107,
			150,
			110,
			102,
			108,
			108,
			116,
			127,
			89,
			107,
			112,
			107,
			144,
			103,
			105,
			255,
			11,
			160,
			133,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			255,
			2,
			159,
			112,
			118,
			118,
			118,
			118,
			123,
			123,
			111,
			99,
			134,
			254,
			160,
			121,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			242,
			159,
			123,
			102,
			103,
			108,
			147,
			122,
			127,
			26,
			255,
			1,
			160,
			113,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			248,
			159,
			132,
			152,
			122,
			127,
			26,
			255,
			1,
			160,
			107,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			248,
			159,
			138,
			123,
			127,
			160,
			108,
			120,
			147,
			107,
			127,
			19,
			255,
			1,
			160,
			98,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			255,
			8,
			159,
			147,
			107,
			127,
			19,
			251,
			160,
			94,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			255,
			3,
			159,
			151,
			126,
			251,
			160,
			91,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			246,
			159,
			156,
			155,
			127,
			69,
			251,
			160,
			84,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			243,
			159,
			122,
			237,
			160,
			121,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			237,
			159,
			163,
			127,
			8,
			103,
			101,
			127,
			0,
			105,
			253,
			61,
			237,
			70,
			127,
			15,
			255,
			14,
			160,
			71,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			244,
			159,
			110,
			238,
			160,
			64,
			107,
			127,
			113,
			113,
			127,
			113,
			110,
			127,
			19,
			107,
			159,
			19,
			255,
			1,
			124,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			255,
			1,
			159,
			184,
			255,
			1,
			123,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			247,
			159,
			186,
			143,
			125,
			103,
			127,
			80,
			109,
			121,
			251,
			114,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			243,
			159,
			184,
			235,
			78,
			255,
			1,
			109,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			247,
			7,
			103,
			145,
			130,
			139,
			105,
			112,
			230,
			58,
			234,
			73,
			109,
			104,
			135,
			110,
			102,
			114,
			110,
			110,
			107,
			107,
			108,
			106,
			108,
			107,
			141,
			127,
			19,
			127,
			56,
			127,
			21,
			110,
			110,
			230,
			49,
			255,
			8,
			89,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			239,
			45,
			255,
			2,
			70,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			236,
			46,
			230,
			69,
			131,
			123,
			131,
			131,
			123,
			131,
			102,
			239,
			49,
			97,
			103,
			141,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			134,
			227,
			51,
			131,
			123,
			131,
			131,
			123,
			131,
			102,
			235,
			53,
			131,
			123,
			131,
			131,
			123,
			131,
			99,
			166
		})]
		public void run()
		{
			// These are declared outside try so finally can close whichever of them opened before
			// a failure.
			BufferedReader reader = null;
			BufferedWriter writer = null;
			HttpURLConnection connection = null;
			try
			{
				Thread.sleep(1L);
				// A size of zero skips the fetch: with size 1, process leaves progress at 100.
				if (size == 0)
				{
					size = 1;
				}
				else
				{
					connection = (HttpURLConnection)url.openConnection();
					if (file == null)
					{
						// This branch reads through url.openStream, and the connection opened
						// above is only disconnected.
						reader = new BufferedReader(new InputStreamReader(url.openStream()));
						// The line count isn't known here, so half progress is shown before
						// parsing.
						downloaded = size / 2;
						stateChanged();
						string str = url.getFile();
						if (index < 4)
						{
							if (index == 0 || index == 1)
							{
								// The list is the query text between the first '=' and the first
								// '&', with commas turned into "','": "s=AAA,BBB&f=x" gives in
								// ('AAA','BBB'). A missing or earlier '&' makes Substring throw,
								// ending the run through the general catch.
								dataBase.dataQuery(new StringBuilder().append("delete from `~ts` where s in ('").append(str.Substring(str.IndexOf('=') + 1, str.IndexOf('&') - str.IndexOf('=') - 1)
									.Replace(",", "','")).append("')")
									.toString());
							}
							else if (index == 2)
							{
								// These patterns match the filters of the select that follows the
								// load.
								dataBase.dataQuery("delete from `~ts` where s like '%=X'");
							}
							else if (index == 3)
							{
								dataBase.dataQuery("delete from `~ts` where s like '%=F'");
							}
							ETFVector vector = new ETFVector();
							// Each descriptor row holds a column type at [2] and receives the
							// current line's SQL literal at [3]. The arrays are reused for every
							// line, so [3] is reset to "null" before each field is converted.
							string[][] array = vector.getArgz();
							string s;
							while ((s = reader.readLine()) != null)
							{
								SimpleDateFormat dateFormat = new SimpleDateFormat("MM/dd/yyyy", Locale.US);
								SimpleDateFormat dateFormat2 = new SimpleDateFormat("yyyy-MM-dd", Locale.US);
								SimpleDateFormat timeFormat = new SimpleDateFormat("hh:mma", Locale.US);
								SimpleDateFormat timeFormat2 = new SimpleDateFormat("HH:mm", Locale.US);
								DecimalFormat decimalFormat = new DecimalFormat("0.##B", DecimalFormatSymbols.getInstance(Locale.US));
								DecimalFormat decimalFormat2 = new DecimalFormat("0.##M", DecimalFormatSymbols.getInstance(Locale.US));
								// Splits only on commas followed by an even number of double
								// quotes, so "\"A, Inc\",1.5" gives two fields.
								string[] fields = System.Text.RegularExpressions.Regex.Split(s, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
								int fieldIndex = -1;
								// Fields match descriptors by position. A line with fewer fields
								// throws an index error that ends the run, and extra fields are
								// ignored.
								for (int row = 0; row < array.Length; row++)
								{
									fieldIndex++;
									string field = fields[fieldIndex];
									array[row][3] = "null";
									if (array[row][2].Equals("date"))
									{
										try
										{
											// 03/15/2021 becomes '2021-03-15'; text that won't
											// parse stays null.
											Date date = dateFormat.parse(field.Replace("\"", ""));
											array[row][3] = new StringBuilder().append("'").append(dateFormat2.format(date)).append("'").toString();
										}
										catch (ParseException)
										{
										}
									}
									else if (array[row][2].Equals("time"))
									{
										try
										{
											// 4:05pm becomes '16:05'.
											Date date = timeFormat.parse(field.Replace("\"", ""));
											array[row][3] = new StringBuilder().append("'").append(timeFormat2.format(date)).append("'").toString();
										}
										catch (ParseException)
										{
										}
									}
									else if (array[row][2].Equals("char(255)"))
									{
										if (field.Equals("N/A"))
										{
											array[row][3] = "null";
										}
										else
										{
											// Double quotes are removed, single quotes become
											// double quotes and backslashes are doubled, so the
											// value fits inside a single-quoted literal; bold tags
											// are then stripped.
											string text = field.Replace("\"", "").Replace("'", "\"").Replace("\\", "\\\\");
											array[row][3] = new StringBuilder().append("'").append(text.Replace("<b>", "").Replace("</b>", "")).append("'").toString();
										}
									}
									else if (array[row][2].Equals("bigint"))
									{
										field = field.Replace("\"", "");
										try
										{
											// Each pattern parses only text ending in its suffix,
											// so "1.5B" gives 1500000000. M values are scaled by a
											// million, plain numbers reach parseDouble, and
											// anything else stays null.
											Number number = decimalFormat.parse(field);
											array[row][3] = new java.math.BigDecimal(number.doubleValue() * 1E+09).toString();
										}
										catch (ParseException)
										{
											try
											{
												Number number = decimalFormat2.parse(field);
												array[row][3] = new java.math.BigDecimal(number.doubleValue() * 1000000.0).toString();
											}
											catch (ParseException)
											{
												try
												{
													array[row][3] = java.lang.String.valueOf(java.lang.Double.parseDouble(field));
												}
												catch (NumberFormatException)
												{
												}
											}
										}
									}
									else if (array[row][2].Equals("double"))
									{
										try
										{
											// "2.5%" is stored as 2.5.
											array[row][3] = java.lang.String.valueOf(java.lang.Double.parseDouble(field.Replace("\"", "").Replace("%", "")));
										}
										catch (NumberFormatException)
										{
										}
									}
								}
								// Values are joined in descriptor order, so getRes must name the
								// same columns in that order.
								StringBuilder stringBuilder = new StringBuilder().append("insert into `~ts` (").append(vector.getRes()).append(")");
								string arg = "";
								for (int j = 0; j < array.Length; j++)
								{
									arg += array[j][3];
									if (j < array.Length - 1)
									{
										arg += ",";
									}
								}
								stringBuilder = stringBuilder.append(" values (").append(arg).append(")");
								dataBase.dataQuery(stringBuilder.toString());
							}
							// isnull yields 1 for null, so rows missing n or d1 sort last.
							if (index == 0)
							{
								dataBase.executeQuery(new StringBuilder().append("select ").append(vector.getStk()).append(" from `~ts` where s in ('").append(str.Substring(str.IndexOf('=') + 1, str.IndexOf('&') - str.IndexOf('=') - 1)
									.Replace(",", "','")).append("') order by isnull(n),isnull(d1),s").toString(), true);
							}
							else if (index == 1)
							{
								dataBase.executeQuery(new StringBuilder().append("select ").append(vector.getInd()).append(" from `~ts` where s in ('").append(str.Substring(str.IndexOf('=') + 1, str.IndexOf('&') - str.IndexOf('=') - 1)
									.Replace(",", "','")).append("') order by isnull(n),isnull(d1)").toString(), true);
							}
							else if (index == 2)
							{
								dataBase.executeQuery(new StringBuilder().append("select ").append(vector.getCur()).append(" from `~ts` where s like '%=X' order by isnull(n),isnull(d1)").toString(), true);
							}
							else if (index == 3)
							{
								dataBase.executeQuery(new StringBuilder().append("select ").append(vector.getCom()).append(" from `~ts` where s like '%=F' order by isnull(n),isnull(d1)").toString(), true);
							}
						}
						else if (index == 4)
						{
							string s;
							while ((s = reader.readLine()) != null)
							{
								// Lines containing ':' are skipped. The rest carry Unix seconds
								// before the first comma, and from_unixtime converts them.
								if (s.IndexOf(':') == -1)
								{
									try
									{
										Long @long = Long.valueOf(Long.parseLong(s.Substring(0, s.IndexOf(','))));
										// values keeps its leading comma, which isNumberList
										// requires and which lets it follow the from_unixtime call
										// directly in the values list.
										string values = s.Substring(s.IndexOf(','));
										if (isNumberList(values))
										{
											// The symbol is the path text from character 16 up to
											// this marker. If the marker is absent, end is -1 and
											// Substring throws.
											int end = str.IndexOf("/chartdata;type=quote;range=1d/csv", StringComparison.Ordinal);
											string insert = new StringBuilder().append("insert into `~ti` (symbol,timestamp,close,high,low,open,volume)").append(" values ('")
												.append(str.Substring(16, end - 16))
												.append("',from_unixtime(")
												.append(@long)
												.append(")")
												.append(values)
												.append(")")
												.toString();
											dataBase.dataQuery(insert);
											stamp++;
										}
									}
									catch (NumberFormatException)
									{
									}
								}
							}
						}
					}
					else
					{
						// Lines come out of the stack in reverse of the order received.
						Stack stack = new Stack();
						reader = new BufferedReader(new InputStreamReader(connection.getInputStream()));
						string str;
						while ((str = reader.readLine()) != null)
						{
							if (str.IndexOf(' ') == -1)
							{
								stack.push(str);
								downloaded = (downloaded + 1) / 2;
								stateChanged();
							}
						}
						// At least 1, so getProgress never divides by zero.
						size = stack.size();
						if (size == 0)
						{
							size = 1;
						}
						downloaded = size / 2;
						stateChanged();
						writer = new BufferedWriter(new FileWriter(file, true));
						Enumeration enumeration = stack.elements();
						// The enumeration is never advanced, so hasMoreElements stays true until
						// pop has emptied the stack.
						while (enumeration.hasMoreElements())
						{
							string text = (string)stack.pop();
							int firstComma = text.IndexOf(',');
							int lastComma = text.LastIndexOf(',');
							string day = text.Substring(0, firstComma);
							// An empty stack after the pop means this is the first line received.
							// Its yyyy-MM-dd date sets time in milliseconds, and any other date
							// form throws and ends the run.
							if (stack.size() < 1)
							{
								SimpleDateFormat simpleDateFormat = new SimpleDateFormat("yyyy-MM-dd");
								time = simpleDateFormat.parse(day).getTime();
							}
							// Runs from the first comma to the last, dropping the final field:
							// "2021-03-15,1,2,0.5,1.5,100,1.4" gives ",1,2,0.5,1.5,100" for
							// open,high,low,close,volume.
							string values = text.Substring(firstComma, lastComma - firstComma);
							// A rejected line is neither inserted nor written, but it still
							// advances downloaded.
							bool valid = day.IndexOf('\'') == -1 && day.IndexOf('\\') == -1 && isNumberList(values);
							text = new StringBuilder().append("'").append(day).append("'").append(values)
								.toString();
							if (valid)
							{
								dataBase.dataQuery(new StringBuilder().append("insert into `").append(file.Substring(file.LastIndexOf(File.separator, StringComparison.Ordinal) + 1)).append("` (date,open,high,low,close,volume) values (")
									.append(text)
									.append(")")
									.toString());
								writer.write(new StringBuilder().append(text).append("\n").toString());
								stamp++;
							}
							downloaded++;
							stateChanged();
						}
					}
				}
				process();
			}
			catch (InterruptedException)
			{
			}
			catch (System.Exception)
			{
				// Any other failure ends as COMPLETE with progress 100, the same status as
				// success. An interrupt instead leaves DOWNLOADING and sends no notification.
				size = 1;
				process();
			}
			finally
			{
				// Each close has its own try, so a failure closing the reader doesn't stop the
				// writer from closing or the connection from disconnecting.
				if (reader != null)
				{
					try
					{
						reader.close();
					}
					catch (System.Exception)
					{
					}
				}
				if (writer != null)
				{
					try
					{
						writer.close();
					}
					catch (System.Exception)
					{
					}
				}
				if (connection != null)
				{
					connection.disconnect();
				}
			}
		}
	}
}
