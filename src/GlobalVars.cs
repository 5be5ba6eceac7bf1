/*
 * Game-wide counters and menu flag shared across scene loads.
 */
using UnityEngine;

public class GlobalVars : MonoBehaviour {
	static public int numDead = 0;
	public static bool scrollMenu = true;
	static public int numSaved = 1;
	
	void Awake (){
		DontDestroyOnLoad(transform.gameObject);
	}
}
