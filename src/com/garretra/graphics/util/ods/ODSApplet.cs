/*
 * Implements a chart applet base that sets itself up from HTML applet parameters and answers
 * ISASGraph calls. init reads the background image, colors, 2D view and drilldown settings.
 * LoadDataFromParams builds one Data and one shared ChartData from numbered G_ parameters, using
 * ProcessVariableParam and ProcessVariableValue. Drilldown URLs come from GetSubstitutedPattern,
 * which cuts urlTemplate into literals and {&...} words with GetWordLength and resolves each word
 * through GetWordValue and the virtual G_ getters; GetDrilldownSelectArray packs that URL with the
 * current role names and values. Helper objects such as text, font, fill, axes and appearance pool
 * are created on first request and cached in fields.
 */
namespace com.garretra.graphics.util.ods
{
    using System;
    using IKVM.Attributes;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Extends the AWT Applet and is also its own ImageObserver, so size updates for the background
    /// image loaded in GetImageFromURL arrive in imageUpdate below.
    /// </summary>
    [Serializable]
    [Implements(new System.String[]{"java.awt.image.ImageObserver", "com.garretra.graphics.util.ods.ISASGraph"})]
    public class ODSApplet : java.applet.Applet, java.awt.image.ImageObserver, ISASGraph
    {
        // Draw-mode codes 1, 2 and 3 from the constructor, exposed as SCALE_IMAGE, CENTER_IMAGE
        // and POSITION_IMAGE; GetDrawImage maps the same numbers back to names, so the two must
        // stay in step.
        internal int scaleImage;
        internal int centerImage;
        internal int positionImage;
        // Guards imageUpdate so ImageReady runs at most once for this applet instance.
        protected internal bool readyCalled;
        // Id given to every Data made by NewData; GetData answers only for the id of ourData.
        protected internal int nextDataId;
        // Holds one of the draw-mode codes; it is 1 (scale) by default and whenever DRAWIMAGE has
        // an unrecognised value.
        protected internal int imageDraw;
        protected internal int imagePositionX;
        protected internal int imagePositionY;
        // Background image size in pixels, -1 while unknown; GetImageFromURL and imageUpdate fill
        // these in.
        protected internal int imageWidth;
        protected internal int imageHeight;
        protected internal bool isExploratory;
        protected internal bool borderStyle;
        protected internal bool chartTips;
        protected internal bool holdDisplay;
        protected internal bool is2DView;
        protected internal bool timerOn;
        protected internal bool drilldownEnabled;
        protected internal double rotationX;
        protected internal double rotationY;
        protected internal double rotationZ;
        protected internal System.String appletName;
        protected internal global::java.awt.Color backColor;
        protected internal global::java.awt.Color backdropColor;
        protected internal global::java.awt.Color outlineColor;
        protected internal global::java.awt.Image backImage;
        // Time of the last timer mark; Enable sets it when the timer starts and clears it to null
        // when the timer stops.
        protected internal global::java.util.Date lastMarkDate;
        // Index found by SetOrientation in the orientation table; 1 by default.
        protected internal int orientation;
        protected internal global::com.garretra.graphics.util.ods.ISASText text;
        protected internal global::com.garretra.graphics.util.ods.Font font;
        protected internal global::com.garretra.graphics.util.ods.DataAppearancePool appearancePool;
        protected internal global::com.garretra.graphics.util.ods.Data ourData;
        protected internal global::com.garretra.graphics.util.ods.ChartData ourChartData;
        protected internal global::com.garretra.graphics.util.ods.Axis categoryAxis;
        protected internal global::com.garretra.graphics.util.ods.Axis responseAxis;
        protected internal global::com.garretra.graphics.util.ods.Fill wallBackground;
        protected internal System.String[] dilldownModeStrings;
        // Drilldown URL template made of literal text and {&NAME} words that may carry ,f and ,n
        // flags; GetSubstitutedPattern expands it, and it is null after SetDrilldownPattern is
        // given an empty value.
        protected internal System.String urlTemplate;
        protected internal System.String drilldownCallback;
        protected internal System.String drilldownTarget;
        // Drilldown mode codes 0 to 3 kept in drilldownMode; SetDrilldownMode and GetDrilldownMode
        // convert between them and the names ANY, HTML, SCRIPT and LOCAL.
        internal int drilldownModeAny;
        internal int drilldownModeHtml;
        internal int drilldownModeScript;
        internal int drilldownModeLocal;
        protected internal int drilldownMode;

