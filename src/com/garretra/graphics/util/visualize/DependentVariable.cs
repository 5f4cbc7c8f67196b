/*
 * Describes a dependent variable of a visualization by pairing the base Variable data with an
 * integer code that picks the statistic computed for it, drawn from the constants 0 to 10. The
 * code is set at construction or through setStatistic, which checks it with statisticValid and
 * silently keeps the old value when the check fails, while the constructors store their argument
 * as given. Instances convert implicitly to java.io.Serializable.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using System;
#pragma warning disable 109
namespace com.garretra.graphics.util.visualize
{
	
	[Serializable]
	[global::IKVM.Attributes.Implements(new string[]{"java.io.Serializable"})]
	public class DependentVariable:global::com.garretra.graphics.util.visualize.Variable, global::java.io.Serializable.__Interface
	{
		internal const long serialVersionUID = 2715735472664786190L;
		// The codes form one contiguous range whose ends statisticValid uses as its bounds, so a
		// code added above 10 would be refused by setStatistic unless that upper bound changes
		// too.
		public const int NONE_STATISTIC = 0;
		public const int AUTOMATIC_STATISTIC = 1;
		public const int MEAN_STATISTIC = 2;
		public const int FREQ_STATISTIC = 3;
		public const int PERCENTAGE_FREQ_STATISTIC = 4;
		public const int CUMULATIVE_FREQ_STATISTIC = 5;
		public const int CUMULATIVE_PERCENTAGE_FREQ_STATISTIC = 6;
		public const int SUM_STATISTIC = 7;
		public const int PERCENTAGE_SUM_STATISTIC = 8;
		public const int CUMULATIVE_SUM_STATISTIC = 9;
		public const int CUMULATIVE_PERCENTAGE_SUM_STATISTIC = 10;
		protected internal int statistic;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setStatistic(int i)
		{
			// For example, setStatistic(11) or setStatistic(-1) leaves statistic unchanged and
			// raises nothing.
			if (statisticValid(i))
			{
				statistic = i;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DependentVariable():this(AUTOMATIC_STATISTIC)
		{
		}
		
		public virtual int getStatistic()
		{
			return statistic;
		}
		
		private bool statisticValid(int a)
		{
			if (a < NONE_STATISTIC || a > CUMULATIVE_PERCENTAGE_SUM_STATISTIC)
			{
				return false;
			}
			return true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DependentVariable(int i)
		{
			statistic = i;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DependentVariable(System.String str1, System.String str2, int i):base(str1, str2)
		{
			statistic = i;
		}
		
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(DependentVariable a)
		{
			return global::java.io.Serializable.Cast(a);
		}
		
		[HideFromJava]
        protected DependentVariable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context)
        {
        }
	}
}
