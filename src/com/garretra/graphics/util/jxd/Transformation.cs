/*
 * A display-list entry that replays one matrix operation: id picks the operation and darray holds
 * its arguments. computeScreen applies it to the channel's TransInfo along with the state's
 * render_mode and displaylist, while render draws nothing.
 */
namespace com.garretra.graphics.util.jxd
{
	using Modifiers = IKVM.Attributes.Modifiers;
	using ModifiersAttribute = IKVM.Attributes.ModifiersAttribute;
	using System.Runtime.CompilerServices;
	using java.util;

	[ModifiersAttribute(Modifiers.Super), IKVM.Attributes.ImplementsAttribute(new string[]{"com.garretra.graphics.util.jxd.Drawable"})]
	sealed class Transformation : java.lang.Object, Drawable
	{
		// Arguments in call order: three for Scale and Translate, four for Rotate, seven for
		// CenterRotate, and the whole array for LoadMatrix.
		internal double[] darray;
		internal int id;
		internal const int LoadIdentity = 1;
		internal const int Scale = 2;
		internal const int Rotate = 3;
		internal const int CenterRotate = 4;
		internal const int Translate = 5;
		internal const int PushMatrix = 6;
		internal const int PopMatrix = 7;
		internal const int LoadMatrix = 8;

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal Transformation(int a, double[] b)
		{
			id = a;
			darray = b;
		}

		// Reads the channel's transform and the state's mode and current display list, then
		// dispatches on id; an unknown id only prints an error.
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void computeScreen(ChannelLite a)
		{
			TransInfo aas = a.trans;
			StateLite s = a.getState();
			int i = s.render_mode;
			Vector v = s.displaylist;
			switch (id)
			{
			case LoadIdentity :
				aas.LoadIdentity(i, v);
				break;
			case Scale :
				aas.Scale(darray[0], darray[1], darray[2], i, v);
				break;
			case Rotate :
				aas.Rotate(darray[0], darray[1], darray[2], darray[3], i, v);
				break;
			case CenterRotate :
				aas.Rotate(darray[0], darray[1], darray[2], darray[3], darray[4], darray[5], darray[6], i, v);
				break;
			case Translate :
				aas.Translate(darray[0], darray[1], darray[2], i, v);
				break;
			case PushMatrix :
				aas.PushMatrix(i, v);
				break;
			case PopMatrix :
				aas.PopMatrix(i, v);
				break;
			case LoadMatrix :
				aas.LoadMatrix(darray, i, v);
				break;
			default :
				java.lang.System.@out.println("Error: Unknown transformation found on displaylist");
				break;
			}
		}

		public bool isClipped()
		{
			return true;
		}

		public void render(StateLite a, java.awt.Graphics b)
		{
		}
	}
}
