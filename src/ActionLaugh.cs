/*
 * Each call cross-fades the character to Laugh, plays the given clip at its position, then reports
 * success.
 */
using UnityEngine;

public class ActionLaugh : Action {
	
	AudioClip m_laugh;
	
	public ActionLaugh(AudioClip _laugh)
	{
		
		m_laugh = _laugh;
	}
	
	public override ActionStatus UpdateAction() {
		Debug.Log(m_Character + " has performed the LAUGHING action and sfx!");
		m_Character.m_XFade.CrossFade("Laugh");
		AudioSource.PlayClipAtPoint(m_laugh, m_Character.transform.position);
		
		return ActionStatus.Successful;
	}
}
