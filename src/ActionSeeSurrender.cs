/*
 * Succeeds when a Player-tagged object is visible and the Character on the object returned by
 * FindGameObjectWithTag("Player") is surrendering; otherwise it returns Unsuccessful.
 */
using UnityEngine;

public class ActionSeeSurrender : Action {
	
	
	public ActionSeeSurrender()
	{
		
	}
	
	public override ActionStatus UpdateAction() {
		foreach(GameObject obj in m_Character.m_VisibleObjects)
		{
			if(obj.tag == "Player")
			{
				//see if player is surrendering
				Character player = GameObject.FindGameObjectWithTag("Player").GetComponent<Character>();
				if(player.m_Surrendering)
				{
					return ActionStatus.Successful;
				}
			}
		}
		
		return ActionStatus.Unsuccessful;
	}
}
