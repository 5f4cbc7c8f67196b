/*
 * Part of the Main window class. It fills a month grid in a table model, builds the results table
 * with its header and popup menu, and switches split-pane dividers and graph panels on and off. It
 * also steps through tree search results. fetchCompare builds one multi-statement MySQL script and
 * hands it to a BaseTable, with this object registered as its observer. The script lines up
 * several price series on shared dates, fills their gaps and computes percentage changes.
 * removeAll looks at the shape of the loaded rows to choose the column indices and labels for a
 * GraphInternalFrame. selectTree, flipTree and buttonTree share a cursor over vectorTree, made of
 * currentTree and numTrees; selectTree sets it up and flipTree moves it.
 */
using ikvm.runtime;
using java.awt;
using java.awt.@event;
using java.beans;
using java.io;
using java.lang;
using java.net;
using java.sql;
using java.text;
using java.util;
using javax.swing;
using javax.swing.@event;
using javax.swing.table;
using javax.swing.text;
using javax.swing.tree;
using GraphInternalFrame = com.garretra.graphics.util.ods.GraphInternalFrame;

public partial class Main : Object, WindowListener, WindowStateListener, ComponentListener, ActionListener, MouseListener, ListSelectionListener, ItemListener, TreeSelectionListener, PropertyChangeListener, ChangeListener, Observer
    {
        /// <summary>
        /// Redraws the grid for whatever month cal holds. It leaves cal moved to day 1, writes
        /// "Month Year" (US names) into label, then places day numbers into a 6×7 grid with Sunday
        /// in column 0.
        /// </summary>
        public virtual void updateMonth()
        {
            // Moving to day 1 makes the DAY_OF_WEEK read below that of the month's first day.
            cal.set(Calendar.DAY_OF_MONTH, 1);
            string displayName = cal.getDisplayName(Calendar.MONTH, Calendar.LONG, Locale.US);
            int year = cal.get(Calendar.YEAR);
            label.setText(new java.lang.StringBuilder(String.valueOf(displayName)).append(" ").append(year).toString());
            // Sunday is DAY_OF_WEEK 1, so subtracting 1 gives the column of day 1 with Sunday in
            // column 0.
            int firstDayOfWeek = cal.get(Calendar.DAY_OF_WEEK);
            int actualMaximum = cal.getActualMaximum(Calendar.DAY_OF_MONTH);
            cal.getActualMaximum(Calendar.WEEK_OF_MONTH);
            // Six rows always fit a month. The worst case is a 31-day month starting on Saturday:
            // day 1 sits at index 6, so day 31 sits at index 36, which is row 5, the sixth row.
            int newRowsDisplayed = 6;
            // Dropping to zero rows and then growing back to six clears the previous month's
            // numbers, so cells before day 1 and after the last day stay empty.
            dtm.setRowCount(0);
            dtm.setRowCount(newRowsDisplayed);
            int index = firstDayOfWeek - 1;
            for (int i = 1; i <= actualMaximum; i++)
            {

                // Day numbers are zero-padded to two digits, so 5 is shown as "05".
                string aValue = String.format("%02d", Integer.valueOf(i));
                // Row and column come from a running index that starts at the column of day 1. If
                // a month starts on Wednesday (DAY_OF_WEEK 4), index starts at 3, day 1 lands at
                // row 0, column 3, and day 5 reaches index 7, which is row 1, column 0.
                int row = index / 7;
                int col = index % 7;
                dtm.setValueAt(aValue, row, col);
                index++;
            }
        }


        /// <summary>
        /// Builds the results JTable over a TableSorter and gives it a TableHeader built from the
        /// same column model and vs.getTags2(). It also builds the popup menu for deleting rows and
        /// columns, exporting and changing row height. This object listens for mouse events on both
        /// the table and its header and for actions on every menu item, and the items are kept in
        /// fields.
        /// </summary>
        public virtual JScrollPane createTable()
        {
            sorter = new TableSorter();
            tableView = new JTable(sorter);
            // With auto-resize off, columns keep their own widths and the JScrollPane scrolls
            // sideways instead of squeezing every column into the visible width.
            tableView.setAutoResizeMode(JTable.AUTO_RESIZE_OFF);
            tableView.addMouseListener(this);
            tableHeader = new TableHeader(tableView.getColumnModel(), vs.getTags2());
            tableHeader.addMouseListener(this);
            tableView.setTableHeader(tableHeader);
            popupMenu = new JPopupMenu();
            deleteItemRow = new JMenuItem("Delete Row");
            deleteItemRow.addActionListener(this);
            popupMenu.add(deleteItemRow);
            deleteItemCol = new JMenuItem("Delete Column");
            deleteItemCol.addActionListener(this);
            popupMenu.add(deleteItemCol);
            saveTable = new JMenuItem("Export Table");
            saveTable.addActionListener(this);
            popupMenu.add(saveTable);
            // Increase and Decrease sit in a nested "Row height" submenu, but they report to the
            // same action listener as the top-level items.
            JMenu jMenu = new JMenu("Row height");
            increaseRows = new JMenuItem("Increase");
            jMenu.add(increaseRows);
            decreaseRows = new JMenuItem("Decrease");
            jMenu.add(decreaseRows);
            increaseRows.addActionListener(this);
            decreaseRows.addActionListener(this);
            popupMenu.add(jMenu);
            return new JScrollPane(tableView);
        }


        /// <summary>
        /// Only acts when flag is true and checkBox is ticked. Then, for each JPanel directly
        /// inside appletPanel that holds something, it revalidates and repaints that panel's first
        /// child and stretches it to fill the panel.
        /// </summary>
        public virtual void removeApplet(bool flag)
        {
            if (flag && checkBox.isSelected())
            {
                for (int i = 0; i < appletPanel.getComponentCount(); i++)
                {
                    Component component = appletPanel.getComponent(i);
                    if (component is JPanel && ((JPanel)component).getComponentCount() > 0)
                    {
                        // Only width and height of the holder's bounds are used. The child is
                        // placed at 0,0 because its location is relative to the holder, so it
                        // covers the holder exactly.
                        Rectangle bounds = ((JPanel)component).getBounds();
                        ((JPanel)component).getComponent(0).invalidate();
                        
                        ((JPanel)component).getComponent(0).validate();
                        ((JPanel)component).getComponent(0).repaint();
                        ((JPanel)component).getComponent(0).setSize(bounds.width, bounds.height);
                        ((JPanel)component).getComponent(0).setLocation(0, 0);
                    }
                }
            }
        }


        /// <summary>
        /// Sets the split positions as proportions. With flag true and checkBox ticked, both panes
        /// are split evenly. With flag false, the table pane's divider goes to 1.0, giving the
        /// first component the whole pane, the applet pane is split evenly, and checkBox is
        /// cleared.
        /// </summary>
        public virtual void removeDivider(bool flag)
        {
            if (flag)
            {
                if (checkBox.isSelected())
                {
                    tablePanel.setDividerLocation(0.5);
                    appletPanel.setDividerLocation(0.5);
                }
            }
            else
            {
                tablePanel.setDividerLocation(1f);
                appletPanel.setDividerLocation(0.5);
                if (checkBox.isSelected())
                {
                    checkBox.setSelected(false);
                }
            }
        }


        /// <summary>
        /// Enables or disables the index box, every entry of the button array and the tree
        /// together, so they can be locked while a query runs. The button array must be non-null
        /// with non-null entries.
        /// </summary>
        public virtual void updateComponent(bool flag)
        {
            indexBox.setEnabled(flag);
            for (int i = 0; i < button.Length; i++)
            {
                button[i].setEnabled(flag);
            }
            tree.setEnabled(flag);
        }


        /// <summary>
        /// Returns the trimmed field text if SimpleDateFormat accepts it as yyyy-MM-dd. Otherwise
        /// it falls back to firstString for firstField, lastString for lastField, or "" for any
        /// other component, and writes that fallback back into the field. Because parse(String) is
        /// lenient by default and stops after the pattern, out-of-range values and trailing
        /// characters can still be accepted.
        /// </summary>
        public virtual string isDate(JTextComponent component)
        {
            SimpleDateFormat simpleDateFormat = new SimpleDateFormat("yyyy-MM-dd");
            string text = java.lang.String.instancehelper_trim(component.getText());
            string result = "";
            try
            {
                simpleDateFormat.parse(text);
                result = text;
            }
            catch (ParseException)
            {
                if (component == firstField)
                {
                    result = firstString;
                }
                else
                {
                    if (component == lastField)
                    {
                        result = lastString;
                    }
                }
                component.setText(result);
            }
            return result;
        }

        /// <summary>
        /// Prepares text for a single-quoted MySQL string: backslashes are doubled and each quote
        /// becomes two, so O'Brien becomes O''Brien. Null gives the bare word null.
        /// </summary>
        private static string sqlLiteral(string value)
        {
            return value == null ? "null" : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Prepares text for a backtick-quoted MySQL identifier by doubling backticks, so a`b
        /// becomes a``b.
        /// </summary>
        private static string sqlIdentifier(string value)
        {
            return value == null ? "null" : value.Replace("`", "``");
        }

        /// <summary>
        /// When num is positive, builds a script that compares the closing prices of each series
        /// between first and last. Each args[i][0] names a source table with date and close
        /// columns. Series number i+1 becomes temporary table ~t(i+1) and column var(i+1). flag
        /// adds columns measured against each series' minimum and first value.
        /// </summary>
        public virtual void fetchCompare(string[][] args, bool flag, string first, string last)
        {
            if (num > 0)
            {

                string queryString = "";
                queryString += "set ";
                for (int i = 0; i < args.Length; i++)
                {
                    // The @n variables carry the last seen close for the fill-in step further
                    // down, so they are reset to null before each run.
                    queryString += "@n" + (i + 1 ) + ":=null,";
                }
                // The date bounds are stored once in @dx and @dy, and every later "between" clause
                // reads them from there.
                queryString += "@dx:='" + sqlLiteral(first) + "',@dy:='" + sqlLiteral(last) + "';\n";
                // The temporary tables are dropped and recreated so that each run starts empty,
                // even with a different number of series than the last run.
                queryString += "drop table if exists `~tg`,`~td`,";
                for (int i = 0; i < args.Length; i++)
                {
                    queryString += "`~t" + (i + 1) + "`,";
                }
                queryString += "`~tz`;\n";
                // ~tg gathers every date from every series, duplicates included. ~td keeps each
                // date once because date is its primary key. ~tz numbers the joined rows with an
                // auto-increment id, which the final self-join relies on.
                queryString += "create table `~tg` (date date) ENGINE=MYISAM;\n";
                queryString += "create table `~td` (date date,primary key(date)) ENGINE=MYISAM;\n";
                for (int i = 0; i < args.Length; i++)
                {
                    queryString += "create table `~t" + (i + 1) + "` (date date,close double,primary key(date)) ENGINE=MYISAM;\n";
                }
                queryString += "create table `~tz` (id int unsigned not null auto_increment,date date,";
                for (int i = 0; i < args.Length; i++)
                {
                    queryString += "var" + (i + 1) + " double,";
                }
                queryString += "primary key(id)) ENGINE=MYISAM;\n";
                if (daily.isSelected())
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        queryString += "insert into `~tg` select date from `" + sqlIdentifier(args[i][0]) + "` where date between @dx and @dy;\n";
                    }
                }
                else
                {
                    for (int i = 0; i < args.Length; i++)
                    {

                        // Weekly mode groups rows by Monday-based year-week and labels each week
                        // with its Friday: to_days(d)+4-weekday(d), where weekday gives Monday as
                        // 0. If the week's last date is a Wednesday (weekday 2), it moves two days
                        // ahead to Friday. Every series then uses the same date for each week.
                        queryString += "insert into `~tg` select from_days(to_days(max(date))+4-weekday(max(date))) from `" + sqlIdentifier(args[i][0]) + "` where date between @dx and @dy group by yearweek(date,1);\n";
                    }
                }
                // Grouping by date removes the duplicates that come from several series sharing a
                // date.
                queryString += "insert into `~td` select date from `~tg` group by date;\n";
                if (daily.isSelected())
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        queryString = queryString + "insert into `~t" + (i + 1) + "` select date,close from `" + sqlIdentifier(args[i][0]) + "` where date between @dx and @dy;\n";
                    }
                }

                else
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                                
                        // In weekly mode, each series stores its average close for the week,
                        // rounded to two places, under that week's Friday date.
                        queryString += "insert into `~t" + (i + 1) + "` select from_days(to_days(max(date))+4-weekday(max(date))),round(avg(close),2) from `" + sqlIdentifier(args[i][0]) + "` where date between @dx and @dy group by yearweek(date,1);\n";
                    }
                }
                // Each master date is left-joined to every series table, so a series with no close
                // on that date gets a null in its var column.
                queryString += "insert into `~tz` (date,";
                for (int i = 0; i < args.Length; i++)
                {
                    queryString += "var" + (i + 1);
                    if (i < args.Length - 1)
                    {
                        queryString += ",";
                    }
                }
                queryString += ") select `~td`.date,";
                for (int i = 0; i < args.Length; i++)
                {
                    queryString += "`~t" + (i + 1) + "`.close";
                    if (i < args.Length - 1)
                    {
                        queryString += ",";
                    }
                }
                queryString += " from `~td` ";
                for (int i = 0; i < args.Length; i++)
                {
                    queryString += "left join `~t" + (i + 1) + "` on `~td`.date=`~t" + (i + 1) + "`.date ";
                }
                queryString += "group by `~td`.date;\n";
                queryString += "update `~tz` set ";
                for (int i = 1; i <= args.Length; i++)
                {

                    // Fills gaps from earlier rows. Going through rows in date order, each var
                    // keeps its own value or takes the value held in @n, and @n is then set to the
                    // result. Closes 10, null, 12 become 10, 10, 12. Nulls before a series' first
                    // value stay null because @n starts out null.
                    queryString += "var" + i + "=(@n" + i + ":=coalesce(var" + i + ",@n" + i + "))";
                    if (i < args.Length)
                    {
                        queryString += ",";
                    }
                }
                queryString += "order by date;\n";
                if (flag)
                {
                    // The minimum of each series goes into @min(i+1) and a non-null value into
                    // @first(i+1); the final select divides by both.
                    queryString += "select ";
                    for (int i = 0; i < args.Length; i++)
                    {
                        queryString += "@min" + (i + 1) + ":=min(var" + (i + 1) + ")";
                        if (i < args.Length - 1)
                        {
                            queryString += ",";
                        }
                    }
                    queryString += " from `~tz`;\n";
                    for (int i = 0; i < args.Length; i++)
                    {
                        queryString += "select @first" + (i + 1) + ":=var" + (i + 1) + " from `~tz` where not(isnull(var" + (i + 1) + ")) limit 1;\n";
                    }
                }
                // Joins each ~tz row to the row whose id is one lower, so % is the change from the
                // previous row: 110 after 100 gives 10.00. The first row has no previous row, so
                // its % is null. When flag is set, # is the change from the series minimum and &
                // the change from the first value.
                queryString += "select `~tx`.date,";
                for (int i = 0; i < args.Length; i++)
                {
                    if (flag)
                    {

                        queryString += "round(`~tx`.var" + (i + 1) + ",2) as `" + sqlIdentifier(args[i][0]) + "`,round(`~tx`.var" + (i + 1) + "/`~ty`.var" + (i + 1) +
                            "*100-100,2) as '%',round(`~tx`.var" + (i + 1) + "/@min" + (i + 1) + "*100-100,2) as '#',round(`~tx`.var" + (i + 1) + "/@first" + (i + 1) + "*100-100,2) as '&'";
                    }
                    else
                    {
                        queryString += "round(`~tx`.var" + (i + 1) + ",2) as `" + sqlIdentifier(args[i][0]) + "`,round(`~tx`.var" + (i + 1) + "/`~ty`.var" + (i + 1) + "*100-100,2) as '%'";
                    }
                    if (i < args.Length - 1)
                    {
                        queryString += ",";
                    }
                }
                queryString += " from `~tz` as `~tx` left join `~tz` as `~ty` on `~tx`.id=`~ty`.id+1 order by `~tx`.date;\n";
                // Newlines are turned into spaces so the script is one line; statements are still
                // separated by their semicolons.
                string query = queryString.Replace('\n', ' ');
                // BaseTable is given the whole script, and this object is added as its observer.
                BaseTable baseTable = new BaseTable(query, dataBase, true, true, flag);
                baseTable.addObserver(this);
            }
            else
            {
                // With nothing to fetch, the progress bar is set to full and the controls are
                // unlocked straight away.
                progressDownload.setValue(100);
                updateComponent(true);
            }
        }


        /// <summary>
        /// With flag true and checkBox ticked, opens one graph. It is built from dataBase rows when
        /// queryGraph is set, which clears queryGraph, and from the rows field otherwise. Row shape
        /// and column types decide the column indices and labels. With flag false, it empties every
        /// populated JPanel inside appletPanel.
        /// </summary>
        public virtual void removeAll(bool flag)
        {
            if (flag)
            {
                if (checkBox.isSelected())
                {
                    if (queryGraph)
                    {
                        queryGraph = false;
                        java.util.Vector dataRows = dataBase.getRows();
                        if (dataRows != null && dataRows.size() > 0)
                        {
                            java.util.Vector vector = (java.util.Vector)dataRows.elementAt(0);
                            // A query result is graphed only if its first row starts with a Date.
                            // Two columns use indices {0,1,0,1} after checking column 1 is
                            // numeric; wider rows use {0,1,0,2} after checking columns 1 and 2.
                            if (vector.size() > 1 && vector.get(0) is java.util.Date)
                            {
                                if (vector.size() == 2)
                                {
                                    if (vector.get(1) is java.lang.Number)
                                    {
                                        new GraphInternalFrame(appletPanel, dataRows, new string[][] { new string[] { "", "\u00A0" }, new string[] { "", "\u00A0" } }, new int[]{0, 1, 0, 1});
                                    }
                                }
                                else
                                {
                                    if (vector.get(1) is java.lang.Number && vector.get(2) is java.lang.Number)
                                    {
                                        new GraphInternalFrame(appletPanel, dataRows, new string[][] { new string[] { "", "\u00A0" }, new string[] { "", "\u00A0" } }, new int[]{0, 1, 0, 2});
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (rows != null && rows.size() > 0)
                        {
                            // Shape checks read the last row for size and some types but the first
                            // row for the leading dates, so both must be Vectors.
                            java.util.Vector lastRow = (java.util.Vector)rows.elementAt(rows.size() - 1);

                            java.util.Vector firstRow = (java.util.Vector)rows.elementAt(0);
                            if (lastRow.size() > 1)
                            {
                                if (firstRow.get(0) is java.util.Date)
                                {
                                    // Nine-column rows that start with a Date use the gs labels,
                                    // provided columns 1 and 5 are numeric.
                                    if (lastRow.size() == 9 && lastRow.get(1) is java.lang.Number && lastRow.get(5) is java.lang.Number)
                                    {
                                        new GraphInternalFrame(appletPanel, rows, gs, new int[]{0, 1, 0, 5});
                                    }
                                }
                                else
                                {
                                    // Five-column rows with a Date in column 1 are the spinner
                                    // outputs. Numbers in columns 3 and 4 give SMA and EMA labels
                                    // with the spinnerPos period. Anything else in column 3 is
                                    // read as an end-of-day versus intraday pair.
                                    if (firstRow.get(1) is java.util.Date && lastRow.size() == 5)
                                    {
                                        if (firstRow.get(2) is java.lang.Number)
                                        {
                                            if (lastRow.get(3) is java.lang.Number)
                                            {
                                                if (lastRow.get(4) is java.lang.Number)
                                                {
                                                    string o1 = spinnerStr + " " + spinnerPos + "-day SMA";
                                                    string o2 = spinnerStr + " " + spinnerPos + "-day EMA";

                                                    new GraphInternalFrame(appletPanel, rows, new string[][] { new string[] { "", o1 }, new string[] { "", o2 } }, new int[]{1, 3, 1, 4});
                                                }
                                            }
                                            else
                                            {
                                                // Formatting with milliseconds makes a date-only
                                                // value end in " 00:00:00.0", for example
                                                // "2020-01-02 00:00:00.0". The endsWith tests use
                                                // this to tell daily dates from intraday timestamps.
                                                SimpleDateFormat simpleDateFormat = new SimpleDateFormat("yyyy-MM-dd HH:mm:ss.S");

                                                java.util.Date d = (java.util.Date)firstRow.get(1);
                                                string dateText = simpleDateFormat.format(d);
                                                if (java.lang.String.instancehelper_endsWith(dateText, " 00:00:00.0")) {

                                                    java.util.Date d_2 = (java.util.Date) firstRow.get(3);
                                                    if (d_2 != null)
                                                    {
                                                        string intradayText = simpleDateFormat.format(d_2);
                                                        if (!java.lang.String.instancehelper_endsWith(intradayText, " 00:00:00.0"))
                                                        {
                                                            string o1 = spinnerStr + " EOD Price";
                                                            // The intraday label takes the last entry of
                                                            // spinnerDate.
                                                            string o2 = spinnerStr + " " + spinnerDate[spinnerDate.Length - 1] + " Intraday";

                                                            new GraphInternalFrame(appletPanel, rows, new string[][] { new string[] { "", o1 }, new string[] { "", o2 } }, new int[]{1, 2, 3, 4});
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A null column 3 means there is no intraday series,
                                                        // so both labels read EOD Price and the column pair
                                                        // 1,2 is used twice.
                                                        string o1 = spinnerStr + " EOD Price";
                                                        string o2 = spinnerStr + " EOD Price";

                                                        new GraphInternalFrame(appletPanel, rows, new string[][] { new string[] { "", o1 }, new string[] { "", o2 } }, new int[]{1, 2, 1, 2});
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Only JPanels that hold something are emptied; the JPanels themselves stay inside
                // appletPanel.
                for (int i = 0; i < appletPanel.getComponentCount(); i++)
                {
                    Component component = appletPanel.getComponent(i);
                    if (component is JPanel && ((JPanel)component).getComponentCount() > 0)
                    {
                        ((JPanel)component).removeAll();
                    }
                }
            }
        }


        /// <summary>
        /// Moves the cursor through the matching paths stored in vectorTree. With flag true, it
        /// jumps to the first path when by is 1 and to the last otherwise. With flag false, it
        /// moves by steps from currentTree. Targets outside 0 to numTrees−1 are ignored: with
        /// numTrees 3 and currentTree 2, by 1 gives 3 and nothing changes.
        /// </summary>
        public virtual void flipTree(int by, bool flag)
        {
            try
            {
                int target;
                if (flag)
                {
                    if (by == 1)
                    {
                        target = 0;
                    }
                    else
                    {
                        target = numTrees - 1;
                    }
                }
                else
                {
                    target = currentTree + by;
                }
                if (target >= 0 && target < numTrees)
                {
                    currentTree = target;
                    // The chosen path is selected and then scrolled into view, so the match is
                    // both highlighted and visible.
                    TreePath treePath = (TreePath)vectorTree.elementAt(currentTree);
                    jtree.setSelectionPath(treePath);
                    jtree.scrollPathToVisible(treePath);
                }
            }
            catch (NoSuchElementException)
            {
            }
        }


        /// <summary>
        /// Reads a code and a name from the input fields. The code has underscores turned into
        /// dots, is trimmed and is uppercased, so "abc_x" becomes "ABC.X". Only when both are
        /// non-empty does it clear the inputs, copy the values into indexList and stringList, and
        /// call clickTree.
        /// </summary>
        public virtual void buttonTree()
        {
            string code = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_toUpperCase(codeList.getText().Replace('_', '.')));
            string name = java.lang.String.instancehelper_trim(textList.getText());
            if (code.Length > 0 && name.Length > 0)
            {
                codeList.setText("");
                textList.setText("");
                indexList.setText(code);
                stringList.setText(name);
                clickTree(code, name);
            }
        }


        /// <summary>
        /// Rebuilds myNode's children from the comma-separated List and Index properties. Each
        /// entry becomes a node labelled "code name", where the code and name come from the same
        /// position in the two lists. A missing property counts as an empty list.
        /// </summary>
        public virtual void oldTree()
        {
            string[] codes = new string[0];
            string[] names = new string[0];
            if (props.getProperty("List") != null)
            {
                codes = java.lang.String.instancehelper_split(props.getProperty("List"), ",");
            }
            if (props.getProperty("Index") != null)
            {
                names = java.lang.String.instancehelper_split(props.getProperty("Index"), ",");
            }
            TreeNode[] pathToRoot = jtreeModel.getPathToRoot(myNode);
            TreePath tp = new TreePath(pathToRoot);
            // The path is collapsed and the old children removed, and reload is called before
            // inserting. insertNodeInto then reports each new child to the tree view one at a
            // time.
            jtree.collapsePath(tp);
            ((DefaultMutableTreeNode)myNode).removeAllChildren();
            jtreeModel.reload();
            for (int i = 0; i < codes.Length; i++)
            {
                jtreeModel.insertNodeInto(new DefaultMutableTreeNode(new java.lang.StringBuilder(String.valueOf(codes[i])).append(" ").append(names[i]).toString()), myNode, i);
            }
        }


        /// <summary>
        /// Searches the tree from jtreeNode. The inputs have '^' stripped and are trimmed, and a
        /// search needs at least one character of code or three of name. Both are lowercased and
        /// the code's underscores become dots before findTree runs.
        /// </summary>
        public virtual void selectTree()
        {
            string code = java.lang.String.instancehelper_trim(this.codeList.getText().Replace("^", ""));
            string name = java.lang.String.instancehelper_trim(this.textList.getText().Replace("^", ""));
            if (code.Length >= 1 || name.Length >= 3)
            {
                code = java.lang.String.instancehelper_toLowerCase(code);
                code = (code.Replace('_', '.'));
                name = java.lang.String.instancehelper_toLowerCase(name);
                this.findTree((DefaultMutableTreeNode)this.jtreeNode, code, name);
                // When vectorTree holds paths, the cursor is reset and flipTree(0, false) computes
                // 0 + 0, which selects the first match. With no paths, or with too short an input,
                // the tree model is only reloaded.
                if (this.vectorTree.size() > 0)
                {
                    this.currentTree = 0;
                    this.numTrees = this.vectorTree.size();
                    this.flipTree(this.currentTree, false);
                }
                else
                {
                    this.jtreeModel.reload();
                }
            }
            else
            {
                this.jtreeModel.reload();
            }
        }
    }