        // Gives callers outside the class read access to scaleImage; the value itself comes from
        // the constructor.
        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int SCALE_IMAGE
        {
            [HideFromJava]
            get { return scaleImage; }
            [HideFromJava]
            private set { scaleImage = value; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int CENTER_IMAGE
        {
            [HideFromJava]
            get { return centerImage; }
            [HideFromJava]
            private set { centerImage = value; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int POSITION_IMAGE
        {
            [HideFromJava]
            get { return positionImage; }
            [HideFromJava]
            private set { positionImage = value; }
        }

        // Protected read-only views of the drilldown mode codes, read by SetDrilldownMode when it
        // stores a mode.
        [Modifiers(Modifiers.Protected | Modifiers.Final)]
        protected internal int DRILLDOWN_MODE_ANY
        {
            [HideFromJava]
            get { return drilldownModeAny; }
            [HideFromJava]
            private set { drilldownModeAny = value; }
        }

        [Modifiers(Modifiers.Protected | Modifiers.Final)]
        protected internal int DRILLDOWN_MODE_HTML
        {
            [HideFromJava]
            get { return drilldownModeHtml; }
            [HideFromJava]
            private set { drilldownModeHtml = value; }
        }

        [Modifiers(Modifiers.Protected | Modifiers.Final)]
        protected internal int DRILLDOWN_MODE_SCRIPT
        {
            [HideFromJava]
            get { return drilldownModeScript; }
            [HideFromJava]
            private set { drilldownModeScript = value; }
        }

        [Modifiers(Modifiers.Protected | Modifiers.Final)]
        protected internal int DRILLDOWN_MODE_LOCAL
        {
            [HideFromJava]
            get { return drilldownModeLocal; }
            [HideFromJava]
            private set { drilldownModeLocal = value; }
        }

        // Sets every field explicitly. The numeric codes assigned here are the ones the switch
        // statements in GetDrawImage and GetDrilldownMode test for, so changing a code means
        // changing its switch too.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ODSApplet()
        {
            scaleImage = 1;
            centerImage = 2;
            positionImage = 3;
            readyCalled = false;
            nextDataId = 0;
            imageDraw = 1;
            imagePositionX = 0;
            imagePositionY = 0;
            // -1 marks an unknown size; imageUpdate waits until both values are non-negative
            // before it calls ImageReady.
            imageWidth = -1;
            imageHeight = -1;
            isExploratory = false;
            borderStyle = true;
            chartTips = true;
            holdDisplay = false;
            is2DView = false;
            timerOn = false;
            drilldownEnabled = true;
            rotationX = 0.0;
            rotationY = 0.0;
            rotationZ = 0.0;
            appletName = null;
            backColor = null;
            backdropColor = null;
            outlineColor = null;
            backImage = null;
            lastMarkDate = null;
            orientation = 1;
            this.text = null;
            font = null;
            appearancePool = null;
            ourData = null;
            ourChartData = null;
            categoryAxis = null;
            responseAxis = null;
            wallBackground = null;
            dilldownModeStrings = new System.String[]{"Any", "Local", "HTML", "Script"};
            // Four value words, each with ,f (formatted) and without ,n (so URL-encoded), followed
            // by the literal text .html.
            urlTemplate = "{&G_INDEPV,f}{&G_DEPTHV,f}{&G_GROUPV,f}{&G_SUBGRV,f}.html";
            drilldownCallback = null;
            drilldownTarget = "_blank";
            drilldownModeAny = 0;
            drilldownModeHtml = 1;
            drilldownModeScript = 2;
            drilldownModeLocal = 3;
            drilldownMode = 0;
        }

        // Creates the shared Text on first use; later calls, and GetDefaultText, return the same
        // object until SetText replaces it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::com.garretra.graphics.util.ods.ISASText GetText()
        {
            if (this.text == null)
            {
                this.text = new global::com.garretra.graphics.util.ods.Text();
            }
            return this.text;
        }

        // Makes a Data tied to this applet with id nextDataId. Only the first Data created is kept
        // as ourData; later ones are returned but not stored here, though LoadDataFromParams
        // stores its own at the end.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::com.garretra.graphics.util.ods.ISASData NewData()
        {
            global::com.garretra.graphics.util.ods.Data data;
            data = new global::com.garretra.graphics.util.ods.Data((global::java.applet.Applet)this);
            data.SetId(this.nextDataId);
            if (this.ourData == null)
            {
                this.ourData = data;
            }
            return (global::com.garretra.graphics.util.ods.ISASData)data;
        }

        // Returns one cached ChartData on every call, so LoadDataFromParams and any other caller
        // work on the same instance.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::com.garretra.graphics.util.ods.ISASChartData NewChartData()
        {
            if (this.ourChartData == null)
            {
                this.ourChartData = new global::com.garretra.graphics.util.ods.ChartData();
            }
            return this.ourChartData;
        }

        // Declares one role variable from three parameters named after str1: str1 itself gives the
        // variable name, str1 + "T" the type and str1 + "F" the format. For example, str1 "G_DEP"
        // reads G_DEP, G_DEPT and G_DEPF. The variable is created in isasd and bound to role str2
        // in isascd. Null comes back if any argument is null, the name parameter is absent, or
        // either step returns null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual global::com.garretra.graphics.util.ods.ISASDataVariable ProcessVariableParam(global::com.garretra.graphics.util.ods.ISASData isasd, global::com.garretra.graphics.util.ods.ISASChartData isascd, System.String str1, System.String str2)
        {
            if (isasd == null || isascd == null || str1 == null || str2 == null)
            {
                return null;
            }
            System.String variableName;
            if ((variableName = getParameter(str1)) == null)
            {
                return null;
            }
            // A missing type or NUMERIC in any case gives a Numeric variable; any other text gives
            // a Text variable.
            System.String variableType = getParameter(new java.lang.StringBuffer().append(str1).append("T").toString());
            if (variableType == null || System.String.Equals(variableType, "NUMERIC", StringComparison.OrdinalIgnoreCase))
            {
                variableType = "Numeric";
            }
            else
            {
                variableType = "Text";
            }
            com.garretra.graphics.util.ods.DataVariable dataVariable;
            // The variable name is passed for both string arguments of NewVariable, and the result
            // is cast to DataVariable.
            dataVariable = (com.garretra.graphics.util.ods.DataVariable)isasd.NewVariable(variableType, variableName, variableName);
            if (dataVariable == null)
            {
                return null;
            }
            // A failed role binding returns null even though the variable has already been added
            // to isasd.
            if (isascd.SetRoleVariable(str2, variableName) == null)
            {
                return null;
            }
            // The format parameter is optional; when it is absent, SetFormat is not called.
            System.String format = getParameter(new java.lang.StringBuffer().append(str1).append("F").toString());
            if (format != null)
                ((com.garretra.graphics.util.ods.ISASDataVariable)dataVariable).SetFormat(format);
            return (com.garretra.graphics.util.ods.ISASDataVariable)dataVariable;
        }

        // Appends the value of the parameter named str followed by i to the variable; str "G_DEPV"
        // and i 3 read G_DEPV3. Returns false when that parameter is absent, which is how
        // LoadDataFromParams finds the end of the rows. Indexes start at 1.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool ProcessVariableValue(com.garretra.graphics.util.ods.ISASDataVariable isasdv, System.String str, int i)
        {
            if (isasdv == null || str == null || i <= 0)
            {
                return false;
            }
            System.String parameterName = new java.lang.StringBuffer().append(str).append(i).toString();
            System.String value = getParameter(parameterName);
            if (value == null)
            {
                return false;
            }
            // A numeric variable first offers the text to AppendMissing. Only if that declines is
            // the text parsed with Double.valueOf, which throws NumberFormatException for
            // non-numeric text, and the exception passes on to the caller. Any other variable is
            // treated as a string variable and takes the text as is.
            if (isasdv is com.garretra.graphics.util.ods.ISASNDataVariable)
            {
                if (!isasdv.AppendMissing(value))
                {
                    global::java.lang.Double number;
                    number = global::java.lang.Double.valueOf(value);
                    ((com.garretra.graphics.util.ods.ISASNDataVariable)isasdv).Append(number.doubleValue());
                }
            }
            else
            {
                ((com.garretra.graphics.util.ods.ISASSDataVariable)isasdv).Append(value);
            }
            return true;
        }

        // Resolves str as an absolute URL when url is null and relative to url otherwise, then
        // asks the applet for the image. A malformed URL, a SecurityException or a null image all
        // give null. prepareImage starts loading with this applet as observer, so the sizes read
        // right after it can still be -1; imageUpdate fills them in later.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual global::java.awt.Image GetImageFromURL(System.String str, global::java.net.URL url)
        {
            if (str == null)
            {
                return null;
            }
            global::java.net.URL imageUrl;
            try
            {
                if (url == null)
                {
                    imageUrl = new global::java.net.URL(str);
                }
                else
                {
                    imageUrl = new global::java.net.URL(url, str);
                }
            }
            catch (global::java.net.MalformedURLException)
            {
                return null;
            }
            global::java.awt.Image image;
            try
            {
                image = getImage(imageUrl);
            }
            catch (global::java.lang.SecurityException)
            {
                return null;
            }
            if (image == null)
            {
                return null;
            }
            this.prepareImage(image, (global::java.awt.image.ImageObserver)this);
            imageWidth = image.getWidth((global::java.awt.image.ImageObserver)this);
            imageHeight = image.getHeight((global::java.awt.image.ImageObserver)this);
            return image;
        }

        // Returns null when the parameter is absent and also whenever ColorSpec gives null for its
        // text, so init then keeps the current color.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual global::java.awt.Color getColorParameter(System.String str)
        {
            global::java.awt.Color color;
            color = null;
            System.String value = getParameter(str);
            if (value != null)
            {
                color = global::com.garretra.graphics.util.ods.ColorSpec.GetColorFromStrg(value);
            }
            return color;
        }

        // Null or SAME in any case clears the outline color. Any other text goes through
        // ColorSpec, and the result is stored even when it is null. Always returns true.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetOutlineColor(System.String str)
        {
            global::java.awt.Color color;
            if (str == null || System.String.Equals(str, "SAME", StringComparison.OrdinalIgnoreCase))
            {
                color = null;
            }
            else
            {
                color = global::com.garretra.graphics.util.ods.ColorSpec.GetColorFromStrg(str);
            }
            outlineColor = color;
            return true;
        }

        public virtual bool Set2DView(bool b)
        {
            is2DView = b;
            return true;
        }

        public virtual bool SetDrilldownEnabled(bool b)
        {
            drilldownEnabled = b;
            return true;
        }

        // Maps a case-insensitive mode name to its code. An unknown name or null returns false and
        // leaves drilldownMode unchanged.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetDrilldownMode(System.String str)
        {
            if (System.String.Equals(str, "ANY", StringComparison.OrdinalIgnoreCase))
            {
                drilldownMode = DRILLDOWN_MODE_ANY;
            }
            else if (System.String.Equals(str, "HTML", StringComparison.OrdinalIgnoreCase))
            {
                drilldownMode = DRILLDOWN_MODE_HTML;
            }
            else if (System.String.Equals(str, "SCRIPT", StringComparison.OrdinalIgnoreCase))
            {
                drilldownMode = DRILLDOWN_MODE_SCRIPT;
            }
            else if (System.String.Equals(str, "LOCAL", StringComparison.OrdinalIgnoreCase))
            {
                drilldownMode = DRILLDOWN_MODE_LOCAL;
            }
            else
            {
                return false;
            }
            return true;
        }

        // Null or empty clears the template, and GetSubstitutedPattern then yields an empty
        // string. Always returns true.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetDrilldownPattern(System.String str)
        {
            if (str == null || str.Length == 0)
            {
                urlTemplate = null;
            }
            else
            {
                urlTemplate = "" + str;
            }
            return true;
        }

        // Accepts the four reserved frame names in any case, stored lower-cased so _TOP becomes
        // _top, or any name whose first character is an ASCII letter, stored as given. Null,
        // empty, or names such as _foo or 1frame return false and keep the previous target.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetDrilldownTarget(System.String str)
        {
            if (str == null || str.Length == 0)
            {
                return false;
            }
            else if (System.String.Equals(str, "_blank", StringComparison.OrdinalIgnoreCase) || System.String.Equals(str, "_self", StringComparison.OrdinalIgnoreCase) || System.String.Equals(str, "_parent", StringComparison.OrdinalIgnoreCase) || System.String.Equals(str, "_top", StringComparison.OrdinalIgnoreCase) || (str[0] >= 'A' && str[0] <= 'Z') || (str[0] >= 'a' && str[0] <= 'z'))
            {
                drilldownTarget = "" + str;
                if (drilldownTarget[0] == '_')
                {
                    drilldownTarget = drilldownTarget.ToLowerInvariant();
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        // Empty hook that imageUpdate calls once the background image size is known; it receives
        // the image, draw mode, position and size.
        protected internal virtual void ImageReady(global::java.awt.Image i1, int i2, int i3, int i4, int i5, int i6)
        {
        }

        // Name getters for the roles G_COLOR, G_DEP, G_DEPTH, G_GROUP, G_INDEP and G_SUBGR, with
        // matching V getters that give current values, formatted when the flag is true. All return
        // null here, so drilldown words resolve to nothing unless a subclass overrides them.
        protected internal virtual System.String GetG_COLOR()
        {
            return null;
        }

        protected internal virtual System.Object GetG_COLORV(bool b)
        {
            return null;
        }

        protected internal virtual System.String GetG_DEP()
        {
            return null;
        }

        protected internal virtual System.Object GetG_DEPV(bool b)
        {
            return null;
        }

        protected internal virtual System.String GetG_DEPTH()
        {
            return null;
        }

        protected internal virtual System.Object GetG_DEPTHV(bool b)
        {
            return null;
        }

        protected internal virtual System.String GetG_GROUP()
        {
            return null;
        }

        protected internal virtual System.Object GetG_GROUPV(bool b)
        {
            return null;
        }

        protected internal virtual System.String GetG_INDEP()
        {
            return null;
        }

        protected internal virtual System.Object GetG_INDEPV(bool b)
        {
            return null;
        }

        protected internal virtual System.String GetG_SUBGR()
        {
            return null;
        }

        protected internal virtual System.Object GetG_SUBGRV(bool b)
        {
            return null;
        }

        // Compares str with each role's variable name in turn and returns that role's value. The
        // first match wins, so if two roles share a name, the earlier one in this order answers.
        // With this class's null names nothing matches, and null comes back.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual System.Object GetVariableValue(System.String str, bool b)
        {
            if (str.Equals(GetG_COLOR()))
            {
                return GetG_COLORV(b);
            }
            else if (str.Equals(GetG_DEP()))
            {
                return GetG_DEPV(b);
            }
            else if (str.Equals(GetG_DEPTH()))
            {
                return GetG_DEPTHV(b);
            }
            else if (str.Equals(GetG_GROUP()))
            {
                return GetG_GROUPV(b);
            }
            else if (str.Equals(GetG_INDEP()))
            {
                return GetG_INDEPV(b);
            }
            else if (str.Equals(GetG_SUBGR()))
            {
                return GetG_SUBGRV(b);
            }
            return null;
        }

        // Expands a drilldown template by asking GetWordLength for the next piece again and again.
        // A negative length is literal text, copied as is; a positive length is a {&...} word,
        // resolved by GetWordValue with string conversion on. Words whose value is null add
        // nothing. Null or empty input returns an empty string.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual System.String GetSubstitutedPattern(System.String str)
        {
            System.String result;
            result = "";
            System.String word;
            word = null;
            System.String remaining;
            if (str != null && str.Length != 0)
            {
                remaining = "" + str;
            }
            else
            {
                return "";
            }
            int i;
            while ((i = GetWordLength(remaining)) != 0)
            {
                System.String literal;
                if (i < 0)
                {
                    // Example: for "ab{&X}" GetWordLength returns -2, so literal becomes "ab"
                    // (indexes 0 to 1) and remaining starts at the brace.
                    i = -(i);
                    literal = com.garretra.graphics.util.ods.collections.MySubString.substring(remaining, 0, i - 1);
                }
                else
                {
                    // Example: "{&G_INDEPV,f}{..." gives 13, since the first } sits at index 12,
                    // so word is indexes 0 to 12, that is "{&G_INDEPV,f}".
                    word = com.garretra.graphics.util.ods.collections.MySubString.substring(remaining, 0, i - 1);
                    literal = null;
                }
                // Third argument -1 takes the rest of the string; the cut always starts right
                // after the piece just taken.
                remaining = com.garretra.graphics.util.ods.collections.MySubString.substring(remaining, i, -1);
                if (literal != null)
                {
                    result = new java.lang.StringBuffer().append(result).append(literal).toString();
                }
                else
                {
                    System.Object value;
                    value = GetWordValue(word, true);
                    if (value != null)
                    {
                        result = new java.lang.StringBuffer().append(result).append(value).toString();
                    }
                }
            }
            // With the default template and the null getters of this class, the result is just
            // ".html".
            return result;
        }

        // Resolves one {&NAME} word. A ,f flag after the first character asks for the formatted
        // value, and a ,n flag turns off URL encoding; each flag is cut out of the word before
        // matching. Name words such as {&G_DEP} return the variable name, value words such as
        // {&G_DEPV} return the value, and any other word is looked up by its inner text through
        // GetVariableValue.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual System.Object GetWordValue(System.String str, bool b)
        {
            if (str == null)
            {
                return null;
            }
            System.String word;
            word = "" + str;
            int index;
            System.String head;
            System.String tail;
            bool formatted;
            // Example: "{&G_DEPV,f}" has ,f at index 8, so head is "{&G_DEPV", tail is "}", and
            // the word becomes "{&G_DEPV}". The > 0 test means a flag at index 0 is not seen, and
            // the lower-case form is looked for first.
            if ((index = word.IndexOf(",f", StringComparison.Ordinal)) > 0 || (index = word.IndexOf(",F", StringComparison.Ordinal)) > 0)
            {
                formatted = true;
                head = com.garretra.graphics.util.ods.collections.MySubString.substring(word, 0, index - 1);
                if ((tail = com.garretra.graphics.util.ods.collections.MySubString.substring(word, index + 2, -1)) != null)
                {
                    word = new java.lang.StringBuffer().append(head).append(tail).toString();
                }
                else
                {
                    word = head;
                }
            }
            else
            {
                formatted = false;
            }
            bool encode;
            // Runs after the ,f step, so both flags can be combined: "{&G_DEPV,f,n}" becomes
            // "{&G_DEPV,n}" and then "{&G_DEPV}", formatted and not encoded.
            if ((index = word.IndexOf(",n", StringComparison.Ordinal)) > 0 || (index = word.IndexOf(",N", StringComparison.Ordinal)) > 0)
            {
                encode = false;
                head = com.garretra.graphics.util.ods.collections.MySubString.substring(word, 0, index - 1);
                if ((tail = com.garretra.graphics.util.ods.collections.MySubString.substring(word, index + 2, -1)) != null)
                {
                    word = new java.lang.StringBuffer().append(head).append(tail).toString();
                }
                else
                {
                    word = head;
                }
            }
            else
            {
                encode = true;
            }
            System.Object value;
            // Comparisons ignore case, so {&g_dep} matches as well. Name words ignore the ,f flag,
            // while value words pass it on.
            if (System.String.Equals(word, "{&G_COLOR}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_COLOR();
            }
            else if (System.String.Equals(word, "{&G_DEP}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_DEP();
            }
            else if (System.String.Equals(word, "{&G_DEPTH}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_DEPTH();
            }
            else if (System.String.Equals(word, "{&G_GROUP}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_GROUP();
            }
            else if (System.String.Equals(word, "{&G_INDEP}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_INDEP();
            }
            else if (System.String.Equals(word, "{&G_SUBGR}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_SUBGR();
            }
            else if (System.String.Equals(word, "{&G_COLORV}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_COLORV(formatted);
            }
            else if (System.String.Equals(word, "{&G_DEPV}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_DEPV(formatted);
            }
            else if (System.String.Equals(word, "{&G_DEPTHV}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_DEPTHV(formatted);
            }
            else if (System.String.Equals(word, "{&G_GROUPV}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_GROUPV(formatted);
            }
            else if (System.String.Equals(word, "{&G_INDEPV}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_INDEPV(formatted);
            }
            else if (System.String.Equals(word, "{&G_SUBGRV}", StringComparison.OrdinalIgnoreCase))
            {
                value = GetG_SUBGRV(formatted);
            }
            else
            {
                // Strips the leading {& and the trailing }: "{&Sales}" has length 8, so indexes 2
                // to 6 give "Sales".
                value = GetVariableValue(com.garretra.graphics.util.ods.collections.MySubString.substring(word, 2, word.Length - 2), formatted);
            }
            // With b true, non-string values such as numbers become text, so they are URL-encoded
            // below as well; with b false they pass through unencoded.
            if (b && value != null && !(value is System.String))
            {
                value = value.ToString();
            }
            if (encode && value is System.String)
            {
                // URLEncoder.encode turns spaces into + and percent-escapes reserved characters,
                // so the value can be placed inside a URL.
                value = global::java.net.URLEncoder.encode((System.String)value);
            }
            return value;
        }

        // Measures the next piece of a template. For a piece starting with {& it returns the
        // length up to and including the first }, as a positive number. For literal text it
        // returns minus the count of characters before the next {, or minus the whole length if
        // there is none. 0 means nothing is left, which also covers null or empty input.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual int GetWordLength(System.String str)
        {
            bool isVariable;
            isVariable = false;
            if (str == null || str.Length == 0)
            {
                return 0;
            }
            if (str[0] == '{' && str[1] == '&')
            {
                isVariable = true;
            }
            int index;
            if (!isVariable)
            {
                if ((index = str.IndexOf('{')) < 0)
                {
                    return -(str.Length);
                }
                // A { at index 0 that is not followed by & gives -0, which is 0, so
                // GetSubstitutedPattern stops there and drops the rest of the template.
                return -(index);
            }
            index = str.IndexOf('}');
            if (index < 0)
            {
                // A {& word with no closing } is returned as literal text covering the whole
                // remainder.
                return -(str.Length);
            }
            return index + 1;
        }

        public virtual bool SetRotationY(double d)
        {
            rotationY = d;
            return true;
        }

        // Creates the shared Font on first use and returns the same object afterwards.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::com.garretra.graphics.util.ods.ISASFont GetFont()
        {
            if (this.font == null)
            {
                this.font = new global::com.garretra.graphics.util.ods.Font();
            }
            return this.font;
        }

        public virtual bool RemoveChart(global::com.garretra.graphics.util.ods.ISASChart isasc)
        {
            return false;
        }

        public virtual bool SetChartBorder(bool b)
        {
            return false;
        }

        // Milliseconds since the last mark, or 0 when the timer is off or has no mark. It does not
        // move the mark.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long GetTimeSinceLastMark()
        {
            global::java.util.Date date;
            date = new global::java.util.Date();
            if (!timerOn || lastMarkDate == null)
            {
                return 0L;
            }
            return date.getTime() - lastMarkDate.getTime();
        }

        public virtual global::com.garretra.graphics.util.ods.ISASChart GetChartByID(int i)
        {
            return null;
        }

        public virtual bool SetRotationX(double d)
        {
            rotationX = d;
            return true;
        }

        // Creates the wall Fill on first use and returns the same object afterwards.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::com.garretra.graphics.util.ods.ISASFill GetWallBackground()
        {
            if (this.wallBackground == null)
            {
                this.wallBackground = new global::com.garretra.graphics.util.ods.Fill();
            }
            return this.wallBackground;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.String GetLastError()
        {
            return "GetLastError not implemented";
        }

        // Only a Text instance has a Java color to return; a different ISASText put in place
        // through SetText gives null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::java.awt.Color GetJavaTextColor()
        {
            global::com.garretra.graphics.util.ods.ISASText isasText;
            isasText = GetText();
            if (isasText == null || !(isasText is global::com.garretra.graphics.util.ods.Text))
            {
                return null;
            }
            return ((global::com.garretra.graphics.util.ods.Text)isasText).GetJavaForeColor();
        }

        // Rejects text that ColorSpec cannot turn into a color and keeps the previous backColor.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetBackColor(System.String str)
        {
            global::java.awt.Color javaColorValue;
            javaColorValue = global::com.garretra.graphics.util.ods.ColorSpec.GetColorFromStrg(str);
            if (javaColorValue == null)
            {
                return false;
            }
            backColor = javaColorValue;
            return true;
        }

        // Forwards to the shared text object, which GetText creates if needed, and returns that
        // object's SetForeColor answer.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetTextColor(System.String str)
        {
            global::com.garretra.graphics.util.ods.ISASText isasText;
            isasText = GetText();
            if (isasText == null)
            {
                return false;
            }
            return isasText.SetForeColor(str);
        }

        // Same rule as SetBackColor: unparseable text returns false and keeps the previous
        // backdropColor.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetBackdropColor(System.String str)
        {
            global::java.awt.Color javaColorValue;
            javaColorValue = global::com.garretra.graphics.util.ods.ColorSpec.GetColorFromStrg(str);
            if (javaColorValue == null)
            {
                return false;
            }
            backdropColor = javaColorValue;
            return true;
        }

        // Moves the mark to now and returns the previous mark as milliseconds since the epoch
        // (Date.getTime), not as an elapsed time. Returns 0 without moving anything when the timer
        // is off. The mark it replaces was set by Enable or by the previous call.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long MarkTimer()
        {
            global::java.util.Date date;
            date = new global::java.util.Date();
            global::java.util.Date previousDate;
            previousDate = this.lastMarkDate;
            if (!timerOn)
            {
                return 0L;
            }
            lastMarkDate = date;
            return previousDate.getTime();
        }

        public virtual bool GetExploratory()
        {
            return isExploratory;
        }

        public virtual bool SetText(global::com.garretra.graphics.util.ods.ISASText isast)
        {
            this.text = isast;
            return true;
        }

        // Returns ourData only when i equals its id; any other id, or no data yet, gives null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::com.garretra.graphics.util.ods.ISASData GetData(int i)
        {
            if (this.ourData == null || i != this.ourData.GetId())
            {
                return null;
            }
            return (global::com.garretra.graphics.util.ods.ISASData)this.ourData;
        }

        public virtual bool SetHoldDisplay(bool b)
        {
            holdDisplay = b;
            return true;
        }

        // Creates the appearance pool on first use and returns the same object afterwards.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::com.garretra.graphics.util.ods.ISASDataAppearancePool GetDataAppearancePool()
        {
            if (this.appearancePool == null)
            {
                this.appearancePool = new global::com.garretra.graphics.util.ods.DataAppearancePool();
            }
            return this.appearancePool;
        }

        public virtual bool SetState(System.String str)
        {
            return false;
        }

        public virtual global::com.garretra.graphics.util.ods.ISASChart NewChart(System.String str)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.String GetDrilldownPattern()
        {
            // A cleared template is reported as null rather than as an empty string.
            if (urlTemplate == null)
            {
                return null;
            }
            return "" + urlTemplate;
        }

        // Prints the applet through an AWT print job opened on a new Frame. The applet is hidden,
        // resized to the page size less 40 pixels in each dimension, printed, and then restored to
        // its old size and shown again. Returns false without changing anything when there is no
        // toolkit or no print job, for example when the print dialog is cancelled.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool ToPrinter()
        {
            global::java.awt.Dimension dimension;
            dimension = null;
            global::java.awt.Dimension size;
            size = this.getSize();
            global::java.awt.Toolkit toolkit;
            if ((toolkit = this.getToolkit()) == null)
            {
                return false;
            }
            global::java.awt.Frame frame;
            frame = new global::java.awt.Frame();
            global::java.awt.PrintJob printJob;
            if ((printJob = toolkit.getPrintJob(frame, "Java Print", (global::java.util.Properties)null)) == null)
            {
                return false;
            }
            this.setVisible(false);
            if (size != null)
            {
                if ((dimension = printJob.getPageDimension()) != null)
                {
                    // Example: a 612 by 792 page gives a 572 by 752 layout for printing.
                    dimension.width -= 40;
                    dimension.height -= 40;
                    this.setSize(dimension);
                }
            }
            global::java.awt.Graphics graphics;
            graphics = printJob.getGraphics();
            this.print(graphics);
            graphics.dispose();
            printJob.end();
            // The old size is put back only if the size was changed above.
            if (size != null && dimension != null)
            {
                this.setSize(size);
            }
            this.setVisible(true);
            return true;
        }

        public virtual bool SetRotationZ(double d)
        {
            rotationZ = d;
            return true;
        }

        public virtual bool SaveAsImage(System.String str, int i1, int i2, int i3, int i4)
        {
            return false;
        }

        // Any code other than 2 or 3, including the default 1, is reported as Scale.
        public virtual System.String GetDrawImage()
        {
            System.String str;
            switch (imageDraw)
            {
                case 2:
                    str = "Center";
                    break;
                case 3:
                    str = "Position";
                    break;
                default:
                    str = "Scale";
                    break;
            }
            return str;
        }

        // Builds chart data from applet parameters. G_INDEP (Category) and G_DEP (Response) are
        // required. G_DEPTH, G_GROUP, G_SUBGR and G_COLOR are optional roles that take part only
        // when their name parameter exists. Rows are then read as G_INDEPV1, G_DEPV1 and so on for
        // each present role, stopping at the first index where any of them lacks a value.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool LoadDataFromParams()
        {
            com.garretra.graphics.util.ods.ISASData isasData;
            if ((isasData = NewData()) == null)
            {
                return false;
            }
            com.garretra.graphics.util.ods.ISASChartData isasChartData;
            if ((isasChartData = NewChartData()) == null)
            {
                return false;
            }
            // Links the chart data to the new Data before any roles are bound to variables in it.
            isasChartData.SetDataObject(isasData);
            com.garretra.graphics.util.ods.ISASDataVariable categoryVariable;
            if ((categoryVariable = ProcessVariableParam(isasData, isasChartData, "G_INDEP", "Category")) == null)
            {
                return false;
            }
            com.garretra.graphics.util.ods.ISASDataVariable responseVariable;
            if ((responseVariable = ProcessVariableParam(isasData, isasChartData, "G_DEP", "Response")) == null)
            {
                return false;
            }
            com.garretra.graphics.util.ods.ISASDataVariable seriesVariable;
            seriesVariable = ProcessVariableParam(isasData, isasChartData, "G_DEPTH", "Series");
            com.garretra.graphics.util.ods.ISASDataVariable groupVariable;
            groupVariable = ProcessVariableParam(isasData, isasChartData, "G_GROUP", "Group");
            com.garretra.graphics.util.ods.ISASDataVariable subgroupVariable;
            subgroupVariable = ProcessVariableParam(isasData, isasChartData, "G_SUBGR", "Subgroup");
            com.garretra.graphics.util.ods.ISASDataVariable colorVariable;
            colorVariable = ProcessVariableParam(isasData, isasChartData, "G_COLOR", "Color");
            int j = 1;
            // && evaluates left to right and stops early, so on the stopping row the roles checked
            // before the missing one have already appended that row's value. Example: with
            // G_INDEPV1 to 3 and G_DEPV1 to 2, rows 1 and 2 load fully, row 3 appends to Category,
            // and the loop ends at G_DEPV3.
            while (ProcessVariableValue(categoryVariable, "G_INDEPV", j) && ProcessVariableValue(responseVariable, "G_DEPV", j) && (seriesVariable == null || ProcessVariableValue(seriesVariable, "G_DEPTHV", j)) && (groupVariable == null || ProcessVariableValue(groupVariable, "G_GROUPV", j)) && (subgroupVariable == null || ProcessVariableValue(subgroupVariable, "G_SUBGRV", j)) && (colorVariable == null || ProcessVariableValue(colorVariable, "G_COLORV", j)))
            {
                j++;
            }
            // Stores the new objects even if NewData had already kept an earlier Data as ourData,
            // so from now on GetData answers with this set.
            this.ourData = (global::com.garretra.graphics.util.ods.Data)isasData;
            this.ourChartData = (global::com.garretra.graphics.util.ods.ChartData)isasChartData;
            return true;
        }

        // Reads the applet parameters once at start-up. Absent parameters leave the constructor
        // defaults in place. The return values of the setters are ignored, so an invalid
        // DRILLDOWNMODE or DRILLTARGET keeps its default without any error.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init()
        {
            System.String str;
            if ((str = getParameter("BACKIMAGE")) != null)
            {
                // Only these four exact prefixes are treated as absolute; for any other text,
                // getCodeBase() is passed as the context URL.
                if (str.StartsWith("http:", StringComparison.Ordinal) || str.StartsWith("HTTP:", StringComparison.Ordinal) || str.StartsWith("file:", StringComparison.Ordinal) || str.StartsWith("FILE:", StringComparison.Ordinal))
                {
                    backImage = GetImageFromURL(str, null);
                }
                else
                {
                    backImage = GetImageFromURL(str, getCodeBase());
                }
            }
            if ((str = getParameter("DRAWIMAGE")) != null)
            {
                if (System.String.Equals(str, "CENTER", StringComparison.OrdinalIgnoreCase) || System.String.Equals(str, "C", StringComparison.OrdinalIgnoreCase))
                {
                    imageDraw = CENTER_IMAGE;
                }
                else if (System.String.Equals(str, "POSITION", StringComparison.OrdinalIgnoreCase) || System.String.Equals(str, "P", StringComparison.OrdinalIgnoreCase))
                {
                    imageDraw = POSITION_IMAGE;
                }
                else
                {
                    // Any value other than CENTER, C, POSITION or P selects scaling.
                    imageDraw = SCALE_IMAGE;
                }
            }
            if ((str = getParameter("IMAGEPOSX")) != null)
            {
                try
                {
                    // A value that is not a number sets the position to 0 rather than keeping the
                    // earlier value.
                    imagePositionX = java.lang.Integer.parseInt(str);
                }
                catch (global::java.lang.NumberFormatException)
                {
                    imagePositionX = 0;
                }
            }
            if ((str = getParameter("IMAGEPOSY")) != null)
            {
                try
                {
                    imagePositionY = java.lang.Integer.parseInt(str);
                }
                catch (global::java.lang.NumberFormatException)
                {
                    imagePositionY = 0;
                }
            }
            global::java.awt.Color color;
            color = getColorParameter("BackColor");
            if (color != null)
            {
                backColor = color;
            }
            color = getColorParameter("BackdropColor");
            if (color != null)
            {
                backdropColor = color;
            }
            if ((str = getParameter("OUTLINECOLOR")) != null)
            {
                SetOutlineColor(str);
            }
            if ((str = getParameter("VIEW2D")) != null)
            {
                // Only Y, YES, T or TRUE in any case turn the 2D view on; other values leave it
                // unchanged.
                if (System.String.Equals(str, "Y", StringComparison.OrdinalIgnoreCase) || System.String.Equals(str, "YES", StringComparison.OrdinalIgnoreCase) || System.String.Equals(str, "T", StringComparison.OrdinalIgnoreCase) || System.String.Equals(str, "TRUE", StringComparison.OrdinalIgnoreCase))
                {
                    Set2DView(true);
                }
            }
            // Only the presence of the parameter counts, so any value, even NO, disables
            // drilldown.
            if (getParameter("DISABLEDRILLDOWN") != null)
            {
                SetDrilldownEnabled(false);
            }
            if ((str = getParameter("DRILLDOWNMODE")) != null)
            {
                SetDrilldownMode(str);
            }
            if ((str = getParameter("DRILLPATTERN")) != null)
            {
                SetDrilldownPattern(str);
            }
            if ((str = getParameter("DRILLTARGET")) != null)
            {
                SetDrilldownTarget(str);
            }
        }

        public virtual bool Get2DView()
        {
            return is2DView;
        }

        // Turns the stored mode code back into its name; a code outside 0 to 3 gives null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.String GetDrilldownMode()
        {
            System.String str;
            switch (drilldownMode)
            {
                case 1:
                    str = "" + "HTML";
                    break;
                case 2:
                    str = "" + "SCRIPT";
                    break;
                case 3:
                    str = "" + "LOCAL";
                    break;
                case 0:
                    str = "" + "ANY";
                    break;
                default:
                    return null;
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::com.garretra.graphics.util.ods.ISASText GetDefaultText()
        {
            return GetText();
        }

        // Observer callback for image loading. Flag bit 1 (ImageObserver.WIDTH) carries the width
        // in i5, and bit 2 (HEIGHT) carries the height in i6. Once both sizes are non-negative,
        // ImageReady is called a single time with the current draw settings. The base result,
        // which tells AWT whether it should keep sending updates, is returned unchanged.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool imageUpdate(global::java.awt.Image i1, int i2, int i3, int i4, int i5, int i6)
        {
            bool result;
            result = base.imageUpdate(i1, i2, i3, i4, i5, i6);
            if ((i2 & 2) != 0)
            {
                imageHeight = i6;
            }
            if ((i2 & 1) != 0)
            {
                imageWidth = i5;
            }
            if (!readyCalled && imageHeight >= 0 && imageWidth >= 0)
            {
                this.ImageReady(i1, imageDraw, imagePositionX, imagePositionY, imageWidth, imageHeight);
                this.readyCalled = true;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.String GetState()
        {
            return "";
        }

        public virtual bool GetDrilldownEnabled()
        {
            return drilldownEnabled;
        }

        internal virtual bool ShowBaseline(bool a)
        {
            return false;
        }

        internal virtual bool SetMatchOutline(bool a)
        {
            return false;
        }

        // The name becomes part of the cookie prefix used by ExtractCookie; null or empty removes
        // it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetExternalName(System.String str)
        {
            if (str == null || str.Length <= 0)
            {
                appletName = null;
                return;
            }
            appletName = "" + str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.String GetDrilldownTarget()
        {
            if (drilldownTarget == null)
            {
                return null;
            }
            return "" + drilldownTarget;
        }

        public virtual bool SetChartTips(bool b)
        {
            chartTips = b;
            return true;
        }

        public virtual bool SetBorderStyle(bool b)
        {
            borderStyle = b;
            return true;
        }

        // Looks str up in ISASGraph's orientation table. A negative result means no match, so the
        // method returns false and keeps the current orientation.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetOrientation(System.String str)
        {
            int i;
            i = com.garretra.graphics.util.ods.collections.Lookup.binarylookup(str, ISASGraph.__Fields.OrientationTable, -1, true);
            if (i < 0)
            {
                return false;
            }
            orientation = i;
            return true;
        }

        // Category or X, and Response or Y, in any case, return one cached axis each, created on
        // first request. Null returns null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::com.garretra.graphics.util.ods.ISASAxis GetAxis(System.String str)
        {
            if (str == null)
            {
                return null;
            }
            if (System.String.Equals(str, "Category", StringComparison.OrdinalIgnoreCase) || System.String.Equals(str, "X", StringComparison.OrdinalIgnoreCase))
            {
                if (this.categoryAxis == null)
                {
                    this.categoryAxis = new global::com.garretra.graphics.util.ods.Axis("Category");
                }
                return this.categoryAxis;
            }
            if (System.String.Equals(str, "Response", StringComparison.OrdinalIgnoreCase) || System.String.Equals(str, "Y", StringComparison.OrdinalIgnoreCase))
            {
                if (this.responseAxis == null)
                {
                    this.responseAxis = new global::com.garretra.graphics.util.ods.Axis("Response");
                }
                return this.responseAxis;
            }
            // Other names get a new Axis on every call, which is not stored, so changes made to it
            // are not kept by this object.
            return new global::com.garretra.graphics.util.ods.Axis(str);
        }

        // Null or empty clears the callback, and GetDrilldownCallback then returns null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetDrilldownCallback(System.String str)
        {
            if (str == null || str.Length == 0)
            {
                drilldownCallback = null;
            }
            else
            {
                drilldownCallback = "" + str;
            }
            return true;
        }

        // Finds this applet's entry in a cookie string and returns it from the start of its prefix
        // up to, but not including, the next semicolon; the prefix is part of the result. Example:
        // "a=1; GARRETRAJavaApplet=xyz; b=2" finds the prefix at 5 and ; at 27, so it returns
        // indexes 5 to 26, "GARRETRAJavaApplet=xyz". No match, or null input, returns an empty
        // string.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.String ExtractCookie(System.String str)
        {
            if (str == null)
            {
                return "";
            }
            System.String prefix;
            if (appletName != null)
            {
                // Named applets use the prefix "<name>GARRETRAJavaApplet=", so several applets on
                // one page keep separate cookies.
                prefix = "" + appletName + "GARRETRAJavaApplet=";
            }
            else
            {
                prefix = "GARRETRAJavaApplet=";
            }
            int start;
            if ((start = str.IndexOf(prefix, StringComparison.Ordinal)) < 0)
            {
                return "";
            }
            int end;
            if ((end = str.IndexOf(';', start)) > 0)
            {
                end--;
            }
            else
            {
                // -1 takes the rest of the string when the entry is the last one.
                end = -1;
            }
            return com.garretra.graphics.util.ods.collections.MySubString.substring(str, start, end);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.String GetDrilldownCallback()
        {
            if (drilldownCallback == null)
            {
                return null;
            }
            return "" + drilldownCallback;
        }

        // Collects, for each role whose unformatted value is non-null, six entries: the role key,
        // its variable name, the value key and raw value, and the ,f key and formatted value.
        // Roles are taken in the order INDEP, DEPTH, GROUP, SUBGR, COLOR, DEP. Example: only INDEP
        // and DEP values present gives 12 entries and an array of 14.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual System.Object[] GetDrilldownSelectArray()
        {
            global::java.util.Vector vector;
            vector = new global::java.util.Vector();
            System.Object value;
            value = GetG_INDEPV(false);
            if (value != null)
            {
                vector.addElement((System.Object)("" + "G_INDEP"));
                vector.addElement(GetG_INDEP());
                vector.addElement((System.Object)("" + "G_INDEPV"));
                vector.addElement(value);
                vector.addElement((System.Object)("" + "G_INDEPV,f"));
                vector.addElement(GetG_INDEPV(true));
            }
            value = GetG_DEPTHV(false);
            if (value != null)
            {
                vector.addElement((System.Object)("" + "G_DEPTH"));
                vector.addElement(GetG_DEPTH());
                vector.addElement((System.Object)("" + "G_DEPTHV"));
                vector.addElement(value);
                vector.addElement((System.Object)("" + "G_DEPTHV,f"));
                vector.addElement(GetG_DEPTHV(true));
            }
            value = GetG_GROUPV(false);
            if (value != null)
            {
                vector.addElement((System.Object)("" + "G_GROUP"));
                vector.addElement(GetG_GROUP());
                vector.addElement((System.Object)("" + "G_GROUPV"));
                vector.addElement(value);
                vector.addElement((System.Object)("" + "G_GROUPV,f"));
                vector.addElement(GetG_GROUPV(true));
            }
            value = GetG_SUBGRV(false);
            if (value != null)
            {
                vector.addElement((System.Object)("" + "G_SUBGR"));
                vector.addElement(GetG_SUBGR());
                vector.addElement((System.Object)("" + "G_SUBGRV"));
                vector.addElement(value);
                vector.addElement((System.Object)("" + "G_SUBGRV,f"));
                vector.addElement(GetG_SUBGRV(true));
            }
            value = GetG_COLORV(false);
            if (value != null)
            {
                vector.addElement((System.Object)("" + "G_COLOR"));
                vector.addElement(GetG_COLOR());
                vector.addElement((System.Object)("" + "G_COLORV"));
                vector.addElement(value);
                vector.addElement((System.Object)("" + "G_COLORV,f"));
                vector.addElement(GetG_COLORV(true));
            }
            value = GetG_DEPV(false);
            if (value != null)
            {
                vector.addElement((System.Object)("" + "G_DEP"));
                vector.addElement(GetG_DEP());
                vector.addElement((System.Object)("" + "G_DEPV"));
                vector.addElement(value);
                vector.addElement((System.Object)("" + "G_DEPV,f"));
                vector.addElement(GetG_DEPV(true));
            }
            // With no role values at all the result is null, and the URL is not expanded.
            if (vector.size() <= 0)
            {
                return null;
            }
            System.Object[] objectArray;
            objectArray = new System.Object[vector.size() + 2];
            objectArray[0] = this;
            // Slot 0 is this applet and slot 1 the expanded drilldown URL; the role entries follow
            // from slot 2 in the same order as in the vector.
            objectArray[1] = GetSubstitutedPattern(urlTemplate);
            for (int j = 0; j < vector.size(); j++)
            {
                objectArray[j + 2] = vector.elementAt(j);
            }
            return objectArray;
        }

        public virtual bool SetExploratory(bool b)
        {
            isExploratory = b;
            return true;
        }

        // Only the TIMER feature, in any case, is known. Enabling it starts a new mark at the
        // current time, and disabling it clears the mark. Any other name returns false and changes
        // nothing.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Enable(System.String str, bool b)
        {
            if (System.String.Equals(str, "TIMER", StringComparison.OrdinalIgnoreCase))
            {
                timerOn = b;
                if (b)
                {
                    lastMarkDate = new global::java.util.Date();
                }
                else
                {
                    lastMarkDate = null;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        // Returns null when no name is set, so callers can tell an unnamed applet from a named
        // one.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.String GetExternalName()
        {
            if (appletName == null || appletName.Length <= 0)
            {
                return null;
            }
            return "" + appletName;
        }
    }
}
