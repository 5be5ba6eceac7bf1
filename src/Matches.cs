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
	
	
	/// <summary>
	/// Strikes one match while none burns; the match ends the use when it goes out.
	/// </summary>
	public override void use(Character c)
	{
		if (!inUse && numMatches > 0)
		{
			inUse = true;
			numMatches--;
			Transform struck = Instantiate(match, transform.position, transform.rotation) as Transform;
			struck.GetComponent<SingleMatch>().matchbox = this;
		}
	}
	
	public override void endUse()
	{
		base.endUse();
		// Snaps a held box to the origin of the hand it follows; a box that nothing holds stays where it is.
		if (followObject)
			transform.position = followObject.position;
	}
}
