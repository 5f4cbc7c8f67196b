/*
 * Copies a character range out of a string, with an inclusive end index.
 */
namespace com.garretra.graphics.util.ods.collections
{
	public class MySubString : global::java.lang.Object
	{
		/// <summary>
		/// A negative i2 means through the last character; null when i1 is negative or the end
		/// passes the string, empty when i1 exceeds it. Example: ("chart", 1, 3) gives "har".
		/// </summary>
		public static string substring(string str, int i1, int i2)
		{
			int end = i2;
			global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
			if (end < 0)
			{
				end = global::java.lang.String.instancehelper_length(str) - 1;
			}
			if (i1 < 0 || end >= global::java.lang.String.instancehelper_length(str) || stringBuffer == null)
			{
				return null;
			}
			for (int index = i1; index <= end; index++)
			{
				stringBuffer.append(global::java.lang.String.instancehelper_charAt(str, index));
			}
			return global::java.lang.String.newhelper(stringBuffer);
		}

		public MySubString()
		{
		}
	}
}
