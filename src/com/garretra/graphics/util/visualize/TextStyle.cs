/*
 * Holds the settings for drawn text (font family, bold and italic, color, size, character limits,
 * justification, scalability) and turns them into a java.awt.Font on demand. createFont caches the
 * font it builds and reuses it while isSameFont finds that family, style and curSize still match.
 * Setters therefore only change fields, and the cache is checked on the next createFont call.
 * curSize is the working size used for the font, and setSize and every constructor set it from
 * size. curSize and font are marked NonSerialized, and serialization goes through the IKVM
 * serialization helpers.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.garretra.graphics.util.visualize
{
	[global::System.Serializable]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.io.Serializable" })]
	public class TextStyle : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// Color is kept apart from the Font and is not compared by isSameFont, so changing it
		// never forces a new font.
		public virtual void setColor(global::java.awt.Color newColor) { this.color = newColor; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual global::java.awt.Font createFont() { if (this.isSameFont()) { return this.font; } int style = this.getStyle(); this.font = new global::java.awt.Font(this.fontFamily, style, global::IKVM.Runtime.ByteCodeHelper.d2i(this.curSize)); return this.font; }
		public virtual int getMaxChars() { return this.maxChars; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextStyle() : base() { this.fontFamily = familyDefault; this.bold = false; this.italic = false; this.color = global::com.garretra.graphics.util.visualize.TextStyle.colorDefault; this.size = sizeDefault; this.curSize = this.size; this.sizeRange = 16.0; this.minChars = minCharsDefault; this.maxChars = maxCharsDefault; string justify = justifyDefault; this.minorJustify = justify; this.majorJustify = justify; this.scalable = true; this.font = null; }
		protected internal virtual string getMajorJustify() { return this.majorJustify; }
		protected internal virtual string getMinorJustify() { return this.minorJustify; }
		public virtual global::java.awt.Color getColor() { return this.color; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextStyle(int fontSize, int maxCharCount) : this() { this.size = (double)fontSize; this.sizeRange = this.size; this.curSize = this.size; this.maxChars = maxCharCount; }
		public virtual void setBold(bool value) { this.bold = value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextStyle(com.garretra.graphics.util.visualize.TextStyle ts) : base() { this.fontFamily = ts.fontFamily; this.bold = ts.bold; this.italic = ts.italic; this.color = ts.color; this.size = ts.size; this.sizeRange = ts.sizeRange; this.curSize = ts.curSize; this.scalable = ts.scalable; this.maxChars = ts.maxChars; this.minChars = ts.minChars; this.majorJustify = ts.majorJustify; this.minorJustify = ts.minorJustify; this.font = ts.createFont(); }
		public virtual bool isScalable() { return this.scalable; }
		public virtual double getSize() { return this.size; }
		public virtual double getSizeRange() { return this.sizeRange; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextStyle(int fontSize) : this() { this.size = (double)fontSize; this.sizeRange = this.size; this.curSize = this.size; }
		public virtual void setMaxChars(int count) { this.maxChars = count; }
		public virtual void setSizeRange(double range) { this.sizeRange = range; }
		// Resets curSize as well, so the next createFont uses the new size.
		public virtual void setSize(double newSize) { this.size = newSize; this.curSize = this.size; }
		protected internal virtual void setJustify(string major, string minor) { this.majorJustify = major; this.minorJustify = minor; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextStyle(int fontSize, int minCharCount, int maxCharCount) : this() { this.size = (double)fontSize; this.sizeRange = this.size; this.curSize = this.size; this.minChars = minCharCount; this.maxChars = maxCharCount; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool isSameFont() { if (this.font == null) { return false; } if (global::java.lang.String.instancehelper_equals(this.font.getFamily(), this.fontFamily) && this.font.isBold() == this.bold && this.font.isItalic() == this.italic && (double)this.font.getSize() == this.curSize) { return true; } return false; }
		// Maps the two flags to AWT style constants: both set gives BOLD | ITALIC, neither gives
		// PLAIN.
		private int getStyle() { int style; if (this.bold) { if (this.italic) { style = global::java.awt.Font.BOLD | global::java.awt.Font.ITALIC; } else { style = global::java.awt.Font.BOLD; } } else if (this.italic) { style = global::java.awt.Font.ITALIC; } else { style = global::java.awt.Font.PLAIN; } return style; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextStyle(string family, bool isBold, bool isItalic, global::java.awt.Color textColor, double fontSize, int maxCharCount) { this.fontFamily = family; this.bold = isBold; this.italic = isItalic; this.color = textColor; this.size = fontSize; this.sizeRange = this.size; this.curSize = fontSize; this.scalable = true; this.maxChars = maxCharCount; string justify = justifyDefault; this.minorJustify = justify; this.majorJustify = justify; this.font = null; }
		public virtual string getFontFamily() { return this.fontFamily; }
		public virtual void setFontFamily(string family) { this.fontFamily = family; }
		public virtual bool getBold() { return this.bold; }
		public virtual void setScalable(bool value) { this.scalable = value; }
		// colorDefault is read from SystemColor when the type is initialized.
		static TextStyle() {
			colorDefault = global::java.awt.SystemColor.windowText;
		}

		public virtual bool getItalic() { return this.italic; }
		public virtual void setItalic(bool value) { this.italic = value; }
		public virtual int getMinChars() { return this.minChars; }
		public virtual void setMinChars(int count) { this.minChars = count; }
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
		protected TextStyle(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		internal const long serialVersionUID = 3634975981179804527L;
		private const string justifyDefault = "CENTER";
		private const string familyDefault = "SansSerif";
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::java.awt.Color colorDefault;
		private const int sizeDefault = 16;
		private const int maxCharsDefault = 8;
		private const int minCharsDefault = 4;
		protected internal string fontFamily;
		protected internal bool bold;
		protected internal bool italic;
		protected internal bool scalable;
		protected internal global::java.awt.Color color;
		protected internal double size;
		protected internal double sizeRange;
		protected internal int maxChars;
		protected internal int minChars;
		protected internal string majorJustify;
		protected internal string minorJustify;
		[global::System.NonSerializedAttribute]
		protected internal double curSize;
		[global::System.NonSerializedAttribute]
		protected internal global::java.awt.Font font;
	}
}
