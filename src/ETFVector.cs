/*
 * Holds two fixed catalogues: a table of short field codes with their labels and column types, and
 * a list of market index rows that the object stores as its own vector elements. The constructor
 * runs process, which fills argz and derives several comma-joined strings and two code-to-label
 * maps from it. It then runs adding, which appends four-string rows of symbol, display name,
 * country or subgroup, and group. The other public methods are getters that return the stored
 * fields without copying them. The derived strings and maps are computed once in process, so later
 * edits to the array from getArgz do not change them unless process runs again.
 */
using System;
using java.lang;
using java.util;

/// <summary>
/// Each element that adding appends is a string array of length four, stored as a plain object in
/// the inherited vector, so readers must cast elements back to string[] before indexing them.
/// </summary>
[Serializable]
public class ETFVector : Vector
{
    /// <summary>
    /// The field catalogue has 89 rows after process runs, each laid out as {code, label, type
    /// name, null}. Every row here has a null fourth slot, and the loop in process only reads slots
    /// 0, 1 and 2.
    /// </summary>
    private string[][] argz;

    /// <summary>
    /// Comma-separated codes in argz order with no spaces, beginning "a,a2,a5,b".
    /// </summary>
    private string res;

    /// <summary>
    /// Comma-separated "code type" pairs in argz order, beginning "a double,a2 bigint"; the type
    /// names are SQL-style such as double, bigint, char(255), date and time.
    /// </summary>
    private string data;

    /// <summary>
    /// Every code in argz order joined with no separator at all, so it begins "aa2a5b".
    /// </summary>
    private string str;

    /// <summary>
    /// Comma-separated items of the form code as 'code ', where the quoted text keeps a trailing
    /// space; for example the first item is a as 'a '.
    /// </summary>
    private string ser;

    /// <summary>
    /// Fixed list of 53 codes; every one of them is also a code in argz, so tags2 has a label for
    /// each.
    /// </summary>
    private string stk;

    /// <summary>
    /// Fixed list of 21 codes that ends in v; it is a subset of the argz codes.
    /// </summary>
    private string ind;

    /// <summary>
    /// Assigned the same string as ind at the end of process, so both getters return equal text.
    /// </summary>
    private string com;

    /// <summary>
    /// Same codes as ind minus the final v entry, giving 20 codes.
    /// </summary>
    private string cur;

    /// <summary>
    /// Maps each code plus one trailing space to its label, for example "a " to "Ask". These keys
    /// match the quoted aliases built into ser.
    /// </summary>
    private Map tags;

