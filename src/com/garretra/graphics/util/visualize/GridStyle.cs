/*
 * Holds whether a grid is drawn and in what color, defaulting to visible and black, and can be
 * copied or serialized.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using ikvm.@internal;
using System.Runtime.CompilerServices;
using global::java.lang;
using global::java.awt;
using global::java.io;
using global::java.util;

namespace com.garretra.graphics.util.visualize
{
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[global::System.Serializable]
	public class GridStyle : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// A fixed serialVersionUID lets streams written by one build of the class be read by
		// another, as long as the fields stay compatible.
		internal const long serialVersionUID = -7617191964012173383L;

		protected internal bool visible;

		protected internal global::java.awt.Color color;

		public virtual void setVisible(bool b) 
		{
			visible = b;
		}

		public virtual bool getVisible() 
		{
			return visible;
		}

		public GridStyle() : base()
		{
			visible = true;
			color = global::java.awt.Color.black;
		}

		// Copies both fields, sharing the Color reference; java.awt.Color instances cannot be
		// changed, so the copies stay independent. A null argument fails at the first field read.
		public GridStyle(com.garretra.graphics.util.visualize.GridStyle gs) : base()
		{
			visible = gs.visible;
			color = gs.color;
		}

		public virtual global::java.awt.Color getColor() 
		{
			return color;
		}

		public virtual void setColor(global::java.awt.Color c) 
		{
			color = c;
		}

		[global::IKVM.Attributes.HideFromJava, SecurityCritical]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected GridStyle(SerializationInfo info, StreamingContext context) : base()
		{
			Serialization.readObject(this, info);
		}
	}
}
