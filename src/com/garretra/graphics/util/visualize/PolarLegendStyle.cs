/*
 * Holds legend style settings for a polar display: a double origin, which starts at 0.0, plus the
 * settings inherited from LegendStyle. Both public constructors fix position at 2. An instance can
 * be built fresh, copied from another instance, or restored through the serialization constructor.
 */
namespace com.garretra.graphics.util.visualize
{

	[global::System.Serializable]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public partial class PolarLegendStyle : global::com.garretra.graphics.util.visualize.LegendStyle, global::java.io.Serializable.__Interface
	{
		internal new const long serialVersionUID = -2435764572409830750L;
		protected internal double origin;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PolarLegendStyle() : 
				base()
		{
			this.origin = 0.0;
			// This runs after base(), so it replaces whatever position the base constructor set.
			this.position = 2;
		}

		public virtual double getOrigin()
		{
			return origin;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PolarLegendStyle(global::com.garretra.graphics.util.visualize.PolarLegendStyle pls) : 
				base((global::com.garretra.graphics.util.visualize.LegendStyle)pls)
		{
			this.origin = pls.origin;
			// Position is set to 2 here rather than copied, even if pls held another value.
			this.position = 2;
		}

		public virtual void setOrigin(double d)
		{
			origin = d;
		}

		// State is restored only through the base class; this body assigns nothing to origin.
		[global::IKVM.Attributes.HideFromJava]
		protected PolarLegendStyle(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b) : 
				base(a, b)
		{
		}
	}
}
