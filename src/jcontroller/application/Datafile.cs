/*
 * Packs a list of files into a zip archive or, when given a database adapter, unpacks such an
 * archive and loads each file's comma-separated rows into a freshly recreated table, doing the
 * work on a thread that the constructor starts. The mode is chosen only by whether dataBase is
 * null. Progress reaches callers through java.util.Observable: each grid row processed increments
 * downloaded and notifies observers, and getProgress turns downloaded over size into a percentage.
 * The worker thread writes status, num, size and downloaded, and the getters read them. status
 * starts at DOWNLOADING and is set to COMPLETE when the run succeeds or to ERROR when it fails.
 */
using System;

namespace jcontroller.application {
    [global::IKVM.Attributes.Implements(new string[] { "java.lang.Runnable" })]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
    public sealed class Datafile : global::java.util.Observable, global::java.lang.Runnable {
        public const int DOWNLOADING = 0;
        public const int COMPLETE = 2;
        public const int ERROR = 4;
        // Null selects the export path in run; otherwise the archive at out is imported into this
        // adapter.
        private global::Global.JDBCAdapter dataBase;
        // The first element of each row is used both as a file name under dir and, on import, as
        // the table name.
        private string[][] grid;
        private string dir;
        // Path of the zip archive: it is written on export and read on import.
        private string @out;
        private int num;
        // size and downloaded are the denominator and numerator of getProgress; run sets size to
        // the number of grid rows.
        private int size;
        private int downloaded;
        private int status;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 10, 103, 104 })]
        private void download() {
            // The thread runs this object's run method, so the export or import starts as soon as
            // the constructor finishes setting fields.
            new global::java.lang.Thread(this).start();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 122, 102, 104 })]
        private void stateChanged() {
            // notifyObservers does nothing unless the changed flag is set first, so both calls are
            // needed.
            setChanged();
            notifyObservers();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 4, 103, 114, 104 })]
        private void error() {
            status = ERROR;
            // Setting both to 1 makes getProgress report 100 even if size was still 0.
            downloaded = size = 1;
            stateChanged();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 167, 104, 103, 103, 103, 104, 103, 103, 103, 103, 104 })]
        public Datafile(global::Global.JDBCAdapter dataBase, string[][] grid, string dir, string @out) {
            num = 0;
            size = 0;
            downloaded = 0;
            status = DOWNLOADING;
            this.dataBase = dataBase;
            this.grid = grid;
            this.dir = dir;
            this.@out = @out;
            // download is the last step, so every field is assigned before the worker thread can
            // read it.
            download();
        }

        // Strips one matching pair of surrounding quotes, then doubles each backslash and single
        // quote and wraps the result in single quotes; for example "x'y" in double quotes becomes
        // 'x''y'.
        private static string dateLiteral(string value) {
            string v = value.Trim();
            // A value must be at least two characters long, and its first and last characters must
            // both be the same quote character, or it is kept as is.
            if (v.Length >= 2 && (v[0] == '\'' || v[0] == '"') && v[v.Length - 1] == v[0]) {
                v = v.Substring(1, v.Length - 2);
            }
            return "'" + v.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        // The thread starts in the constructor; an observer added after it has finished still hears of the end.
        public override void addObserver(global::java.util.Observer o) {
            base.addObserver(o);
            // notifyObservers reaches every registered observer, so earlier observers are told
            // again as well.
            if (status != DOWNLOADING) {
                stateChanged();
            }
        }

        public global::Global.JDBCAdapter getDataBase() {
            return dataBase;
        }

        public int getNum() {
            return num;
        }

        public float getProgress() {
            // This is float arithmetic, so a size of 0 gives NaN rather than an exception; for
            // example, 3 of 4 rows gives 75.
            return (float)((float)downloaded / (float)size) * 100f;
        }

        public int getStatus() {
            return status;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 16, 107, 107, 127, 13, 113, 127, 30, 103, 104, 109, 100, 136, 127, 18, 105, 103, 105, 127, 12, 105, 137, 98, 43, 174, 103, 135, 110, 230, 47, 244, 83, 103, 102, 103, 101, 103, 136, 101, 107, 113, 104, 102, 102, 133, 104, 105, 105, 101, 105, 115, 109, 127, 19, 107, 137, 98, 43, 174, 135, 233, 51, 231, 79, 103, 103, 135, 109, 100, 136, 127, 18, 105, 103, 105, 127, 21, 127, 21, 110, 137, 133, 110, 127, 160, 86, 238, 60, 239, 70, 135, 110, 230, 44, 244, 86, 102, 102, 162, 104, 103, 108, 159, 2, 99, 166 })]
        public void run() {
            try {
                if (dataBase == null) {
                    byte[] __values = new byte[1024];
                    // Creates the archive's parent folder; an out path without a separator makes
                    // Substring throw, which the catch turns into ERROR.
                    global::java.io.File __source = new global::java.io.File(@out.Substring(0, @out.LastIndexOf(global::java.io.File.separator)));
                    __source.mkdirs();
                    global::java.io.File __o1 = new global::java.io.File(@out);
                    // The archive is first written to a sibling temporary file; for example, a
                    // path ending in b.zip gives b.tmp.zip.
                    global::java.io.File __o2 = new global::java.io.File((@out.Substring(0, @out.LastIndexOf('.'))) + (".tmp.zip"));
                    global::java.io.FileOutputStream __stream = new global::java.io.FileOutputStream(__o2);
                    global::java.util.zip.ZipOutputStream __filesCompressor = new global::java.util.zip.ZipOutputStream(__stream);
                    size = grid.Length;
                    long totalLength = 0L;
                    for (int i = 0; i < grid.Length; i++) {
                        // dir and the name are joined with no separator added.
                        global::java.io.File __current = new global::java.io.File((dir) + (grid[i][0]));
                        long __length = __current.length();
                        totalLength += __length;
                        // Missing or empty files get no entry in the archive but still count
                        // toward progress.
                        if (__length > 0L) {
                            global::java.util.zip.ZipEntry __entry = new global::java.util.zip.ZipEntry((grid[i][0]) + (".csv"));
                            __filesCompressor.putNextEntry(__entry);
                            global::java.io.FileInputStream __stream2 = new global::java.io.FileInputStream(__current);
                            int __n;
                            while ((__n = __stream2.read(__values)) > 0) {
                                __filesCompressor.write(__values, 0, __n);
                            }
                            __stream2.close();
                            __filesCompressor.closeEntry();
                        }
                        downloaded++;
                        stateChanged();
                    }
                    __filesCompressor.close();
                    // If no file had data, the temporary file is removed and any existing archive
                    // is left untouched; otherwise it replaces the old archive.
                    if (totalLength == 0L) {
                        __o2.delete();
                    } else {
                        __o1.delete();
                        __o2.renameTo(__o1);
                    }
                } else {
                    byte[] __values = new byte[1024];
                    global::java.io.File __current = new global::java.io.File(@out);
                    long __length = __current.length();
                    // A missing or empty archive fails at once, before any table is touched.
                    if (__length == 0L) {
                        error();
                        return;
                    }
                    global::java.io.FileInputStream __stream = new global::java.io.FileInputStream(__current);
                    global::java.util.zip.ZipInputStream __filesCompressor = new global::java.util.zip.ZipInputStream(__stream);
                    global::java.util.zip.ZipEntry __entry = __filesCompressor.getNextEntry();
                    while (__entry != null) {
                        string __n = __entry.getName();
                        // Drops the last extension and turns the remaining dots into underscores;
                        // for example, a.b.csv gives a_b.
                        string __name = __n.Substring(0, __n.LastIndexOf('.'));
                        __name = __name.Replace('.', '_');
                        global::java.io.File __target = new global::java.io.File((dir) + (global::java.io.File.separator) + (__name));
                        // Extracts only into missing or empty files; existing content is kept, and
                        // that entry's bytes are skipped by the next getNextEntry.
                        if (__target.length() == 0L) {
                            global::java.io.FileOutputStream __stream2 = new global::java.io.FileOutputStream(__target);
                            int __n2;
                            // read returns only the current entry's data, so the loop stops at
                            // that entry's end.
                            while ((__n2 = __filesCompressor.read(__values)) > 0) {
                                __stream2.write(__values, 0, __n2);
                            }
                            __stream2.close();
                        }
                        __entry = __filesCompressor.getNextEntry();
                    }
                    __filesCompressor.closeEntry();
                    __filesCompressor.close();
                    __stream.close();
                    // The second pass loads each extracted file into a table named after its grid
                    // row.
                    size = grid.Length;
                    long totalLength = 0L;
                    for (int i = 0; i < grid.Length; i++) {
                        global::java.io.File __current2 = new global::java.io.File((dir) + (grid[i][0]));
                        long __length2 = __current2.length();
                        totalLength += __length2;
                        if (__length2 > 0L) {
                            // Each table is dropped and recreated, so an import replaces the
                            // table's previous rows.
                            dataBase.dataQuery("drop table `" + (grid[i][0]) + "`");
                            dataBase.dataQuery("create table `" + (grid[i][0]) + "` (" + "id"
                                + " int unsigned auto_increment," + "date" + " date,open double,high double,low double,close double,volume bigint" + ",primary"
                                + " key(id))");
                            global::java.io.RandomAccessFile __line = new global::java.io.RandomAccessFile(__current2, "rw");
                            __line.seek(0L);
                            string __row;
                            while ((__row = __line.readLine()) != null) {
                                // Each line needs at least six comma-separated fields: date, open,
                                // high, low, close and volume. A short line or a bad number
                                // throws, and rows inserted before that stay in the table.
                                string[] __array = __row.Split(',');
                                // toPlainString writes numbers without an exponent; for example,
                                // 1E+3 becomes 1000.
                                dataBase.dataQuery("insert into `" + (grid[i][0]) + "` (date,open,high,low,close,volume) values (" + (dateLiteral(__array[0])) + ","
                                    + (new global::java.math.BigDecimal(__array[1]).toPlainString()) + ","
                                    + (new global::java.math.BigDecimal(__array[2]).toPlainString()) + ","
                                    + (new global::java.math.BigDecimal(__array[3]).toPlainString()) + ","
                                    + (new global::java.math.BigDecimal(__array[4]).toPlainString()) + ","
                                    + (new global::java.math.BigInteger(__array[5]).toString()) + ")");
                                // Counts inserted rows across all tables, and getNum reports it.
                                num++;
                            }
                            __line.close();
                        }
                        downloaded++;
                        stateChanged();
                    }
                    // If every file was empty or missing, the import ends as ERROR even though the
                    // archive was read.
                    if (totalLength == 0L) {
                        error();
                        return;
                    }
                }
                // On success this sets COMPLETE and forces progress to 100 with one final
                // notification.
                if (status == DOWNLOADING) {
                    status = COMPLETE;
                    downloaded = size;
                    stateChanged();
                }
            } catch (global::System.Exception __ex) {
                // Exceptions that map to java.lang.Exception end the run as ERROR; anything else
                // is rethrown and ends the thread.
                if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(__ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.Unused) != null) {
                    error();
                } else {
                    throw;
                }
            }
        }
    }
}
