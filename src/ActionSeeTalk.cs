/*
 * Succeeds as soon as any Player-tagged object is among the character's visible objects.
 */
using UnityEngine;

public class ActionSeeTalk : Action {
	
	
	public ActionSeeTalk()
	{
		
	}
	
	public override ActionStatus UpdateAction() {
		foreach(GameObject obj in m_Character.m_VisibleObjects)
		{
			if(obj.tag == "Player")
			{
				return ActionStatus.Successful;
			}
		}
		
		return ActionStatus.Unsuccessful;
	}
}
