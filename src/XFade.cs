using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the character and held-item material alpha along the curve while switching animation.
/// </summary>
public class XFade : MonoBehaviour
{
	public AnimationCurve m_AnimationCurve;
	public Animation m_Animation;
	public Material m_Material;
	public Character m_Character;
	public Color m_Color = Color.white;
	public string m_CurrentAnimation = string.Empty;
	
	// Use this for initialization
	void Start ()
	{
		m_Character = GetComponent<Character>();
	}
	
	public void CrossFade(string name)
	{
		//dont play the same animation in a row
		if (name.Equals(m_CurrentAnimation) == false)
		{
			// Set before the coroutine, so repeats of the same name are ignored; different names
			// can fade concurrently.
			m_CurrentAnimation = name;
			StartCoroutine(CrossFadeHidden(name, 0.5f));
		}
	}
		
	
	IEnumerator CrossFadeHidden(string name, float duration)
	{
		float timeLeft = duration;
		
		while (timeLeft > 0.0f)
		{	
			//fade out material
			m_Color.a = m_AnimationCurve.Evaluate(timeLeft/duration);
			m_Material.color = m_Color;
			
			//check if the character has an item
			if (m_Character.m_ItemSlot.hasItem() == true)
			{
				//fade out item material
				m_Character.m_ItemSlot.item().m_Material.color = m_Color;
			}
			
			//playanimation
			if (timeLeft/duration <= 0.5f)
			{
				// Starts at the halfway point: with 0.5 s duration, once 0.25 s remain.
				m_Animation.Play(name);
			}
			
			//next
			yield return new WaitForEndOfFrame();
			timeLeft -= Time.deltaTime;
		}
		
		// Alpha is forced back to full whatever the curve's last value was.
		m_Color.a = 1.0f;
		m_Material.color = m_Color;
		
		if (m_Character.m_ItemSlot.hasItem() == true)
		{
			m_Character.m_ItemSlot.item().m_Material.color = m_Color;
		}
		
	}
	
	
	
}
