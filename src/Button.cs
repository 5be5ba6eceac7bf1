/*
 * Swaps the GUITexture to hover while the mouse is over it, and back to normal on exit.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
	public Texture2D hover;
	public Texture2D normal;
	
	void OnMouseOver () {
	GetComponent<GUITexture>().texture = hover;
	}
	
	void OnMouseExit() {
	GetComponent<GUITexture>().texture = normal;
	}
}
