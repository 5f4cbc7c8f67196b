/*
 * Starts and runs a desktop Swing program that keeps daily price tables for chosen market symbols
 * in a MySQL database and shows them in tables, trees and charts. main takes a single-instance
 * lock and constructs Main. The constructor loads the settings, checks a stored key, builds the
 * start-up panel and calls callFrame, which loops between registration (initRegistration2) and
 * validation (initTree) until the user continues or exits. Continue runs processTree, which turns
 * the selected symbols into grid, then initProgram, which connects, checks the evaluation state
 * and opens initFrame or showEvaluation. State is shared through fields: props holds every setting
 * that initFrame finally writes back, and booleanSerial, booleanVerify and title carry the
 * registration state across these steps.
 */
using System;
using Global;
using belvimex.exe;
using alrevio.kp.swing;
using com.garretra.graphics.util.ods;
public partial class Main : java.lang.Object, java.awt.@event.WindowListener, java.util.EventListener, java.awt.@event.WindowStateListener, java.awt.@event.ComponentListener, java.awt.@event.ActionListener, java.awt.@event.MouseListener, javax.swing.@event.ListSelectionListener, java.awt.@event.ItemListener, javax.swing.@event.TreeSelectionListener, java.beans.PropertyChangeListener, javax.swing.@event.ChangeListener, java.util.Observer {
  internal string[] stringButton;

  internal char[] charMnemonic;

  /// <summary>
  /// One row per selected symbol: column 0 is the table name (dots turned into underscores), column
  /// 1 the display text "SYMBOL Name". processTree fills it and sorts it by column 0, and initFrame
  /// creates one price table per row.
  /// </summary>
  internal string[][] grid;

  /// <summary>
  /// processTree allocates this as a 2-by-2 array.
  /// </summary>
  internal string[][] gs;

  /// <summary>
  /// Year strings from 1990 up to the current year, in order; they are also yearBox's items, so a
  /// selected index maps straight into this array.
  /// </summary>
  internal string[] numYear;

  /// <summary>
  /// The trimmed server text, captured by initProgram and used in the JDBC URL and in fileTemp.
  /// </summary>
  internal string serverString;

  internal string portString;

  /// <summary>
  /// Despite its name, this holds the database name from the "Database:" field; initFrame creates
  /// and uses a database of this name, and the JDBC driver class is fixed in initProgram.
  /// </summary>
  internal string driverString;

  internal string userNameString;

  internal int[] ask;

  internal int[] sel;

  internal int offset;

  internal int offset2;

  internal int numPages;

  internal int currentPage;

  /// <summary>
  /// Total row count across all price tables, summed by initFrame through getCount; a value above
  /// zero makes initFrame call setField.
  /// </summary>
  internal int num;

  /// <summary>
  /// True while the copy is unregistered. The constructor sets it false only when a stored key
  /// verifies, and initRegistration2 does so when a new key verifies; initProgram uses it to choose
  /// between showEvaluation and the main window.
  /// </summary>
  internal bool booleanSerial;

  internal bool booleanString;

  /// <summary>
  /// Set together with clearing booleanSerial; when true, initProgram opens the main window even if
  /// the evaluation checks fail.
  /// </summary>
  internal bool booleanVerify;

  /// <summary>
  /// Window and dialog title: the whole stringSerial for an unregistered copy, and its first 30
  /// characters once registered.
  /// </summary>
  internal string title;

  internal string label1;

  internal string label2;

  internal string label3;

  internal string cryptPass;

  /// <summary>
  /// Icon image decoded from TableIcon's bytes, set on every dialog and on the frame.
  /// </summary>
  internal java.awt.Image imageIcon;

  /// <summary>
  /// The settings file; the constructor reads it and initFrame overwrites it with props.
  /// </summary>
  internal java.io.File @in;

  internal java.io.OutputStream @out;

  internal javax.swing.JTable tableView;

  internal javax.swing.table.JTableHeader tableHeader;

  internal string stringSerial;

  internal string sqlString;

  /// <summary>
  /// Full path of the settings file; initProgram takes its folder to build fileTemp.
  /// </summary>
  internal string strProps;

  /// <summary>
  /// Folder for the current server and database, placed under the settings folder and created by
  /// initProgram.
  /// </summary>
  internal string fileTemp;

  internal javax.swing.JPanel indexPanel;

  internal javax.swing.JRadioButton daily;

  internal javax.swing.JRadioButton weekly;

  internal javax.swing.JRadioButton day;

  internal javax.swing.JRadioButton avg;

  /// <summary>
  /// Symbol choice for comparisons; setField fills it with a placeholder entry at 0 and the grid
  /// rows after it.
  /// </summary>
  internal javax.swing.JComboBox indexBox;

  internal javax.swing.JComboBox yearBox;

  internal javax.swing.JCheckBox checkBox;

  internal javax.swing.JCheckBox passCheck;

  internal javax.swing.JPasswordField passwordField;

  internal javax.swing.JLabel labelRegisteredTo;

  internal javax.swing.JLabel labelLocation;

  internal javax.swing.JLabel labelSerialNo;

  internal javax.swing.JTextField tf1;

  internal javax.swing.JTextField tf2;

  internal javax.swing.JTextField tf3;

  internal javax.swing.JTextField tf4;

  internal javax.swing.JTextField serverField;

  internal javax.swing.JTextField portField;

  internal javax.swing.JTextField driverField;

  internal javax.swing.JTextField userNameField;

  internal javax.swing.JTextField indexList;

  internal javax.swing.JTextField stringList;

  internal javax.swing.JTextField codeList;

  internal javax.swing.JTextField textList;

  internal javax.swing.JTextField firstField;

  internal javax.swing.JTextField lastField;

  internal javax.swing.JButton firstList;

  internal javax.swing.JButton nextList;

  internal javax.swing.JButton previousList;

  internal javax.swing.JButton lastList;

  internal javax.swing.JButton adr;

  internal javax.swing.JButton ads;

  internal javax.swing.JButton adt;

  internal javax.swing.JButton[] button;

  internal javax.swing.JList list;

  internal ETFVector vs;

  internal javax.swing.JFrame frame;

  internal javax.swing.JPanel mainPanel;

  internal javax.swing.JSplitPane appletPanel;

  internal javax.swing.JPanel graphApplet1;

  internal javax.swing.JPanel graphApplet2;

  internal javax.swing.JSplitPane tablePanel;

  internal javax.swing.JSplitPane scrollqueryPanel;

  internal javax.swing.JSplitPane calindexPanel;

  internal javax.swing.JSplitPane sqciPanel;

  internal javax.swing.JSplitPane splitPanel;

  internal javax.swing.JSplitPane queryPanel;

  internal javax.swing.JTextArea queryTextArea;

  internal javax.swing.JComponent queryAggregate;

  internal javax.swing.JPanel outPanel;

  internal javax.swing.JLabel outLabel;

  internal javax.swing.JPanel connectionPanel;

  internal TableSorter sorter;

  /// <summary>
  /// The JDBC connection wrapper. initProgram creates it against the server's mysql database, and
  /// initFrame then switches it to the chosen database.
  /// </summary>
  internal JDBCAdapter dataBase;

  internal javax.swing.JScrollPane tableAggregate;

  internal javax.swing.JOptionPane optionPane;

  internal javax.swing.JDialog optionDialog;

  /// <summary>
  /// The start-up dialog's buttons, in the order "Continue", "Exit", "Register"; callFrame tests
  /// the chosen value against indexes 0 and 1, so this order must not change.
  /// </summary>
  internal object[] options;

  internal java.awt.Toolkit toolkit;

  internal java.awt.Dimension ds;

  /// <summary>
  /// User settings loaded from and stored to strProps. Connection values, symbol lists, year,
  /// password, registration and divider positions all pass through here.
  /// </summary>
  internal java.util.Properties props;

  /// <summary>
  /// Settings shipped inside the program; the constructor only copies from them the keys the user's
  /// settings lack.
  /// </summary>
  internal java.util.Properties properties;

  internal ColorRenderer colorRenderer;

  internal javax.swing.DefaultListModel model;

  internal java.util.Vector vector;

  internal java.util.Vector vectorList;

  /// <summary>
  /// Supplies encrypt, decrypt and verifyPKI, which the code uses for the kept password, the
  /// HexDate setting and the key-file signature.
  /// </summary>
  internal HexString hexString;

  internal CalendarTable table;

  internal CalendarTableModel dtm;

