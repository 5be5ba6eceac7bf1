/*
 * Logs a happy death for the character and always reports success.
 */
using UnityEngine;

public class ActionDyingSoldierDieHappy : Action {
	
	public ActionDyingSoldierDieHappy()
	{
		
	}
	

	public override ActionStatus UpdateAction() {
		Debug.Log(m_Character + " has DIED HAPPILY :D!");
		return ActionStatus.Successful;
	}
}
