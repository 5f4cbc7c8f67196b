/*
 * Holds the variable names and values that describe one chart element, across five roles: group,
 * subgroup, category, response and color response. Group, subgroup and category values are kept as
 * strings, while the response and color response values are kept as boxed Double objects. Each
 * role has a plain getter and setter with no checks or derived values, so a field reads back
 * exactly what was last stored. Setters may be called in any order.
 */
using System;

namespace com.garretra.graphics.util.visualize
{
	public class ChartElementData : global::java.lang.Object
	{
		public virtual string getCategoryVarName()
		{
			return categoryVarName;
		}

		/// <summary>
		/// Setters store their argument as given, so passing null clears the field and repeated
		/// calls simply overwrite the previous value.
		/// </summary>
		public virtual void setSubgroupValue(string str)
		{
			subgroupValue = str;
		}

		public virtual void setColorResponseValue(global::java.lang.Double d)
		{
			colorResponseValue = d;
		}

		public virtual string getSubgroupValue()
		{
			return subgroupValue;
		}

		/// <summary>
		/// The stored Double is returned typed as object, so callers must cast it back; the result
		/// is null until a value has been set.
		/// </summary>
		public virtual object getColorResponseValue()
		{
			return colorResponseValue;
		}

		/// <summary>
		/// Every field starts as null, so a getter called before its setter returns null rather
		/// than an empty string or zero.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ChartElementData()
		{
			groupVarName = null;
			subgroupVarName = null;
			categoryVarName = null;
			responseVarName = null;
			colorResponseVarName = null;
			groupValue = null;
			subgroupValue = null;
			categoryValue = null;
			responseValue = null;
			colorResponseValue = null;
		}

		public virtual void setSubgroupVarName(string str)
		{
			subgroupVarName = str;
		}

		public virtual void setColorResponseVarName(string str)
		{
			colorResponseVarName = str;
		}

		public virtual string getSubgroupVarName()
		{
			return subgroupVarName;
		}

		public virtual string getColorResponseVarName()
		{
			return colorResponseVarName;
		}

		public virtual void setGroupVarName(string str)
		{
			groupVarName = str;
		}

		public virtual void setResponseVarName(string str)
		{
			responseVarName = str;
		}

		public virtual string getGroupVarName()
		{
			return groupVarName;
		}

		public virtual string getResponseVarName()
		{
			return responseVarName;
		}

		public virtual void setGroupValue(string str)
		{
			groupValue = str;
		}

		public virtual void setResponseValue(global::java.lang.Double d)
		{
			responseValue = d;
		}

		public virtual string getGroupValue()
		{
			return groupValue;
		}

		/// <summary>
		/// Like the color response, this returns the boxed Double as object and yields null when
		/// unset.
		/// </summary>
		public virtual object getResponseValue()
		{
			return responseValue;
		}

		public virtual void setCategoryValue(string str)
		{
			categoryValue = str;
		}

		public virtual string getCategoryValue()
		{
			return categoryValue;
		}

		public virtual void setCategoryVarName(string str)
		{
			categoryVarName = str;
		}

		protected internal string groupVarName;

		protected internal string subgroupVarName;

		protected internal string categoryVarName;

		protected internal string responseVarName;

		protected internal string colorResponseVarName;

		protected internal string groupValue;

		protected internal string subgroupValue;

		protected internal string categoryValue;

		/// <summary>
		/// A boxed Double rather than a primitive lets "no response" be null instead of 0.
		/// </summary>
		protected internal global::java.lang.Double responseValue;

		protected internal global::java.lang.Double colorResponseValue;
	}
}
