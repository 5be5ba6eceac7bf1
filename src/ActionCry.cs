/*
 * Each call cross-fades the character to Cry, plays the given clip at its position, logs it and
 * reports success.
 */
using UnityEngine;

public class ActionCry : Action {
	
	AudioClip m_sfx;
	
	public ActionCry(AudioClip _sfx)
	{
		m_sfx = _sfx;
	}
	
	public override ActionStatus UpdateAction() {
		Debug.Log(m_Character + " has performed the CRYING animation!");
		//play crying sfx - ONLY DOING ONCE PER UPDATE
		
		m_Character.m_XFade.CrossFade("Cry");
		AudioSource.PlayClipAtPoint(m_sfx, m_Character.transform.position);
		
		return ActionStatus.Successful;
	}
}
