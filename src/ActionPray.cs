/*
 * Only logs a praying message and reports success on every call.
 */
using UnityEngine;

public class ActionPray : Action {
	public ActionPray() {
		
	}
	
	public override ActionStatus UpdateAction() {
		Debug.Log(m_Character + " has performed the PRAYING action and sfx!");
		return ActionStatus.Successful;
	}
}
