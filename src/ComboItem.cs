/*
 * Pairs an integer key with a string label; toString returns the label, so a list or combo box
 * shows the text.
 */
using System;
using IKVM.Attributes;

[Modifiers(Modifiers.Super)]
internal sealed class ComboItem : java.lang.Object
{
	[LineNumberTable(new byte[] { 159, 177, 136, 103, 103 })]
	public ComboItem(int key, string value)
	{
		this.key = key;
		this.value = value;
	}
	public override string toString()
	{
		return this.value;
	}
	
	public int getKey()
	{
		return this.key;
	}
	
	public string getValue()
	{
		return this.value;
	}

	private int key;
	private string value;
}
