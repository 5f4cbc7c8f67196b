/*
 * A list selection model in which setting an interval toggles it, so repeated selections build up
 * or remove ranges instead of replacing the current selection.
 */
namespace Global
{
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;

	using IKVM.Attributes;

	[global::System.Serializable]
	[Modifiers(Modifiers.Super)]
	internal sealed class IntervalSelectionModel : global::javax.swing.DefaultListSelectionModel
	{
		[LineNumberTable(3)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IntervalSelectionModel() : base()
		{
		}

		[LineNumberTable(new byte[]
		{
			159, 148, 105, 104, 130, 138
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setSelectionInterval(int index0, int index1)
		{
			// Only index0 is checked: if it is already selected, the whole range from index0 to
			// index1 is deselected; otherwise the range is added to the existing selection.
			if (isSelectedIndex(index0))
			{
				removeSelectionInterval(index0, index1);
			}
			else
			{
				addSelectionInterval(index0, index1);
			}
		}

		[HideFromJava]
		protected IntervalSelectionModel(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
