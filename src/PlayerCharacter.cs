/*
 * Runs the player's per-frame state on top of Character. It sets speed from the vertical axis and
 * a destination one unit ahead, and handles the debug and speed toggles. On death it starts a
 * half-second Dying coroutine that ends the game through Fade, and it also ends the game once
 * saved plus dead reach 8. OnGUI layers up to three freezing textures whose opacity rises as the
 * warmth meter drops.
 */
using UnityEngine;
using System.Collections;

public class PlayerCharacter : Character
{
	public Texture m_FreezingTexture1, m_FreezingTexture2, m_FreezingTexture3;
	public bool m_DebugMode = false;
	public bool m_SpeedMode = false;
	private bool m_IsDying = false;
	public bool m_IsBeingFollowed = false;
	
	public bool stopMovement=false;
	// Use this for initialization
	void Awake ()
	{
		base.Awake();
		RenderSettings.fog = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		System.GC.Collect();
		
		base.Update();
		
		// Once Dying has started, all input and movement handling is skipped until the coroutine
		// clears the flag as the game ends.
		if ( m_IsDying == true )
		{
			return;	
		}
		if ( m_IsDead == true && m_IsDying == false )
		{
			m_ShouldPlayIdleWalkRunAnimation = false;
			m_IsDying = true;
			StartCoroutine(Dying());
		}
		// Together the three cases fire on the frame either key goes down while the other is held,
		// or both go down at once, so holding both toggles debug mode only once.
		if ( ( Input.GetKeyDown(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.LeftAlt)) ||
			( Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.LeftAlt)) ||
			( Input.GetKeyDown(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftAlt)))
		{
			m_DebugMode = !m_DebugMode;	
		}
		if ( m_DebugMode == true && Input.GetKeyUp(KeyCode.LeftShift) )
		{
			m_SpeedMode = !m_SpeedMode;
		}
		
		// The vertical axis runs -1..1, giving a speed of -1.5..1.5; speed mode multiplies it by
		// 15 below, so full forward becomes 22.5.
		m_Speed = Input.GetAxis("Vertical") * 1.5f;
		
		if(!stopMovement){
			// Target is one unit ahead; for the single frame after StopAllMovement, whose flag is
			// cleared below, it is her own position, so she stands still.
			m_Destination = transform.position + transform.forward;
		}else{
			m_Destination = transform.position;
		}
		
		if ( m_SpeedMode == true )
			m_Speed *= 15.0f;
		// This is checked every frame, so endGame is called on each frame the sum stays at 8.
		if (GlobalVars.numSaved + GlobalVars.numDead==8){
			Camera.main.GetComponent<Fade>().endGame();
		}
		if(stopMovement){
			stopMovement=false;
		}
	}
	
	public void StopAllMovement(){
		stopMovement=true;
	}
	
	void OnGUI()
	{
		// The overlays are skipped while time scale is 0, as when paused.
		if ( Time.timeScale > 0.0f )
		{
			Color textureColor = Color.white;
			// The first overlay goes from transparent at full warmth to opaque at the cold
			// threshold: with the defaults 10 and 7, warmth 8.5 gives (10-8.5)/3 = 0.5.
			textureColor.a = Mathf.Clamp((WarmthMeter.maxWarmth - m_WarmthMeter.warmthUnits)/ (WarmthMeter.maxWarmth - WarmthMeter.coldThreshold), 0.0f, 1.0f);
			GUI.color = textureColor;
			GUI.DrawTexture(Rect.MinMaxRect(0, 0, Screen.width, Screen.height), m_FreezingTexture1, ScaleMode.StretchToFill, true);
			
			if ( m_WarmthMeter.warmthUnits < WarmthMeter.coldThreshold)
			{
				// With cold 7 and freeze 1, warmth 7 gives (-5.25+7-0.25)/6 = 0.25, and warmth 1
				// gives (-0.75+7-0.25)/6 = 1.
				textureColor.a = Mathf.Clamp((-0.75f * m_WarmthMeter.warmthUnits + WarmthMeter.coldThreshold - 0.25f*WarmthMeter.freezeThreshold)/ (WarmthMeter.coldThreshold - WarmthMeter.freezeThreshold), 0.25f, 1.0f);
				GUI.color = textureColor;
				GUI.DrawTexture(Rect.MinMaxRect(0, 0, Screen.width, Screen.height), m_FreezingTexture2, ScaleMode.StretchToFill, true);
			}
			if ( m_WarmthMeter.warmthUnits < WarmthMeter.freezeThreshold)
			{
				// With freeze 1, warmth 1 gives an alpha of 0.25 and warmth 0 gives 1.
				textureColor.a = Mathf.Clamp(-0.75f*m_WarmthMeter.warmthUnits/WarmthMeter.freezeThreshold + 1.0f, 0.25f, 1.0f);
				GUI.color = textureColor;
				GUI.DrawTexture(Rect.MinMaxRect(0, 0, Screen.width, Screen.height), m_FreezingTexture3, ScaleMode.StretchToFill, true);
			}
		}
		
		GUI.color = Color.white;
		
		if ( m_DebugMode == true )
		{
			GUI.TextArea(Rect.MinMaxRect(0.0f, 0.0f, 120.0f, 12.0f), "FPS:" + (1.0f/Time.deltaTime), GUIStyle.none );
			GUI.TextArea(Rect.MinMaxRect(0.0f, 12.0f, 120.0f, 24.0f), "WarmthUnits:" + m_WarmthMeter.warmthUnits, GUIStyle.none);
			GUI.TextArea(Rect.MinMaxRect(0.0f, 24.0f, 120.0f, 36.0f), "IsWarmingUp:" + m_WarmthMeter.warm, GUIStyle.none);
		}
	}
	
	IEnumerator Dying()
	{
		yield return new WaitForSeconds(0.5f);
		m_IsDying = false;
		Camera.main.GetComponent<Fade>().endGame();
		
	}
	
	public void give(GermanSoldier g)
	{
		// The slot drops its item before the soldier's takeItem receives it; with an empty slot
		// nothing happens.
		if(m_ItemSlot.hasItem())
		{
			Item it = m_ItemSlot.item();
			m_ItemSlot.drop();
			g.takeItem(it);
		}
	}
}
