using UnityEngine;

public class PauseScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// A click unpauses the game and hides the pause screen.
	/// </summary>
	void OnMouseDown() {
		Time.timeScale = 1f;
		this.gameObject.SetActiveRecursively(false);
	}
}
