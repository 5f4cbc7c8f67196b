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
		public virtual int getStyle() => style;
		public virtual int getSize() => size;
		public virtual float getSize2D() => pointSize;
		/// <summary>The same font at another size (fractional sizes are kept for measuring and drawing).</summary>
		public virtual Font deriveFont(float size) => new Font(name, style, (int)(size + 0.5f)) { pointSize = size };
		public virtual bool isBold() => (style & BOLD) != 0;
		public virtual bool isItalic() => (style & ITALIC) != 0;

		private static readonly string[] logical = { "Dialog", "SansSerif", "Serif", "Monospaced", "DialogInput" };

		/// <summary>A logical name gives its logical family; a font found on the system its own family; any other falls back to Dialog, as Java does.</summary>
		public virtual string getFamily()
		{
			foreach (string l in logical) if (string.Equals(l, alias(name), System.StringComparison.OrdinalIgnoreCase)) return l;
			string found = typeface().FamilyName;
			return string.Equals(found, name, System.StringComparison.OrdinalIgnoreCase) ? found : "Dialog";
		}

		/// <summary>Java 1.1's font names, which Java still takes for the logical ones.</summary>
		private static string alias(string name)
		{
			switch (name.ToLowerInvariant())
			{
				case "timesroman": return "Serif";
				case "helvetica": return "SansSerif";
				case "courier": return "Monospaced";
				default: return name;
			}
		}

		/// <summary>The system family that stands for a Java logical font name (the DejaVu families).</summary>
		private static string family(string name)
		{
			switch (alias(name).ToLowerInvariant())
			{
				case "serif": return "DejaVu Serif";
				case "monospaced": case "dialoginput": return "DejaVu Sans Mono";
				case "dialog": case "sansserif": return "DejaVu Sans";
				default: return name;
			}
		}

		internal SKTypeface typeface()
		{
			return typefaces.GetOrAdd(name.ToLowerInvariant() + "/" + style, _ =>
			{
				var st = new SKFontStyle(isBold() ? SKFontStyleWeight.Bold : SKFontStyleWeight.Normal, SKFontStyleWidth.Normal,
					isItalic() ? SKFontStyleSlant.Italic : SKFontStyleSlant.Upright);
				string want = family(name);
				SKTypeface tf = SKTypeface.FromFamilyName(want, st);
				// a name the system doesn't hold falls back to Dialog's family, as Java falls back to Dialog
				if (tf == null || !string.Equals(tf.FamilyName, want, System.StringComparison.OrdinalIgnoreCase)) tf = SKTypeface.FromFamilyName("DejaVu Sans", st);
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
