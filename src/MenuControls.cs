/*
 * Moves the main camera between a menu spot and a credits spot and loads scene 2 to start the
 * game. Each view call turns the camera a further 180 degrees, so the turns are relative: Start's
 * extra turn cancels the one in viewMenu.
 */
using UnityEngine;

public class MenuControls : MonoBehaviour
{
	public Camera main;
	
	
	void Start () 
	{
		main.transform.Rotate(Vector3.up, 180);
		viewMenu();
		Screen.showCursor = true;
	}
	
	public void startGame()
	{
		Application.LoadLevel(2);
	}
	
	public void viewCredits()
	{
		main.transform.position = new Vector3(-22, -0.3f, -846.5f);
		main.transform.Rotate(Vector3.up, 180);
	}
	
	public void viewMenu()
	{
		main.transform.position = new Vector3(0, -3.81f, 26.2f);
		main.transform.Rotate(Vector3.up, 180);
	}
	

	
	
}
