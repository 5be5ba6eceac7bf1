/*
 * Photograph item; using it spawns the overlay prefab and plays the LookAtPicture animation.
 */
using UnityEngine;

public class Photo : FlammableItem {
	
	public Transform overlay;
	public Photo() {
		itemName = "photo";
		desc = "A photograph of a soldier's family.";
	}
	
	public override void use(Character c) {
		Instantiate(overlay);
		StartCoroutine(c.PlayAnimation("LookAtPicture"));
	}
}
