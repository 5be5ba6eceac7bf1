/*
 * Finds the object named manager at start; a click plays a sound, resets the texture to normal and
 * asks the manager to swap menus.
 */
using UnityEngine;

public class SwapMenuButton : Button{
	
	private GameObject manager;
	public SwapMenuButton()
	{}
	
	void Start(){
		manager = GameObject.Find("manager");
	}
	
	void OnMouseDown()
	{
		audio.Play();
		GetComponent<GUITexture>().texture = normal;
		manager.SendMessage("swapMenus");
	}
}
