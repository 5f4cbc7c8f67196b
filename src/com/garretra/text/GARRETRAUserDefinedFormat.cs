/*
 * Abstract base for formats defined at run time. It adds no formatting of its own and turns
 * parsing into a no-op.
 */
using System;

using System.Runtime.Serialization;

namespace com.garretra.text
{
	[Serializable]
	public abstract class GARRETRAUserDefinedFormat : com.garretra.text.GARRETRAFormat
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal static new void ClassInit()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GARRETRAUserDefinedFormat() : base()
		{
		}

		/// <summary>
		/// Parsing is not supported: the result is always null, and pp is not touched.
		/// </summary>
		public override object parseObject(string str, java.text.ParsePosition pp)
		{
			return null;
		}

		[IKVM.Attributes.HideFromJavaAttribute]
		static GARRETRAUserDefinedFormat()
		{
			com.garretra.text.GARRETRAFormat.initClass();
		}

		[IKVM.Attributes.HideFromJavaAttribute]
		protected GARRETRAUserDefinedFormat(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

	}
}
