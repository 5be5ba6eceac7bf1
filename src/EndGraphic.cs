using UnityEngine;

/// <summary>
/// Shows the ending as a timed sequence of images picked by numSaved, then fades out and returns to
/// scene 0.
/// </summary>
public class EndGraphic : MonoBehaviour {
	
	public Texture2D blank;
	public GUITexture bg;
	public Texture2D[] birds;
	private float startTime;
	public AnimationCurve fadeCurve;
	private float stageTime = 4f;
	
	void Start () {
		startTime = Time.time + 2f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time.time < startTime) {
			guiTexture.texture = blank; // display blank for first 2 seconds
		}
		else if(Time.time < startTime + stageTime) {
			// birds holds three groups of eight, one image per numSaved from 1 to 8, at offsets 0,
			// 8 and 16; numSaved 3 gives indices 2, 10 and 18.
			guiTexture.texture = birds[GlobalVars.numSaved-1]; // display album cover art for 4 seconds
		}
		else if(Time.time < startTime + 2 * stageTime) {
			guiTexture.texture = birds[GlobalVars.numSaved + 7]; // display bird for 4 seconds (numBirds = idx + 8)
		}
		else if(Time.time < startTime + 3 * stageTime) {
			guiTexture.texture = birds[GlobalVars.numSaved + 15]; // display bird name for 4 seconds (numBirds = idx + 16)
		}
		else {
			// The fade reads the alpha back from bg each frame, so it works down from whatever
			// alpha bg starts with, at .38 per second.
			float alpha = bg.color.a;
			alpha -= Time.deltaTime * .38f;
			alpha = Mathf.Clamp(alpha, 0, 1f);
			bg.color = new Color(alpha, alpha, alpha, alpha);
			if(bg.color.a <= 0) {
				GlobalVars.scrollMenu = false;
				Application.LoadLevel(0);
			}
		}
		
		if(Time.time < startTime) {
			// During the blank stage the alpha depends on time since the level loaded, not on
			// startTime, fading out over 2 seconds.
			float alpha = 1 - Time.timeSinceLevelLoad / 2;
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, alpha);
		}
		else if(Time.time < startTime + 3 * stageTime) {
			// Each 4 second stage restarts the curve: 6 seconds in gives (6 % 4) / 4 = 0.5.
			float alpha = fadeCurve.Evaluate((Time.time - startTime) % stageTime / stageTime);
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, alpha);
		}
	}
	
	void OnMouseDown() {
		GlobalVars.scrollMenu = false; // show the menu instead of starting the opener
		Application.LoadLevel(0);
	}
}
