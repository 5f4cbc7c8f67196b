/*
 * Bean information with no overrides, relying entirely on SimpleBeanInfo defaults.
 */
#region Imports


using SimpleBeanInfo = java.beans.SimpleBeanInfo;

#endregion

namespace org.jfree.chart
{
	public class PieChartBeanInfo : SimpleBeanInfo
	{
		public PieChartBeanInfo() : base()
		{
		}
	}
}
