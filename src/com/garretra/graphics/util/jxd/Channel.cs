namespace com.garretra.graphics.util.jxd
{
	/// <summary>
	/// The drawing channel that the charts use: a ChannelLite whose state is the depth-sorting
	/// State, so the primitives recorded in a display list are drawn back to front.
	/// </summary>
	public class Channel : ChannelLite
	{
		public Channel(global::java.awt.Component c) : base(c)
		{
			state = new State(this);
		}
	}
}
