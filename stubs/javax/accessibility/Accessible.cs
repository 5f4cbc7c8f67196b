// Stand-in for javax.accessibility, whose namespace src/com/garretra/graphics/util/visualize/Scatter.cs
// imports: the interface of components that offer an accessible context.
namespace javax.accessibility
{
	public partial interface Accessible { }
}
