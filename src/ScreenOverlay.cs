/*
 * Destroys its own game object when it is clicked.
 */
using UnityEngine;

public class ScreenOverlay : MonoBehaviour
{
	void OnMouseDown()
	{
		Destroy(gameObject);	
	}
}
