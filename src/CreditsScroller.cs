using UnityEngine;

/// <summary>
/// Scrolls the credits texture upward after a one second pause each time it is enabled.
/// </summary>
public class CreditsScroller : SwapMenuButton {

	public float pixelsPerSecond = 50f;
	private float startTime;

	// Use this for initialization
	void OnEnable () {
		// The inset is reset on every enable so reopening the credits starts from the bottom
		// again.
		guiTexture.pixelInset = new Rect(-400f, -2215f, 800f, 2615f);
		startTime = Time.time + 1f;
	}
	
	// Update is called once per frame
	void Update () {
		// Scrolling stops once y reaches -300; from -2215 at 50 pixels per second that takes about
		// 38 seconds.
		if(guiTexture.pixelInset.y < -300f && Time.time > startTime) {
			float newY = guiTexture.pixelInset.y + pixelsPerSecond * Time.deltaTime;
			guiTexture.pixelInset = new Rect(-400f, newY, 800f, 2615f);
		}
	}
}
