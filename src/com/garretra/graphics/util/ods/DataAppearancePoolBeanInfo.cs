/*
 * Adds nothing to SimpleBeanInfo, so bean introspection gets its default answers.
 */
using System.Runtime.CompilerServices;
using java.beans;
using java.lang;

namespace com.garretra.graphics.util.ods
{
	public class DataAppearancePoolBeanInfo : java.beans.SimpleBeanInfo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataAppearancePoolBeanInfo()
		{
		}
	}
}
