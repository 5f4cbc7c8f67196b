// Stand-in for java.awt.Font and java.awt.FontMetrics: fonts are Skia typefaces found on the system
// (Java's logical names map to the DejaVu families), metrics are Skia's real measurements.
using System.Collections.Concurrent;
using SkiaSharp;

namespace java.awt
{
	public partial class Font : java.lang.Object, java.io.Serializable.__Interface
	{
		public const int PLAIN = 0, BOLD = 1, ITALIC = 2;
		internal static readonly Font DEFAULT = new Font("Dialog", PLAIN, 12);
		private static readonly ConcurrentDictionary<string, SKTypeface> typefaces = new ConcurrentDictionary<string, SKTypeface>();

		protected internal string name;
		protected internal int style, size;

		public Font(string name, int style, int size)
		{
			this.name = name ?? "Default";
			this.style = (style & ~(BOLD | ITALIC)) == 0 ? style : PLAIN;
			this.size = size;
			pointSize = size;
		}
		private float pointSize;

		public virtual string getName() => name;
		public virtual string getFamily() => typeface().FamilyName;
		public virtual int getStyle() => style;
		public virtual int getSize() => size;
		public virtual float getSize2D() => pointSize;
		/// <summary>The same font at another size (fractional sizes are kept for measuring and drawing).</summary>
		public virtual Font deriveFont(float size) => new Font(name, style, (int)(size + 0.5f)) { pointSize = size };
		public virtual bool isBold() => (style & BOLD) != 0;
		public virtual bool isItalic() => (style & ITALIC) != 0;

		/// <summary>The family that stands for a Java logical font name on this system.</summary>
		private static string family(string name)
		{
			switch (name.ToLowerInvariant())
			{
				case "serif": case "timesroman": case "times": case "times new roman": return "DejaVu Serif";
				case "monospaced": case "courier": case "courier new": case "dialoginput": return "DejaVu Sans Mono";
				case "dialog": case "sansserif": case "helvetica": case "arial": case "default": return "DejaVu Sans";
				default: return name;
			}
		}

		internal SKTypeface typeface()
		{
			return typefaces.GetOrAdd(name.ToLowerInvariant() + "/" + style, _ =>
			{
				var st = new SKFontStyle(isBold() ? SKFontStyleWeight.Bold : SKFontStyleWeight.Normal, SKFontStyleWidth.Normal,
					isItalic() ? SKFontStyleSlant.Italic : SKFontStyleSlant.Upright);
				SKTypeface tf = SKTypeface.FromFamilyName(family(name), st);
				if (tf == null || (tf.FamilyName != family(name) && family(name) != name)) tf = SKTypeface.FromFamilyName("DejaVu Sans", st);
				return tf ?? SKTypeface.Default;
			});
		}

		internal SKFont skFont() => new SKFont(typeface(), pointSize) { Subpixel = true, Edging = SKFontEdging.Antialias };

		public override bool equals(object obj) => obj is Font f && f.name == name && f.style == style && f.size == size;
		public override int hashCode() => java.lang.String.instancehelper_hashCode(name) ^ style ^ size;
		public override string toString() =>
			GetType().FullName + "[family=" + getFamily() + ",name=" + name + ",style=" + (isBold() ? (isItalic() ? "bolditalic" : "bold") : isItalic() ? "italic" : "plain") + ",size=" + size + "]";
	}

	public partial class FontMetrics : java.lang.Object, java.io.Serializable.__Interface
	{
		protected internal Font font;
		private readonly SKFont sk;
		private readonly SKFontMetrics m;

		protected internal FontMetrics(Font font)
		{
			this.font = font ?? Font.DEFAULT;
			sk = this.font.skFont();
			sk.GetFontMetrics(out m);
		}

		public virtual Font getFont() => font;
		public virtual int getAscent() => (int)System.Math.Ceiling(-m.Ascent);
		public virtual int getDescent() => (int)System.Math.Ceiling(m.Descent);
		public virtual int getLeading() => (int)System.Math.Ceiling(m.Leading);
		public virtual int getHeight() => getAscent() + getDescent() + getLeading();
		public virtual int getMaxAscent() => (int)System.Math.Ceiling(-m.Top);
		public virtual int getMaxDescent() => (int)System.Math.Ceiling(m.Bottom);
		public virtual int stringWidth(string str) => str == null ? 0 : (int)System.Math.Round(sk.MeasureText(str));
		public virtual int charWidth(char c) => stringWidth(c.ToString());
		public override string toString() => GetType().FullName + "[font=" + font + "ascent=" + getAscent() + ", descent=" + getDescent() + ", height=" + getHeight() + "]";
	}
}
