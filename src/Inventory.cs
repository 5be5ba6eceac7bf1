/*
 * Keeps up to two stored items plus one held item. pickUp stores an item by deactivating it,
 * ending its use and parenting it to the right hand. holdNewItem and holdInventoryItem both move
 * the current held item into storage, but holdNewItem drops it instead when storage is already
 * full.
 */
using UnityEngine;
using System.Collections.Generic;

public class Inventory : MonoBehaviour
{
	public List<Item> items;
	public Item heldItem;
	public Transform rightHand;
	public Transform leftHand;
	private int maxItems = 2;
	
	public Inventory()
	{
		items = new List<Item>();
		heldItem = null;
	}
	
	public void cycle()
	{
		// Swaps only when storage is full and something is held, exchanging the held item with
		// slot 0.
		if (isFull() && heldItem){
			holdInventoryItem(0);
		}
	}
	
	
	public void pickUp(Item it)
	{
		if ( it && items.Count < maxItems )
		{
			it.gameObject.SetActiveRecursively(false);
			it.endUse();
			items.Add(it);
			it.transform.parent = rightHand;
		}
	}
	
	public void holdNewItem(Item it)
	{
		if (heldItem)
		{
			if (items.Count >= maxItems)
			{
				putDownHeld();
			}
			else
			{
				pickUp(heldItem);
			}
			
		}
		heldItem = it;
		heldItem.SendMessage("playPickUpSound");
	}
	
	public void holdInventoryItem(int index)
	{
		Item it = items[index];
		// Removing first frees a slot, so the pickUp below can store the old held item even when
		// storage was full; a null held item is skipped by pickUp's check.
		items.RemoveAt(index);
		pickUp(heldItem);
		heldItem = it;
		
	}
	
	public void putDownHeld()
	{
		heldItem.drop();	
		heldItem = null;
	}
	
	
	
	public List<Item> itemList()
	{
		return items;
	}
	
	public Item getHeld()
	{
		return heldItem;
	}
	
	public string contentList()
	{
		string s = string.Empty;
		foreach (Item it in items)
		{
			s=s+it.getType()+"\n";
		}
		return s;
	}

	internal bool isFull()
	{
		if (items.Count >= maxItems)
			return true;
		return false;
	}
}
