/*
 * Whiskey flask; using it plays the drink animation and sound, then raises the character's
 * drunkenness through the warmth meter.
 */
using UnityEngine;

public class Flask : FlammableItem {
	
	
	public Flask() {
		
		itemName = "flask";
		desc = "A flask of whiskey.";
		heldCoords = new Vector3(-.037f, -.09f, .12f);
		heldRot = new Vector3(225-90, 90, 180);
		
	}
	
	public override void use(Character c) {
		inUse = true;
		StartCoroutine(c.PlayAnimation("Drink"));
		c.audio.clip = c.drink;
		c.audio.Play();
		c.m_WarmthMeter.drunkenness();
	}
}
