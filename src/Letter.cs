/*
 * Letter item; using it plays its sound, spawns the overlay prefab and plays the LookAtPicture
 * animation.
 */
using UnityEngine;

public class Letter : FlammableItem {
	
	public Transform overlay;		
	
	public Letter() {
		
		itemName = "letter";
		desc = "A letter from a soldier's mother.";
		heldCoords = new Vector3(-.003f, -.11f, -.05f);
		heldRot = new Vector3(-57.6f, 0f, 46.4f);	
	}
	
	public override void use(Character c) {
		audio.Play();
		Instantiate(overlay);
		StartCoroutine(c.PlayAnimation("LookAtPicture"));
	}
}
