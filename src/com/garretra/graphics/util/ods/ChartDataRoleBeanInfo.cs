/*
 * Declares a bean-info class with no members, keeping SimpleBeanInfo's defaults.
 */
namespace com.garretra.graphics.util.ods
{
	public class ChartDataRoleBeanInfo : global::java.beans.SimpleBeanInfo
	{
		public ChartDataRoleBeanInfo()
		{
		}
	}
}
