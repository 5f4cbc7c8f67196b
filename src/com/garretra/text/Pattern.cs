using System;
using java;
using java.lang;
using java.util;
using java.text;
using com.garretra.text;

namespace com.garretra.text
{
    /// <summary>
    /// This class extends NumericFormat and enhances functionality
    /// provided by java.text.DecimalFormat to produce all GARRETRA NumericFormats.  
    /// <p>The enhancement of this class is provided in the method format().
    /// All other methods are inherited. The
    /// inherited methods are sufficient. 
    /// @version 1.2
    /// </summary>
    [Serializable]
	public class Pattern : GARRETRANumericFormat
	{
        protected internal char decimalSeparator = '.';
        protected internal char groupingSeparator = ',';
        protected internal char percent = '%';
        protected internal string positivePrefix = string.Empty;
        protected internal string positiveSuffix = string.Empty;
        protected internal string negativePrefix = '-'.ToString();
        protected internal string negativeSuffix = string.Empty;
        protected internal DecimalFormat formatter = new DecimalFormat();
        protected internal bool isPercent = false;
        private StringBuffer result = new StringBuffer(30);
        private DecimalFormat decimalFormat = new DecimalFormat("0;-0");
        internal FieldPosition position = new FieldPosition(0);
        private StringBuffer nfactionalPart = new StringBuffer(32);
        private StringBuffer newValue = new StringBuffer(30), wholePart = new StringBuffer(30);
        internal StringBuffer pattern = new StringBuffer(32);
        /// <summary>
        /// Built once by getDefinedFormats and then shared by every instance.
        /// </summary>
        private static object[] patternFormats = null;

        public Pattern()
        {
        }

