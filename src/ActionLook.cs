/*
 * Only logs a looking message and reports success on every call.
 */
using UnityEngine;

public class ActionLook : Action {
	public ActionLook() {
		
	}
	
	public override ActionStatus UpdateAction() {
		Debug.Log(m_Character + " has performed the LOOKING action and sfx!");
		return ActionStatus.Successful;
	}
}
