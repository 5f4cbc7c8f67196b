/*
 * Formats a numeric date value as its quarter of the year. The value is converted to Java
 * milliseconds and its month is read in the format's time zone. The quarter digit is then appended
 * to what formatValue produces, and leading blanks are added.
 */
using java;
using java.lang;
using java.util;
using java.text;
using com.garretra.text;

#nullable disable

namespace com.garretra.text
{

    /// <summary>
    /// This class extends the DateFormat class and allows for GARRETRA predefined 
    /// QUARTER formats. 
    /// @since JDK 1.1 
    /// @version 1.3
    /// </summary>
    [System.Serializable]
	public class Quarter : DateValue
	{
        private SimpleDateFormat sdfMonth = new SimpleDateFormat("MM");
        private Date dateObj = new Date();
        private static object[] quarterFormats = null;
        internal static object[] getDefinedFormats()
        {
            if (quarterFormats == null)
            {
                Vector tempFormats = new Vector(20, 5);
                string className = typeof(Quarter).FullName;

                SingleEntry se = new SingleEntry("QTRw", className);
                se.addPattern(1, 32, (string)null, true);
                tempFormats.addElement(se);

                // YYQxw uses a four-digit year for widths 6 to 32 and a two-digit year for widths
                // 4 to 5, each followed by a literal Q; QTRw carries no pattern.
                MultiEntry me = new MultiEntry("YYQxw", className, 'Q');
                me.addPattern(6, 32, "yyyy'Q'", true);
                me.addPattern(4, 5, "yy'Q'");
                tempFormats.addElement(me);

                quarterFormats = new object[tempFormats.size()];
                tempFormats.copyInto(quarterFormats);
            }
            return quarterFormats;
        }

        public override StringBuffer format(double d)
        {
            // The time zone is set again on every call, so the month reflects the format's current
            // zone.
            this.sdfMonth.setTimeZone(getTimeZone());
            long javaMs = DateValue.toJavaDate(d);
            this.dateObj.setTime(javaMs);
            Integer mm = Integer.valueOf(this.sdfMonth.format(dateObj));
            // Adding 0.67 before truncating groups months in threes: month 3 gives 1.0 + 0.67 =
            // 1.67, which becomes 1, and month 4 gives 1.33 + 0.67 = 2.0, which becomes 2.
            int quarter = (int)(mm.doubleValue() / 3.0 + 0.67);
            StringBuffer sb = formatValue(javaMs, false);
            sb.append(String.valueOf(quarter));
            insertLeadingBlanks(sb);
            return sb;
        }

        protected internal Quarter()
        {
        }
	}
}
