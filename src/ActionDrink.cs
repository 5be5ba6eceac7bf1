/*
 * Only logs a drinking message and reports success on every call.
 */
using UnityEngine;

public class ActionDrink : Action {
	public ActionDrink() {
		
	}
	
	public override ActionStatus UpdateAction() {
		Debug.Log(m_Character + " has performed the DRINKING action and sfx!");
		return ActionStatus.Successful;
	}
}
