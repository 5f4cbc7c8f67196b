/*
 * Turns a cell value into display text, either through a built-in GARRETRAFormat looked up by name
 * or through a script function reached via the applet's script object. The constructor picks the
 * route once. A name that GARRETRAFormat recognises wins; otherwise a function name is derived
 * from the string and probed with a sample value, "XX" for text and 0.0 for numbers, and a numeric
 * column whose probe fails falls back to "BEST". GetFormattedValue then uses isUserFormat, name,
 * the format and objClass to choose its branch. The String and Double Class objects are loaded
 * lazily into static fields shared by every instance.
 */
using System;
using com.garretra.graphics.util.ods.collections;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;


#pragma warning disable 1591

namespace com.garretra.graphics.util.ods
{
	[Implements(new string[]
	{
		"com.garretra.graphics.util.ods.ISASFormatInterface"
	})]
	public class FormatObject : java.lang.Object, ISASFormatInterface
	{
		public virtual string GetFormattedValue(object obj)
		{
			if (obj == null)
			{
				return java.lang.String.newhelper("");
			}
			if (isUserFormat)
			{
				object argument;
				// A missing value never reaches the script as itself: a String column sends a
				// single space and any other column sends a NaN Double.
				if (obj is MissingValues)
				{
					Class textClass;
					if (FormatObject.stringClass != null)
					{
						textClass = FormatObject.stringClass;
					}
					else
					{
						textClass = (FormatObject.stringClass = FormatObject.LoadClass("java.lang.String"));
					}
					if (objClass == textClass)
					{
						argument = java.lang.String.newhelper(" ");
					}
					else
					{
						argument = new java.lang.Double(double.NaN);
					}
				}
				else
				{
					argument = obj;
				}
				string reply;
				// A null reply, which CallExternalFormatFunction also returns for a failed call or
				// a non-String result, is shown as an empty string.
				if ((reply = CallExternalFormatFunction(name, argument)) == null)
				{
					return java.lang.String.newhelper("");
				}
				return java.lang.String.newhelper(reply);
			}
			else
			{
				Class valueClass = java.lang.Object.instancehelper_getClass(obj);
				Class textClass;
				if (FormatObject.stringClass != null)
				{
					textClass = FormatObject.stringClass;
				}
				else
				{
					textClass = (FormatObject.stringClass = FormatObject.LoadClass("java.lang.String"));
				}
				// This is an exact class match, not an instance test; a missing value also takes
				// this branch for a text column or a character format. Anything else is numeric.
				if (valueClass == textClass || (obj is MissingValues && (objClass == textClass || @object is com.garretra.text.GARRETRACharacterFormat)))
				{
					// Missing text shows as one space; a character format, when set, reformats the
					// string, otherwise the string is returned unchanged.
					if (obj is MissingValues)
					{
						return java.lang.String.newhelper(" ");
					}
					if (@object != null && @object is com.garretra.text.GARRETRACharacterFormat)
					{
						return java.lang.String.newhelper(@object.format((string)obj));
					}
					return java.lang.String.newhelper((string)obj);
				}
				else
				{
					// Numbers need a built-in format: missing ones show as ".", others are cast to
					// java.lang.Double and formatted. For example, a String column whose probe
					// failed has no format, so a Double passed to it yields "".
					if (@object != null)
					{
						if (obj is MissingValues)
						{
							return java.lang.String.newhelper(".");
						}
						return java.lang.String.newhelper(@object.format((java.lang.Double)obj));
					}
					return java.lang.String.newhelper("");
				}
			}
		}
		public FormatObject(java.applet.Applet a, string str, Class c)
		{
			isUserFormat = false;
			applet = null;
			name = null;
			this.@object = null;
			objClass = null;
			javaObj = null;
			string reply = null;
			string userName = null;
			// Only an ISASScriptableApplet supplies a script object; without one javaObj stays
			// null, every external call returns null, and no user format can be chosen.
			if (a is ISASScriptableApplet)
			{
				applet = a;
				javaObj = ((ISASScriptableApplet)a).GetScriptObject();
			}
			if (str != null)
			{
				@object = com.garretra.text.GARRETRAFormat.getInstance(str);
			}
			// A recognised name ends construction here and leaves objClass null.
			if (@object != null)
			{
				name = java.lang.String.newhelper(str);
				isUserFormat = false;
				return;
			}
			Class textClass;
			if (FormatObject.stringClass != null)
			{
				textClass = FormatObject.stringClass;
			}
			else
			{
				textClass = (FormatObject.stringClass = FormatObject.LoadClass("java.lang.String"));
			}
			// This is an exact class comparison; any other class, null included, takes the numeric
			// branch with objClass set to Double.
			if (c == textClass)
			{
				Class valueClass;
				if (FormatObject.stringClass != null)
				{
					valueClass = FormatObject.stringClass;
				}
				else
				{
					valueClass = (FormatObject.stringClass = FormatObject.LoadClass("java.lang.String"));
				}
				objClass = valueClass;
				if (str != null && (userName = GetUserFormatName(str)) != null)
				{
					reply = CallExternalFormatFunction(userName, java.lang.String.newhelper("XX"));
				}
				// A reply of null or "undefined" means no usable function, so a String column then
				// ends with no format and a null name.
				if (reply != null && !java.lang.String.instancehelper_equals(reply, "undefined"))
				{
					isUserFormat = true;
					name = java.lang.String.newhelper(userName);
					return;
				}
				isUserFormat = false;
				name = null;
				return;
			}
			else
			{
				Class valueClass;
				if (FormatObject.doubleClass != null)
				{
					valueClass = FormatObject.doubleClass;
				}
				else
				{
					valueClass = (FormatObject.doubleClass = FormatObject.LoadClass("java.lang.Double"));
				}
				objClass = valueClass;
				if (str != null && (userName = GetUserFormatName(str)) != null)
				{
					reply = CallExternalFormatFunction(userName, new java.lang.Double(0.0));
				}
				// A numeric column whose probe fails falls back to the format named BEST instead
				// of staying unformatted.
				if (reply == null || java.lang.String.instancehelper_equals(reply, "undefined"))
				{
					@object = com.garretra.text.GARRETRAFormat.getInstance("BEST");
					name = java.lang.String.newhelper("BEST");
					isUserFormat = false;
					return;
				}
				name = java.lang.String.newhelper(userName);
				isUserFormat = true;
				return;
			}
		}
		public virtual string GetFormatName()
		{
			// Null when no format was chosen, as for a String column with no usable function.
			if (name == null)
			{
				return null;
			}
			return java.lang.String.newhelper(name);
		}
		// Resolves the class with this class's caller id and turns ClassNotFoundException into
		// NoClassDefFoundError carrying the same message.
		private static Class LoadClass(string className)
		{
			try
			{
				return Class.forName(className, GetCallerId());
			}
			catch (ClassNotFoundException ex)
			{
				ClassNotFoundException mapped = ByteCodeHelper.MapException<ClassNotFoundException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
				throw new NoClassDefFoundError(mapped.getMessage());
			}
		}
		private static Class stringClass;
		private static Class doubleClass;
		private static CallerID callerId;
		// True when name refers to a script function rather than to a built-in format.
		protected internal bool isUserFormat;
		protected internal java.applet.Applet applet;
		protected internal string name;
		protected internal com.garretra.text.GARRETRAFormat @object;
		// String or Double, recording the column type when no built-in format matched; null when
		// one did.
		protected internal Class objClass;
		protected internal JavaScriptObject javaObj;
		// Example: " $MYFMT12. " trims to "$MYFMT12.", the scan stops at 'T' so end is 5, the
		// leading '$' sets start to 1, and MySubString.substring receives 1 and 5.
		protected internal virtual string GetUserFormatName(string str)
		{
			bool scanning = true;
			int start = 0;
			string trimmed = java.lang.String.instancehelper_trim(str);
			if (trimmed == null || java.lang.String.instancehelper_length(trimmed) <= 0)
			{
				// Blank input gives no name, so the constructor makes no probe call.
				return null;
			}
			// The backward scan passes trailing digits and '.' and stops on the last other
			// character, whose index is end.
			int end = java.lang.String.instancehelper_length(trimmed) - 1;
			while (scanning)
			{
				if (end < 0)
				{
					break;
				}
				switch (java.lang.String.instancehelper_charAt(trimmed, end))
				{
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
				case '.':
					break;
				default:
					scanning = false;
					break;
				}
				if (scanning)
				{
					end--;
				}
			}
			// A string of only digits and dots, such as "12.5", leaves end at -1 and gives no
			// name.
			if (end < 0)
			{
				return null;
			}
			if (java.lang.String.instancehelper_charAt(trimmed, 0) == '$')
			{
				start = 1;
			}
			return MySubString.substring(trimmed, start, end);
		}
		// Sends the value and the applet as the two script arguments. Returns null when there is
		// no script object or name, when the call throws a Java exception, or when the reply is
		// not exactly a String.
		protected internal virtual string CallExternalFormatFunction(string str, object obj)
		{
			object[] args = new object[2];
			args[0] = obj;
			args[1] = applet;
			if (javaObj == null || str == null)
			{
				return null;
			}
			object reply;
			try
			{
				reply = javaObj.CallJavaScriptFunction(str, args);
			}
			catch (System.Exception ex)
			{
				// Only exceptions that map to java.lang.Exception become a null reply; anything
				// else is rethrown.
				if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
				{
					throw;
				}
				return null;
			}
			if (reply != null)
			{
				Class replyClass = java.lang.Object.instancehelper_getClass(reply);
				Class textClass;
				if (FormatObject.stringClass != null)
				{
					textClass = FormatObject.stringClass;
				}
				else
				{
					textClass = (FormatObject.stringClass = FormatObject.LoadClass("java.lang.String"));
				}
				if (replyClass != textClass)
				{
					return null;
				}
			}
			return (string)reply;
		}
		private static CallerID GetCallerId()
		{
			// Created on first use and reused by every later LoadClass call.
			if (callerId == null)
			{
				callerId = new FormatObject.CallerIdImpl();
			}
			return callerId;
		}
		private sealed class CallerIdImpl : CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