    /// <summary>
    /// Maps each bare code to its label, for example "a2" to "Average Daily Volume". Both maps hold
    /// 89 entries because the codes in argz are all distinct.
    /// </summary>
    private Map tags2;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] { 160, 229, 136, 102, 104 })]
    public ETFVector()
    {
        // process runs first and adding second, though neither reads state the other writes. A
        // freshly built instance therefore has both the field tables and the index rows filled in.
        this.process();
        // adding only appends. Calling it again on the same instance doubles every row, because
        // the vector keeps duplicates.
        this.adding();
    }

    /// <summary>
    /// Returns the argz array itself, not a copy, so writes into it are visible to this instance.
    /// They do not update res, data, str, ser or the maps until process runs again.
    /// </summary>
    public virtual string[][] getArgz()
    {
        return this.argz;
    }

    /// <summary>
    /// Holds the comma-separated code list built in process, or null if process has not run on this
    /// instance.
    /// </summary>
    public virtual string getRes()
    {
        return this.res;
    }

    /// <summary>
    /// Returns the fixed 53-code list; it is null before process runs.
    /// </summary>
    public virtual string getStk()
    {
        return this.stk;
    }

    public virtual string getInd()
    {
        return this.ind;
    }

    /// <summary>
    /// Returns the 20-code list, which is the ind list without its trailing v.
    /// </summary>
    public virtual string getCur()
    {
        return this.cur;
    }

    /// <summary>
    /// Returns the same text as getInd, because process assigns com from ind.
    /// </summary>
    public virtual string getCom()
    {
        return this.com;
    }

    /// <summary>
    /// Rebuilds all catalogue state from scratch. It replaces argz, resets the four built strings
    /// to empty and creates new maps before looping, so repeated calls give the same result rather
    /// than appending.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] { 14, 127, 13, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 127, 11, 107, 107, 107, 107, 107, 107, 102, 104, 127, 26, 127, 52, 127, 20, 127, 7, 127, 53, 121, 127, 3, 230, 56, 244, 74, 107, 107, 107, 108 })]
    public virtual void process()
    {
        // The loop below bounds itself on argz.Length, so the size and the filled rows must match.
        // Writing a row at index 89 throws IndexOutOfRangeException, and leaving a slot unfilled
        // makes argz[i][0] throw NullReferenceException.
        this.argz = new string[89][];
        // Row layout is {code, label, type name, null}. The code becomes the key in both maps and
        // the item in every built string, and the label becomes the map value.
        this.argz[0] = new string[]{"a","Ask","double",null};
        this.argz[1] = new string[]{"a2","Average Daily Volume","bigint",null};
        this.argz[2] = new string[]{"a5","Ask Size","bigint",null};
        this.argz[3] = new string[]{"b","Bid","double",null};
        this.argz[4] = new string[]{"b2","Ask (Real-time)","double",null};
        this.argz[5] = new string[]{"b3","Bid (Real-time)","double",null};
        this.argz[6] = new string[]{"b4","Book Value","double",null};
        this.argz[7] = new string[]{"b6","Bid Size","bigint",null};
        this.argz[8] = new string[]{"c","Change & Percent Change","char(255)",null};
        this.argz[9] = new string[]{"c1","Change","double",null};
        this.argz[10] = new string[]{"c3","Commission","double",null};
        this.argz[11] = new string[]{"c4","Currency","char(255)",null};
        this.argz[12] = new string[]{"c6","Change (Real-time)","double",null};
        this.argz[13] = new string[]{"c8","After Hours Change (Real-time)","double",null};
        this.argz[14] = new string[]{"d","Dividend/Share","double",null};
        this.argz[15] = new string[]{"d1","Last Trade Date","date",null};
        this.argz[16] = new string[]{"d2","Trade Date","date",null};
        this.argz[17] = new string[]{"e","Earnings/Share","double",null};
        this.argz[18] = new string[]{"e1","Error Indication (returned for symbol changed / invalid)","double",null};
        this.argz[19] = new string[]{"e7","EPS Estimate Current Year","double",null};
        this.argz[20] = new string[]{"e8","EPS Estimate Next Year","double",null};
        this.argz[21] = new string[]{"e9","EPS Estimate Next Quarter","double",null};
        this.argz[22] = new string[]{"f0","Trade Links Additional","double",null};
        this.argz[23] = new string[]{"f6","Float Shares","bigint",null};
        this.argz[24] = new string[]{"g","Days Low","double",null};
        this.argz[25] = new string[]{"g1","Holdings Gain Percent","double",null};
        this.argz[26] = new string[]{"g3","Annualized Gain","double",null};
        this.argz[27] = new string[]{"g4","Holdings Gain","double",null};
        this.argz[28] = new string[]{"g5","Holdings Gain Percent (Real-time)","double",null};
        this.argz[29] = new string[]{"g6","Holdings Gain (Real-time)","double",null};
        this.argz[30] = new string[]{"h","Days High","double",null};
        this.argz[31] = new string[]{"i","More Info","char(255)",null};
        this.argz[32] = new string[]{"i5","Order Book (Real-time)","double",null};
        this.argz[33] = new string[]{"j","52-week Low","double",null};
        this.argz[34] = new string[]{"j1","Market Capitalization","bigint",null};
        this.argz[35] = new string[]{"j2","Shares Outstanding","bigint",null};
        this.argz[36] = new string[]{"j3","Market Cap (Real-time)","bigint",null};
        this.argz[37] = new string[]{"j4","EBITDA","bigint",null};
        this.argz[38] = new string[]{"j5","Change From 52-week Low","double",null};
        this.argz[39] = new string[]{"j6","Percent Change From 52-week Low","double",null};
        this.argz[40] = new string[]{"k","52-week High","double",null};
        this.argz[41] = new string[]{"k1","Last Trade (Real-time) With Time","char(255)",null};
        this.argz[42] = new string[]{"k2","Change Percent (Real-time)","double",null};
        this.argz[43] = new string[]{"k3","Last Trade Size","bigint",null};
        this.argz[44] = new string[]{"k4","Change From 52-week High","double",null};
        this.argz[45] = new string[]{"k5","Percent Change From 52-week High","double",null};
        this.argz[46] = new string[]{"l","Last Trade (With Time)","char(255)",null};
        this.argz[47] = new string[]{"l1","Last Trade (Price Only)","double",null};
        this.argz[48] = new string[]{"l2","High Limit","double",null};
        this.argz[49] = new string[]{"l3","Low Limit","double",null};
        this.argz[50] = new string[]{"m","Days Range","char(255)",null};
        this.argz[51] = new string[]{"m2","Days Range (Real-time)","double",null};
        this.argz[52] = new string[]{"m3","50-day Moving Average","double",null};
        this.argz[53] = new string[]{"m4","200-day Moving Average","double",null};
        this.argz[54] = new string[]{"m5","Change From 200-day Moving Average","double",null};
        this.argz[55] = new string[]{"m6","Percent Change From 200-day Moving Average","double",null};
        this.argz[56] = new string[]{"m7","Change From 50-day Moving Average","double",null};
        this.argz[57] = new string[]{"m8","Percent Change From 50-day Moving Average","double",null};
        this.argz[58] = new string[]{"n","Name","char(255)",null};
        this.argz[59] = new string[]{"n4","Notes","char(255)",null};
        this.argz[60] = new string[]{"o","Open","double",null};
        this.argz[61] = new string[]{"p","Previous Close","double",null};
        this.argz[62] = new string[]{"p1","Price Paid","double",null};
        this.argz[63] = new string[]{"p2","Change in Percent","double",null};
        this.argz[64] = new string[]{"p5","Price/Sales","double",null};
        this.argz[65] = new string[]{"p6","Price/Book","double",null};
        this.argz[66] = new string[]{"q","Ex-Dividend Date","date",null};
        this.argz[67] = new string[]{"r","P/E Ratio","double",null};
        this.argz[68] = new string[]{"r1","Dividend Pay Date","date",null};
        this.argz[69] = new string[]{"r2","P/E Ratio (Real-time)","double",null};
        this.argz[70] = new string[]{"r5","PEG Ratio","double",null};
        this.argz[71] = new string[]{"r6","Price/EPS Estimate Current Year","double",null};
        this.argz[72] = new string[]{"r7","Price/EPS Estimate Next Year","double",null};
        this.argz[73] = new string[]{"s","Symbol","char(255)",null};
        this.argz[74] = new string[]{"s1","Shares Owned","char(255)",null};
        this.argz[75] = new string[]{"s6","Revenue","bigint",null};
        this.argz[76] = new string[]{"s7","Short Ratio","double",null};
        this.argz[77] = new string[]{"t1","Last Trade Time","time",null};
        this.argz[78] = new string[]{"t6","Trade Links","char(255)",null};
        this.argz[79] = new string[]{"t7","Ticker Trend","double",null};
        this.argz[80] = new string[]{"t8","1 yr Target Price","double",null};
        this.argz[81] = new string[]{"v","Volume","bigint",null};
        this.argz[82] = new string[]{"v1","Holdings Value","double",null};
        this.argz[83] = new string[]{"v7","Holdings Value (Real-time)","double",null};
        this.argz[84] = new string[]{"w","52-week Range","char(255)",null};
        this.argz[85] = new string[]{"w1","Days Value Change","double",null};
        this.argz[86] = new string[]{"w4","Days Value Change (Real-time)","double",null};
        this.argz[87] = new string[]{"x","Stock Exchange","char(255)",null};
        this.argz[88] = new string[]{"y","Dividend Yield","double",null};
        // Resetting to empty strings rather than null matters: String.valueOf(null) would put the
        // text "null" at the start of each built string.
        this.res = "";
        this.data = "";
        this.str = "";
        this.ser = "";
        // Fresh maps mean labels from an earlier process call never survive into this one.
        this.tags = new java.util.HashMap();
        this.tags2 = new java.util.HashMap();
        // Empty for the first row and set to "," after it, so the lists have no leading or
        // trailing comma. For example, row 0 adds "a" and row 1 adds ",a2".
        string separator = "";
        for (int i = 0; i < this.argz.Length; i++)
        {
            // Appends the bare code. After two rows res is "a,a2", and after all 89 rows it ends
            // with ",y".
            this.res = new java.lang.StringBuilder(java.lang.String.valueOf(this.res)).append(separator).append(this.argz[i][0]).toString();
            // Appends the code, a space and the row's type name. After two rows data is "a
            // double,a2 bigint".
            this.data = new java.lang.StringBuilder(java.lang.String.valueOf(this.data)).append(separator).append(this.argz[i][0]).append(" ").append(this.argz[i][2]).toString();
            // Appends the code with no separator, so after two rows str is "aa2".
            this.str = new java.lang.StringBuilder(java.lang.String.valueOf(this.str)).append(this.argz[i][0]).toString();
            // The key is the code with one trailing space. It is used both as the quoted alias in
            // ser and as the key in tags, so the two line up character for character.
            string key = "" + this.argz[i][0] + " ";
            // After two rows ser is "a as 'a ',a2 as 'a2 '", with the trailing space kept inside
            // each quoted alias.
            this.ser = new java.lang.StringBuilder(java.lang.String.valueOf(this.ser)).append(separator).append(this.argz[i][0]).append(" as '").append(key).append("'").toString();
            // HashMap.put replaces any earlier value for an equal key. If two rows ever shared a
            // code, the later row's label would win and the map would shrink below the row count.
            this.tags.put(key, this.argz[i][1]);
            // Same label keyed by the bare code, so a caller holding a plain code from res, stk,
            // ind or cur can look it up without adding the space.
            this.tags2.put(this.argz[i][0], this.argz[i][1]);
            separator = ",";
        }
        // Written as a literal rather than derived from argz, so renaming or removing a code in
        // argz does not update this list.
        this.stk = "s,x,n,d1,t1,l1,p,c1,p2,o,g,h,a,b,y,d,r1,q,j,j5,j6,k,k4,k5,t8,m3,m7,m8,m4,m5,m6,v,a5,b6,k3,a2,e,e7,e8,e9,b4,j4,p5,p6,r,r5,r6,r7,s7,j1,f6,j2,s6";
        this.ind = "s,x,n,d1,t1,l1,p,c1,p2,o,g,h,a,b,j,j5,j6,k,k4,k5,v";
        // Exactly ind with the final ",v" removed.
        this.cur = "s,x,n,d1,t1,l1,p,c1,p2,o,g,h,a,b,j,j5,j6,k,k4,k5";
        // Strings are immutable, so sharing one instance between ind and com cannot let a change
        // to one show up in the other.
        this.com = this.ind;
    }
    
    /// <summary>
    /// Appends four-string rows in a fixed order: symbol, display name, country or subgroup, and
    /// group. The meaning of the third slot depends on the group. Rows in the text group carry a
    /// country name, and all other rows carry one of the subgroup labels text6 through text20.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] { 160, 64, 102, 102, 102, 102, 103, 103, 103, 103, 103, 103, 103, 103, 103, 103, 103, 103, 103, 103, 103, 103, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 9, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 6, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 7, 127, 9 })]
    public virtual void adding()
    {
        // Top-level group names, placed in slot 3 of each row; text through text5 name five
        // groups.
        string text = "INDICES WORLD";
        string text2 = "EUROPEAN INDICES";
        string text3 = "US INDICES";
        string text4 = "DOW JONES STOXX INDICES";
        string text5 = "DOW JONES EURO STOXX INDICES";
        // Subgroup names, placed in slot 2. Each one is used under a single group, except text20,
        // which labels rows under both text4 and text5.
        string text6 = "London";
        string text7 = "Frankfurt";
        string text8 = "Paris";
        string text9 = "Madrid";
        string text10 = "Scandinavia";
        string text11 = "Dow Jones Averages";
        string text12 = "New York Stock Exchange";
        string text13 = "Nasdaq";
        string text14 = "Standard and Poor's";
        string text15 = "Other";
        string text16 = "Treasury Securities";
        string text17 = "Commodities";
        string text18 = "Blue Chip";
        string text19 = "Broad Market";
        string text20 = "Supersector";
        // The first 34 rows fall under the text group, each with a country in slot 2 instead of a
        // subgroup.
        this.addElement(new string[]
                {
                    "^MERV",
                    "MerVal",
                    "Argentina",
                    text
                });
        this.addElement(new string[]
                {
                    "^BVSP",
                    "Bovespa",
                    "Brazil",
                    text
                });
        this.addElement(new string[]
                {
                    "^GSPTSE",
                    "S&P TSX Composite",
                    "Canada",
                    text
                });
        this.addElement(new string[]
                {
                    "^MXX",
                    "IPC",
                    "Mexico",
                    text
                });
        // Symbols are not unique across rows. This symbol recurs under text14, and several others
        // in the text group recur under text6 through text10, so a search by symbol alone finds
        // the first matching row in vector order.
        this.addElement(new string[]
                {
                    "^GSPC",
                    "S&P 500",
                    "USA",
                    text
                });
        this.addElement(new string[]
                {
                    "^ATX",
                    "ATX",
                    "Austria",
                    text
                });
        this.addElement(new string[]
                {
                    "^BFX",
                    "BEL-20",
                    "Belgium",
                    text
                });
        this.addElement(new string[]
                {
                    "^KFX",
                    "KFX",
                    "Denmark",
                    text
                });
        this.addElement(new string[]
                {
                    "^FCHI",
                    "CAC 40",
                    "France",
                    text
                });
        this.addElement(new string[]
                {
                    "^GDAXI",
                    "DAX",
                    "Germany",
                    text
                });
        this.addElement(new string[]
                {
                    "^BUX",
                    "BUX",
                    "Hungary",
                    text
                });
        this.addElement(new string[]
                {
                    "FTSEMIB.MI",
                    "FTSE MIB",
                    "Italy",
                    text
                });
        this.addElement(new string[]
                {
                    "^IETP",
                    "ISEQ20",
                    "Ireland",
                    text
                });
        this.addElement(new string[]
                {
                    "^AEX",
                    "AEX",
                    "Netherlands",
                    text
                });
        this.addElement(new string[]
                {
                    "^OSEAX",
                    "Total Share",
                    "Norway",
                    text
                });
        this.addElement(new string[]
                {
                    "^PSI20",
                    "PSI 20",
                    "Portugal",
                    text
                });
        this.addElement(new string[]
                {
                    "^SMSI",
                    "Madrid General",
                    "Spain",
                    text
                });
        this.addElement(new string[]
                {
                    "^SXAXPI",
                    "Stockholm General",
                    "Sweden",
                    text
                });
        this.addElement(new string[]
                {
                    "^SSMI",
                    "Swiss Market",
                    "Switzerland",
                    text
                });
        this.addElement(new string[]
                {
                    "^FTSE",
                    "FTSE 100",
                    "United Kingdom",
                    text
                });
        this.addElement(new string[]
                {
                    "^AORD",
                    "All Ordinaries",
                    "Australia",
                    text
                });
        this.addElement(new string[]
                {
                    "^SSEC",
                    "Shanghai Composite",
                    "China",
                    text
                });
        this.addElement(new string[]
                {
                    "^HSI",
                    "Hang Seng",
                    "Hong Kong",
                    text
                });
        this.addElement(new string[]
                {
                    "^BSESN",
                    "BSE 30",
                    "India",
                    text
                });
        this.addElement(new string[]
                {
                    "^JKSE",
                    "Jakarta Composite",
                    "Indonesia",
                    text
                });
        this.addElement(new string[]
                {
                    "^N225",
                    "Nikkei 225",
                    "Japan",
                    text
                });
        this.addElement(new string[]
                {
                    "^KLSE",
                    "KLSE Composite",
                    "Malaysia",
                    text
                });
        this.addElement(new string[]
                {
                    "^NZ50",
                    "NZSE 50",
                    "New Zealand",
                    text
                });
        this.addElement(new string[]
                {
                    "^STI",
                    "Strait Times",
                    "Singapore",
                    text
                });
        this.addElement(new string[]
                {
                    "^KS11",
                    "Seoul Composite",
                    "South Korea",
                    text
                });
        this.addElement(new string[]
                {
                    "^SETI",
                    "SET",
                    "Thailand",
                    text
                });
        this.addElement(new string[]
                {
                    "^TWII",
                    "Taiwan Weighted",
                    "Taiwan",
                    text
                });
        this.addElement(new string[]
                {
                    "^CCSI",
                    "CMA",
                    "Egypt",
                    text
                });
        this.addElement(new string[]
                {
                    "^TA100",
                    "TA-100",
                    "Israel",
                    text
                });
        // From here 18 rows fall under text2, spread over the subgroups text6 through text10.
        // Several of them repeat symbols already added under text, with the same or a slightly
        // different display name.
        this.addElement(new string[]
                {
                    "^FTSE",
                    "FTSE 100",
                    text6,
                    text2
                });
        this.addElement(new string[]
                {
                    "^FTMC",
                    "FTSE MID250",
                    text6,
                    text2
                });
        this.addElement(new string[]
                {
                    "^FTLC",
                    "FTSE ACT350",
                    text6,
                    text2
                });
        this.addElement(new string[]
                {
                    "^FTAS",
                    "FTSE-A AllShare",
                    text6,
                    text2
                });
        this.addElement(new string[]
                {
                    "^GDAXI",
                    "DAX",
                    text7,
                    text2
                });
        this.addElement(new string[]
                {
                    "^TECDAX",
                    "TecDAX",
                    text7,
                    text2
                });
        this.addElement(new string[]
                {
                    "^MDAXI",
                    "MDAX",
                    text7,
                    text2
                });
        this.addElement(new string[]
                {
                    "^SDAXI",
                    "SDAX",
                    text7,
                    text2
                });
        this.addElement(new string[]
                {
                    "^GDAXHI",
                    "HDAX",
                    text7,
                    text2
                });
        this.addElement(new string[]
                {
                    "^MCAPM",
                    "Midcap Market",
                    text7,
                    text2
                });
        this.addElement(new string[]
                {
                    "^FCHI",
                    "CAC 40",
                    text8,
                    text2
                });
        this.addElement(new string[]
                {
                    "^SBF120",
                    "SBF 120",
                    text8,
                    text2
                });
        this.addElement(new string[]
                {
                    "^SBF250",
                    "SBF 250",
                    text8,
                    text2
                });
        this.addElement(new string[]
                {
                    "^IBEX",
                    "IBEX 35",
                    text9,
                    text2
                });
        this.addElement(new string[]
                {
                    "^SMSI",
                    "Madrid General",
                    text9,
                    text2
                });
        // The display name here differs from the earlier row with the same symbol, so a
        // symbol-to-name lookup gives different answers depending on which row it finds first.
        this.addElement(new string[]
                {
                    "^SXAXPI",
                    "Stockholm SX General",
                    text10,
                    text2
                });
        this.addElement(new string[]
                {
                    "^OSEAX",
                    "Oslo Exchange All Share",
                    text10,
                    text2
                });
        this.addElement(new string[]
                {
                    "^KFX",
                    "Copenhagen KFX",
                    text10,
                    text2
                });
        // From here 46 rows fall under text3, split across subgroups text11 through text17.
        this.addElement(new string[]
                {
                    "^DJI",
                    "30 Industrials",
                    text11,
                    text3
                });
        this.addElement(new string[]
                {
                    "^DJT",
                    "20 Transportation",
                    text11,
                    text3
                });
        this.addElement(new string[]
                {
                    "^DJU",
                    "15 Utilities",
                    text11,
                    text3
                });
        this.addElement(new string[]
                {
                    "^DJA",
                    "65 Composite",
                    text11,
                    text3
                });
        // Display names are not unique either. This name appears again under text13 and
        // "Composite" appears under both text12 and text13, so telling those rows apart needs the
        // subgroup as well.
        this.addElement(new string[]
                {
                    "^TV.N",
                    "Volume in 000's",
                    text12,
                    text3
                });
        this.addElement(new string[]
                {
                    "^NYA",
                    "Composite",
                    text12,
                    text3
                });
        this.addElement(new string[]
                {
                    "^NY",
                    "U.S. 100",
                    text12,
                    text3
                });
        this.addElement(new string[]
                {
                    "^NYI",
                    "International 100",
                    text12,
                    text3
                });
        this.addElement(new string[]
                {
                    "^NYL",
                    "World Leaders",
                    text12,
                    text3
                });
        this.addElement(new string[]
                {
                    "^NYY",
                    "TMT",
                    text12,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IXIC",
                    "Composite",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^TV.O",
                    "Volume in 000's",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IXQ",
                    "National Markets Composite",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^NDX",
                    "Nasdaq 100",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IXBK",
                    "Banks",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IXFN",
                    "Financials",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IXF",
                    "Financials 100",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IXID",
                    "Industrials",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IXIS",
                    "Insurance",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IXK",
                    "Computers",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IXTR",
                    "Transportation",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IXUT",
                    "Telecommunications",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^NBI",
                    "Biotech",
                    text13,
                    text3
                });
        this.addElement(new string[]
                {
                    "^GSPC",
                    "S&P 500",
                    text14,
                    text3
                });
        this.addElement(new string[]
                {
                    "^OEX",
                    "S&P 100",
                    text14,
                    text3
                });
        this.addElement(new string[]
                {
                    "^MID",
                    "S&P 400 MidCaP",
                    text14,
                    text3
                });
        this.addElement(new string[]
                {
                    "^SML",
                    "S&P 600 SmallCap",
                    text14,
                    text3
                });
        this.addElement(new string[]
                {
                    "^SPSUPX",
                    "S&P 1500 SuperComp",
                    text14,
                    text3
                });
        this.addElement(new string[]
                {
                    "^XAX",
                    "AMEX Composite",
                    text15,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IIX",
                    "AMEX Internet",
                    text15,
                    text3
                });
        this.addElement(new string[]
                {
                    "^NWX",
                    "AMEX Networking",
                    text15,
                    text3
                });
        this.addElement(new string[]
                {
                    "^XMI",
                    "Major Market",
                    text15,
                    text3
                });
        this.addElement(new string[]
                {
                    "^PSE",
                    "Pacific Exchange Technology",
                    text15,
                    text3
                });
        this.addElement(new string[]
                {
                    "^SOXX",
                    "Philadelphia Semiconductor",
                    text15,
                    text3
                });
        this.addElement(new string[]
                {
                    "^RUI",
                    "Russell 1000",
                    text15,
                    text3
                });
        this.addElement(new string[]
                {
                    "^RUT",
                    "Russell 2000",
                    text15,
                    text3
                });
        this.addElement(new string[]
                {
                    "^RUA",
                    "Russell 3000",
                    text15,
                    text3
                });
        this.addElement(new string[]
                {
                    "^DOT",
                    "TSC Internet",
                    text15,
                    text3
                });
        this.addElement(new string[]
                {
                    "^DWC",
                    "Wilshire 5000 TOT",
                    text15,
                    text3
                });
        this.addElement(new string[]
                {
                    "^TYX",
                    "30-Years Bond",
                    text16,
                    text3
                });
        this.addElement(new string[]
                {
                    "^TNX",
                    "10-Year Note",
                    text16,
                    text3
                });
        this.addElement(new string[]
                {
                    "^FVX",
                    "5-Year Note",
                    text16,
                    text3
                });
        this.addElement(new string[]
                {
                    "^IRX",
                    "13-Week Bill",
                    text16,
                    text3
                });
        this.addElement(new string[]
                {
                    "^DJS2",
                    "Dow Jones Industrial Avg Settle",
                    text17,
                    text3
                });
        this.addElement(new string[]
                {
                    "^DJC",
                    "Dow Jones AIG Commodity",
                    text17,
                    text3
                });
        this.addElement(new string[]
                {
                    "^XAU",
                    "Philadelphia Gold&Silver",
                    text17,
                    text3
                });
        // From here 27 rows fall under text4: 4 under text18, 5 under text19 and 18 under text20.
        this.addElement(new string[]
                {
                    "^STOXX50",
                    "Dow Jones STOXX 50",
                    text18,
                    text4
                });
        this.addElement(new string[]
                {
                    "^STOXX50E",
                    "Dow Jones EURO STOXX 50",
                    text18,
                    text4
                });
        this.addElement(new string[]
                {
                    "^DK5F",
                    "Dow Jones STOXX NORDIC 30",
                    text18,
                    text4
                });
        this.addElement(new string[]
                {
                    "^EUE15P",
                    "Dow Jones STOXX EU Enlarged 15",
                    text18,
                    text4
                });
        this.addElement(new string[]
                {
                    "^BKXP",
                    "Dow Jones STOXX TMI",
                    text19,
                    text4
                });
        this.addElement(new string[]
                {
                    "^BKXE",
                    "Dow Jones EURO STOXX TMI",
                    text19,
                    text4
                });
        this.addElement(new string[]
                {
                    "^STOXX",
                    "Dow Jones STOXX 600",
                    text19,
                    text4
                });
        this.addElement(new string[]
                {
                    "^STOXXE",
                    "Dow Jones EURO STOXX",
                    text19,
                    text4
                });
        this.addElement(new string[]
                {
                    "^EUETMP",
                    "Dow Jones STOXX EU Enlarged TMI",
                    text19,
                    text4
                });
        // The 18 text20 rows under text4 share their display names, in the same order, with the 18
        // text20 rows under text5 further on. Only the symbol and the group slot tell the two sets
        // apart.
        this.addElement(new string[]
                {
                    "^SXAP",
                    "Automobiles & Parts",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SX7P",
                    "Banks",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXPP",
                    "Basic Resources",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SX4P",
                    "Chemicals",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXOP",
                    "Construction & Materials",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXFP",
                    "Financial Services",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SX3P",
                    "Food & Beverage",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXDP",
                    "Health Care",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXNP",
                    "Industrial Goods & Services",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXIP",
                    "Insurance",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXMP",
                    "Media",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXEP",
                    "Oil & Gas",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXQP",
                    "Personal & Household Goods",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXRP",
                    "Retail",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SX8P",
                    "Technology",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXKP",
                    "Telecommunications",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SXTP",
                    "Travel & Leisure",
                    text20,
                    text4
                });
        this.addElement(new string[]
                {
                    "^SX6P",
                    "Utilities",
                    text20,
                    text4
                });
        // The last 18 rows fall under text5, all with subgroup text20.
        this.addElement(new string[]
                {
                    "^SXAE",
                    "Automobiles & Parts",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SX7E",
                    "Banks",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXPE",
                    "Basic Resources",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SX4E",
                    "Chemicals",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXOE",
                    "Construction & Materials",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXFE",
                    "Financial Services",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SX3E",
                    "Food & Beverage",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXDE",
                    "Health Care",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXNE",
                    "Industrial Goods & Services",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXIE",
                    "Insurance",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXME",
                    "Media",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXEE",
                    "Oil & Gas",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXQE",
                    "Personal & Household Goods",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXRE",
                    "Retail",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SX8E",
                    "Technology",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXKE",
                    "Telecommunications",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SXTE",
                    "Travel & Leisure",
                    text20,
                    text5
                });
        this.addElement(new string[]
                {
                    "^SX6E",
                    "Utilities",
                    text20,
                    text5
                });
    }

    /// <summary>
    /// Returns the "code type" list, or null if process has not run on this instance.
    /// </summary>
    public virtual string getData()
    {
        return this.data;
    }

    /// <summary>
    /// Returns the unseparated code string; for example "aa2" could come from codes a and a2 or
    /// from other splits, so it cannot be split back into codes on its own.
    /// </summary>
    public virtual string getStr()
    {
        return this.str;
    }

    /// <summary>
    /// Returns the alias list whose quoted aliases match the keys of getTags exactly, trailing
    /// space included.
    /// </summary>
    public virtual string getSer()
    {
        return this.ser;
    }

    /// <summary>
    /// Returns the live map, not a copy, so puts or removes by a caller change this instance's
    /// lookups until process runs again and replaces the map.
    /// </summary>
    public virtual Map getTags()
    {
        return this.tags;
    }

    /// <summary>
    /// Returns the live bare-code map; like getTags, it is replaced, not cleared, when process runs
    /// again.
    /// </summary>
    public virtual Map getTags2()
    {
        return this.tags2;
    }

    /// <summary>
    /// Forwards the serialization data to the base constructor. It calls neither process nor
    /// adding, so the fields and rows are not set by this constructor's own body.
    /// </summary>
    [IKVM.Attributes.HideFromJava]
    protected ETFVector(global::System.Runtime.Serialization.SerializationInfo P_0, global::System.Runtime.Serialization.StreamingContext P_1) : base(P_0, P_1)
    {
    }
}
