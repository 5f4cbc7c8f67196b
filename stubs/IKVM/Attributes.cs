// Stand-in for IKVM.Attributes: the metadata attributes that the IKVM compiler put on the
// classes it made from Java bytecode (modifiers, line numbers, throws clauses, signatures).
// They only carry their values; nothing reads them at run time.
using System;

namespace IKVM.Attributes
{
	[Flags]
	public enum Modifiers : ushort
	{
		None = 0, Public = 0x0001, Private = 0x0002, Protected = 0x0004, Static = 0x0008,
		Final = 0x0010, Super = 0x0020, Synchronized = 0x0020, Volatile = 0x0040, Bridge = 0x0040,
		Transient = 0x0080, VarArgs = 0x0080, Native = 0x0100, Interface = 0x0200,
		Abstract = 0x0400, Strictfp = 0x0800, Synthetic = 0x1000, Annotation = 0x2000,
		Enum = 0x4000
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed partial class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(Modifiers modifiers) { Modifiers = modifiers; }
		public ModifiersAttribute(Modifiers modifiers, bool isInternal) { Modifiers = modifiers; IsInternal = isInternal; }
		public Modifiers Modifiers { get; }
		public bool IsInternal { get; }
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed partial class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(ushort lineNumber) { Table = new byte[] { (byte)(lineNumber >> 8), (byte)lineNumber }; }
		public LineNumberTableAttribute(byte[] table) { Table = table; }
		/// <summary>
		/// IKVM's class also has GetLineNumber, which maps an IL offset to a source line through
		/// this table; this stub has no such lookup and only keeps the bytes it is given.
		/// </summary>
		public byte[] Table { get; }
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed partial class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(params string[] classes) { Classes = classes; }
		public string[] Classes { get; }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
	public sealed partial class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces) { Interfaces = interfaces; }
		public string[] Interfaces { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed partial class SignatureAttribute : Attribute
	{
		public SignatureAttribute(string signature) { Signature = signature; }
		public string Signature { get; }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Module | AttributeTargets.Assembly)]
	public sealed partial class SourceFileAttribute : Attribute
	{
		public SourceFileAttribute(string file) { SourceFile = file; }
		public string SourceFile { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed partial class NameSigAttribute : Attribute
	{
		public NameSigAttribute(string name, string sig) { Name = name; Sig = sig; }
		public string Name { get; }
		public string Sig { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed partial class HideFromJavaAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Delegate)]
	public sealed partial class InnerClassAttribute : Attribute
	{
		public InnerClassAttribute(string innerClassName, Modifiers modifiers) { InnerClassName = innerClassName; Modifiers = modifiers; }
		public string InnerClassName { get; }
		public Modifiers Modifiers { get; }
	}
}
