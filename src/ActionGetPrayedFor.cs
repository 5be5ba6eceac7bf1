using UnityEngine;

/// <summary>
/// Reports Unsuccessful whether or not a player or character is visible.
/// </summary>
public class ActionGetPrayedFor : Action {
	
	
	public ActionGetPrayedFor()
	{
		
	}
	
	public override ActionStatus UpdateAction() {
		foreach(GameObject obj in m_Character.m_VisibleObjects)
		{
			if(obj.tag == "Player" || obj.tag == "Character")
			{
				return ActionStatus.Unsuccessful;
			}
		}
		
		return ActionStatus.Unsuccessful;
	}
}