        [IKVM.Attributes.HideFromJava]
        protected Pattern(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// The list holds this class's entries first, followed by those from SwapSeparators. Later
        /// calls return the same array, so changes to it are seen by every caller.
        /// </summary>
        internal static object[] getDefinedFormats()
        {
            if (patternFormats == null)
            {
                Vector tempFormats = new Vector(20, 5);
                string className = typeof(Pattern).FullName;

                SingleEntry se = new SingleEntry("BESTw.d", className);
                se.addPattern(12, 32, "#0.##;-#0.##", true);
                se.addPattern(4, 11, "#0.##;-#0.##");
                se.addPattern(1, 3, "#.##;-#.##");
                tempFormats.addElement(se);

                se = new SingleEntry("COMMAw.d", className);
                se.addPattern(6, 32, "#,##0.##;-#,##0.##", true);
                se.addPattern(2, 5, "#,##0.##;-#,##0.##");
                tempFormats.addElement(se);

                se = new SingleEntry("DOLLARw.d", className);
                se.addPattern(6, 32, "$#,##0.##;$-#,##0.##", true);
                se.addPattern(2, 5, "$#,##0.##;$-#,##0.##");
                tempFormats.addElement(se);

                se = new SingleEntry("NEGPARENw.d", className);
                se.addPattern(6, 32, "#,##0.##;(#,##0.##)", true);
                se.addPattern(1, 5, "#,##0.##;(#,##0.##)");
                tempFormats.addElement(se);

                se = new SingleEntry("PERCENTw.d", className);
                se.addPattern(6, 32, "#0.##%;(#0.##%)", true);
                se.addPattern(3, 5, "#0.##%;(#0.##%)");
                tempFormats.addElement(se);

                object[] moreFormats = SwapSeparators.getDefinedFormats();

                patternFormats = new object[tempFormats.size() + moreFormats.Length];
                tempFormats.copyInto(patternFormats);
                Array.Copy(moreFormats, 0, patternFormats, tempFormats.size(), moreFormats.Length);

            }
            return patternFormats;
        }
        /// <summary>
        /// Drops the '#' fraction places outside quoted text from each ';'-separated subpattern
        /// that has a '.' after its first character. It then pads the fraction to w places with '0'
        /// when numericInfo.isdValue() is true, or '#' otherwise. Explicit zeros count toward w, and none
        /// are added when there are already w or more. With w of 2, "#0.##;-#0.##" gives
        /// "#0.00;-#0.00" or stays "#0.##;-#0.##". Subpatterns without such a '.' pass through
        /// unchanged.
        /// </summary>
        private string modifyPattern(string pattern, int w)
        {
            StringTokenizer stPattern = new StringTokenizer(pattern, ";");
            // result is also the buffer best_exp returns, so calling this clears any text that
            // call handed out.
            result.setLength(0);
            while (stPattern.hasMoreTokens())
            {
                // part = positive format or negative format
                string part = stPattern.nextToken();
                int i = part.IndexOf('.');
                if (i > 0)
                {
                    // numeric part of part
                    string num = part.Substring(0, i);
                    // decimal part of part along with any pattern characters
                    // following it.
                    nfactionalPart.setLength(0);
                    // zeroTops holds the position, in the fractional part, where zeroflags stop.
                    int zeroTops = 0;
                    // toAdd holds the position in the fractional part where new zero flags will
                    // be placed to replace any # flags supplied in the pattern to make w - width
                    // be the default width for BEST, and the variations of pattern.
                    int toAdd = 1;
                    // Quoted text is copied as is, including the quote marks. Its '#' and '0' are
                    // neither dropped nor counted.
                    bool bTextContext = false;
                    for (int k = i; k < part.Length; k++)
                    {
                        int c = part[k];
                        // Set a flag to indicate that we're in text context and should copy
                        // the rest of the pattern
                        if (c == '\'') bTextContext = (!bTextContext) ? true : false;
                        if (!bTextContext)
                        {
                            if (c != '#')
                            {
                                if (c == '0')
                                {
                                    zeroTops++;
                                    // New places go right after the last explicit zero, or right
                                    // after the '.' when there is none.
                                    toAdd = nfactionalPart.length() + 1;
                                }
                                nfactionalPart.append((char)c);
                            }
                        }
                        else
                            nfactionalPart.append((char)c);
                    }
                    char c1 = '#';
                    if (numericInfo.isdValue())
                        c1 = '0';
                    for (int j = 0; j < w - zeroTops; j++)
                    {
                        nfactionalPart.insert(toAdd, (char)c1);
                    }
                    result.append(num + nfactionalPart);
                }
                else
                    result.append(part);
                if (stPattern.hasMoreTokens()) result.append(';');
            }
            return result.ToString();
        }
        /// <summary>
        /// Keeps the cached separators, prefixes and suffixes in step with the pattern, since best
        /// and best_exp read these fields rather than the formatter.
        /// </summary>
        private void applyPattern(string s)
        {
            formatter.applyPattern(s);
            DecimalFormatSymbols symbols = formatter.getDecimalFormatSymbols();
            decimalSeparator = symbols.getDecimalSeparator();
            groupingSeparator = symbols.getGroupingSeparator();
            positivePrefix = formatter.getPositivePrefix();
            positiveSuffix = formatter.getPositiveSuffix();
            negativePrefix = formatter.getNegativePrefix();
            negativeSuffix = formatter.getNegativeSuffix();
            // Percent handling is keyed on a '%' in the positive suffix only.
            if (positiveSuffix.IndexOf(percent) != -1) isPercent = true;
            else isPercent = false;
        }
        /// Overidden to apply GARRETRA rounding technique.
        protected internal override double round(double d, int i)
        {
            double value;
            // For percents, i counts decimals of the displayed value: 0.12345 with i of 1 rounds
            // 12.345 to one place and then divides by 100 again.
            if (isPercent)
            {
                value = base.round(d * 100, i);
                value /= 100;
            }
            else
                value = base.round(d, i);
            return value;
        }

        /// <summary>
        /// Shrinks a formatted value that is wider than numericInfo's width. It tries, in turn, dropping
        /// grouping separators, a whole number, and exponent notation through best_exp, and each
        /// retry is checked again by a recursive call. Values that already fit come back untouched.
        /// The buffer returned may be the shared newValue or result field, so it must be used
        /// before the next format call.
        /// </summary>
        protected internal virtual StringBuffer best(StringBuffer sb, double d)
        {
            int n = sb.length(), addToWhole = 1, needExtra = 0, numDigits = 0;
            newValue.setLength(0);
            wholePart.setLength(0);
            if (sb.length() > this.numericInfo.getWidth())
            {
                char[] chars;
                // Turns a parenthesized negative into a leading '-'. This relies on ')' being the
                // last character, since the array is one shorter than the buffer.
                if (!isPercent && d < 0 && sb.charAt(0) == '(')
                {
                    chars = new char[n - 1];
                    for (int i = 0; i < n; i++)
                    {
                        int c = sb.charAt(i);
                        if (c == '(')
                            chars[i] = '-';
                        else if (c == ')') { }
                        else
                            chars[i] = (char)c;
                    }
                    sb.setLength(0);
                    sb.append(chars);
                }
                else
                {
                    chars = new char[n];
                    sb.getChars(0, n, chars, 0);
                }

                if (chars.Length > this.numericInfo.getWidth())
                {
                    for (int i = 0; i < chars.Length; i++)
                    {
                        if (chars[i] != this.groupingSeparator)
                        {
                            if (chars[i] == this.decimalSeparator)
                                addToWhole = 0;
                            if (addToWhole != 0)
                            {
                                this.wholePart.append(chars[i]);
                                if (Character.isDigit(chars[i]))
                                    numDigits++;
                            }
                            if (chars[i] == '$')
                                needExtra = 1;
                            newValue.append(chars[i]);
                        }
                    }

                    // Positive percents must fit with a blank on each side.
                    if (isPercent && d > 0)
                    {
                        newValue.insert(0, ' ');
                        newValue.append(' ');
                    }

                    if (newValue.length() <= this.numericInfo.getWidth())
                        sb = newValue;
                    else
                    {
                        // numDigits now holds the columns the whole number needs, including its
                        // sign prefix and suffix.
                        if (d > 0)
                            numDigits += positivePrefix.Length + positiveSuffix.Length;
                        else
                            numDigits += negativePrefix.Length + negativeSuffix.Length;
                        string format = "" + positivePrefix + "0." + positiveSuffix + ";" + negativePrefix + "0." + negativeSuffix + "";
                        // The '$' is left out of the fallback pattern, which frees one column.
                        if (needExtra != 0)
                        {
                            StringBuffer temp = new StringBuffer();
                            for (int i = 0; i < format.Length; i++)
                            {
                                int c = format[i];
                                if (c != '$')
                                    temp.append((char)c);
                            }
                            format = temp.ToString();
                            numDigits--;
                        }

                        sb.setLength(0);

                        // Rounded to a whole number for the branches below that drop the fraction.
                        double temp_d = round(d, 0);

                        if (numDigits > this.numericInfo.getWidth())
                            sb = best_exp(d);
                        else if (numDigits == this.numericInfo.getWidth())
                        {
                            this.decimalFormat.applyPattern(format);
                            this.decimalFormat.setDecimalFormatSymbols(formatter.getDecimalFormatSymbols());
                            StringBuffer tsb = this.decimalFormat.format(temp_d, sb, this.position);
                            sb = best(tsb, d);
                        }
                        else if (this.wholePart.length() > this.numericInfo.getWidth())
                        {
                            this.decimalFormat.applyPattern(format);
                            this.decimalFormat.setDecimalFormatSymbols(formatter.getDecimalFormatSymbols());
                            sb = best(this.decimalFormat.format(temp_d, sb, this.position), d);
                        }
                        else if (this.wholePart.length() == this.numericInfo.getWidth())
                        {
                            // A width of 0 keeps only the pattern's explicit fraction zeros. This
                            // also leaves formatter on that pattern for later calls on this
                            // instance.
                            this.formatter.applyPattern(modifyPattern(this.numericInfo.getPattern(), 0));
                            sb = best(this.formatter.format(temp_d, sb, this.position), d);
                        }
                        else
                        {
                            // One spare column goes to the decimal separator and the rest to
                            // fraction digits. A width of 8 with numDigits 5 gives w of 3 and two
                            // decimals.
                            int w = this.numericInfo.getWidth() - numDigits;
                            if (w >= 2)
                            {
                                temp_d = round(d, w - 1);
                                this.decimalFormat.applyPattern(modifyPattern(format.ToString(), w - 1));
                            }
                            else
                                this.decimalFormat.applyPattern(format);
                            this.decimalFormat.setDecimalFormatSymbols(formatter.getDecimalFormatSymbols());
                            sb = best(this.decimalFormat.format(temp_d, sb, this.position), d);
                        }
                    }
                }
            }
            return sb;
        }

		/// <summary>
		/// Writes |d| as a mantissa and an "E" exponent within numericInfo's width, or as asterisks when no
		/// column is left for digits. The value is rounded to a whole number first, and percents
		/// are scaled by 100 after that.
		/// </summary>
		private StringBuffer best_exp(double d)
        {
            int exp = 0;
            result.setLength(0);
            double value = round(System.Math.Abs(d), 0);
            if (isPercent) value *= 100;
            // Normalizes value into [1,10): 12345 becomes 1.2345 with exp 4.
            while (value >= 10)
            {
                value /= 10;
                exp++;
            }
            result.append("E" + exp + "");
            // Columns left for the mantissa once the exponent text is reserved. The buffer only
            // served for measuring, so it is emptied again.
            int w = numericInfo.getWidth() - result.length();
            result.setLength(0);
            // Negatives reserve one column for '-', or two for a percent's parentheses. Percents
            // also reserve one for '%'.
            if (d < 0)
            {
                if (isPercent)
                {
                    result.append('(');
                    w -= 2;
                }
                else
                {
                    result.append('-');
                    w--;
                }
            }
            if (isPercent) w--;
            if (w > 0)
            {
                pattern.setLength(0);
                // Width 10 with "E5" leaves w of 8, giving "0." with six '#': one digit, the
                // separator and six places.
                pattern.append("0.");
                int i;
                for (i = 2; i < w; i++)
                {
                    pattern.append("#");
                }
                // With three columns or fewer the mantissa is shown as an integer without a
                // separator, so w-1 digits move left of the point and the exponent drops by as
                // many.
                if (w <= 3)
                {
                    i = 1;
                    // "E10" with one digit and two digits with "E9" both take four columns.
                    if (exp == 10 && w == 1)
                        i = 0;
                    for (; i < w; i++)
                    {
                        value *= 10;
                        exp--;
                    }
                    value = round(value, 0);
                    // Trailing zeros of the integer mantissa move into the exponent.
                    while ((int)value % 10 == 0)
                    {
                        value /= 10;
                        exp++;
                    }
                    decimalFormat.applyPattern("#");
                }
                else
                {
                    value = round(value, w - 2);
                    decimalFormat.applyPattern(pattern.ToString());
                }
                // Rounding can carry the mantissa up to 10, and dividing it back raises the
                // exponent instead.
                while (value % 10 == 0)
                {
                    value /= 10;
                    exp++;
                }
                result.append(decimalFormat.format(value, new StringBuffer(), position));
                result.append("E" + exp + "");
                if (isPercent)
                {
                    result.append('%');
                    if (d < 0) result.append(')');
                }
            }
            else
            {
                result = asteriskArray();
                // Width 5 gives "(**%)" for a negative percent and "****%" for a positive one.
                if (isPercent && numericInfo.getWidth() >= 2)
                {
                    int index = 1;
                    if (d < 0 && numericInfo.getWidth() >= 4)
                    {
                        result.setCharAt(result.length() - 1, ')');
                        result.setCharAt(0, '(');
                        index++;
                    }
                    result.setCharAt(result.length() - index, '%');
                }
            }
            return result;
        }
        /// <summary>
        /// Only pattern-based info is formatted; otherwise the buffer comes back empty.
        /// </summary>
        public override StringBuffer format(double d)
        {
            StringBuffer sb = new StringBuffer();
            if (numericInfo.isPattern())
            {
                string tpattern = numericInfo.getPattern();
                // The number of fraction places comes from numericInfo.getdValue().
                tpattern = modifyPattern(tpattern, numericInfo.getdValue());
                applyPattern(tpattern);

                int w = numericInfo.getWidth();
                // numericInfo's width is changed in place, so every path must reach the restore below.
                // Positive percents give up two columns while fitting, and the trailing blank
                // added afterwards lines their '%' up with the ')' of negatives.
                if (isPercent && d >= 0) numericInfo.setWidth(w - 2);

                this.formatter.format(round(d, numericInfo.getdValue()), sb, this.position);

                // An empty result is shown as "0" without any fitting.
                if (sb.length() == 0) sb.append("0");
                else sb = best(sb, d);

                w = numericInfo.getWidth();
                if (isPercent && d >= 0)
                {
                    numericInfo.setWidth(w + 2);
                    sb.append(' ');
                }

                // Non-negative values get a trailing blank where there is room, to line up with
                // the ')' of negatives. A negative that best turned into a leading '-' gets its
                // parentheses back when one spare column remains.
                if (numericInfo.getBaseFormat().Equals("NEGPAREN"))
                {
                    int addlBlanks = sb.length();
                    if (d >= 0)
                    {
                        if (w > (addlBlanks + 1))
                            sb.append(' ');
                    }
                    else
                        if (w > addlBlanks && sb.charAt(0) == '-')
                        {
                            sb.setCharAt(0, '(');
                            sb.append(')');
                        }
                }
                // Parenthesized values are padded with the other overload.
                if (sb.charAt(0) == '(')
                    insertLeadingBlanks(sb, 1);
                else
                    insertLeadingBlanks(sb);
            }
            return sb;
        }


    }
}
