using UnityEngine;

public class Matches : Item
{
	private int numMatches = 20;
	public Transform match;
	public Matches ()
	{
		itemName = "matches";
		desc = "A box containing "+numMatches+" matches.";
    }
	
	
	
	public override void endUse()
	{
		base.endUse();
		// Pickup parents the box to the hand, so this snaps it to the hand's origin.
		transform.localPosition = new Vector3(0,0,0);
	}
}
