/*
 * Wooden log for fuel; using it reuses the Shoot animation.
 */
using UnityEngine;

public class Log : FlammableItem {
	
	
	public Log() {
		itemName = "log";
		desc = "A wooden log.";
		heldCoords = new Vector3(-.01f, -.04f, 0f);
	}
	
	public override void use(Character c) {
		StartCoroutine(c.PlayAnimation("Shoot"));
	}
}
