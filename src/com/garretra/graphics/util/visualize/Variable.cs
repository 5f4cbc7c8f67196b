/*
 * Describes which variable to use in one of four modes: by name, by label, by 1-based index, or
 * automatic. Each mode setter clears the fields of the other modes. The index fields hold
 * AUTO_VARIABLE (-2) when no index is chosen and NONE_VARIABLE (-1) for an explicit none. getIndex
 * adds one to the stored zero-based indexIn, so an index set to 3 reads back as 3, automatic reads
 * -1 and none reads 0. userLabel survives setIndex, setLabel and a non-null setName, and hideLabel
 * is never changed by a mode setter.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.garretra.graphics.util.visualize
{
	[global::System.Serializable]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.io.Serializable" })]
	public class Variable : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{

		// Any i below 1 means no variable: indexIn becomes -1, so getIndex returns 0. Otherwise i
		// is 1-based, so 3 is stored as 2.
		public virtual void setIndex(int i) { this.automatic = false; if (i < 1) { this.name = null; this.label = null; this.indexIn = -1; this.index = global::com.garretra.graphics.util.visualize.Variable.NONE_VARIABLE; } else { this.name = null; this.label = null; this.indexIn = i - 1; this.index = i - 1; } }
		public virtual void setUserLabel(string newUserLabel) { this.userLabel = newUserLabel; }
		public virtual int getIndex() { return this.indexIn + 1; }
		// Passing false only clears the flag and leaves name, label and index as they are.
		public virtual void setAutomatic(bool value) { this.automatic = value; if (this.automatic) { this.name = null; this.label = null; this.userLabel = null; this.indexIn = global::com.garretra.graphics.util.visualize.Variable.AUTO_VARIABLE; this.index = global::com.garretra.graphics.util.visualize.Variable.AUTO_VARIABLE; } }
		public virtual bool isAutomatic() { return this.automatic; }
		public virtual string getName() { return this.name; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Variable(string variableName, string variableUserLabel) : base() { this.name = variableName; this.label = null; this.userLabel = variableUserLabel; this.indexIn = global::com.garretra.graphics.util.visualize.Variable.AUTO_VARIABLE; this.index = global::com.garretra.graphics.util.visualize.Variable.AUTO_VARIABLE; this.automatic = true; this.hideLabel = false; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Variable() : this((string)null, (string)null) {  }
		public virtual string getUserLabel() { return this.userLabel; }
		public virtual bool isHideLabel() { return this.hideLabel; }
		// A null name returns to automatic mode and also drops userLabel; a non-null name keeps
		// userLabel.
		public virtual void setName(string newName) { if (newName == null) { this.name = null; this.label = null; this.userLabel = null; this.indexIn = global::com.garretra.graphics.util.visualize.Variable.AUTO_VARIABLE; this.index = global::com.garretra.graphics.util.visualize.Variable.AUTO_VARIABLE; this.automatic = true; } else { this.name = newName; this.label = null; this.indexIn = global::com.garretra.graphics.util.visualize.Variable.AUTO_VARIABLE; this.index = global::com.garretra.graphics.util.visualize.Variable.AUTO_VARIABLE; this.automatic = false; } }
		// Any label, null included, turns automatic off and clears the name and index.
		public virtual void setLabel(string newLabel) { this.label = newLabel; this.name = null; this.indexIn = global::com.garretra.graphics.util.visualize.Variable.AUTO_VARIABLE; this.index = global::com.garretra.graphics.util.visualize.Variable.AUTO_VARIABLE; this.automatic = false; }
		public virtual string getLabel() { return this.label; }
		public virtual void setHideLabel(bool value) { this.hideLabel = value; }
		[global::IKVM.Attributes.HideFromJava, global::System.Security.SecurityCritical]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected Variable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		internal const long serialVersionUID = -8473929355787957346L;
		protected internal int indexIn;
		protected internal int index;
		protected internal bool automatic;
		protected internal string name;
		protected internal string label;
		protected internal string userLabel;
		protected internal bool hideLabel;
		// Stored in both index fields for automatic mode; getIndex then returns -1.
		protected internal const int AUTO_VARIABLE = -2;
		protected internal const int NONE_VARIABLE = -1;
	}
}
