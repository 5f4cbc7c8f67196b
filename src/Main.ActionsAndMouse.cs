/*
 * Routes Swing events for the main window to the matching work. actionPerformed matches the event
 * source against known buttons and menu items. Most numbered buttons act only once grid has
 * elements. Popup-menu items reach the table or text area they were opened on through the menu's
 * invoker. The mouse handlers sort by header column, open tree leaves on double-click, turn
 * calendar clicks into a first/last date range and show context menus. valueChanged adds table
 * names under the database node on demand and builds queries for a chosen table, taking a chart
 * path for price-shaped tables.
 */
using System;
using System.Text;
using java.awt;
using java.awt.@event;
using java.io;
using ikvm.@internal;
using java.util;
using javax.swing.@event;
using javax.swing;
using javax.swing.table;
using javax.swing.tree;

public partial class Main : java.lang.Object, WindowListener, WindowStateListener, ComponentListener, ActionListener, MouseListener, ListSelectionListener, ItemListener, TreeSelectionListener, java.beans.PropertyChangeListener, ChangeListener, Observer
{
    /// <summary>
    /// Each branch compares the source by reference with one field, handles it and returns, so at
    /// most one branch runs per event. Sources that match nothing fall through to the end with no
    /// effect.
    /// </summary>
    public virtual void actionPerformed(ActionEvent @event) 
    {
       object obj = @event.getSource();
        if (obj == firstList)
        {
            // First and next pass 1, previous and last pass -1; the second argument is true only
            // for the first and last buttons.
            flipTree(1, true);
            return;
        }
        if (obj == nextList)
        {
            flipTree(1, false);
            return;
        }
        if (obj == previousList)
        {
            flipTree(-1, false);
            return;
        }
        if (obj == lastList)
        {
            flipTree(-1, true);
            return;
        }
        if (obj == adt)
        {
            buttonTree();
            return;
        }
        if (obj == ads)
        {
            oldTree();
            return;
        }
        if (obj == adr)
        {
            selectTree();
            return;
        }
        if (obj == button[0])
        {
            // Like the other numbered buttons, this does nothing while grid is empty, so no
            // database work starts before it is filled.
            if (grid.Length == 0)
                return;
            // The progress bar is reset to 0, the query text is cleared, and the bar is then set
            // straight to 100.
            progressDownload.setValue(0);
            queryTextArea.setText("");
            progressDownload.setValue(100);
            return;
        }
        if (obj == button[1])
        {
            if (grid.Length == 0)
                return;
            // The numbered buttons map to allConnection codes as follows: button 1 passes 0,
            // button 6 passes 1, button 8 passes 2, button 7 passes 3 and button 10 passes 4.
            allConnection(0);
            return;
        }
        if (obj == button[2])
        {
            if (grid.Length == 0)
                return;
            fetchArea();
            return;
        }
        object[] array;
        JOptionPane jOptionPane;
        JDialog jdialog;
        object value;
        if (obj == button[3])
        {
            if (grid.Length == 0)
                return;
            // Custom options replace the default labels, so getValue returns one of these strings.
            // Only an equals match with array[0] ("YES") goes on; choosing NO or closing the
            // dialog leaves no match and nothing happens.
            array = new object[] { "YES", "NO" };
            string message = "Delete configuration and drop database " + driverString + "?";
            jOptionPane = new JOptionPane(message, JOptionPane.QUESTION_MESSAGE, JOptionPane.YES_NO_OPTION);
            jOptionPane.setOptions(array);
            jdialog = jOptionPane.createDialog(frame, "Select an Option");
            jdialog.setIconImage(imageIcon);
            jdialog.setVisible(true);
            value = jOptionPane.getValue();
            if (java.lang.Object.instancehelper_equals(array[0], value))
            {
                fetchReset(driverString);
            }
            return;
        }
        if (obj == button[4])
        {
            if (grid.Length == 0)
                return;
            array = new object[] { "YES", "NO" };
            jOptionPane = new JOptionPane("OK to Restore?", JOptionPane.QUESTION_MESSAGE, JOptionPane.YES_NO_OPTION);
            jOptionPane.setOptions(array);
            jdialog = jOptionPane.createDialog(frame, "Select an Option");
            jdialog.setIconImage(imageIcon);
            jdialog.setVisible(true);
            value = jOptionPane.getValue();
            if (java.lang.Object.instancehelper_equals(array[0], value)) {
                // Restore sets num to 0 and passes dataBase to zipConnection, while button 5 calls
                // it with null.
                num = 0;
                this.zipConnection(dataBase);
            }
            return;
        }
        if (obj == button[5])
        {
            if (grid.Length == 0)
                return;
            zipConnection(null);
            return;
        }
        if (obj == button[6])
        {
            if (grid.Length == 0)
                return;
            allConnection(1);
            return;
        }
        if (obj == button[7])
        {
            if (grid.Length == 0)
                return;
            allConnection(3);
            return;
        }
        if (obj == button[8])
        {
            if (grid.Length == 0)
                return;
            allConnection(2);
            return;
        }
        if (obj == button[9])
        {
            if (grid.Length == 0)
                return;
            progressDownload.setValue(0);
            // The bar is reset and the layout is updated before fetchCompare runs. The two isDate
            // results on the first and last date fields are passed as its last two arguments.
            updateComponent(false);
            removeDivider(false);
            fetchCompare(grid, false, isDate(firstField), isDate(lastField));
            return;
        }
        if (obj == button[10])
        {
            if (grid.Length == 0)
                return;
            allConnection(4);
            return;
        }
        if (obj == button[11])
        {
            // netConnection runs only when grid has elements; in every case the handler returns
            // here.
            if (grid.Length != 0)
                this.netConnection();
            return;
        }
        if (obj == btn1)
        {
            // These buttons step the shown calendar back or forward one month.
            cal.add(Calendar.MONTH, -1);
            updateMonth();
            return;
        }
        if (obj == btn2)
        {
            cal.add(Calendar.MONTH, 1);
            updateMonth();
            return;
        }
        Component component;
        JPopupMenu parent;
        if (obj == deleteItemRow)
        {
            // The menu item sits in a JPopupMenu, and its invoker is the component the menu was
            // shown on. Only a JTable invoker is acted on.
            component = (java.awt.Component)obj;
            parent = (JPopupMenu)component.getParent();
            Component invoker = parent.getInvoker();
            if (invoker is JTable)
            {
                JTable data = (JTable)invoker;
                int row = data.getSelectedRow();
                // The selected row index of the invoking table is passed straight to
                // dataBase.removeRow.
                dataBase.removeRow(row);
            }
            return;
        }
        if (obj == deleteItemCol)
        {
            component = (java.awt.Component)obj;
            parent = (JPopupMenu)component.getParent();
            Component invoker = parent.getInvoker();
            if (invoker is JTable)
            {
                JTable data = (JTable)invoker;
                int col = data.getSelectedColumn();
                TableColumn column = data.getColumnModel().getColumn(col);
                // Removing from the column model only drops the column from this table's view; the
                // table model keeps its data.
                data.getColumnModel().removeColumn(column);
            }
            return;
        }
        if (obj == saveTable)
        {
            component = (java.awt.Component)obj;
            parent = (JPopupMenu)component.getParent();
            Component invoker = parent.getInvoker();
            if (invoker is JTable)
            {
                JTable data = (JTable)invoker;
                BufferedWriter writer = null;
                try
                {
                    // Writes to a fixed file, BelviMex/table.xls under the user's default documents
                    // directory, and overwrites any earlier export. mkdirs creates the BelviMex
                    // folder first if it is missing.
                    string path = javax.swing.filechooser.FileSystemView.getFileSystemView().getDefaultDirectory().getPath() + File.separator + "BelviMex" + File.separator + "table.xls";
                    // Everything before the last separator is the folder part of path. mkdirs
                    // creates it and any missing parents.
                    new File(path.Substring(0, path.LastIndexOf(File.separator, StringComparison.Ordinal))).mkdirs();
                    File file = new File(path);
                    writer = new BufferedWriter(new FileWriter(file));
                    writer.write("<?xml version=\"1.0\"?>\n");
                    writer.write("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"\n");
                    writer.write(" xmlns:o=\"urn:schemas-microsoft-com:office:office\"\n");
                    writer.write(" xmlns:x=\"urn:schemas-microsoft-com:office:excel\"\n");
                    writer.write(" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"\n");
                    writer.write(" xmlns:html=\"http://www.w3.org/TR/REC-html40\">\n");
                    writer.write(" <Worksheet ss:Name=\"Sheet1\">\n");
                    int rowCount = dataBase.getRowCount();
                    int columnCount = dataBase.getColumnCount();
                    // The row count is one more than the data rows to cover the header row. For
                    // example, 10 rows and 5 columns give ExpandedColumnCount="5" and
                    // ExpandedRowCount="11".
                    writer.write(string.Concat("  <Table ss:ExpandedColumnCount=\"", columnCount, "\" ss:ExpandedRowCount=\"", rowCount + 1, "\" x:FullColumns=\"1\" x:FullRows=\"1\">\n"));
                    writer.write("   <Row>\n");
                    // The header names come from the invoking JTable's columns, while the cell
                    // rows below come from dataBase.
                    for (int index = 0; index < data.getColumnCount(); index++)
                        writer.write("    <Cell><Data>" + this.xmlEscapeText(data.getColumnName(index)) + "</Data></Cell>\n");
                    writer.write("   </Row>\n");
                    Vector rows = dataBase.getRows();
                    for (int index2 = 0; index2 < rows.size(); index2++)
                    {
                        writer.write("   <Row>\n");
                        Vector vector = (Vector)rows.elementAt(index2);
                        for (int index3 = 0; index3 < vector.size(); index3++)
                        {
                            object objectValue = dataBase.getValueAt(index2, index3);
                            // A null cell is written as an empty Data element.
                            string nilSafe = objectValue == null ? "" : objectValue.ToString();
                            java.lang.Class columnClass = dataBase.getColumnClass(index3);
                            // BigDecimal, Long and Integer columns are written as typed numbers
                            // without escaping. Every other value is text and passes through
                            // xmlEscapeText.
                            if (columnClass.equals(ikvm.@internal.ClassLiteral<java.math.BigDecimal>.Value) || columnClass.equals(ikvm.@internal.ClassLiteral<java.lang.Long>.Value) || columnClass.equals(ikvm.@internal.ClassLiteral<java.lang.Integer>.Value))
                                writer.write("    <Cell><Data ss:Type=\"Number\">" + nilSafe + "</Data></Cell>\n");
                            else
                                writer.write("    <Cell><Data>" + this.xmlEscapeText(nilSafe) + "</Data></Cell>\n");
                        }
                        writer.write("   </Row>\n");
                    }
                    writer.write("  </Table>\n");
                    writer.write(" </Worksheet>\n");
                    writer.write("</Workbook>");
                    // The status label changes only after every write succeeds. An IOException
                    // skips it and is swallowed, so a failed export shows no message.
                    outLabel.setText("Exported excel data in your Documents folder.");
                }
                catch (IOException)
                {
                }
                finally
                {
                    // The finally block closes the writer on success and failure alike. Closing
                    // also flushes the buffered text to the file, and a failure while closing is
                    // ignored.
                    if (writer != null)
                    {
                        try
                        {
                            writer.close();
                        }
                        catch (IOException)
                        {
                        }
                    }
                }
            }
            return;
        }
        if (obj == decreaseRows)
        {
            component = (java.awt.Component)obj;
            parent = (JPopupMenu)component.getParent();
            // These items live in a submenu. The first invoker is the submenu component, and its
            // parent popup's invoker is the table, two levels up.
            Component submenu = parent.getInvoker();
            JPopupMenu jpopupMenu = (JPopupMenu)submenu.getParent();
            Component invoker = jpopupMenu.getInvoker();
            if (invoker is JTable)
            {
                JTable jtable = (JTable)invoker;
                Font font = jtable.getFont();
                float size = font.getSize2D();
                int rowHeight = jtable.getRowHeight();
                // The row height drops by 1 only while it is above 16, so it stops at 16. The font
                // shrinks one point in the same step, so text and row height change together.
                if (rowHeight > 16)
                {
                    jtable.setFont(font.deriveFont(size - (float)1));
                    jtable.setRowHeight(rowHeight - 1);
                }
            }
            return;
        }
        if (obj == increaseRows)
        {
            component = (java.awt.Component)obj;
            parent = (JPopupMenu)component.getParent();
            Component submenu = parent.getInvoker();
            JPopupMenu jpopupMenu = (JPopupMenu)submenu.getParent();
            Component invoker = jpopupMenu.getInvoker();
            if (invoker is JTable)
            {
                JTable jtable = (JTable)invoker;
                Font font = jtable.getFont();
                float size = font.getSize2D();
                int rowHeight = jtable.getRowHeight();
                // The row height grows only below 32, so it stops at 32, and the font grows one
                // point with each step.
                if (rowHeight < 32)
                {
                    jtable.setFont(font.deriveFont(size + (float)1));
                    jtable.setRowHeight(rowHeight + 1);
                }
            }
            return;
        }
        if (obj == minFont)
        {
            component = (java.awt.Component)obj;
            parent = (JPopupMenu)component.getParent();
            Component submenu = parent.getInvoker();
            JPopupMenu jpopupMenu = (JPopupMenu)submenu.getParent();
            Component invoker = jpopupMenu.getInvoker();
            if (invoker is JTextArea)
            {
                JTextArea jtextArea = (JTextArea)invoker;
                Font font = jtextArea.getFont();
                float size = font.getSize2D();
                // The font steps down one point only while it is above 8. A size such as 8.5 would
                // still step to 7.5, so the floor holds exactly only for whole-point sizes.
                if ((double)size > 8.0)
                {
                    jtextArea.setFont(font.deriveFont(size - (float)1));
                }
            }
            return;
        }
        if (obj == maxFont)
        {
            component = (java.awt.Component)obj;
            parent = (JPopupMenu)component.getParent();
            Component submenu = parent.getInvoker();
            JPopupMenu jpopupMenu = (JPopupMenu)submenu.getParent();
            Component invoker = jpopupMenu.getInvoker();
            if (invoker is JTextArea)
            {
                JTextArea jtextArea = (JTextArea)invoker;
                Font font = jtextArea.getFont();
                float size = font.getSize2D();
                // The font steps up one point only while it is below 32, which mirrors the lower
                // bound in the branch above.
                if ((double)size < 32.0)
                {
                    jtextArea.setFont(font.deriveFont(size + (float)1));
                }
            }
        }
    }

    /// <summary>
    /// A click on the header sorts by the model column under the pointer. getColumnIndexAtX gives
    /// -1 past the last column, and the conversion keeps negative values, so such clicks are
    /// ignored.
    /// </summary>
    public virtual void mouseClicked(MouseEvent e) 
    {
        object obj = e.getSource();
        if (obj == tableHeader)
        {
            TableColumnModel columnModel = tableView.getColumnModel();
            int view = columnModel.getColumnIndexAtX(e.getX());
            int col = tableView.convertColumnIndexToModel(view);
            if (col != -1)
            {
                // A single click sorts with true and a double click with false. Clicks of three or
                // more change nothing.
                if (e.getClickCount() == 1)
                {
                    sorter.sortByColumn(col, true);
                }
                else if (e.getClickCount() == 2)
                {
                    sorter.sortByColumn(col, false);
                }
            }
        }
    }

    public virtual void mouseEntered(MouseEvent e)
    {
    }

    public virtual void mouseExited(MouseEvent e)
    {
    }

    public virtual void mousePressed(MouseEvent e) 
    {
        object obj = e.getSource();
        // The leaf test uses the current selection, while the label comes from the path under the
        // pointer. The && order checks the row first, so a press on empty space never reaches the
        // node checks.
        if (obj == jtree)
        {
            MutableTreeNode mutableTreeNode = (MutableTreeNode)jtree.getLastSelectedPathComponent();
            int rowForLocation = jtree.getRowForLocation(e.getX(), e.getY());
            TreePath pathForLocation = jtree.getPathForLocation(e.getX(), e.getY());
            // The press must be a double-click on a leaf. That leaf must not be myNode, and the
            // second element of its path must not be myNode either.
            if (rowForLocation != -1 && e.getClickCount() == 2 && mutableTreeNode.isLeaf() && !string.Equals(mutableTreeNode.ToString(), myNode.ToString()) && !string.Equals(pathForLocation.getPathComponent(1).ToString(), myNode.ToString()))
            {
                string lastPathComponent = pathForLocation.getLastPathComponent().ToString();
                // The label is split at its first space. The left part has '_' turned into '.' and
                // is upper-cased, so "ab_c xyz" gives "AB.C" and "xyz". A label with no space
                // makes IndexOf return -1, and Substring throws.
                string leftString = lastPathComponent.Substring(0, lastPathComponent.IndexOf(' ')).Replace('_', '.').ToUpper().Trim();
                string rightString = lastPathComponent.Substring(lastPathComponent.IndexOf(' ') + 1).Trim();
                clickTree(leftString, rightString);
            }
        }
    }

    public virtual void mouseReleased(MouseEvent e) 
    {
        object obj = e.getSource();
        if (obj == table)
        {
            // Single clicks on the calendar grid pick dates. Empty day cells hold null and are
            // skipped.
            if (e.getClickCount() == 1)
            {
                JTable jtable = (JTable)e.getSource();
                int row = jtable.getSelectedRow();
                int column = jtable.getSelectedColumn();
                string day = (string)table.getModel().getValueAt(row, column);
                if (day != null)
                {
                    string year = cal.get(Calendar.YEAR).ToString();
                    // Calendar.MONTH counts from 0, so 1 is added and the result padded to two
                    // digits: month index 2 becomes "03".
                    string month = (cal.get(Calendar.MONTH) + 1).ToString("00");
                    string clicked = year + (object)('-') + month + (object)('-') + day;
                    // After these calls, clicks holds the contents of st. The pair takes its last
                    // element and the one before it, or the last element twice when there is only
                    // one.
                    st.push(clicked);
                    st.push(clicked);
                    st.pop();
                    string[] clicks = new string[st.size()];
                    st.toArray(clicks);
                    string[] pair = new string[]
                    {
                        clicks[clicks.Length - 1],
                        (clicks.Length == 1) ? clicks[clicks.Length - 1] : clicks[clicks.Length - 2]
                    };
                    java.text.SimpleDateFormat simpleDateFormat = new java.text.SimpleDateFormat("yyyy-MM-dd");
                    try
                    {
                        java.util.Date clickedDate = simpleDateFormat.parse(pair[0]);
                        java.util.Date previousDate = simpleDateFormat.parse(pair[1]);
                        java.util.Date firstDate = simpleDateFormat.parse(firstField.getText().Trim());
                        java.util.Date lastDate = simpleDateFormat.parse(lastField.getText().Trim());
                        // When the date matches the one before it, a date after the current last
                        // date moves lastField, and any other date except the last date moves
                        // firstField. Otherwise an earlier date sets firstField and a later one
                        // sets lastField, unless it equals firstDate. If either field's text fails
                        // to parse, the ParseException abandons the whole update.
                        if (clickedDate.equals(previousDate))
                        {
                            if (lastDate.before(clickedDate))
                            {
                                lastField.setText(pair[0]);
                            }
                            else if (!lastDate.equals(clickedDate))
                            {
                                firstField.setText(pair[0]);
                            }
                        }
                        else if (clickedDate.before(previousDate))
                        {
                            firstField.setText(pair[0]);
                        }
                        else if (!firstDate.equals(clickedDate))
                        {
                            lastField.setText(pair[0]);
                        }
                    }
                    catch (java.text.ParseException)
                    {
                    }
                }
            }
        }
        else if (obj == tableView)
        {
            if (e.isPopupTrigger())
            {
                // On a popup trigger, the selection is narrowed to the single cell under the
                // pointer before popupMenu appears. This lets the delete row and column items act
                // on that cell.
                int row = tableView.rowAtPoint(e.getPoint());
                int column = tableView.columnAtPoint(e.getPoint());
                tableView.setColumnSelectionAllowed(true);
                tableView.clearSelection();
                tableView.addColumnSelectionInterval(column, column);
                tableView.addRowSelectionInterval(row, row);
                popupMenu.show(e.getComponent(), e.getX(), e.getY());
            }
            else
            {
                // Any other release turns column selection back off, so normal clicks select whole
                // rows.
                tableView.setColumnSelectionAllowed(false);
            }
        }
        else if (obj != jtree)
        {
            if (obj == tree)
            {
                if (e.isPopupTrigger())
                {
                    Point point = e.getPoint();
                    int x = (int)point.getX();
                    int y = (int)point.getY();
                    // On a right-click, the row under the pointer is selected before any menu
                    // shows, so actions apply to the clicked row.
                    tree.setSelectionRow(tree.getRowForLocation(x, y));
                }
            }
            else if (obj == queryTextArea || obj == dataBase.@out)
            {
                if (e.isPopupTrigger())
                    popupArea.show(e.getComponent(), e.getX(), e.getY());
            }
            else if (obj == splitDivider || obj == tableDivider || obj == appletDivider)
            {
                // Releasing the mouse on any of the three dividers calls removeApplet(true).
                removeApplet(true);
            }
        }
    }

    public virtual void valueChanged(TreeSelectionEvent se)
    {  
        // Nothing happens while grid is empty. Otherwise the selected node is taken as either the
        // database node or a table under it.
        if (grid.Length == 0)
            return;
        JTree jtree = (JTree)se.getSource();
        MutableTreeNode mutableTreeNode = (MutableTreeNode)jtree.getLastSelectedPathComponent();
        string tableName = mutableTreeNode.ToString();
        // The database node is the one whose text equals the trimmed driverField text.
        if (string.Equals(tableName, driverField.getText().Trim()))
        {
            int childCount = treeModel.getChildCount(mutableTreeNode);
            string[] tables = getTables();
            // Tables are inserted from the end at the fixed index childCount, so they finish in the
            // same order as getTables returns them. Only names beyond the current child count are
            // added; the first childCount table names are taken to be on the tree already, so
            // expanding the node again adds nothing new.
            for (int i = tables.Length - 1; i >= childCount; i--)
            {
                DefaultMutableTreeNode child = new DefaultMutableTreeNode(tables[i]);
                treeModel.insertNodeInto(child, mutableTreeNode, childCount);
            }
        } 
        else if (string.Equals(mutableTreeNode.getParent().ToString(), driverField.getText().Trim()))
        {
            // Backticks are doubled so the name stays one backquoted identifier: a`b is written as
            // `a``b`.
            string quotedTable = tableName.Replace("`", "``");
            string query = "SHOW COLUMNS FROM `" + quotedTable + "`;";
            // The returned strings are used as column names and joined with ", " into the select
            // list.
            string[] columns = dataBase.executeSelect(query, false);
            if (columns.Length > 0)
            {
                StringBuilder stringBuilder = new StringBuilder();
                string text3 = "";
                for (int i = 0; i < columns.Length; i++)
                {
                    stringBuilder.Append(text3).Append(columns[i]);
                    text3 = ", ";
                }
                string selectAll = "select " + stringBuilder.ToString() + " from `" + quotedTable + "`;";
                queryTextArea.setText(selectAll);
                // Only the exact column list id, date, open, high, low, close, volume in this
                // order takes the chart path. Any other table just runs a query.
                if (string.Equals(stringBuilder.ToString(), "id, date, open, high, low, close, volume"))
                {
                    if (getCount(tableName) > 0)
                    {
                        // spinnerStr takes the same '_'-to-'.' and upper-case mapping used for
                        // tree leaves in mousePressed.
                        spinnerStr = tableName.Replace('_', '.').ToUpper();
                        string fromDate;
                        string toDate;
                        try
                        {
                            java.text.SimpleDateFormat simpleDateFormat = new java.text.SimpleDateFormat("yyyy-MM-dd");
                            java.util.Date date = simpleDateFormat.parse(lastString);
                            Calendar calendar = java.util.Calendar.getInstance(java.util.Locale.US);
                            calendar.setTime(date);
                            // The start of the range lies the spinner's number of years before
                            // lastString. For example, 2 years before
                            // 2024-05-10 gives 2022-05-10. If lastString does not parse, the whole
                            // stored range firstString to lastString is used.
                            int years = ((java.lang.Integer)spinnerPanel2.getValue()).intValue();
                            calendar.add(Calendar.YEAR, years * -1);
                            fromDate = simpleDateFormat.format(calendar.getTime());
                            toDate = lastString;
                        }
                        catch (java.text.ParseException)
                        {
                            fromDate = firstString;
                            toDate = lastString;
                        }
                        // When avg is selected, fetchAnalysis gets the date range and the
                        // spinnerPanel value. Otherwise the distinct trading days for the symbol
                        // are loaded into spinnerDate before fetchIday runs.
                        if (avg.isSelected())
                        {
                            spinnerPos = ((java.lang.Integer)spinnerPanel.getValue()).intValue();
                            text3 = fetchAnalysis(tableName, fromDate, toDate, spinnerPos);
                        }
                        else
                        {
                            // The symbol goes inside a quoted SQL string, so backslashes are
                            // doubled and single quotes doubled: O'x becomes O''x.
                            string symbol = spinnerStr.Replace("\\", "\\\\").Replace("'", "''");
                            query = "select date_format(timestamp,'%Y-%m-%d') from `~ti` where symbol='" + symbol + "' group by year(timestamp),month(timestamp),dayofmonth(timestamp);";
                            spinnerDate = dataBase.executeSelect(query, true);
                            text3 = fetchIday(tableName, fromDate, toDate);
                        }
                        // A BaseTable is built from the text returned by fetchAnalysis or
                        // fetchIday, and this class registers as its observer.
                        BaseTable observer = new BaseTable(text3, dataBase, false, true, true);
                        observer.addObserver(this);
                    }
                    else
                    {
                        // A price table with no rows skips the chart. Here query still holds the
                        // SHOW COLUMNS statement, and the built select only went to queryTextArea.
                        removeDivider(false);
                        fetchSelect(query);
                    }
                }
                else
                {
                    // Tables that are not price-shaped take the same path: the divider is removed
                    // and fetchSelect receives query.
                    removeDivider(false);
                    fetchSelect(query);
                }
            }
        }
    }
}
