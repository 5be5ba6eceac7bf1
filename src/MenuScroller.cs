using UnityEngine;

/// <summary>
/// Scrolls a wide menu strip left toward -4400, speeding up after each click, then fades in the
/// buttons and runs the start animation.
/// </summary>
public class MenuScroller : MonoBehaviour {
	
	public float pixelsPerSecond = 0;
	private float accelStartTime;
	public bool startClicked = false;
	bool introUp = false;
	float buttonAlpha;
	float upAlpha;
	private GUITexture intro;
	private GUITexture PCdown;

	float initVolume;
	
	private float minPixelsPerSecond = 25;
	private float maxPixelsPerSecond = 100;
	private float accelXPos = -400;
	private float delayTime = 1;
	float downAlpha = 1;
	float menuFadeInSpeed = .5f; // 1 is a perfect second, 2 is half a second, .1 is 10 seconds, etc
	
	// Use this for initialization
	void Start () {
		print(Time.timeScale);
		if(GlobalVars.scrollMenu) {
			// When scrollMenu is set the strip starts at -400 and scrolls; otherwise it starts at
			// the end, as after the ending.
			guiTexture.pixelInset = new Rect(-400f, -300f, 4800f, 600f); //Set up the gui texture.
		}
		else {
			this.gameObject.SetActiveRecursively(true);
			PCdown = GameObject.Find("PCdown").GetComponent<GUITexture>();
			guiTexture.pixelInset = new Rect(-4400f, -300f, 4800f, 600f); //Set up the gui texture.
		}
		intro = GameObject.Find ("intro").GetComponent<GUITexture>();
		intro.gameObject.active = false;
		accelStartTime = Time.time;
			
	}
	
	// Update is called once per frame
	void Update () {
		// Phases run in order: scrolling, button fade in, waiting for play, intro fade up, then
		// level 1 loads.
		if(guiTexture.pixelInset.x > -4400f) {
			if(Time.time > accelStartTime + delayTime) {
				if(pixelsPerSecond < minPixelsPerSecond) {
					pixelsPerSecond = minPixelsPerSecond;
				}
				if(pixelsPerSecond < maxPixelsPerSecond) {
					// Speed rises from 25 to 100 over the first 200 pixels after the last click
					// point: 100 pixels past it gives 62.5.
					var scrollPercent = Mathf.Clamp((guiTexture.pixelInset.x - accelXPos)/-200, 0, 1);
					pixelsPerSecond = minPixelsPerSecond + scrollPercent * (maxPixelsPerSecond - minPixelsPerSecond);
				}
				var newX = guiTexture.pixelInset.x - pixelsPerSecond * Time.deltaTime;
				guiTexture.pixelInset = new Rect(newX, -300f, 4800f, 600f);
			
				
				// Snaps exactly to -4400 so the overshoot from the last frame doesn't move the
				// strip past the end.
				if(guiTexture.pixelInset.x <= -4400f) {
					GUITexture temp = guiTexture;
					Rect tempPixelInset = new Rect(-4400f, -300f, 4800f, 600f); //hack to fix a bug where changing scene loses the -4400 pixelinset
					temp.pixelInset = tempPixelInset;
					guiTexture.pixelInset = tempPixelInset;
					this.gameObject.SetActiveRecursively(true);
					PCdown = GameObject.Find("PCdown").GetComponent<GUITexture>();
				}
			}
		}
		else if(buttonAlpha < 1) { // This will only go off once, when fading the buttons away.
			buttonAlpha += Time.deltaTime * menuFadeInSpeed;
			GUITexture[] children = GetComponentsInChildren<GUITexture>();
			foreach(GUITexture t in children) {
				if(t != guiTexture) {
					t.color = new Color(t.color.r, t.color.g, t.color.b, buttonAlpha);
				}
			}
			PCdown.color = new Color(PCdown.color.r, PCdown.color.g, PCdown.color.b, buttonAlpha);
		}
		else if(introUp) {
			PCdown.gameObject.active = false;
			upAlpha -= Time.deltaTime * menuFadeInSpeed;
			intro.color = new Color(intro.color.r, intro.color.g, intro.color.b, upAlpha);
			GUITexture[] children = GetComponentsInChildren<GUITexture>();
			foreach(GUITexture t in children) {
				t.color = new Color(t.color.r, t.color.g, t.color.b, upAlpha);
			}
			// Music fades with the intro, from the volume recorded when it reached full alpha.
			Camera.main.audio.volume = initVolume * upAlpha;
			if(upAlpha <= 0) {
				GlobalVars.scrollMenu = false;
				GlobalVars.numSaved = 1; // Reset game (essentially)
				GlobalVars.numDead = 0;
				Application.LoadLevel(1); //Load start level
			}
		}
		else if(startClicked) { // clicked play!
			if(upAlpha < 1) {
				// At .3 per second, upAlpha starts rising about 1.7 seconds in, once downAlpha
				// falls below .5.
				downAlpha -= Time.deltaTime * .3f; // do first faster than second.
				if(downAlpha < .5f)
					upAlpha += Time.deltaTime * .3f; //the touch and the effect overlap.
				
				downAlpha = Mathf.Clamp(downAlpha, 0, 1);
				upAlpha = Mathf.Clamp(upAlpha, 0, 1);
				
				intro.color = new Color(intro.color.r, intro.color.g, intro.color.b, upAlpha);
				PCdown.color = new Color(PCdown.color.r, PCdown.color.g, PCdown.color.b, downAlpha);
			}
			else {
				introUp = true;
				initVolume = Camera.main.audio.volume;
			}
		}
	}
	
	void OnMouseDown() {
		// Clicks are ignored for one second after each jump so the scroll can restart.
		if(Time.time > accelStartTime + delayTime) {
			// A click jumps to the next stop at -1200, -2800 or -4400, and scrolling then speeds
			// up again from there.
			float targetX = -4400;
			if(guiTexture.pixelInset.x > -1200)
				targetX = -1200;
			else if(guiTexture.pixelInset.x > -2800)
				targetX = -2800;
			else if(!startClicked) { // when we're at the end, reenable the sats for fade when starting anim.
				this.gameObject.SetActiveRecursively(true);
				PCdown = GameObject.Find("PCdown").GetComponent<GUITexture>();
			}
		
			guiTexture.pixelInset = new Rect(targetX, -300f, 4800f, 600f);
		
			accelStartTime = Time.time;
			accelXPos = targetX;
			pixelsPerSecond = 0;
		}
	}
	
	/// <summary>
	/// Starts the play sequence; the button alpha is set only on the first call.
	/// </summary>
	public void fade() {
		if(!startClicked) {
			intro.gameObject.active = true;
			buttonAlpha = 1;
		
			GUITexture[] children = GetComponentsInChildren<GUITexture>();
			foreach(GUITexture t in children) {
				if(t != guiTexture) {
					t.color = new Color(t.color.r, t.color.g, t.color.b, buttonAlpha);
				}
			}
			PCdown.color = new Color(PCdown.color.r, PCdown.color.g, PCdown.color.b, buttonAlpha);
		}
		startClicked = true; // go into sonic mode on next OnMouseDown.
		
		
	}
}
