/*
 * Abstract primitive that takes its points one at a time through vertex and is closed by end, each
 * given the channel.
 */
using System.Runtime.CompilerServices;
using com.garretra.graphics.util.jxd;

namespace com.garretra.graphics.util.jxd
{
	internal abstract class VertexSet : Primitive
	{
		internal abstract void end(ChannelLite channel);

		internal abstract void vertex(ChannelLite channel, double x, double y, double z);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal VertexSet()
		{
		}
	}
}
