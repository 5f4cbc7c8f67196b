// Stand-in for java.beans: SimpleBeanInfo (a bean descriptor that leaves everything to the default
// introspection) and the property-change listener, event and support.
using System.Collections.Generic;

namespace java.beans
{
	public partial class SimpleBeanInfo : java.lang.Object
	{
		public SimpleBeanInfo() { }
	}

	public partial interface PropertyChangeListener : java.util.EventListener
	{
		void propertyChange(PropertyChangeEvent evt);
	}

	public partial class PropertyChangeEvent : java.util.EventObject
	{
		private readonly string propertyName;
		private readonly object oldValue, newValue;
		public PropertyChangeEvent(object source, string propertyName, object oldValue, object newValue) : base(source)
		{
			this.propertyName = propertyName; this.oldValue = oldValue; this.newValue = newValue;
		}
		public virtual string getPropertyName() => propertyName;
		public virtual object getOldValue() => oldValue;
		public virtual object getNewValue() => newValue;
		/// <summary>
		/// Unlike Java's, this text carries no propagationId.
		/// </summary>
		public override string toString() => GetType().FullName + "[propertyName=" + propertyName + "; oldValue=" + oldValue + "; newValue=" + newValue + "; source=" + source + "]";
	}

	/// <summary>Keeps listeners for all properties or for one named property, and tells them of changes (not when old equals new).</summary>
	public partial class PropertyChangeSupport : java.lang.Object, java.io.Serializable.__Interface
	{
		private readonly object source;
		private readonly List<KeyValuePair<string, PropertyChangeListener>> listeners = new List<KeyValuePair<string, PropertyChangeListener>>();

		public PropertyChangeSupport(object sourceBean)
		{
			if (sourceBean == null) throw new java.lang.NullPointerException();
			source = sourceBean;
		}
		public virtual void addPropertyChangeListener(PropertyChangeListener l) { if (l != null) listeners.Add(new KeyValuePair<string, PropertyChangeListener>(null, l)); }
		public virtual void addPropertyChangeListener(string propertyName, PropertyChangeListener l) { if (l != null && propertyName != null) listeners.Add(new KeyValuePair<string, PropertyChangeListener>(propertyName, l)); }
		public virtual void firePropertyChange(string propertyName, object oldValue, object newValue)
		{
			if (oldValue == null || newValue == null || !oldValue.Equals(newValue))
				firePropertyChange(new PropertyChangeEvent(source, propertyName, oldValue, newValue));
		}
		public virtual void firePropertyChange(PropertyChangeEvent evt)
		{
			object o = evt.getOldValue(), n = evt.getNewValue();
			if (o != null && n != null && o.Equals(n)) return;
			string name = evt.getPropertyName();
			// Listeners are called in the order they were added, general and named mixed, while
			// Java calls all general listeners before the named ones.
			foreach (var kv in listeners.ToArray())
				if (kv.Key == null || (name != null && kv.Key == name)) kv.Value.propertyChange(evt);
		}
	}
}
