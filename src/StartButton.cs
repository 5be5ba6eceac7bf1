/*
 * A click plays its sound and sends "fade" to this object and its ancestors.
 */
using UnityEngine;

public class StartButton : Button
{
	public StartButton()
	{
		
	}
	
	void OnMouseDown()
	{
		audio.Play();
		SendMessageUpwards("fade");
	}
}