  internal java.util.Calendar cal;

  internal javax.swing.JButton btn1;

  internal javax.swing.JButton btn2;

  internal javax.swing.JPanel calPanel;

  internal javax.swing.JLabel label;

  internal java.util.Stack st;

  internal javax.swing.JPanel scrollPanel;

  /// <summary>
  /// The database tree of initFrame, rooted at the database name; updateScroll adds its tables.
  /// </summary>
  internal javax.swing.JTree tree;

  internal javax.swing.tree.DefaultTreeModel treeModel;

  internal javax.swing.tree.MutableTreeNode treeNode;

  /// <summary>
  /// The symbol tree of the start-up panel: "Selected symbols" first, then every category of
  /// ETFVector.
  /// </summary>
  internal javax.swing.JTree jtree;

  internal javax.swing.tree.DefaultTreeModel jtreeModel;

  internal javax.swing.tree.MutableTreeNode jtreeNode;

  /// <summary>
  /// The "Selected symbols" node; processTree reads its children, and initTree refuses to go on
  /// while it has none.
  /// </summary>
  internal javax.swing.tree.MutableTreeNode myNode;

  internal java.util.Vector vectorTree;

  internal int numTrees;

  internal int currentTree;

  internal javax.swing.JDialog dialogField;

  internal TableChooser fc;

  /// <summary>
  /// Registration name: a text field while unregistered, a label once registered. initRegistration2
  /// acts only while it and com2 are text fields.
  /// </summary>
  internal javax.swing.JComponent com1;

  internal javax.swing.JComponent com2;

  /// <summary>
  /// Progress bar from 0 to 100; initFrame leaves it at 100 and fetchSelect resets it to 0 when a
  /// background query starts.
  /// </summary>
  internal javax.swing.JProgressBar progressDownload;

  internal Download[] selectedDownload;

  internal java.util.Vector[] vectorDownload;

  internal long[] timeDownload;

  internal bool flagDownload;

  /// <summary>
  /// First date for the date fields, in yyyy-MM-dd form: January 1 of the saved year at first, then
  /// the earliest stored price date (setField).
  /// </summary>
  internal string firstString;

  /// <summary>
  /// Last date for the date fields: today at first, then the latest stored price date (setField).
  /// </summary>
  internal string lastString;

  internal java.awt.Color color;

  internal java.util.Vector rows;

  internal javax.swing.plaf.basic.BasicSplitPaneDivider splitDivider;

  internal javax.swing.plaf.basic.BasicSplitPaneDivider tableDivider;

  internal javax.swing.plaf.basic.BasicSplitPaneDivider appletDivider;

  internal javax.swing.JSpinner spinnerPanel;

  internal javax.swing.JSpinner spinnerPanel2;

  internal int spinnerPos;

  internal string spinnerStr;

  internal string[] spinnerDate;

  internal javax.swing.JPopupMenu popupMenu;

  internal javax.swing.JPopupMenu popupArea;

  internal javax.swing.JMenuItem deleteItemRow;

  internal javax.swing.JMenuItem deleteItemCol;

  internal javax.swing.JMenuItem saveTable;

  internal javax.swing.JMenuItem increaseRows;

  internal javax.swing.JMenuItem decreaseRows;

  internal javax.swing.JMenuItem minFont;

  internal javax.swing.JMenuItem maxFont;

