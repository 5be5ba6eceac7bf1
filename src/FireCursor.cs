/*
 * Mouse handling on a fire. When the player holds a flammable item within 2 units, hovering shows
 * the firedrop cursor and clicking passes the item to the slot's firedrop, which places it over
 * the nearest fire.
 */
using UnityEngine;

public class FireCursor : MonoBehaviour {
	
	void OnMouseOver() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		PlayerCharacter p = player.GetComponent<PlayerCharacter>();
		// Same test as in OnMouseDown, so the cursor matches what a click would do.
		if(p.m_ItemSlot.hasItem() && p.m_ItemSlot.heldItem is FlammableItem && Vector3.Distance(transform.position, player.transform.position) <= 2f) {
			player.SendMessage("setCursor","firedrop");
		}
		else {
			player.SendMessage("setCursor","default");
		}
	}
	
	void OnMouseExit() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		player.SendMessage("setCursor","default");
	}
	
	void OnMouseDown() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		PlayerCharacter p = player.GetComponent<PlayerCharacter>();
		if(p.m_ItemSlot.hasItem() && p.m_ItemSlot.heldItem is FlammableItem && Vector3.Distance(transform.position, player.transform.position) <= 2f) {
			p.m_ItemSlot.firedrop();
			player.SendMessage("setCursor","default");
		}
	}
}
