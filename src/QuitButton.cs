/*
 * On mouse click, restores normal time speed, clears the scroll-menu flag and loads scene index
 * zero.
 */
using UnityEngine;

public class QuitButton : Button 
{
	public QuitButton()

	{

	}

	
	void OnMouseDown()
	{
		Time.timeScale = 1;
		GlobalVars.scrollMenu = false;
		Application.LoadLevel(0);

	} 
}
