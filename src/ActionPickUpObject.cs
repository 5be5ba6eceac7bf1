/*
 * Picks up the Item passed to Init after a short delay, holding the PickUp cross-fade and turning
 * off the idle, walk and run animation until the item enters the character's item slot.
 */
using UnityEngine;

public class ActionPickUpObject : Action {
	private const float PICKUP_TIME = 0.075f;
	
	public float m_Timer;
	public bool m_PickingUp;
	
	public ActionPickUpObject() {
	}
	
	public ActionStatus Init(Character _Character, ItemSlot _ItemSlot, object _Object) {
		m_Timer = 0.0f;
		m_PickingUp = true;
			
		if(_Object != null && _Object is Item) {
			
			return base.Init(_Character, _ItemSlot, _Object);
		}
		return ActionStatus.Unsuccessful;
	}
	
	public override ActionStatus UpdateAction() {

		Debug.Log("PickUp");
		m_Character.m_ShouldPlayIdleWalkRunAnimation = false;
		m_Character.m_XFade.CrossFade("PickUp");
		
		// Time.deltaTime is added once per call, so at 1/60 s per call the fifth call reaches
		// 0.075 and completes.
		m_Timer += Time.deltaTime;
		if (m_Timer >= PICKUP_TIME)
		{
			m_Character.m_ItemSlot.pickUp((Item)m_ObjectInConsideration);
			m_ObjectInConsideration = null;
			m_PickingUp = false;
			m_Timer = 0.0f;
			m_Character.m_ShouldPlayIdleWalkRunAnimation = true;
			return ActionStatus.Successful;
		}
		
		return ActionStatus.Ongoing;
		
	}
}
