/*
 * Logs that the character spoke German to the player and reports success.
 */
using System;
using UnityEngine;

public class ActionSpeakGerman : Action
{
	public ActionSpeakGerman()
	{
	}
	
	public override ActionStatus UpdateAction()
	{
		Debug.Log(m_Character + " has spoken German to the player!");
	    return ActionStatus.Successful;	
	}
}
