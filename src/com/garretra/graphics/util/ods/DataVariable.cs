/*
 * Holds one column of chart data: the main values in data, plus separate frequency and error
 * vectors, and an optional subset of indexes that narrows what readers see. Every append goes
 * through SetNewValue, which keeps the count of MissingValues entries in data (nmiss) and the
 * longest string length stored (longestValue) up to date. Reads go through GetValue and
 * GetNumberValues, which map through subset whenever one is set. Display text comes from a
 * FormatObject built from the owner applet and objClass. The role object supplies both the
 * statistic and the role name used by GetExtendedName.
 */
using System;
using System.Text;

using IKVM.Runtime;

using com.garretra.graphics.util.ods;

namespace com.garretra.graphics.util.ods
{
	/// <summary>
	/// The constructor never assigns type, so it stays 0 and GetType reports "Numeric" unless a
	/// subclass or other code sets it.
	/// </summary>
	[global::IKVM.Attributes.ImplementsAttribute(new System.String[]{"com.garretra.graphics.util.ods.ISASDataVariable"})]
	public abstract class DataVariable : global::java.lang.Object, global::com.garretra.graphics.util.ods.ISASDataVariable
	{
		protected internal int type;
		// Counts MissingValues entries in data, and is kept current only by writes that go through
		// SetNewValue on the data vector.
		protected internal int nmiss;
		// Stays -1 until the first String is stored through SetNewValue, then holds the largest
		// length seen; it never shrinks when a longer string is overwritten.
		protected internal int longestValue;
		protected internal global::System.String name;
		protected internal global::System.String description;
		// Passed to FormatObject by SetFormat; the constructor leaves it null.
		protected internal global::java.lang.Class objClass;
		protected internal global::java.util.Vector data;
		// The three vectors are picked by name through GetDataVector and SetDataVector.
		protected internal global::java.util.Vector freqDataTmp;
		protected internal global::java.util.Vector errDataTmp;
		// When non-null, each element is an Integer index into data; GetValue, GetNumberValues and
		// GetSizeUsed read through it, while GetActualNumberValues ignores it.
		protected internal global::java.util.Vector subset;
		protected internal global::com.garretra.graphics.util.ods.FormatObject fmtObj;
		// Handed to FormatObject whenever SetFormat builds a new format.
		protected internal global::java.applet.Applet owner;
		protected internal global::com.garretra.graphics.util.ods.ISASChartDataRole role;
		public virtual long GetNumberMissingValues()
		{
			return this.nmiss;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String GetStatistic()
		{
			// Returns null until SetVariableRoleObject has stored a role.
			global::com.garretra.graphics.util.ods.ISASChartDataRole isascdr = this.GetVariableRoleObject();
			if (isascdr == null)
			{
				return null;
			}
			else
			{
				return isascdr.GetStatistic();
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual global::java.util.Vector GetDataVector(System.String str)
		{
			// Names match without regard to case, so "frequency" and "FREQUENCY" select the same
			// vector; any other name gives null.
			if (str == null)
			{
				return null;
			}
			if (global::java.lang.String.instancehelper_equalsIgnoreCase(str, "Frequency"))
			{
				return this.freqDataTmp;
			}
			if (global::java.lang.String.instancehelper_equalsIgnoreCase(str, "Error"))
			{
				return this.errDataTmp;
			}
			if (global::java.lang.String.instancehelper_equalsIgnoreCase(str, "Data"))
			{
				return this.data;
			}
			return null;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String GetName()
		{
			if (this.name == null)
			{
				return null;
			}
			return global::java.lang.String.newhelper(this.name);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String GetDescription()
		{
			// Falls back to the name when no description was given, so a variable built with only
			// a name still has a description.
			if (this.description == null)
			{
				if (this.name == null)
				{
					return null;
				}
				else
				{
					return global::java.lang.String.newhelper(this.name);
				}
			}
			return global::java.lang.String.newhelper(this.description);
		}
		protected internal virtual global::com.garretra.graphics.util.ods.ISASChartDataRole GetVariableRoleObject()
		{
			return this.role;
		}
		protected internal virtual bool SetVariableRoleObject(global::com.garretra.graphics.util.ods.ISASChartDataRole isascdr)
		{
			this.role = isascdr;
			return true;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void SetDataVector(System.String str, global::java.util.Vector v)
		{
			// Unknown names are ignored silently. Passing a null v for "Data" makes GetValue
			// return null and the counts return 0.
			if (str == null)
			{
				return ;
			}
			if (global::java.lang.String.instancehelper_equalsIgnoreCase(str, "Frequency"))
			{
				this.freqDataTmp = v;
				return ;
			}
			if (global::java.lang.String.instancehelper_equalsIgnoreCase(str, "Error"))
			{
				this.errDataTmp = v;
				return ;
			}
			if (global::java.lang.String.instancehelper_equalsIgnoreCase(str, "Data"))
			{
				this.data = v;
				return ;
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String GetType()
		{
			System.String retval = null;
			// Maps the stored code to a label: -1, 2 and 3 give "NoType", 0 gives "Numeric", 1
			// gives "Text", and any other value leaves retval null.
			switch (this.type)
			{
				
				case - 1: 
				case 2: 
				case 3: 
					retval = global::java.lang.String.newhelper("NoType");
					break;
				
				case 0: 
					retval = global::java.lang.String.newhelper("Numeric");
					break;
				
				case 1: 
					retval = global::java.lang.String.newhelper("Text");
					break;
				
				default: 
					break;
				
			}
			return retval;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual object GetValue(int i)
		{
			int iVal;
			global::java.lang.Integer intVal;
			// With subset [4, 2], GetValue(1) reads Integer 2 from subset and then returns data
			// element 2. An index outside subset, or a null subset entry, gives null instead of
			// throwing.
			if (this.subset != null)
			{
				if (i < 0 || i >= this.subset.size())
				{
					return null;
				}
				if ((intVal = ((global::java.lang.Integer) this.subset.elementAt(i))) == null)
				{
					return null;
				}
				iVal = intVal.intValue();
			}
			else
			{
				iVal = i;
			}
			// The mapped index is checked again because a subset entry may point outside data.
			if (this.data == null || iVal < 0 || iVal >= this.data.size())
			{
				return null;
			}
			return this.data.elementAt(iVal);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool SetFormat(System.String str)
		{
			// Replaces any earlier format; the new one depends on the owner and objClass as they
			// are at the time of this call.
			global::com.garretra.graphics.util.ods.FormatObject lclFmtObj = new global::com.garretra.graphics.util.ods.FormatObject(this.owner, str, this.objClass);
			if (lclFmtObj == null)
			{
				return false;
			}
			this.fmtObj = lclFmtObj;
			return true;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual System.String GetVariableFormat()
		{
			if (this.fmtObj == null)
			{
				return null;
			}
			return this.fmtObj.GetFormatName();
		}
		protected internal virtual void SetSubsetVector(global::java.util.Vector v)
		{
			this.subset = v;
		}
		public virtual int GetLongestValue()
		{
			return this.longestValue;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int GetNumberValues()
		{
			// A null data gives 0 even when a subset is set; otherwise the subset size takes
			// priority over the data size.
			if (this.data == null)
			{
				return 0;
			}
			if (this.subset != null)
			{
				return this.subset.size();
			}
			return this.data.size();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int GetActualNumberValues()
		{
			// Counts every stored element, regardless of any subset.
			if (this.data == null)
			{
				return 0;
			}
			return this.data.size();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String GetFormattedValue(object obj)
		{
			// Uses the format object when one is set, otherwise the value's own toString.
			if (obj == null)
			{
				return null;
			}
            System.String s;
            if (this.fmtObj != null)
			{
				s = this.fmtObj.GetFormattedValue(obj);
			}
			else
			{
				s = global::java.lang.Object.instancehelper_toString(obj);
			}
			return global::java.lang.String.newhelper(s);
		}
		public virtual global::java.lang.Class GetVariableObjectClass()
		{
			return this.objClass;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual bool SetNewValue(global::java.util.Vector v, int i, object obj)
		{
			// A negative i appends an empty slot and then writes into it, so an append and a
			// replace share the same missing-count logic. An i past the end returns false and
			// changes nothing. Example: data holds 3 items and Dot is appended; pos becomes 3, and
			// since the old value null is not a MissingValues, nmiss rises by 1.
			if (v == null)
			{
				return false;
			}
			int pos;
			if (i < 0)
			{
				v.addElement(null);
				pos = v.size() - 1;
			}
			else if (i >= v.size())
			{
				return false;
			}
			else
			{
				pos = i;
			}
			object prevValObj = v.elementAt(pos);
			bool prevValMiss = prevValObj is global::com.garretra.MissingValues;
			v.setElementAt(obj, pos);
			bool newValMiss = obj is global::com.garretra.MissingValues;
			// Only the main data vector affects nmiss; frequency and error entries are never
			// counted.
			if (v == this.data)
			{
				if (!prevValMiss && newValMiss)
				{
					this.nmiss++;
				}
				else if (prevValMiss && !newValMiss)
				{
					this.nmiss--;
				}
			}
			// Tracks the length of strings written to any of the vectors, not only data.
			if (obj is System.String)
			{
				if (this.longestValue < 0 || this.longestValue < global::java.lang.String.instancehelper_length((System.String) obj))
				{
					this.longestValue = global::java.lang.String.instancehelper_length((System.String) obj);
				}
			}
			return true;
		}
		// The base class has no index range: the size is 0, the minimum and maximum are -1, and
		// SetIndexRange refuses.
		public virtual int GetRangeSize()
		{
			return 0;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool AppendMissing(System.String str)
		{
			// A null str means '.', which gives Dot. Otherwise the first char is used, except that
			// a two-char string starting with '.' uses its second char: ".B" yields 'B', which
			// case 66 maps to MissingValues.B. Chars without a case return false and append
			// nothing.
			int c = ((int) ('.'));
			if (str != null)
			{
				c = global::java.lang.String.instancehelper_charAt(str, 0);
				if (c == ((int) ('.')) && global::java.lang.String.instancehelper_length(str) == 2)
				{
					c = global::java.lang.String.instancehelper_charAt(str, 1);
				}
			}
			global::com.garretra.MissingValues mv;
			switch (c)
			{
				
				case 32: 
					mv = global::com.garretra.MissingValues._BLANK_;
					break;
				
				case 95: 
					mv = global::com.garretra.MissingValues.@_;
					break;
				
				case 46: 
					mv = global::com.garretra.MissingValues.Dot;
					break;
				
				case 65: 
					mv = global::com.garretra.MissingValues.A;
					break;
				
				case 66: 
					mv = global::com.garretra.MissingValues.B;
					break;
				
				case 67: 
					mv = global::com.garretra.MissingValues.C;
					break;
				
				case 68: 
					mv = global::com.garretra.MissingValues.D;
					break;
				
				case 69: 
					mv = global::com.garretra.MissingValues.E;
					break;
				
				case 70: 
					mv = global::com.garretra.MissingValues.F;
					break;
				
				case 71: 
					mv = global::com.garretra.MissingValues.G;
					break;
				
				case 72: 
					mv = global::com.garretra.MissingValues.H;
					break;
				
				case 73: 
					mv = global::com.garretra.MissingValues.I;
					break;
				
				case 74: 
					mv = global::com.garretra.MissingValues.J;
					break;
				
				case 75: 
					mv = global::com.garretra.MissingValues.K;
					break;
				
				case 76: 
					mv = global::com.garretra.MissingValues.L;
					break;
				
				case 77: 
					mv = global::com.garretra.MissingValues.M;
					break;
				
				case 78: 
					mv = global::com.garretra.MissingValues.N;
					break;
				
				case 79: 
					mv = global::com.garretra.MissingValues.O;
					break;
				
				case 80: 
					mv = global::com.garretra.MissingValues.P;
					break;
				
				case 81: 
					mv = global::com.garretra.MissingValues.Q;
					break;
				
				case 82: 
					mv = global::com.garretra.MissingValues.R;
					break;
				
				case 83: 
					mv = global::com.garretra.MissingValues.S;
					break;
				
				case 84: 
					mv = global::com.garretra.MissingValues.T;
					break;
				
				case 85: 
					mv = global::com.garretra.MissingValues.U;
					break;
				
				case 86: 
					mv = global::com.garretra.MissingValues.V;
					break;
				
				case 87: 
					mv = global::com.garretra.MissingValues.W;
					break;
				
				case 88: 
					mv = global::com.garretra.MissingValues.X;
					break;
				
				case 89: 
					mv = global::com.garretra.MissingValues.Y;
					break;
				
				case 90: 
					mv = global::com.garretra.MissingValues.Z;
					break;
				
				default: 
					return false;
				
			}
			// Appends to data, so nmiss grows by one.
			return SetNewValue(this.data, -1, mv);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataVariable(global::java.applet.Applet a, System.String str1, System.String str2)
			: base()
		{
			// -1 marks that no string value has been stored yet.
			this.longestValue = - 1;
			if (str1 != null)
			{
				this.name = global::java.lang.String.newhelper(str1);
			}
			else
			{
				this.name = null;
			}
			if (str2 != null)
			{
				this.description = global::java.lang.String.newhelper(str2);
			}
			else
			{
				this.description = null;
			}
			// All three vectors start empty rather than null, so the Append methods succeed at
			// once; subset stays null, so reads go straight to data.
			this.data = new global::java.util.Vector();
			this.freqDataTmp = new global::java.util.Vector();
			this.errDataTmp = new global::java.util.Vector();
			this.fmtObj = null;
			this.objClass = null;
			this.nmiss = 0;
			this.owner = a;
			this.role = null;
		}
		public virtual int GetRangeMinimum()
		{
			return (- 1);
		}
		public virtual int GetRangeMaximum()
		{
			return (- 1);
		}
		public virtual bool SetIndexRange(int i1, int i2)
		{
			return false;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool AppendFrequency(double d)
		{
			// The double is stored as a java.lang.Double at the end of the frequency vector and
			// leaves nmiss unchanged.
			return SetNewValue(this.freqDataTmp, - 1, new global::java.lang.Double(d));
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String GetExtendedName()
		{
			// With name "Sales" and role "Response", this returns "Sales ( Response )"; without a
			// role, or when the role returns null, it returns just the name.
			System.String name = GetName();
			global::com.garretra.graphics.util.ods.ISASChartDataRole vrole;
			System.String role = null;
			if ((vrole = GetVariableRoleObject()) != null)
			{
				role = vrole.GetRole();
			}
			if (role == null)
			{
				return name;
			}
			StringBuilder buf = new StringBuilder();
			buf.Append(name);
			buf.Append(" ( ");
			buf.Append(role);
			buf.Append(" )");
			return buf.ToString();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int GetSizeUsed()
		{
			// Gives the same result as GetNumberValues.
			if (this.data == null)
			{
				return 0;
			}
			if (this.subset != null)
			{
				return this.subset.size();
			}
			return this.data.size();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool AppendError(double d)
		{
			// Appends to the error vector as a java.lang.Double and does not touch nmiss.
			return SetNewValue(this.errDataTmp, - 1, new global::java.lang.Double(d));
		}
	}
}
