using UnityEngine;

/// <summary>
/// Walks toward an unheld visible item and picks it up once within reach.
/// </summary>
public class ActionMoveTowardsNearbyObjects : Action {
	public ActionMoveTowardsNearbyObjects() {
		
	}
	
	public override ActionStatus UpdateAction() {
		// A target found on an earlier tick is kept, so the search only runs when none is held in
		// mind.
		if(m_ObjectInConsideration == null)
		{
			// Search for a nearby object
			// Currently, only concerned with items that are not in use and are not currently being held by someone else to collect
			
			foreach(GameObject obj in m_Character.m_VisibleObjects)
			{
				// Items are skipped while the slot already holds one, so the character never
				// carries two.
				if(obj.tag == "Item" && !obj.GetComponent<Item>().isHeld && !m_ItemSlot.hasItem())
				{
					m_ObjectInConsideration = obj.GetComponent<Item>();
					break;
				}
			}
	
			// Nothing visible qualifies, so the caller can fall back to another action.
			if (m_ObjectInConsideration == null)
			{
				return ActionStatus.Unsuccessful;
			}
		}
		
		m_Character.m_Destination = ((Item)m_ObjectInConsideration).transform.position;
		
		// Within 2 units counts as reached; stopping here sets the destination to the current
		// position.
		if ((m_Character.m_Destination - m_Character.transform.position).magnitude < 2.0f)
		{
			//play pick up animation
			m_Character.m_XFade.CrossFade("PickUp");
			m_Character.m_Destination = m_Character.transform.position;
			m_Character.m_ItemSlot.pickUp((Item)m_ObjectInConsideration);
			// Cleared so the next call searches for a fresh item.
			m_ObjectInConsideration = null;
			return ActionStatus.Successful;
		}
		
		return ActionStatus.Ongoing;
		}
}
