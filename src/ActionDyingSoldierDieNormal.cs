/*
 * Logs a normal death for the character and always reports success.
 */
using UnityEngine;

public class ActionDyingSoldierDieNormal : Action {
	
	public ActionDyingSoldierDieNormal()
	{
		
	}
	
	public override ActionStatus UpdateAction() {
		Debug.Log(m_Character + " has DIED NORMALLY :(!");
		return ActionStatus.Successful;
	}
}
