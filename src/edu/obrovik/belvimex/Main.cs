/*
 * Drives the downloading, backup and SQL analysis work of a stock-data window. Each fetch method
 * resets the progress bar, usually disables controls through updateComponent(false), and starts a
 * Download, Datafile or BaseTable object with this window as its observer. The update* methods
 * then handle those callbacks: they move the progress bar and, once a job completes, refresh the
 * table view or fields. Several fields are shared across calls: grid holds one row per symbol, and
 * timeDownload, selectedDownload and vectorDownload are sized to grid. timeDownload uses 0 to mean
 * a download has not finished yet, and the callbacks count on that.
 */
using System;
using System.IO;
using Global;
using belvimex.exe;
using jcontroller.application;

	public partial class Main : java.lang.Object, java.awt.@event.WindowListener, java.awt.@event.WindowStateListener, java.awt.@event.ComponentListener, java.awt.@event.ActionListener, java.awt.@event.MouseListener, javax.swing.@event.ListSelectionListener, java.awt.@event.ItemListener, javax.swing.@event.TreeSelectionListener, java.beans.PropertyChangeListener, javax.swing.@event.ChangeListener, java.util.Observer
	{
		/// <summary>
		/// Doubles every backtick so the name can sit inside a backtick-quoted SQL identifier, as
		/// every caller here does; a null name is returned as null.
		/// </summary>
		private static string escapeName(string name)
		{
			return name == null ? name : name.Replace("`", "``");
		}

		/// <summary>
		/// Doubles backslashes first, then single quotes, so the value can sit inside a
		/// single-quoted SQL string literal. Doing quotes first would not change the result,
		/// because the added quotes contain no backslashes.
		/// </summary>
		private static string escapeText(string value)
		{
			return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "''");
		}

		/// <summary>
		/// n picks the source. For 0 to 3 it starts one quote download for a comma-joined symbol
		/// list. For 4 it starts one intraday chart download per grid row. Any other n starts
		/// nothing. Downloads for n below 4 are created with a null file, so updateDownload uses
		/// their index (n itself) to route them.
		/// </summary>
		public virtual void allConnection(int n)
		{
			this.progressDownload.setValue(0);
			this.flagDownload = true;
			try
			{
				string symbols = "";
				java.net.URL url = null;
				int num;
				if (n < 4)
				{
					int num2;
					string[] entry;
					// Joins the first column of every grid row with commas, turning '_' into '.',
					// so rows "BRK_B" and "AAPL" give "BRK.B,AAPL".
					if (n == 0)
					{
						num = 0;
						while (num < this.grid.Length)
						{
							symbols = new java.lang.StringBuilder(symbols).append(java.lang.String.instancehelper_replace(this.grid[num][0], '_', '.')).toString();
							if (num < this.grid.Length - 1)
							{
								symbols = new java.lang.StringBuilder(symbols).append(",").toString();
							}
							num++;
						}
						url = new java.net.URL(new java.lang.StringBuilder("http://finance.yahoo.com/d/quotes.csv?s=").append(symbols).append("&f=").append(this.vs.getStr()).toString());
					}
					else if (n == 1)
					{
						// The "props" count defaults to 1. Each "propNNN" entry is split on commas
						// and only its second field is used, so prop000="X,AAA" and
						// prop001="Y,BBB" with props=2 give "AAA,BBB".
						num = java.lang.Integer.parseInt(this.properties.getProperty("props", "1"));
						for (num2 = 0; num2 < num; num2++)
						{
							entry = java.lang.String.instancehelper_split(this.properties.getProperty(new java.lang.StringBuilder("prop").append(java.lang.String.format("%03d", new object[]
							{
								java.lang.Integer.valueOf(num2)
							})).toString()), ",");
							symbols = new java.lang.StringBuilder(symbols).append(entry[1]).toString();
							if (num2 < num - 1)
							{
								symbols = new java.lang.StringBuilder(symbols).append(",").toString();
							}
						}
						url = new java.net.URL(new java.lang.StringBuilder("http://finance.yahoo.com/d/quotes.csv?s=").append(symbols).append("&f=").append(this.vs.getStr()).toString());
					}
					else if (n == 2)
					{
						symbols = this.properties.getProperty("prop100");
						url = new java.net.URL(new java.lang.StringBuilder("http://finance.yahoo.com/d/quotes.csv?s=").append(symbols).append("&f=").append(this.vs.getStr()).toString());
					}
					else if (n == 3)
					{
						symbols = this.properties.getProperty("prop200");
						url = new java.net.URL(new java.lang.StringBuilder("http://finance.yahoo.com/d/quotes.csv?s=").append(symbols).append("&f=").append(this.vs.getStr()).toString());
					}
					Download download = new Download(url, this.dataBase, n, null, 1, 0L);
					download.addObserver(this);
				}
				else if (n == 4)
				{
					this.progressDownload.setValue(0);
					this.updateComponent(false);
					this.selectedDownload = new Download[this.grid.Length];
					this.vectorDownload = new java.util.Vector[this.grid.Length];
					this.timeDownload = new long[this.grid.Length];
					// Clears the shared intraday table before any row's download starts;
					// fetchIntraDay later reads from it by symbol.
					this.dataBase.dataQuery("delete from `~ti`");
					num = 0;
					while (num < this.grid.Length)
					{
						string symbol = java.lang.String.instancehelper_replace(this.grid[num][0], '_', '.');
						url = new java.net.URL(new java.lang.StringBuilder("http://chartapi.finance.yahoo.com/instrument/1.0/").append(symbol).append("/chartdata;type=quote;range=1d/csv").toString());
						this.vectorDownload[num] = new java.util.Vector();
						// The last argument is the row number, not a time. updateDownload reads it
						// back through getTime() to find this row's timeDownload slot and progress
						// share.
						this.selectedDownload[num] = new Download(url, this.dataBase, n, null, this.grid.Length, num);
						this.selectedDownload[num].addObserver(this);
						num++;
					}
				}
			}
			catch (java.net.MalformedURLException)
			{
			}
		}

		/// <summary>
		/// Newlines become spaces so a multi-line query reaches BaseTable as one line. Blank input
		/// ends at once, with a full progress bar and controls enabled again.
		/// </summary>
		public virtual void fetchArea()
		{
			this.progressDownload.setValue(0);
			this.updateComponent(false);
			string text = java.lang.String.instancehelper_replace(java.lang.String.instancehelper_trim(this.queryTextArea.getText()), '\n', ' ');
			if (java.lang.String.instancehelper_length(text) > 0)
			{
				this.queryGraph = true;
				BaseTable baseTable = new BaseTable(text, this.dataBase, true, false, false);
				baseTable.addObserver(this);
				return;
			}
			this.progressDownload.setValue(100);
			this.updateComponent(true);
		}

		/// <summary>
		/// Switches to the mysql schema before dropping the named database, so the connection is
		/// not left on the database being dropped. It then recreates the database empty, selects it
		/// again, and clears every cached file and on-screen view.
		/// </summary>
		public virtual void fetchReset(string databaseName)
		{
			this.dataBase.dataQuery("use mysql");
			this.dataBase.dataQuery(new java.lang.StringBuilder("drop database `").append(escapeName(databaseName)).append("`").toString());
			this.dataBase.dataQuery(new java.lang.StringBuilder("create database `").append(escapeName(databaseName)).append("`").toString());
			this.dataBase.dataQuery(new java.lang.StringBuilder("use `").append(escapeName(databaseName)).append("`").toString());
			java.io.File file = new java.io.File(this.fileTemp);
			// list() returns null when the path is not a directory, so the delete loop is skipped
			// and only the final delete of the path is tried.
			string[] array = file.list();
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					new java.io.File(new java.lang.StringBuilder(this.fileTemp).append(array[i]).toString()).delete();
				}
			}
			file.delete();
			this.grid = new string[0][];
			new java.io.File(this.strProps).delete();
			// Keeps strProps up to and including its last separator and appends "jfb.prt". For
			// example, "/home/u/.x/a.prt" gives "/home/u/.x/jfb.prt".
			new java.io.File(new java.lang.StringBuilder(java.lang.String.instancehelper_substring(this.strProps, 0, java.lang.String.instancehelper_lastIndexOf(this.strProps, java.lang.System.getProperty("file.separator")) + 1)).append("jfb.prt").toString()).delete();
			this.outLabel.setText("");
			this.removeDivider(false);
			this.queryTextArea.setText("");
			this.dataBase.@out.setText("");
			this.firstField.setText("");
			this.lastField.setText("");
			this.indexBox.removeAllItems();
			this.updateScroll(false);
			this.progressDownload.setValue(0);
			this.spinnerPanel.setModel(new javax.swing.SpinnerNumberModel(0, 0, 1, 1));
			this.spinnerPanel.setValue(java.lang.Integer.valueOf(0));
			this.spinnerPanel2.setModel(new javax.swing.SpinnerNumberModel(0, 0, 1, 1));
			this.spinnerPanel2.setValue(java.lang.Integer.valueOf(0));
			javax.swing.table.DefaultTableModel defaultTableModel = new javax.swing.table.DefaultTableModel();
			defaultTableModel.setRowCount(0);
			this.tableView.setModel(defaultTableModel);
			this.removeAll(false);
		}

		/// <summary>
		/// Passes Datafile the per-database cache folder under the user's home and a zip named
		/// after the DataBase property in the default documents folder. updateDatafile reports how
		/// the job ends.
		/// </summary>
		public virtual void zipConnection(JDBCAdapter adapter)
		{
			this.progressDownload.setValue(0);
			this.flagDownload = true;
			this.updateComponent(false);
			string dir = new java.lang.StringBuilder(java.lang.System.getProperty("user.home")).append(java.io.File.separator).append(".belvimex").append(java.io.File.separator).append(this.serverString).append(java.io.File.separator).append(this.props.getProperty("DataBase")).append(java.io.File.separator).toString();
			string zipPath = new java.lang.StringBuilder(javax.swing.filechooser.FileSystemView.getFileSystemView().getDefaultDirectory().getPath()).append(java.io.File.separator).append("BelviMex").append(java.io.File.separator).append(this.props.getProperty("DataBase")).append(".zip").toString();
			Datafile datafile = new Datafile(adapter, this.grid, dir, zipPath);
			datafile.addObserver(this);
		}

		/// <summary>
		/// For each grid row, asks for daily history from the day after the newest stored date
		/// through yesterday. Each Download is created with a cache file, which is why
		/// updateDownload treats these results as file downloads.
		/// </summary>
		public virtual void netConnection()
		{
			this.progressDownload.setValue(0);
			this.flagDownload = true;
			this.updateComponent(false);
			java.util.Calendar yesterday = java.util.Calendar.getInstance(java.util.Locale.US);
			yesterday.add(java.util.Calendar.DATE, -1);
			// Calendar.MONTH is zero-based, so January is sent as "0"; the start month below uses
			// the same convention.
			string endMonth = java.lang.String.valueOf(yesterday.get(java.util.Calendar.MONTH));
			string endDay = java.lang.String.valueOf(yesterday.get(java.util.Calendar.DATE));
			string endYear = java.lang.String.valueOf(yesterday.get(java.util.Calendar.YEAR));
			string host = "http://chart.finance.yahoo.com/";
			this.selectedDownload = new Download[this.grid.Length];
			this.vectorDownload = new java.util.Vector[this.grid.Length];
			this.timeDownload = new long[this.grid.Length];
			for (int i = 0; i < this.grid.Length; i++)
			{
				try
				{
					string[] newest = this.dataBase.executeSelect(new java.lang.StringBuilder("select max(date) from `").append(escapeName(this.grid[i][0])).append("`").toString(), false);
					java.util.Calendar startDate = java.util.Calendar.getInstance(java.util.Locale.US);
					// max(date) is null on an empty table, so history starts on January 1 of the
					// configured Year. Otherwise it starts the day after the newest stored row.
					if (newest[0] == null)
					{
						startDate.set(java.lang.Integer.parseInt(this.props.getProperty("Year")), java.util.Calendar.JANUARY, 1);
						startDate.set(java.util.Calendar.MILLISECOND, 0);
						startDate.set(java.util.Calendar.SECOND, 0);
						startDate.set(java.util.Calendar.MINUTE, 0);
						startDate.set(java.util.Calendar.HOUR, 0);
					}
					else
					{
						java.text.SimpleDateFormat dateFormat = new java.text.SimpleDateFormat("yyyy-MM-dd", java.util.Locale.US);
						java.util.Date date = dateFormat.parse(newest[0]);
						startDate.setTime(date);
						startDate.add(java.util.Calendar.DATE, 1);
					}
					string startMonth = java.lang.String.valueOf(startDate.get(java.util.Calendar.MONTH));
					string startDay = java.lang.String.valueOf(startDate.get(java.util.Calendar.DATE));
					string startYear = java.lang.String.valueOf(startDate.get(java.util.Calendar.YEAR));
					// Taken before the weekday loop moves startDate forward, so it stays the start
					// instant. updateDownload later stores it in timeDownload, where any nonzero
					// value marks the row as done.
					long timeInMillis = startDate.getTimeInMillis();
					int weekdays = 0;
					// Counts Monday to Friday days from the start date up to, but not including,
					// yesterday. A Monday start with a Thursday yesterday counts 3.
					while (startDate.before(yesterday))
					{
						if (java.util.Calendar.SATURDAY != startDate.get(java.util.Calendar.DAY_OF_WEEK) && java.util.Calendar.SUNDAY != startDate.get(java.util.Calendar.DAY_OF_WEEK))
						{
							weekdays++;
						}
						startDate.add(java.util.Calendar.DATE, 1);
					}
					java.lang.System.@out.println(new java.lang.StringBuilder(java.lang.String.valueOf(i)).append(" - ").append(weekdays).toString());
					string symbol = java.lang.String.instancehelper_replace(this.grid[i][0], '_', '.');
					string query = new java.lang.StringBuilder("table.csv?s=").append(symbol).append("&a=").append(startMonth).append("&b=").append(startDay).append("&c=").append(startYear).append("&d=").append(endMonth).append("&e=").append(endDay).append("&f=").append(endYear).append("&g=d&ignore=.csv").toString();
					java.net.URL url = new java.net.URL(new java.lang.StringBuilder(host).append(query).toString());
					this.vectorDownload[i] = new java.util.Vector();
					this.selectedDownload[i] = new Download(url, this.dataBase, i, new java.lang.StringBuilder(this.fileTemp).append(this.grid[i][0]).toString(), weekdays, timeInMillis);
					this.selectedDownload[i].addObserver(this);
				}
				catch (java.net.MalformedURLException)
				{
				}
				catch (java.text.ParseException)
				{
				}
			}
		}

		/// <summary>
		/// Replaces the five XML special characters with named entities and writes any char above
		/// 126 as a decimal reference of its UTF-16 value. For example, 'é' becomes "&amp;#233;".
		/// </summary>
		public virtual string xmlEscapeText(string t)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			for (int i = 0; i < java.lang.String.instancehelper_length(t); i++)
			{
				char c = java.lang.String.instancehelper_charAt(t, i);
				switch (c)
				{
				case '"':
					stringBuilder.append("&quot;");
					break;
				case '&':
					stringBuilder.append("&amp;");
					break;
				case '\'':
					stringBuilder.append("&apos;");
					break;
				case '<':
					stringBuilder.append("&lt;");
					break;
				case '>':
					stringBuilder.append("&gt;");
					break;
				default:
					if (c > 126)
					{
						stringBuilder.append(new java.lang.StringBuilder("&#").append((int)c).append(";").toString());
					}
					else
					{
						stringBuilder.append(c);
					}
					break;
				}
			}
			return stringBuilder.toString();
		}

		/// <summary>
		/// Adds a "code text" node at the top of the tree unless a child already carries that code.
		/// The comparison is exact, so code must already be upper-case and use '.' rather than '_'.
		/// </summary>
		public virtual void clickTree(string code, string text)
		{
			java.util.Enumeration enumeration = this.myNode.children();
			if (enumeration != null)
			{
				while (enumeration.hasMoreElements())
				{
					javax.swing.tree.TreeNode treeNode = (javax.swing.tree.TreeNode)enumeration.nextElement();
					string nodeCode = java.lang.Object.instancehelper_toString(treeNode);
					// Takes a node label's text before its first space, turns '_' into '.', then
					// upper-cases and trims it. For example, "brk_b Berkshire" becomes "BRK.B".
					nodeCode = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_toUpperCase(java.lang.String.instancehelper_replace(java.lang.String.instancehelper_substring(nodeCode, 0, java.lang.String.instancehelper_indexOf(nodeCode, 32)), '_', '.')));
					if (java.lang.String.instancehelper_equals(nodeCode, code))
					{
						return;
					}
				}
			}
			javax.swing.tree.DefaultMutableTreeNode node = new javax.swing.tree.DefaultMutableTreeNode(new java.lang.StringBuilder(code).append(" ").append(text).toString());
			this.jtreeModel.insertNodeInto(node, this.myNode, 0);
		}

		public virtual string[] getTables()
		{
			// Uses the schema named in driverField and skips names starting with "~t", the scratch
			// tables built below. isnull(create_time) is 1 for a null time, so those tables sort
			// after the dated ones, then by name.
			string query = new java.lang.StringBuilder("select table_name from information_schema.tables where table_schema='").append(escapeText(java.lang.String.instancehelper_trim(this.driverField.getText()))).append("' and table_name not like '~t%' order by isnull(create_time),table_name;").toString();
			return this.dataBase.executeSelect(query, false);
		}

		public virtual int getCount(string tableName)
		{
			string[] result = this.dataBase.executeSelect(new java.lang.StringBuilder("select count(*) from `").append(escapeName(tableName)).append("`").toString(), false);
			return java.lang.Integer.parseInt(result[0]);
		}

		/// <summary>
		/// Returns a semicolon-joined script that computes an n-row simple and exponential moving
		/// average of close prices between first and last. Each run drops and rebuilds its two
		/// scratch tables.
		/// </summary>
		public virtual string fetchAnalysis(string arg, string first, string last, int n)
		{
			string text = "";
			text = new java.lang.StringBuilder(text).append("drop table if exists `~ta`;").toString();
			text = new java.lang.StringBuilder(text).append("drop table if exists `~tb`;").toString();
			text = new java.lang.StringBuilder(text).append("create table if not exists `~ta` (id int unsigned not null auto_increment,date date,close double,res double,primary key(id)) ENGINE=MYISAM;").toString();
			text = new java.lang.StringBuilder(text).append("create table if not exists `~tb` (id int unsigned not null auto_increment,date date,close double,sma double,ema double,primary key(id)) ENGINE=MYISAM;").toString();
			text = new java.lang.StringBuilder(text).append("set @dx:='").append(escapeText(first)).append("',@dy:='").append(escapeText(last)).append("',@c1:=0.0,@c2:=0.0;").toString();
			// @c1 builds a running total of close in the res column. Rows are inserted in date
			// order, so ids follow dates, which the id-based join below relies on.
			text = new java.lang.StringBuilder(text).append("insert into `~ta` (date,close,res) select date,close,@c1:=@c1+close from `").append(escapeName(arg)).append("` where date between @dx and @dy order by date;").toString();
			text = new java.lang.StringBuilder(text).append("insert into `~tb` (date,close,sma) select `~ty`.date,`~ty`.close,").toString();
			// Joins each row to the row n ids earlier, so sma = (res now - res n rows back) / n.
			// No row has id 0, so at id n the earlier total is replaced by 0. Rows below n get no
			// partner, so their sma stays null. With n=3 and closes 10,11,12,13, res is
			// 10,21,33,46, so sma at id 3 is 33/3=11 and at id 4 is (46-10)/3=12.
			text = new java.lang.StringBuilder(text).append("((`~ty`.res-if(`~ty`.id=").append(n).append(",0,`~tx`.res))/").append(n).append(")").toString();
			text = new java.lang.StringBuilder(text).append(" from `~ta` as `~tx` right join `~ta` as `~ty` on `~tx`.id+").append(n).append("=`~ty`.id order by `~ty`.date;").toString();
			// Seeds the EMA with the SMA at id n, then feeds the previous EMA held in @c2 and the
			// current close into func_ema for later rows. Rows before n stay null. The order by
			// date keeps @c2 running in sequence.
			text = new java.lang.StringBuilder(text).append("update `~tb` set ema=(@c2:=if(id=").append(n).append(",sma,if(id<").append(n).append(",null,func_ema(").append(n).append(",@c2,close)))) order by date;").toString();
			text = new java.lang.StringBuilder(text).append("select id,date,round(close,2) as '").append(escapeText(this.spinnerStr)).append("',round(sma,2) as sma").append(n).append(",round(ema,2) as ema").append(n).append(" from `~tb`;").toString();
			return text;
		}

		/// <summary>
		/// Builds a script pairing daily closes for the table between first and last with
		/// per-minute averages of the intraday rows for the current symbol.
		/// </summary>
		public virtual string fetchIday(string arg, string first, string last)
		{
			string text = "";
			text = new java.lang.StringBuilder(text).append("drop table if exists `~tv`;").toString();
			text = new java.lang.StringBuilder(text).append("drop table if exists `~tw`;").toString();
			text = new java.lang.StringBuilder(text).append("create table if not exists `~tv` (id int unsigned not null auto_increment,timestamp timestamp,close double,primary key(id)) ENGINE=MYISAM;").toString();
			text = new java.lang.StringBuilder(text).append("create table if not exists `~tw` (id int unsigned not null auto_increment,date date,close double,primary key(id)) ENGINE=MYISAM;").toString();
			text = new java.lang.StringBuilder(text).append("set @dx:='").append(escapeText(first)).append("',@dy:='").append(escapeText(last)).append("';").toString();
			// Groups intraday rows by their minute and keeps the latest timestamp and average
			// close of each minute.
			text = new java.lang.StringBuilder(text).append("insert into `~tv` (timestamp,close) select max(timestamp),avg(close) from `~ti` where symbol='").append(escapeText(this.spinnerStr)).append("' group by year(timestamp),").append("month(timestamp),dayofmonth(timestamp),hour(timestamp),minute(timestamp);").toString();
			text = new java.lang.StringBuilder(text).append("insert into `~tw` (date,close) select date,close from `").append(escapeName(arg)).append("` where date between @dx and @dy order by date;").toString();
			// Rows are matched by position (id), not by time. The left join plus the union of
			// unmatched right-join rows acts as a full outer join, which MySQL does not offer
			// directly, so every row from both tables appears once.
			text = new java.lang.StringBuilder(text).append("select `~tw`.id,`~tw`.date,round(`~tw`.close,2) as '").append(escapeText(this.spinnerStr)).append("',`~tv`.timestamp,round(`~tv`.close,2) as price from `~tw` left join `~tv` on `~tw`.id=`~tv`.id").toString();
			text = new java.lang.StringBuilder(text).append(" union all ").toString();
			text = new java.lang.StringBuilder(text).append("select `~tv`.id,`~tw`.date,round(`~tw`.close,2) as '").append(escapeText(this.spinnerStr)).append("',`~tv`.timestamp,round(`~tv`.close,2) as price from `~tw` ").append("right join `~tv` on `~tw`.id=`~tv`.id where `~tw`.id is null").toString();
			return text;
		}

		/// <summary>
		/// Only DOWNLOADING and COMPLETE statuses are handled. Jobs without a file come from
		/// allConnection and are routed by index; jobs with a file come from netConnection, where
		/// index is the grid row. The file check comes before the index check, so row numbers 0 to
		/// 4 never clash with allConnection's modes.
		/// </summary>
		public virtual void updateDownload(Download obs)
		{
			int status = obs.getStatus();
			if (status == Download.DOWNLOADING || status == Download.COMPLETE)
			{
				int index = obs.getIndex();
				long time = obs.getTime();
				double progress = obs.getProgress();
				if (status == Download.COMPLETE)
				{
					if (obs.getFile() == null)
					{
						if (index < 4)
						{
							this.removeDivider(false);
							this.actionView(this.tableView);
						}
						else if (index == 4)
						{
							// time holds the row number here, so the slot gets row+1. Row 0
							// therefore gets 1 rather than 0, which would still read as pending.
							this.timeDownload[(int)time] = time + 1L;
							bool pending = false;
							for (int i = 0; i < this.timeDownload.Length; i++)
							{
								if (this.timeDownload[i] == 0L)
								{
									pending = true;
								}
							}
							// The merged intraday query runs once every row's slot is nonzero and
							// the last finished download has a positive stamp.
							if (!pending && obs.getStamp() > 0)
							{
								string str = this.fetchIntraDay();
								BaseTable baseTable = new BaseTable(str, this.dataBase, false, false, false);
								baseTable.addObserver(this);
							}
						}
					}
					else
					{
						// Adds this download's stamp to the shared num total. Stores the start
						// instant as a nonzero "done" mark, and calls setField only when no row is
						// still pending.
						this.num += obs.getStamp();
						this.timeDownload[index] = time;
						bool pending = false;
						for (int i = 0; i < this.timeDownload.Length; i++)
						{
							if (this.timeDownload[i] == 0L)
							{
								pending = true;
							}
						}
						if (!pending)
						{
							this.setField();
						}
					}
				}
				if (obs.getFile() == null)
				{
					if (index < 4)
					{
						// Quote downloads fill the whole bar from their own progress. Per-row
						// downloads go through updateProgress with their row number.
						this.progressDownload.setValue(java.lang.Math.round((float)(int)progress));
					}
					else if (index == 4)
					{
						this.updateProgress(this.progressDownload, (int)time, progress);
					}
				}
				else
				{
					this.updateProgress(this.progressDownload, index, progress);
				}
			}
		}

		/// <summary>
		/// Every callback moves the bar. On completion, the item count is added to the shared num
		/// total. Messages appear only when that total is positive, and a null database from
		/// getDataBase marks a saved backup rather than a restore.
		/// </summary>
		public virtual void updateDatafile(Datafile obs)
		{
			int status = obs.getStatus();
			this.progressDownload.setValue(java.lang.Math.round(obs.getProgress()));
			if (status == Datafile.COMPLETE)
			{
				this.num += obs.getNum();
				if (this.num > 0)
				{
					this.setField();
					if (obs.getDataBase() == null)
					{
						this.outLabel.setText("Saved backup data in your Documents folder.");
						return;
					}
					this.outLabel.setText("Restored backup data from previous backup Zip.");
				}
			}
		}

		/// <summary>
		/// The bar moves only for jobs marked isProc. On completion the table view is shown. A comp
		/// job with its flag set also reloads rows and calls removeAll(true); a job not marked comp
		/// calls removeDivider(false) instead.
		/// </summary>
		public virtual void updateBaseTable(BaseTable obs)
		{
			int status = obs.getStatus();
			if (obs.isProc())
			{
				this.progressDownload.setValue(java.lang.Math.round(obs.getProgress()));
			}
			if (status == BaseTable.COMPLETE)
			{
				this.actionView(this.tableView);
				if (obs.isComp())
				{
					if (obs.isFlag())
					{
						this.rows = this.dataBase.getRows();
						this.removeAll(true);
						return;
					}
				}
				else
				{
					this.removeDivider(false);
				}
			}
		}
	}
