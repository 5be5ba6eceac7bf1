using UnityEngine;

/// <summary>
/// Succeeds when a visible player or character is praying.
/// </summary>
public class ActionGetPrayedFor : Action {
	
	
	public ActionGetPrayedFor()
	{
		
	}
	
	public override ActionStatus UpdateAction() {
		foreach(GameObject obj in m_Character.m_VisibleObjects)
		{
			if((obj.tag == "Player" || obj.tag == "Character") && obj.GetComponent<Character>().m_Praying)
			{
				return ActionStatus.Successful;
			}
		}
		
		return ActionStatus.Unsuccessful;
	}
}
