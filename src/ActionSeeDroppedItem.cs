/*
 * Succeeds when the character sees an unheld Item named by the constructor's string and also any
 * Player- or Character-tagged object; otherwise it returns Unsuccessful.
 */
using UnityEngine;

public class ActionSeeDroppedItem : Action {
	
	private string m_item;
	
	
	public ActionSeeDroppedItem(string _item)
	{
		m_item = _item;
	}
	
	
	public override ActionStatus UpdateAction() {
		foreach(GameObject obj in m_Character.m_VisibleObjects)
		{
			if(obj.tag == "Item" && !obj.GetComponent<Item>().isHeld && obj.GetComponent<Item>().itemName == m_item)
			{
				foreach(GameObject o in m_Character.m_VisibleObjects)
				{
					if(o.tag == "Player" || o.tag == "Character")
					{
						return ActionStatus.Successful;
					}
				}
			}
		}
		
		return ActionStatus.Unsuccessful;
	}
}
