/*
 * Switches between the menu and credits objects, which are found by name at start with credits
 * hidden.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	private GameObject menu;
	private GameObject credits;

	
	// Use this for initialization
	void Start () {
		Screen.showCursor = true;
		menu = GameObject.Find("menu");
		credits = GameObject.Find("credits");
		credits.SetActiveRecursively(false);
	}
	
	public void viewMenu() {
		menu.SetActiveRecursively(true);
		credits.SetActiveRecursively(false);
	}
	
	public void viewCredits() {
		menu.SetActiveRecursively(false);
		credits.SetActiveRecursively(true);
	}
	
	public void swapMenus() {
		// Credits show only while the menu is active and its scroller's start has not been
		// clicked; otherwise the menu comes back.
		if(menu.gameObject.active && !menu.GetComponentInChildren<MenuScroller>().startClicked) {
			viewCredits();
		}
		else {
			viewMenu();
		}
	}

}
