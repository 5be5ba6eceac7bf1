using UnityEngine;

/// <summary>
/// One held item per actor; picking up a new item drops the old one first.
/// </summary>
public class ItemSlot : MonoBehaviour {

	public Item heldItem;
	public Transform rightHand; // we want to hold the item in our right hand. auto-assigned based on where we are in the actor.
	
	
	
	public ItemSlot(Transform hand) { // some actors may have different sizes and shapes of hands. Set it to the itemslot rather than the character
		rightHand = hand;
		heldItem = null;
	}
	
	public Item item() { // returns the held item
		return heldItem;
	}

	public bool hasItem() { // returns whether or not there is a held item
		return heldItem != null;
	}
	
	/// <summary>
	/// Drop comes first so the old item is released before the new one binds to the hand.
	/// </summary>
	public void pickUp(Item it) {
		if(heldItem) {
			drop(); //drop existing item
		}
		heldItem = it; // set item slot to have current item
		heldItem.beHeld(this); //item will handle updating itself based off this item slot.
	}
	
	public void drop() {
		if(heldItem) {
			heldItem.drop(); // Drop(), as far as this is concerned, means that we actively release pressure on the item.
			// Cleared after the item's own drop so the item can still run its release steps.
			heldItem = null; //set the slot to be empty.
		}
	}
	
	public void firedrop() {
		if(heldItem) {
			// Unlike drop, this moves the item over the nearest fire.
			heldItem.firedrop(); // This is more complex, but due to being really specific, it is kept seperate from drop()
			heldItem = null; //set the slot to be empty.
		}
	}
	
}
