/*
 * Rifle item; using it plays the Shoot animation and the item's own audio clip.
 */
using UnityEngine;

public class Gun : FlammableItem {

	// Use this for initialization
	public Gun() {
		itemName = "gun";
		desc = "An army rifle.";
		heldCoords = new Vector3(.06f, 0f, 0f);
		heldRot = new Vector3(95.3f, 45, 109.4f);
	}
	
	public override void use(Character c) {
		StartCoroutine(c.PlayAnimation("Shoot"));
		audio.Play();
	}
}
