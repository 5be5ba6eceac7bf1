/*
 * Succeeds when a Player-tagged object is visible and the Character on the object returned by
 * FindGameObjectWithTag("Player") is threatening; otherwise it returns Unsuccessful.
 */
using UnityEngine;

public class ActionSeeThreaten : Action {
	public ActionSeeThreaten() {
		
	}
	
	public override ActionStatus UpdateAction() {
		foreach(GameObject obj in m_Character.m_VisibleObjects)
		{
			if(obj.tag == "Player")
			{
				//see if player is threatening
				Character player = GameObject.FindGameObjectWithTag("Player").GetComponent<Character>();
				if(player.isThreatening())
				{
					return ActionStatus.Successful;
				}
			}
		}
		
		return ActionStatus.Unsuccessful;
	}
}
