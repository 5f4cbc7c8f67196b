/*
 * Supplies empty JavaBeans metadata for Chart through SimpleBeanInfo's default methods.
 */
using System.Runtime.CompilerServices;

namespace com.garretra.graphics.util.ods
{
    public class ChartBeanInfo : global::java.beans.SimpleBeanInfo
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChartBeanInfo() {
        }

    }
}
