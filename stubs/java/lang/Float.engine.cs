// Stand-in for java.lang.Float (part added by the chart engine): the instance test for NaN.
namespace java.lang
{
	public sealed partial class Float
	{
		public bool isNaN() => float.IsNaN(value);
	}
}
