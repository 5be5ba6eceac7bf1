/*
 * An item named torch whose use only prints a message.
 */
using UnityEngine;

public class Torch : Item
{
    public Torch()
		: base() 
	{ 
		itemName = "torch";
		desc = "A flaming branch.";
	}
	
	public override void use(Character c)
	{
		print("Use torch");
	}
}
