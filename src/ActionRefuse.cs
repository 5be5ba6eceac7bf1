/*
 * Cross-fades the character to the LookAtPic animation, logs a refusal and reports success
 * immediately.
 */
using UnityEngine;

public class ActionRefuse : Action {
	
	public ActionRefuse()
	{
		
	}
	
	public override ActionStatus UpdateAction() {
		
		m_Character.m_XFade.CrossFade("LookAtPic");
		Debug.Log(m_Character + " has performed the REFUSING animation!");
		
		return ActionStatus.Successful;
	}
}
