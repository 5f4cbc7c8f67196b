/// <summary>
/// Bean info that adds nothing beyond SimpleBeanInfo's inherited defaults.
/// </summary>
public class BarChartBeanInfo : java.beans.SimpleBeanInfo
{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BarChartBeanInfo()
    {
    }
}