  internal bool queryGraph;

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  [IKVM.Attributes.LineNumberTable(new byte[] { 171, 121, 103, 108, 109, 127, 0, 103, 134, 126, 104 })]
  public static void main(string[] args) {
    // A false result from the lock means another instance already runs; this one warns and ends
    // with exit code 1.
    if (!AppLock.@lock()) {
      javax.swing.JOptionPane pane = new javax.swing.JOptionPane((object) "Already running!", javax.swing.JOptionPane.WARNING_MESSAGE);
      javax.swing.JDialog dialog = pane.createDialog((java.awt.Component) null, "Warning");
      ((java.awt.Window) dialog).setIconImage(new javax.swing.ImageIcon(new TableIcon().getBytes()).getImage());
      ((java.awt.Dialog) dialog).setVisible(true);
      java.lang.System.exit(1);
    } 
    java.lang.Runtime runtime = java.lang.Runtime.getRuntime();
    // The hook runs TableRunnable when the JVM shuts down, on a thread named for it, whichever way
    // the program ends.
    runtime.addShutdownHook(new java.lang.Thread((java.lang.Runnable) new TableRunnable(), "Windows preferences hook"));
    // All start-up work, up to the main window, happens inside the constructor, so the new
    // instance is not kept.
    new Main();
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  [IKVM.Attributes.LineNumberTable(new byte[] { 162, 112, 125, 113, 108, 108, 144, 102, 98, 144, 102, 162, 131, 
        102, 162, 168 })]
  public virtual void callFrame() {
    // createDialog gives a modal dialog, so setVisible below blocks until a button is pressed or
    // the dialog is closed. The same optionPane is shown again on every pass, so the fields keep
    // what the user typed.
    this.optionDialog = this.optionPane.createDialog((java.awt.Component) this.frame, this.title);
    ((java.awt.Window) this.optionDialog).setIconImage(this.imageIcon);
    ((java.awt.Dialog) this.optionDialog).setVisible(true);
    // The chosen option object; closing the dialog leaves no choice, which the null test below
    // handles like Exit.
    object value = this.optionPane.getValue();
    // options[0] is "Continue": check the entries, then go on with the connection.
    if (java.lang.Object.instancehelper_equals(this.options[0], value)) {
      this.initTree();
      return;
    } 
    if (java.lang.Object.instancehelper_equals(this.options[1], value)) {
      java.lang.System.exit(0);
      return;
    } 
    if (value == null) {
      java.lang.System.exit(0);
      return;
    } 
    // What remains, "Register", tries a key file and then comes back here through
    // initRegistration2.
    this.initRegistration2();
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  [IKVM.Attributes.LineNumberTable(new byte[] { 162, 138, 159, 77, 102, 111, 104, 103, 114, 108, 103, 104, 140, 
        134, 98, 102, 136 })]
  public virtual void initTree() {
    // To go on, at least one symbol must be selected and server, port, database and user name must
    // be non-blank after trimming. The password may be empty.
    if (((javax.swing.tree.TreeNode) this.myNode).getChildCount() == 0 || java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(((javax.swing.text.JTextComponent) this.serverField).getText())) == 0 || java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(((javax.swing.text.JTextComponent) this.portField).getText())) == 0 || java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(((javax.swing.text.JTextComponent) this.driverField).getText())) == 0 || java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(((javax.swing.text.JTextComponent) this.userNameField).getText())) == 0) {
      // The limit of 30 matches maxCount in processTree.
      string message = "Please insert or select from 1 to 30 symbols for each database!";
      object[] choices = new object[] {"OK"};
      javax.swing.JOptionPane pane = new javax.swing.JOptionPane((object) message, javax.swing.JOptionPane.INFORMATION_MESSAGE);
      pane.setOptions(choices);
      javax.swing.JDialog dialog = pane.createDialog((java.awt.Component) this.frame, "Information");
      ((java.awt.Window) dialog).setIconImage(this.imageIcon);
      ((java.awt.Dialog) dialog).setVisible(true);
      object value = pane.getValue();
      // Only "OK" returns to the start-up dialog; any other value ends the method without
      // reopening it.
      if (java.lang.Object.instancehelper_equals(choices[0], value)) {
        this.callFrame();
        return;
      } 
    } else {
      // processTree must come first: it fills grid and the List and Index settings, which
      // initProgram and initFrame rely on.
      this.processTree();
      this.initProgram();
    } 
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  [IKVM.Attributes.LineNumberTable(new byte[] { 162, 63, 107, 127, 4, 114, 102, 127, 1, 118, 118, 118, 127, 2, 
        141, 105, 105, 108, 105, 106, 103, 109, 113, 103, 127, 46, 105, 105, 103, 114, 114, 116, 
        103, 103, 109, 116, 109, 104, 98, 117, 191, 10, 101, 225, 69, 102 })]
  public virtual void initRegistration2() {
    // A new chooser each time, showing only .key files.
    this.fc = new TableChooser();
    this.fc.setFileFilter((javax.swing.filechooser.FileFilter) new javax.swing.filechooser.FileNameExtensionFilter("File KEY (*.key)", new string[1] {"key"}));
    // The start-up dialog is the parent, so the chooser opens over it.
    int result = this.fc.showOpenDialog((java.awt.Component) this.optionDialog);
    // Runs only for an approved file and while the registration components are text fields, that
    // is, for an unregistered copy.
    if (result == javax.swing.JFileChooser.APPROVE_OPTION && this.com1 is javax.swing.JTextField && this.com2 is javax.swing.JTextField) {
      string registeredTo = java.lang.String.instancehelper_trim(((javax.swing.text.JTextComponent) (javax.swing.JTextField) this.com1).getText());
      string location = java.lang.String.instancehelper_trim(((javax.swing.text.JTextComponent) (javax.swing.JTextField) this.com2).getText());
      // Both name and location must be non-blank, since the signature covers both.
      if (!java.lang.String.instancehelper_isEmpty(registeredTo) && !java.lang.String.instancehelper_isEmpty(location)) {
        // The signed text is name, tab, location; for example "name" and "city" give "name\tcity".
        // The constructor rebuilds this same form from the settings to check a stored key.
        string signedText = ((java.lang.StringBuilder) new java.lang.StringBuilder().append(registeredTo)).append("\t").append(location).toString();
        java.io.File keyFile = this.fc.getSelectedFile();
        try {
          java.io.FileInputStream input = new java.io.FileInputStream(keyFile);
          // available() stands in for the file size here, and only a file of exactly 256 bytes is
          // read. The constructor applies the same 256-byte check.
          int size = input.available();
          if (size == 256) {
            byte[] signature = new byte[size];
            input.read(signature);
            input.close();
            // The signature is checked over the UTF-8 bytes of the signed text.
            byte[] data = java.lang.String.instancehelper_getBytes(signedText, "UTF8");
            bool verified = this.hexString.verifyPKI(data, signature);
            if (verified) {
              // A verified key is copied to ~/.belvimex/jti.key and the name and location are kept
              // in the settings.
              string keyPath = ((java.lang.StringBuilder) ((java.lang.StringBuilder) ((java.lang.StringBuilder) ((java.lang.StringBuilder) ((java.lang.StringBuilder) new java.lang.StringBuilder().append(java.lang.System.getProperty("user.home"))).append(java.lang.System.getProperty("file.separator"))).append(".belvimex")).append(java.lang.System.getProperty("file.separator"))).append("jti.key")).toString();
              // Writes the signature over any earlier key, so the constructor can verify it on the
              // next start.
              java.io.FileOutputStream output = new java.io.FileOutputStream(keyPath);
              output.write(signature);
              output.close();
              ((java.util.Hashtable) this.props).put((object) "RegisteredTo", (object) registeredTo);
              ((java.util.Hashtable) this.props).put((object) "Location", (object) location);
              // A registered title is the first 30 characters of stringSerial; it shows on the
              // dialogs and frame opened from now on.
              this.title = java.lang.String.instancehelper_substring(this.stringSerial, 0, 30);
              // From here on, initProgram opens the main window whatever the evaluation checks
              // say.
              this.booleanSerial = false;
              this.booleanVerify = true;
              javax.swing.JOptionPane pane = new javax.swing.JOptionPane((object) "Thank-you!", javax.swing.JOptionPane.INFORMATION_MESSAGE);
              javax.swing.JDialog dialog = pane.createDialog((java.awt.Component) this.frame, "Information");
              ((java.awt.Window) dialog).setIconImage(this.imageIcon);
              ((java.awt.Dialog) dialog).setVisible(true);
            } else {
              ((javax.swing.text.JTextComponent) (javax.swing.JTextField) this.com1).setText("");
              ((javax.swing.text.JTextComponent) (javax.swing.JTextField) this.com2).setText("");
            }
          }
        }
        catch (java.io.FileNotFoundException) {
        }
        catch (java.io.IOException) {
        } 
      } 
    } 
    // Success, failure and cancel all return to the start-up dialog, where the user picks Continue
    // or Exit.
    this.callFrame();
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  [IKVM.Attributes.LineNumberTable(new byte[] { 162, 159, 108, 99, 127, 17, 103, 103, 109, 103, 99, 101, 110, 
        105, 124, 116, 106, 109, 127, 23, 122, 127, 10, 103, 125, 253, 52, 236, 80, 115, 115, 
        113, 127, 10 })]
  public virtual void processTree() {
    // At most 30 symbols become rows; for example, 12 children give a 12-by-2 grid.
    int childCount = ((javax.swing.tree.TreeNode) this.myNode).getChildCount();
    int maxCount = 30;
    int rowCount = childCount <= maxCount ? childCount : maxCount;
    int columnCount = 2;
    int[] gridSize = new int[2]{rowCount, columnCount};
    // A new rowCount-by-2 string array replaces grid, so a second call starts from empty rows.
    this.grid = (string[][]) IKVM.Runtime.ByteCodeHelper.multianewarray(typeof (string[][]).TypeHandle, gridSize);
    string symbols = "";
    string names = "";
    java.util.Enumeration children = ((javax.swing.tree.TreeNode) this.myNode).children();
    if (children != null) {
      int position = -1;
      while (children.hasMoreElements()) {
        javax.swing.tree.TreeNode child = (javax.swing.tree.TreeNode) children.nextElement();
        // Each child's text has the form "SYMBOL Name" that the constructor builds for the symbol
        // tree.
        string text = java.lang.Object.instancehelper_toString((object) child);
        // The text before the first space, with dots turned into underscores, becomes the table
        // name; "ABC.D Some Fund" gives "ABC_D".
        string symbol = java.lang.String.instancehelper_replace(java.lang.String.instancehelper_substring(text, 0, java.lang.String.instancehelper_indexOf(text, 32)), '.', '_');
        // Everything after the first space is the name, here "Some Fund".
        string name = java.lang.String.instancehelper_substring(text, java.lang.String.instancehelper_indexOf(text, 32) + 1);
        position++;
        int row = position;
        this.grid[row][0] = symbol;
        // The display text turns the underscores back into dots: "ABC.D Some Fund".
        this.grid[row][1] = ((java.lang.StringBuilder) ((java.lang.StringBuilder) ((java.lang.StringBuilder) new java.lang.StringBuilder().append(java.lang.String.instancehelper_replace(symbol, '_', '.'))).append(" ")).append(name)).toString();
        // symbols and names become comma-separated lists in tree order; commas are removed from
        // names so the Index list splits back cleanly.
        symbols = ((java.lang.StringBuilder) new java.lang.StringBuilder().append(symbols)).append(symbol).toString();
        names = ((java.lang.StringBuilder) new java.lang.StringBuilder().append(names)).append(java.lang.String.instancehelper_replaceAll(name, ",", "")).toString();
        // A comma follows every entry but the last; two children "A x" and "B y" give List "A,B"
        // and Index "x,y".
        if (position < childCount - 1) {
          symbols = ((java.lang.StringBuilder) new java.lang.StringBuilder().append(symbols)).append(",").toString();
          names = ((java.lang.StringBuilder) new java.lang.StringBuilder().append(names)).append(",").toString();
        } 
      } 
    } 
    ((java.util.Hashtable) this.props).put((object) "List", (object) symbols);
    ((java.util.Hashtable) this.props).put((object) "Index", (object) names);
    // Sorting comes after the lists are built, so the settings keep tree order while grid is
    // ordered by table name.
    java.util.Arrays.sort((object[]) this.grid, (java.util.Comparator) new ColumnComparator(0));
    int gsColumns = 2;
    int gsRows = 2;
    int[] gsSize = new int[2]{gsRows, gsColumns};
    this.gs = (string[][]) IKVM.Runtime.ByteCodeHelper.multianewarray(typeof (string[][]).TypeHandle, gsSize);
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  [IKVM.Attributes.LineNumberTable(new byte[] { 162, 244, 118, 118, 118, 118, 246, 71, 127, 162, 141, 127, 50, 
        119, 119, 119, 119, 127, 4, 150, 127, 17, 118, 162, 118, 150, 127, 77, 118, 112, 112, 
        146, 127, 161, 43, 107, 105, 103, 108, 106, 102, 127, 4, 99, 98, 98, 113, 112, 102, 
        114, 114, 98, 201, 119, 143, 107, 110, 139, 149, 98, 129, 126, 153, 102, 162, 163, 
        110, 140, 102, 162, 136, 102, 162, 136, 102, 162, 198 })]
  public virtual void initProgram() {
    // The password is trimmed, so leading and trailing spaces are never part of it.
    string password = java.lang.String.instancehelper_trim(new string(this.passwordField.getPassword()));
    this.serverString = java.lang.String.instancehelper_trim(((javax.swing.text.JTextComponent) this.serverField).getText());
    this.portString = java.lang.String.instancehelper_trim(((javax.swing.text.JTextComponent) this.portField).getText());
    this.driverString = java.lang.String.instancehelper_trim(((javax.swing.text.JTextComponent) this.driverField).getText());
    this.userNameString = java.lang.String.instancehelper_trim(((javax.swing.text.JTextComponent) this.userNameField).getText());
    // A message held as bytes, passed to the JDBC adapter as its last argument.
    string hint = java.lang.String.newhelper(new byte[] { 10, 67, 104, 101, 99, 107, 32, 116, 104, 101, 32, 77, 121, 
          83, 81, 76, 32, 100, 111, 119, 110, 108, 111, 97, 100, 115, 32, 112, 97, 103, 101, 
          32, 40, 104, 116, 116, 112, 58, 47, 47, 100, 111, 119, 110, 108, 111, 97, 100, 115, 
          46, 109, 121, 115, 113, 108, 46, 99, 111, 109, 47, 97, 114, 99, 104, 105, 118, 101, 
          115, 47, 99, 111, 109, 109, 117, 110, 105, 116, 121, 47, 41, 10, 102, 111, 114, 32, 
          105, 110, 115, 116, 114, 117, 99, 116, 105, 111, 110, 115, 32, 97, 98, 111, 117, 116, 
          32, 116, 104, 101, 32, 99, 117, 114, 114, 101, 110, 116, 32, 118, 101, 114, 115, 105, 
          111, 110, 46 });
    this.dataBase = new JDBCAdapter(new java.lang.StringBuilder().append("jdbc:mysql://").append(this.serverString).append(":").append(this.portString).append("/mysql").toString(), "com.mysql.jdbc.Driver", this.userNameString, password, hint);
    ((java.util.Hashtable) this.props).put((object) "UserName", (object) this.userNameString);
    ((java.util.Hashtable) this.props).put((object) "IPaddress", (object) this.serverString);
    ((java.util.Hashtable) this.props).put((object) "Port", (object) this.portString);
    ((java.util.Hashtable) this.props).put((object) "DataBase", (object) this.driverString);
    ((java.util.Hashtable) this.props).put((object) "Year", (object) this.numYear[this.yearBox.getSelectedIndex()]);
    // The password is kept only when the box is ticked and it is non-empty; otherwise it is
    // blanked and Flag is set to "false".
    if (((javax.swing.AbstractButton) this.passCheck).isSelected() && java.lang.String.instancehelper_length(password) > 0) {
      ((java.util.Hashtable) this.props).put((object) "PassWord", (object) this.hexString.encrypt(java.lang.String.format("%1$10s", new object[1] {password})));
      ((java.util.Hashtable) this.props).put((object) "Flag", (object) "true");
    } else {
      ((java.util.Hashtable) this.props).put((object) "PassWord", (object) "");
      ((java.util.Hashtable) this.props).put((object) "Flag", (object) "false");
    } 
    // The settings folder (strProps up to and including its last separator), then server, then
    // database, each followed by a separator. For example, server "localhost" and database "d"
    // give ".../localhost/d/".
    this.fileTemp = ((java.lang.StringBuilder) ((java.lang.StringBuilder) ((java.lang.StringBuilder) ((java.lang.StringBuilder) ((java.lang.StringBuilder) new java.lang.StringBuilder().append(java.lang.String.instancehelper_substring(this.strProps, 0, java.lang.String.instancehelper_lastIndexOf(this.strProps, java.lang.System.getProperty("file.separator")) + 1))).append(this.serverString)).append(java.lang.System.getProperty("file.separator"))).append(this.driverString)).append(java.lang.System.getProperty("file.separator"))).toString();
    new java.io.File(this.fileTemp).mkdirs();
    // In the mysql database, `~tt` gets one row with the current time on every start.
    this.dataBase.dataQuery("create table if not exists `~tt` (id int unsigned not null auto_increment,date datetime,primary key(id)) ENGINE=INNODB");
    this.dataBase.dataQuery("insert into `~tt` (date) values (now())");
    // Sets the session variable @date to the earliest stored time; it stays set on this connection
    // for the next query.
    this.dataBase.executeQuery("select @date:=min(date) from `~tt`", false);
    // The following query is held as bytes and runs on the same connection right after @date is
    // set. Its first result cell is read below as databaseValid.
    this.dataBase.executeQuery(java.lang.String.newhelper(new byte[] { 115, 101, 108, 101, 99, 116, 32, 105, 102, 40, 110, 111, 119, 40, 41, 60, 100, 97, 116, 101, 95, 97, 100, 100, 40, 64, 100, 97, 116, 101, 44, 105, 110, 116, 101, 114, 118, 97, 108, 32, 51, 48, 32, 100, 97, 121, 41, 44, 39, 116, 114, 117, 101, 39, 44, 39, 102, 97, 108, 115, 101, 39, 41 }), false);
    // The date 30 days from now, in yyyy-MM-dd form, used as the first expiry.
    java.util.Calendar expiry = java.util.Calendar.getInstance(java.util.Locale.US);
    expiry.@add(java.util.Calendar.DATE, 30);
    java.util.Date expiryDate = expiry.getTime();
    java.text.SimpleDateFormat dateFormat = new java.text.SimpleDateFormat("yyyy-MM-dd");
    string expiryText = ((java.text.DateFormat) dateFormat).format(expiryDate);
    // The first cell's text counts as true only if it reads "true" in any case; a null cell
    // becomes "null" and so false.
    bool databaseValid = new java.lang.Boolean(java.lang.String.valueOf(this.dataBase.getValueAt(0, 0))).booleanValue();
    bool dateValid = false;
    // A user-preferences node keeps a time limit in milliseconds, separate from the settings file.
    java.util.prefs.Preferences preferences = java.util.prefs.Preferences.userRoot().node("belvimex");
    long storedTime = preferences.getLong("jti", 0L);
    java.util.Date limitDate;
    // On the first run no limit is stored (0), so now plus 30 days is saved and used; later runs
    // reuse the saved limit.
    if (storedTime == 0L) {
      preferences.putLong("jti", expiry.getTimeInMillis());
      limitDate = new java.util.Date(expiry.getTimeInMillis());
    } else {
      limitDate = new java.util.Date(storedTime);
    } 
    try {
      // HexDate holds an encrypted expiry date; it counts only while today is before the decrypted
      // date.
      string hexDate = this.props.getProperty("HexDate", "");
      string decrypted = this.hexString.decrypt(hexDate);
      java.util.Date savedDate = ((java.text.DateFormat) dateFormat).parse(decrypted);
      dateValid = new java.util.Date().before(savedDate);
      // A stored HexDate whose length is not 20 leads to showExit, which ends the program.
      if (java.lang.String.instancehelper_length(hexDate) != 20) {
        this.showExit();
      } 
    }
    catch (java.text.ParseException)
    {
      ((java.util.Hashtable) this.props).put((object) "HexDate", (object) this.hexString.encrypt(expiryText));
      // If the settings file already has content, a missing date leads to showExit; only a first
      // start with no settings continues with a valid date.
      if (new java.io.File(this.strProps).length() > 0L) {
        this.showExit();
      } else {
        dateValid = true;
      } 
    } 
    bool withinLimit = new java.util.Date().before(limitDate);
    // The main window opens when the database check, the saved date and the stored limit all pass.
    if (databaseValid && dateValid && withinLimit) {
      this.initFrame();
      return;
    } 
    // Otherwise an unregistered copy is offered registration, and a registered one still gets the
    // main window.
    if (this.booleanSerial) {
      this.showEvaluation();
      return;
    } 
    if (this.booleanVerify) {
      this.initFrame();
      return;
    } 
    this.showEvaluation();
  }
  
  [IKVM.Attributes.LineNumberTable(new byte[] { 171, 39, 132, 132, 170, 100, 104, 230, 57, 11, 233, 77 })]
  public virtual void bubbleSort(int[] values) {
    // Sorts ascending in place: values.Length - 1 passes, each comparing every adjacent pair and
    // swapping when the left one is larger, so equal values keep their order. Arrays of length 0
    // or 1 are left as they are.
    for (int pass = 1; pass < values.Length; pass++) {
      for (int index = 0; index < values.Length - 1; index++) {
        // Example [3,1,2]: the first pass swaps to [1,3,2] and then [1,2,3]; the second pass finds
        // nothing to swap.
        if (values[index] <= values[index + 1]) continue;
        int temp = values[index];
        values[index] = values[index + 1];
        values[index + 1] = temp;
      } 
    } 
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  [IKVM.Attributes.LineNumberTable(new byte[] { 161, 248, 127, 161, 253, 104, 114, 108, 103, 104 })]
  public virtual void showExit() {
    // The warning text is held as bytes.
    string message = java.lang.String.newhelper(new byte[] { 89, 111, 117, 114, 32, 74, 97, 118, 97, 32, 84, 114, 97, 100, 101, 114, 32, 73, 110, 116, 101, 114, 110, 97, 116, 105, 111, 110, 97, 108, 32, 105, 115, 32, 99, 111, 114, 114, 117, 112, 116, 46, 10, 80, 108, 101, 97, 115, 101, 32, 99, 104, 101, 99, 107, 32, 108, 105, 99, 101, 110, 115, 101, 32, 97, 110, 100, 32, 115, 101, 110, 100, 32, 109, 97, 105, 108, 32, 116, 111, 32, 103, 109, 111, 110, 100, 101, 108, 108, 105, 64, 103, 109, 97, 105, 108, 46, 99, 111, 109 });
    javax.swing.JOptionPane pane = new javax.swing.JOptionPane((object) message, javax.swing.JOptionPane.WARNING_MESSAGE);
    javax.swing.JDialog dialog = pane.createDialog((java.awt.Component) this.frame, "Warning");
    ((java.awt.Window) dialog).setIconImage(this.imageIcon);
    ((java.awt.Dialog) dialog).setVisible(true);
    // Ends the program right after the warning, so the methods that call this never continue past
    // it.
    java.lang.System.exit(0);
  }

  /// <summary>
  /// Loads the settings (~/.belvimex/jfb.prp) and the symbol lists that ship with the program
  /// (resources/jfb.prt), checks a key kept from an earlier registration, builds the start-up
  /// panel (connection fields, keep-password box, first year of history, symbol tree) and opens
  /// the start-up dialog.
  /// </summary>
  public Main() {
    // The settings folder sits in the user's home and is created before anything is read or
    // written there.
    string separator = java.lang.System.getProperty("file.separator");
    string home = new java.lang.StringBuilder().append(java.lang.System.getProperty("user.home")).append(separator).append(".belvimex").append(separator).toString();
    new java.io.File(home).mkdirs();
    this.strProps = new java.lang.StringBuilder().append(home).append("jfb.prp").toString();
    this.@in = new java.io.File(this.strProps);
    this.props = new java.util.Properties();
    this.properties = new java.util.Properties();
    try {
      // With no settings file, props starts empty and the shipped defaults below fill it.
      if (this.@in.exists()) {
        java.io.FileInputStream input = new java.io.FileInputStream(this.@in);
        this.props.load(input);
        input.close();
      }
      // The shipped lists are a class-path resource next to this class; a missing resource leaves
      // properties empty.
      java.io.InputStream lists = java.lang.Object.instancehelper_getClass(this).getResourceAsStream("resources/jfb.prt");
      if (lists != null) {
        this.properties.load(lists);
        lists.close();
      }
    }
    catch (java.io.IOException) {
    }
    // A first start (no settings yet) begins with the defaults that ship beside the symbol lists:
    // the local server, its user and password (kept as the settings keep it), a few symbols.
    string[] defaults = new string[] { "IPaddress", "Port", "DataBase", "UserName", "PassWord", "Flag", "List", "Index" };
    for (int i = 0; i < defaults.Length; i++) {
      // Only keys missing from the user's settings are copied, so saved values always win over
      // shipped ones.
      if (this.props.getProperty(defaults[i]) == null && this.properties.getProperty(defaults[i]) != null) {
        ((java.util.Hashtable) this.props).put((object) defaults[i], (object) this.properties.getProperty(defaults[i]));
      }
    }
    this.hexString = new HexString();
    this.vs = new ETFVector();
    this.toolkit = java.awt.Toolkit.getDefaultToolkit();
    this.ds = this.toolkit.getScreenSize();
    this.imageIcon = new javax.swing.ImageIcon(new TableIcon().getBytes()).getImage();
    // grid stays empty until processTree fills it.
    this.grid = new string[0][];
    this.num = 0;
    // The first 30 characters are the product's name, the title of a registered copy.
    this.stringSerial = "BelviMex Market Data Workbench - 30-day evaluation copy";
    // Every start assumes an unregistered copy until the stored key below verifies.
    this.booleanSerial = true;
    this.booleanVerify = false;
    // A key saved by an earlier registration counts only if it still verifies against the name
    // and location kept in the settings, the way initRegistration2 checks a new one.
    java.io.File keyFile = new java.io.File(new java.lang.StringBuilder().append(home).append("jti.key").toString());
    // length() is 0 for a missing file, so with no key file the check is skipped.
    if (keyFile.length() == 256L) {
      try {
        byte[] signature = new byte[256];
        java.io.FileInputStream input = new java.io.FileInputStream(keyFile);
        input.read(signature);
        input.close();
        // Rebuilt from the saved name and location; if either setting changed since registration,
        // the signature fails and the copy counts as unregistered.
        string signedText = new java.lang.StringBuilder().append(this.props.getProperty("RegisteredTo", "")).append("\t").append(this.props.getProperty("Location", "")).toString();
        if (this.hexString.verifyPKI(java.lang.String.instancehelper_getBytes(signedText, "UTF8"), signature)) {
          this.booleanSerial = false;
          this.booleanVerify = true;
        }
      }
      catch (java.io.IOException) {
      }
    }
    // Registered copies get the 30-character title, as initRegistration2 sets after a successful
    // registration.
    this.title = this.booleanSerial ? this.stringSerial : java.lang.String.instancehelper_substring(this.stringSerial, 0, 30);
    // Connection fields, filled from the last settings; the password only when it was kept.
    this.serverField = new javax.swing.JTextField(this.props.getProperty("IPaddress", "localhost"), 15);
    this.portField = new javax.swing.JTextField(this.props.getProperty("Port", "3306"), 15);
    this.driverField = new javax.swing.JTextField(this.props.getProperty("DataBase", "belvimex"), 15);
    this.userNameField = new javax.swing.JTextField(this.props.getProperty("UserName", "belvimex"), 15);
    // The password is kept only when Flag is exactly "true", the value initProgram writes when the
    // box is ticked.
    bool keep = java.lang.String.instancehelper_equals("true", this.props.getProperty("Flag", "false"));
    string password = "";
    if (keep && java.lang.String.instancehelper_length(this.props.getProperty("PassWord", "")) > 0) {
      // Trimming removes the padding that initProgram adds before encrypting.
      password = java.lang.String.instancehelper_trim(this.hexString.decrypt(this.props.getProperty("PassWord")));
    }
    this.passwordField = new javax.swing.JPasswordField(password, 15);
    this.passCheck = new javax.swing.JCheckBox("Keep password", keep);
    // The first year of daily history that a download asks for when a symbol has none stored.
    java.util.Calendar today = java.util.Calendar.getInstance(java.util.Locale.US);
    int thisYear = today.get(java.util.Calendar.YEAR);
    // One entry per year from 1990 to the current year inclusive, so index i holds year 1990 + i.
    this.numYear = new string[thisYear - 1990 + 1];
    for (int i = 0; i < this.numYear.Length; i++) {
      this.numYear[i] = java.lang.String.valueOf(1990 + i);
    }
    this.yearBox = new javax.swing.JComboBox((object[]) this.numYear);
    // Defaults to last year. A saved year missing from the list changes nothing, and the box keeps
    // the first item that a new JComboBox selects.
    string year = this.props.getProperty("Year", java.lang.String.valueOf(thisYear - 1));
    for (int i = 0; i < this.numYear.Length; i++) {
      if (java.lang.String.instancehelper_equals(this.numYear[i], year)) {
        this.yearBox.setSelectedIndex(i);
      }
    }
    // Registration: the name and location that a key file is signed for, or the registered ones.
    if (this.booleanSerial) {
      this.com1 = new javax.swing.JTextField(this.props.getProperty("RegisteredTo", ""), 15);
      this.com2 = new javax.swing.JTextField(this.props.getProperty("Location", ""), 15);
    } else {
      this.com1 = new javax.swing.JLabel(this.props.getProperty("RegisteredTo", ""));
      this.com2 = new javax.swing.JLabel(this.props.getProperty("Location", ""));
    }
    // The symbol tree: the chosen symbols under myNode, then every index list of ETFVector by
    // category and group, one leaf "SYMBOL Name" each.
    this.jtreeNode = new javax.swing.tree.DefaultMutableTreeNode("Symbols");
    this.myNode = new javax.swing.tree.DefaultMutableTreeNode("Selected symbols");
    ((javax.swing.tree.DefaultMutableTreeNode) this.jtreeNode).add(this.myNode);
    java.util.Hashtable categories = new java.util.Hashtable();
    java.util.Hashtable groups = new java.util.Hashtable();
    // As used here, each ETFVector entry holds symbol [0], name [1], group [2] and category [3].
    for (int i = 0; i < this.vs.size(); i++) {
      string[] entry = (string[]) this.vs.elementAt(i);
      // Category nodes are created once per distinct category, in first-seen order.
      javax.swing.tree.DefaultMutableTreeNode category = (javax.swing.tree.DefaultMutableTreeNode) categories.get(entry[3]);
      if (category == null) {
        category = new javax.swing.tree.DefaultMutableTreeNode(entry[3]);
        categories.put(entry[3], category);
        ((javax.swing.tree.DefaultMutableTreeNode) this.jtreeNode).add(category);
      }
      // Groups are keyed by category, tab, group, so the same group name under two categories
      // stays two nodes.
      string groupKey = new java.lang.StringBuilder().append(entry[3]).append("\t").append(entry[2]).toString();
      javax.swing.tree.DefaultMutableTreeNode group = (javax.swing.tree.DefaultMutableTreeNode) groups.get(groupKey);
      if (group == null) {
        group = new javax.swing.tree.DefaultMutableTreeNode(entry[2]);
        groups.put(groupKey, group);
        category.add(group);
      }
      // Each leaf reads "SYMBOL Name", the form processTree splits at the first space.
      group.add(new javax.swing.tree.DefaultMutableTreeNode(new java.lang.StringBuilder().append(entry[0]).append(" ").append(entry[1]).toString()));
    }
    this.jtreeModel = new javax.swing.tree.DefaultTreeModel(this.jtreeNode);
    this.jtree = new javax.swing.JTree(this.jtreeModel);
    // Main receives the symbol tree's mouse events.
    this.jtree.addMouseListener(this);
    this.oldTree();
    // Symbol code and name: typed to add (adt) or to search (adr); the last symbol added shows
    // below them.
    this.codeList = new javax.swing.JTextField(8);
    this.textList = new javax.swing.JTextField(15);
    this.indexList = new javax.swing.JTextField(8);
    // indexList and stringList only display, so the user cannot edit them.
    this.indexList.setEditable(false);
    this.stringList = new javax.swing.JTextField(15);
    this.stringList.setEditable(false);
    this.adt = new javax.swing.JButton("Add");
    this.ads = new javax.swing.JButton("Undo");
    this.adr = new javax.swing.JButton("Find");
    this.firstList = new javax.swing.JButton("|<");
    this.previousList = new javax.swing.JButton("<");
    this.nextList = new javax.swing.JButton(">");
    this.lastList = new javax.swing.JButton(">|");
    // All seven buttons send their action events to Main, in one row.
    javax.swing.JButton[] treeButtons = new javax.swing.JButton[] { this.adt, this.ads, this.adr, this.firstList, this.previousList, this.nextList, this.lastList };
    javax.swing.JPanel buttonPanel = new javax.swing.JPanel(new java.awt.GridLayout(1, treeButtons.Length));
    for (int i = 0; i < treeButtons.Length; i++) {
      treeButtons[i].addActionListener(this);
      buttonPanel.add(treeButtons[i]);
    }
    // Any number of rows and two columns, so each label sits beside its component; the two
    // read-only fields fill the last row together.
    javax.swing.JPanel fieldPanel = new javax.swing.JPanel(new java.awt.GridLayout(0, 2));
    fieldPanel.add(new javax.swing.JLabel("Server:"));
    fieldPanel.add(this.serverField);
    fieldPanel.add(new javax.swing.JLabel("Port:"));
    fieldPanel.add(this.portField);
    fieldPanel.add(new javax.swing.JLabel("Database:"));
    fieldPanel.add(this.driverField);
    fieldPanel.add(new javax.swing.JLabel("User name:"));
    fieldPanel.add(this.userNameField);
    fieldPanel.add(new javax.swing.JLabel("Password:"));
    fieldPanel.add(this.passwordField);
    fieldPanel.add(new javax.swing.JLabel(""));
    fieldPanel.add(this.passCheck);
    fieldPanel.add(new javax.swing.JLabel("History from:"));
    fieldPanel.add(this.yearBox);
    fieldPanel.add(new javax.swing.JLabel("Registered To:"));
    fieldPanel.add(this.com1);
    fieldPanel.add(new javax.swing.JLabel("Location:"));
    fieldPanel.add(this.com2);
    fieldPanel.add(new javax.swing.JLabel("Code:"));
    fieldPanel.add(this.codeList);
    fieldPanel.add(new javax.swing.JLabel("Name:"));
    fieldPanel.add(this.textList);
    fieldPanel.add(this.indexList);
    fieldPanel.add(this.stringList);
    javax.swing.JScrollPane treeScroll = new javax.swing.JScrollPane(this.jtree);
    treeScroll.setPreferredSize(new java.awt.Dimension(300, 300));
    this.connectionPanel = new javax.swing.JPanel(new java.awt.BorderLayout());
    this.connectionPanel.add(fieldPanel, "North");
    this.connectionPanel.add(treeScroll, "Center");
    this.connectionPanel.add(buttonPanel, "South");
    // callFrame depends on this order.
    this.options = new object[] { "Continue", "Exit", "Register" };
    // The whole connection panel is the dialog's message, with the three options as its buttons.
    this.optionPane = new javax.swing.JOptionPane((object) this.connectionPanel, javax.swing.JOptionPane.PLAIN_MESSAGE);
    this.optionPane.setOptions(this.options);
    // The whole start-up flow runs inside this call and returns only after the main window is
    // built or the user has left.
    this.callFrame();
  }

  /// <summary>
  /// Opens the main window once the trial or registration allows it: sets the chosen database
  /// up (its tables, one price table per chosen symbol and the func_ema function that the
  /// analysis calls), builds every component the handlers use, shows the connection and saves
  /// the settings.
  /// </summary>
  public virtual void initFrame() {
    // Backticks are doubled so the name stays one quoted identifier; "a`b" becomes "a``b".
    string database = java.lang.String.instancehelper_replace(this.driverString, "`", "``");
    // The database is created if needed and made current, so every later query without a database
    // name goes to it.
    this.dataBase.dataQuery(new java.lang.StringBuilder().append("create database if not exists `").append(database).append("`").toString());
    this.dataBase.dataQuery(new java.lang.StringBuilder().append("use `").append(database).append("`").toString());
    // `~ts` holds the last quotes, one column per quote field; `~ti` the intraday points.
    this.dataBase.dataQuery(new java.lang.StringBuilder().append("create table if not exists `~ts` (").append(this.vs.getData()).append(") ENGINE=MYISAM").toString());
    this.dataBase.dataQuery("create table if not exists `~ti` (symbol char(255),timestamp datetime,close double,high double,low double,open double,volume bigint) ENGINE=MYISAM");
    // One price table per grid row, named by column 0; existing tables are left as they are.
    for (int i = 0; i < this.grid.Length; i++) {
      this.dataBase.dataQuery(new java.lang.StringBuilder().append("create table if not exists `").append(java.lang.String.instancehelper_replace(this.grid[i][0], "`", "``")).append("` (id int unsigned not null auto_increment,date date,open double,high double,low double,close double,volume bigint,primary key(id))").toString());
    }
    // The exponential moving average step that fetchAnalysis carries from row to row:
    // func_ema(n, previous ema, close) = previous + (close - previous) * 2 / (n + 1).
    this.dataBase.dataQuery("create function if not exists func_ema(n int,ema double,price double) returns double deterministic return ema+(price-ema)*2/(n+1)");
    // Reset before summing, so a repeated call does not add to an old count.
    this.num = 0;
    for (int i = 0; i < this.grid.Length; i++) {
      this.num += this.getCount(this.grid[i][0]);
    }
    java.text.SimpleDateFormat dateFormat = new java.text.SimpleDateFormat("yyyy-MM-dd");
    this.lastString = ((java.text.DateFormat) dateFormat).format(new java.util.Date());
    // The saved first year with January 1, for example "1990-01-01".
    this.firstString = new java.lang.StringBuilder().append(this.props.getProperty("Year")).append("-01-01").toString();
    this.frame = new javax.swing.JFrame(this.title);
    ((java.awt.Window) this.frame).setIconImage(this.imageIcon);
    ((java.awt.Window) this.frame).addWindowListener(this);
    ((java.awt.Window) this.frame).addWindowStateListener(this);
    ((java.awt.Component) this.frame).addComponentListener(this);
    // The tool bar: one button per job, the charts box and the progress of the running job.
    this.stringButton = new string[] { "Clear", "Quotes", "Query", "Reset", "Restore", "Backup", "Indices", "Commodities", "Currencies", "Compare", "Intraday", "History" };
    // charMnemonic pairs with stringButton by index, so both arrays must keep the same length and
    // order.
    this.charMnemonic = new char[] { 'L', 'Q', 'U', 'R', 'S', 'B', 'I', 'O', 'C', 'M', 'T', 'H' };
    this.button = new javax.swing.JButton[this.stringButton.Length];
    javax.swing.JPanel buttonPanel = new javax.swing.JPanel(new java.awt.GridLayout(1, this.button.Length));
    for (int i = 0; i < this.button.Length; i++) {
      this.button[i] = new javax.swing.JButton(this.stringButton[i]);
      this.button[i].setMnemonic(this.charMnemonic[i]);
      this.button[i].addActionListener(this);
      buttonPanel.add(this.button[i]);
    }
    this.checkBox = new javax.swing.JCheckBox("Charts");
    this.checkBox.addItemListener(this);
    this.progressDownload = new javax.swing.JProgressBar(0, 100);
    this.progressDownload.setStringPainted(true);
    // Main receives the progress bar's change events.
    this.progressDownload.addChangeListener(this);
    javax.swing.JPanel progressPanel = new javax.swing.JPanel(new java.awt.BorderLayout());
    progressPanel.add(this.checkBox, "West");
    progressPanel.add(this.progressDownload, "Center");
    javax.swing.JPanel toolPanel = new javax.swing.JPanel(new java.awt.BorderLayout());
    toolPanel.add(buttonPanel, "Center");
    toolPanel.add(progressPanel, "East");
    // The query area above the database's message log, with its font-size popup.
    this.queryTextArea = new javax.swing.JTextArea();
    this.queryTextArea.addMouseListener(this);
    // The adapter's message log also sends its mouse events to Main, like the query area.
    this.dataBase.@out.addMouseListener(this);
    this.queryAggregate = new javax.swing.JScrollPane(this.queryTextArea);
    this.popupArea = new javax.swing.JPopupMenu();
    javax.swing.JMenu fontMenu = new javax.swing.JMenu("Font size");
    this.minFont = new javax.swing.JMenuItem("Smaller");
    this.maxFont = new javax.swing.JMenuItem("Larger");
    this.minFont.addActionListener(this);
    this.maxFont.addActionListener(this);
    fontMenu.add(this.minFont);
    fontMenu.add(this.maxFont);
    this.popupArea.add(fontMenu);
    // Query area on top, the adapter's own panel below.
    this.queryPanel = new javax.swing.JSplitPane(javax.swing.JSplitPane.VERTICAL_SPLIT, this.queryAggregate, this.dataBase.panel);
    // The database tree: the database, and its tables once selected.
    this.treeNode = new javax.swing.tree.DefaultMutableTreeNode(this.driverString);
    this.treeModel = new javax.swing.tree.DefaultTreeModel(this.treeNode);
    this.tree = new javax.swing.JTree(this.treeModel);
    this.tree.addTreeSelectionListener(this);
    this.tree.addMouseListener(this);
    this.scrollPanel = new javax.swing.JPanel(new java.awt.BorderLayout());
    this.scrollPanel.add(new javax.swing.JScrollPane(this.tree), "Center");
    this.scrollqueryPanel = new javax.swing.JSplitPane(javax.swing.JSplitPane.HORIZONTAL_SPLIT, this.scrollPanel, this.queryPanel);
    // The calendar that fills the date fields.
    this.cal = java.util.Calendar.getInstance(java.util.Locale.US);
    // An empty stack kept for the calendar.
    this.st = new java.util.Stack();
    // No rows and the weekday headers; updateMonth fills the current month.
    this.dtm = new CalendarTableModel(new object[0][], new object[] { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" });
    this.table = new CalendarTable(this.dtm);
    this.table.setCellSelectionEnabled(true);
    this.table.addMouseListener(this);
    this.btn1 = new javax.swing.JButton("<");
    this.btn2 = new javax.swing.JButton(">");
    this.btn1.addActionListener(this);
    this.btn2.addActionListener(this);
    this.label = new javax.swing.JLabel("", javax.swing.SwingConstants.__Fields.CENTER);
    javax.swing.JPanel monthPanel = new javax.swing.JPanel(new java.awt.BorderLayout());
    monthPanel.add(this.btn1, "West");
    monthPanel.add(this.label, "Center");
    monthPanel.add(this.btn2, "East");
    this.calPanel = new javax.swing.JPanel(new java.awt.BorderLayout());
    this.calPanel.add(monthPanel, "North");
    this.calPanel.add(new javax.swing.JScrollPane(this.table), "Center");
    this.updateMonth();
    // The choices of the comparisons and of the price-table analysis.
    this.indexBox = new javax.swing.JComboBox();
    this.indexBox.addItemListener(this);
    this.daily = new javax.swing.JRadioButton("Daily", true);
    this.weekly = new javax.swing.JRadioButton("Weekly");
    javax.swing.ButtonGroup period = new javax.swing.ButtonGroup();
    period.add(this.daily);
    period.add(this.weekly);
    this.avg = new javax.swing.JRadioButton("Averages", true);
    this.day = new javax.swing.JRadioButton("Intraday");
    javax.swing.ButtonGroup analysis = new javax.swing.ButtonGroup();
    analysis.add(this.avg);
    analysis.add(this.day);
    // Placeholder ranges of 0 to 1 until setField sets ranges from the stored prices.
    this.spinnerPanel = new javax.swing.JSpinner(new javax.swing.SpinnerNumberModel(0, 0, 1, 1));
    this.spinnerPanel2 = new javax.swing.JSpinner(new javax.swing.SpinnerNumberModel(0, 0, 1, 1));
    this.firstField = new javax.swing.JTextField(this.firstString, 10);
    this.lastField = new javax.swing.JTextField(this.lastString, 10);
    this.indexPanel = new javax.swing.JPanel(new java.awt.GridLayout(0, 2));
    this.indexPanel.add(new javax.swing.JLabel("Compare:"));
    this.indexPanel.add(this.indexBox);
    this.indexPanel.add(this.daily);
    this.indexPanel.add(this.weekly);
    this.indexPanel.add(new javax.swing.JLabel("From:"));
    this.indexPanel.add(this.firstField);
    this.indexPanel.add(new javax.swing.JLabel("To:"));
    this.indexPanel.add(this.lastField);
    this.indexPanel.add(this.avg);
    this.indexPanel.add(this.day);
    this.indexPanel.add(new javax.swing.JLabel("Days:"));
    this.indexPanel.add(this.spinnerPanel);
    this.indexPanel.add(new javax.swing.JLabel("Years:"));
    this.indexPanel.add(this.spinnerPanel2);
    this.calindexPanel = new javax.swing.JSplitPane(javax.swing.JSplitPane.HORIZONTAL_SPLIT, this.calPanel, this.indexPanel);
    this.sqciPanel = new javax.swing.JSplitPane(javax.swing.JSplitPane.VERTICAL_SPLIT, this.scrollqueryPanel, this.calindexPanel);
    // The result table, and below it the two charts.
    this.colorRenderer = new ColorRenderer();
    // The result table's scroll pane; its sorter then reads from the database adapter as its
    // model.
    this.tableAggregate = this.createTable();
    this.sorter.setModel(this.dataBase);
    this.graphApplet1 = new javax.swing.JPanel(new java.awt.BorderLayout());
    this.graphApplet2 = new javax.swing.JPanel(new java.awt.BorderLayout());
    this.appletPanel = new javax.swing.JSplitPane(javax.swing.JSplitPane.HORIZONTAL_SPLIT, this.graphApplet1, this.graphApplet2);
    this.tablePanel = new javax.swing.JSplitPane(javax.swing.JSplitPane.VERTICAL_SPLIT, this.tableAggregate, this.appletPanel);
    this.splitPanel = new javax.swing.JSplitPane(javax.swing.JSplitPane.HORIZONTAL_SPLIT, this.sqciPanel, this.tablePanel);
    // Main receives the mouse events of the three dividers.
    this.splitDivider = ((javax.swing.plaf.basic.BasicSplitPaneUI) this.splitPanel.getUI()).getDivider();
    this.tableDivider = ((javax.swing.plaf.basic.BasicSplitPaneUI) this.tablePanel.getUI()).getDivider();
    this.appletDivider = ((javax.swing.plaf.basic.BasicSplitPaneUI) this.appletPanel.getUI()).getDivider();
    this.splitDivider.addMouseListener(this);
    this.tableDivider.addMouseListener(this);
    this.appletDivider.addMouseListener(this);
    // The dividers stand where they were left; moving one saves the settings (propertyChange).
    javax.swing.JSplitPane[] panes = new javax.swing.JSplitPane[] { this.queryPanel, this.scrollqueryPanel, this.calindexPanel, this.sqciPanel };
    string[] keys = new string[] { "Query", "Scrollquery", "Calindex", "Sqci" };
    for (int i = 0; i < panes.Length; i++) {
      string location = this.props.getProperty(keys[i]);
      if (location != null) {
        panes[i].setDividerLocation(java.lang.Integer.parseInt(location));
      }
      // The listener is added after the saved location is restored, so restoring does not save the
      // settings again.
      panes[i].addPropertyChangeListener("dividerLocation", this);
    }
    this.outLabel = new javax.swing.JLabel(" ");
    this.outPanel = new javax.swing.JPanel(new java.awt.BorderLayout());
    this.outPanel.add(this.outLabel, "Center");
    this.mainPanel = new javax.swing.JPanel(new java.awt.BorderLayout());
    this.mainPanel.add(toolPanel, "North");
    this.mainPanel.add(this.splitPanel, "Center");
    this.mainPanel.add(this.outPanel, "South");
    this.frame.setContentPane(this.mainPanel);
    ((java.awt.Component) this.frame).setSize(this.ds.width, this.ds.height);
    ((java.awt.Window) this.frame).setVisible(true);
    this.removeDivider(false);
    // What the connection is: user, database, server version and time (see actionView).
    this.dataBase.executeQuery("select user(),database(),version(),now()", true);
    this.actionView(this.tableView);
    if (this.num > 0) {
      this.setField();
    } else {
      this.updateScroll(true);
    }
    try {
      // Writes every setting collected so far over the settings file; a failure shows its message
      // in the status label instead.
      this.@out = new java.io.FileOutputStream(this.@in);
      this.props.store(this.@out, null);
      this.@out.close();
    }
    catch (java.io.IOException ex) {
      this.outLabel.setText(java.lang.Throwable.instancehelper_getMessage(ex));
    }
    this.progressDownload.setValue(100);
  }

  /// <summary>
  /// The trial has ended and the copy is not registered: register with a key file, or leave.
  /// </summary>
  public virtual void showEvaluation() {
    // Registering returns through initRegistration2 to the start-up dialog; any other answer,
    // closing included, exits.
    string message = "The 30-day evaluation period of this copy has ended.\nRegister it with your key file to go on using it.";
    object[] choices = new object[] { "Register", "Exit" };
    javax.swing.JOptionPane pane = new javax.swing.JOptionPane((object) message, javax.swing.JOptionPane.WARNING_MESSAGE);
    pane.setOptions(choices);
    javax.swing.JDialog dialog = pane.createDialog((java.awt.Component) this.frame, this.title);
    ((java.awt.Window) dialog).setIconImage(this.imageIcon);
    ((java.awt.Dialog) dialog).setVisible(true);
    if (java.lang.Object.instancehelper_equals(choices[0], pane.getValue())) {
      this.initRegistration2();
      return;
    }
    java.lang.System.exit(0);
  }

  /// <summary>
  /// Sets the controls from the prices stored for the chosen symbols, after the start, a
  /// history download or a restore: the date fields span them, the spinners get their ranges,
  /// the index box lists the symbols to compare, the database tree its tables, and the query
  /// area the latest row of each symbol.
  /// </summary>
  public virtual void setField() {
    string ranges = "";
    // One select per price table joined with "union all"; tables A and B give "select min(date) as
    // d1,max(date) as d2 from `A` union all select min(date) as d1,max(date) as d2 from `B`".
    for (int i = 0; i < this.grid.Length; i++) {
      if (i > 0) {
        ranges = new java.lang.StringBuilder().append(ranges).append(" union all ").toString();
      }
      ranges = new java.lang.StringBuilder().append(ranges).append("select min(date) as d1,max(date) as d2 from `").append(java.lang.String.instancehelper_replace(this.grid[i][0], "`", "``")).append("`").toString();
    }
    // The outer select takes the overall earliest and latest dates; the derived table needs a name
    // in MySQL, hence `~tr`. With no symbols the query is skipped.
    string[] range = this.grid.Length == 0 ? new string[0] : this.dataBase.executeSelect(new java.lang.StringBuilder().append("select min(d1),max(d2) from (").append(ranges).append(") as `~tr`").toString(), true);
    // Dates and spinner ranges change only when both dates come back non-null; tables without rows
    // give null.
    if (range.Length == 2 && range[0] != null && range[1] != null) {
      this.firstString = range[0];
      this.lastString = range[1];
      this.firstField.setText(this.firstString);
      this.lastField.setText(this.lastString);
      // The year span counts both ends, so a first year Y and a last year Y + 2 give 3.
      int years = java.lang.Integer.parseInt(java.lang.String.instancehelper_substring(this.lastString, 0, 4)) - java.lang.Integer.parseInt(java.lang.String.instancehelper_substring(this.firstString, 0, 4)) + 1;
      // Days from 1 to 200, starting at 20; years from 1 to the span, starting at 1.
      this.spinnerPanel.setModel(new javax.swing.SpinnerNumberModel(20, 1, 200, 1));
      this.spinnerPanel2.setModel(new javax.swing.SpinnerNumberModel(1, 1, years, 1));
    }
    // Entry 0 is no symbol; entry k is grid row k - 1 (see itemStateChanged).
    this.indexBox.removeAllItems();
    // The placeholder takes index 0, so the symbol in grid row i sits at index i + 1.
    this.indexBox.addItem(new ComboItem(0, "Compare two symbols"));
    for (int i = 0; i < this.grid.Length; i++) {
      this.indexBox.addItem(new ComboItem(i + 1, this.grid[i][1]));
    }
    this.updateScroll(true);
    this.defaultSelect();
  }

  /// <summary>
  /// Lists the database's tables in the database tree (the ones not listed yet, as a selection of
  /// the database node does, so no selection is lost), or empties it (false: a reset dropped them).
  /// </summary>
  public virtual void updateScroll(bool flag) {
    if (flag) {
      string[] tables = this.getTables();
      // Inserting starts at the current child count, so only tables past those already listed are
      // added at their own index; with 3 listed and 5 tables, only tables[3] and tables[4] are
      // added.
      for (int i = this.treeModel.getChildCount(this.treeNode); i < tables.Length; i++) {
        this.treeModel.insertNodeInto(new javax.swing.tree.DefaultMutableTreeNode(tables[i]), this.treeNode, i);
      }
      return;
    }
    ((javax.swing.tree.DefaultMutableTreeNode) this.treeNode).removeAllChildren();
    this.treeModel.reload();
  }

  /// <summary>
  /// Shows a table that is no price table, or has no rows yet: the query (its columns) runs in
  /// the background and fills the result table, with the progress bar.
  /// </summary>
  public virtual void fetchSelect(string query) {
    // The bar starts at 0 for the background query.
    this.progressDownload.setValue(0);
    this.updateComponent(false);
    // The query, the adapter and three flags go to BaseTable, which runs the query.
    BaseTable baseTable = new BaseTable(query, this.dataBase, true, false, false);
    // Main is an Observer, so its update method receives BaseTable's notifications.
    baseTable.addObserver(this);
  }
}
