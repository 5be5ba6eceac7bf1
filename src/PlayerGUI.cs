/*
 * Draws its own cursor in place of the system one and reacts to key releases. P or Escape toggles
 * pause through time scale and the pause texture, Space uses the slot item, and H sets
 * surrendering. pickUpItem plays the pick-up animation, puts the item in the slot 0.4 s in, and
 * suppresses idle, walk and run animations for 0.65 s in all.
 */
using UnityEngine;
using System.Collections;

public class PlayerGUI : MonoBehaviour {
	public GUITexture pause;
	
	Character m_Character;
	ItemSlot slot;
	
	Texture2D cursor;
	
	private int cursorWidth=35;
	private static int cursorHeight=35;
	
	public Texture2D normalCursor;
	public Texture2D dropCursor;
	public Texture2D fireDropCursor;
	public Texture2D pickUpCursor;
	public Texture2D pickupGray;
	public Texture2D giveCursor;
	public Texture2D fadedGive;
	
	// Use this for initialization
	void Start () {
		m_Character = GetComponent<Character>();
		slot = m_Character.m_ItemSlot;
		Screen.showCursor = false;
		cursor = normalCursor;
		pause.gameObject.SetActiveRecursively(true);
	}
	
	
	void OnGUI()
	{
		// The drop and gray pick-up cursors are centred horizontally on the pointer, while the
		// others start at its tip; Screen.height minus y turns the bottom-up mouse position into
		// top-down GUI rows.
		if (cursor==dropCursor || cursor == pickupGray){
			GUI.DrawTexture(new Rect(Input.mousePosition.x-cursorWidth*.5f, Screen.height-Input.mousePosition.y, cursorWidth, cursorHeight), cursor);
		}
		else{
			GUI.DrawTexture(new Rect(Input.mousePosition.x, Screen.height-Input.mousePosition.y, cursorWidth, cursorHeight), cursor);
		}
		
		// Acting on KeyUp makes each press trigger once, even though OnGUI can run several times
		// per frame.
		if ( Event.current.type == EventType.KeyUp )
		{
			KeyCode keyPressed = Event.current.keyCode;
			switch (keyPressed)
			{
			case KeyCode.P:
			case KeyCode.Escape:
			
				if ( Time.timeScale > 0.0f )
				{
						Time.timeScale = 0f;
						pause.gameObject.SetActiveRecursively(true);
				}
				else
				{
				pause.gameObject.SetActiveRecursively(false);
				Time.timeScale = 1.0f;
				}
				break;
			case KeyCode.Space:
				if ( slot.hasItem() )
				{
					slot.item().use(m_Character);
				}
				break;
			case KeyCode.H:
				m_Character.m_Surrendering = true;
				break;
			default:
				break;
			}
		}
	}
	
	internal void pickUpItem(Item it)
	{
		StartCoroutine(PlayAnimation("PickUp", it));
		m_Character.m_Surrendering = false;
		m_Character.m_Praying = false;
	}
	
	IEnumerator PlayAnimation(string animationName, Item it)
	{
		m_Character.m_XFade.CrossFade(animationName);
		GetComponent<PlayerCharacter>().m_ShouldPlayIdleWalkRunAnimation = false;
		yield return new WaitForSeconds(0.4f);
		// The item enters the slot mid-animation, after the 0.4 s wait, not when pickUpItem is
		// called.
		slot.pickUp(it);
		yield return new WaitForSeconds(0.25f);
		GetComponent<PlayerCharacter>().m_ShouldPlayIdleWalkRunAnimation = true;
	}
	
	private void setCursor(string style)
	{
		switch (style)
		{
			case "drop":
			cursor = dropCursor;
			break;
			case "firedrop":
			cursor = fireDropCursor;
			break;
			case "pickup":
			cursor = pickUpCursor;
			break;
			case "pickupgray":
			cursor = pickupGray;
			break;
			case "give":
			cursor = giveCursor;
			break;
			case "fadedgive":
			cursor = fadedGive;
			break;
		default:
			cursor = normalCursor;
			break;
		}
	}
	
	private void OnApplicationFocus()
	{
		// This toggles rather than sets visibility, so the result depends on the state before the
		// focus change.
		Screen.showCursor = !Screen.showCursor;
	}
}
