using UnityEngine;

/// <summary>
/// Component with no behaviour yet; its Update runs every frame doing nothing.
/// </summary>
public class AmbientSound : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
}
