// Stand-in for java.util.EventObject and java.util.EventListener.
namespace java.util
{
	public partial interface EventListener { }
	public partial class EventObject : java.lang.Object
	{
		protected internal object source;
		/// <summary>
		/// A null source is kept, where Java throws IllegalArgumentException.
		/// </summary>
		public EventObject(object source) { this.source = source; }
		public virtual object getSource() => source;
	}
}
