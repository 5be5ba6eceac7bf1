using UnityEngine;

/// <summary>
/// Draws a full screen texture that fades away at level start and fades in on endGame, then loads
/// scene 2.
/// </summary>
public class Fade : MonoBehaviour {
	
	public Texture2D blank;
	bool fadingIn; //for use at the beginning of the level or when paused
	bool fadingOut; //for use at death or end of level
	float alpha; // (revealed blankness) of the image
	float fadeInSpeed = .5f; // 1 is a perfect second, 2 is half a second, .1 is 10 seconds, etc
	/// <summary>
	/// At .05 per second the fade out from 0 to 1 takes about 20 seconds.
	/// </summary>
	float fadeOutSpeed = .05f; // 1 is a perfect second, 2 is half a second, .1 is 10 seconds, etc
	
	// Use this for initialization
	void Start () {
		fadingIn = true;
		fadingOut = false;
		alpha = 1;
	}
	
	void OnGUI() {
		GUI.color = new Color(1, 1, 1, alpha);
		if(fadingIn) {
			if(alpha > 0) {
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blank);
				alpha -= Time.deltaTime * fadeInSpeed;
				print(alpha);
			}
			else {
				fadingIn = false;
				// The pause happens only after the fade in, so the game clock keeps running while
				// the screen clears.
				if(GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerGUI>().pause.gameObject.active) {
					Time.timeScale = 0; // Pause the game if the pause game object is active 
					print("paused");
				}
			}
		}
		else if(fadingOut) {
			if(alpha <= 1) {
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blank);
				alpha += Time.deltaTime * fadeOutSpeed;
			}else { // This terrible hack relies on FadeOut only being called from death dialog and menu GUIs
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blank);
				Application.LoadLevel(2);
			}
		}
	}
	
	public void endGame() {
		fadingOut = true;
	}
	
}
