/*
 * Succeeds when the character sees a Player- or Character-tagged object and also an in-use Item
 * named flask; otherwise it returns Unsuccessful. The first match returns at once.
 */
using UnityEngine;

public class ActionSeeDrinkWhiskey : Action {
	
	
	public ActionSeeDrinkWhiskey()
	{
		
	}
	

	public override ActionStatus UpdateAction() {
		foreach(GameObject obj in m_Character.m_VisibleObjects)
		{
			if(obj.tag == "Player" || obj.tag == "Character")
			{
				//all right, now check if the flask is being used
				foreach(GameObject o in m_Character.m_VisibleObjects)
				{
					if(o.tag == "Item"  && o.GetComponent<Item>().inUse && o.GetComponent<Item>().itemName == "flask")
					{
						return ActionStatus.Successful;
					}
				}
			}
		}
		
		return ActionStatus.Unsuccessful;
	}

}
