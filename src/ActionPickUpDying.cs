/*
 * Puts each visible, unheld Item whose itemName matches the constructor's string into the
 * character's item slot, logging each pick-up; nothing is picked up when no such item is visible.
 */
using UnityEngine;

public class ActionPickUpDying : Action
{
	private string m_item = string.Empty;
	
	public ActionPickUpDying(string _item)
	{
		m_item = _item;
	}
	
	public override ActionStatus UpdateAction()
	{
		foreach(GameObject obj in m_Character.m_VisibleObjects)
		{
			if(obj.tag == "Item" && !obj.GetComponent<Item>().isHeld && obj.GetComponent<Item>().itemName == m_item)
			{
				Debug.Log("PICKING UP ITEM");
				m_Character.m_ItemSlot.pickUp(obj.GetComponent<Item>());
			}
		}
		
		return ActionStatus.Unsuccessful;
	}
}
