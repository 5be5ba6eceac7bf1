/*
 * Crucifix item that burns as fuel; using it sets the character's praying flag.
 */
using UnityEngine;

public class Crucifix : FlammableItem {
	
	// Use this for initialization
	public Crucifix() {
		itemName = "crucifix";
		desc = "A crucifix necklace.";
	}
	
	
	public override void use(Character c) {
		c.m_Praying = true;
	}
}
