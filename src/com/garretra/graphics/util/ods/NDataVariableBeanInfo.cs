/*
 * Adds nothing to SimpleBeanInfo; every introspection call falls through to the inherited default
 * answers.
 */
using System.Runtime.CompilerServices;

namespace com.garretra.graphics.util.ods
{
    public class NDataVariableBeanInfo : java.beans.SimpleBeanInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NDataVariableBeanInfo()
        {
        }

    }
}
