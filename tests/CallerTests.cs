/*
 * Tests the inventory and the timed pick-up action by calling their methods directly instead of
 * sending input commands. Each test starts a fresh game with Play.Game so that the scene's items
 * and the Scavenger exist. It then checks held and stored items, object activity and the printed
 * sound lines.
 */
using UnityEngine;
using Xunit;

public class CallerTests
{
	[Fact]
	public void TheInventoryStoresTwoItemsBesideTheHeldOneDropsTheOldestHeldAndCycles()
	{
		Play.Game();
		Inventory inventory = new GameObject("pack").AddComponent<Inventory>();
		Item log = Play.Get<Item>("log"), torch = Play.Get<Item>("torch"), matches = Play.Get<Item>("matches");
		inventory.holdNewItem(log);
		Assert.Contains("sound log pick-up", Play.Output);
		inventory.holdNewItem(torch);
		// After three holds the log and torch are stored, oldest first, and the matches are held.
		// The stored log is deactivated.
		inventory.holdNewItem(matches);
		Assert.Equal("log\ntorch\n", inventory.contentList());
		Assert.False(log.gameObject.active);
		// Cycling makes the oldest stored item, the log, the held one, and moves the previously
		// held matches to the end of the stored list.
		inventory.cycle();
		Assert.Same(log, inventory.getHeld());
		Assert.Equal("torch\nmatches\n", inventory.contentList());
		// With both stores full, holding a fourth item drops the held log, not a stored one, so
		// the list is unchanged.
		inventory.holdNewItem(Play.Get<Item>("letter"));
		Assert.Contains("sound log drop", Play.Output);
		Assert.Equal("torch\nmatches\n", inventory.contentList());
		Assert.Equal("letter", inventory.getHeld().itemName);
	}

	[Fact]
	public void TheTimedPickUpTakesOnlyAnItemAndHoldsItAfterItsTime()
	{
		Play.Game();
		Character scavenger = Play.Get<Character>("Scavenger");
		Item torch = Play.Get<Item>("torch");
		ActionPickUpObject action = new ActionPickUpObject();
		// Init given a string rather than an Item is refused.
		Assert.Equal(ActionStatus.Unsuccessful, action.Init(scavenger, scavenger.m_ItemSlot, "torch"));
		Assert.Equal(ActionStatus.Successful, action.Init(scavenger, scavenger.m_ItemSlot, torch));
		// The first three 0.02 s steps keep the action ongoing with the slot still empty. The
		// fourth completes it and fills the slot.
		Play.Do("wait 0.02");
		Assert.Equal(ActionStatus.Ongoing, action.UpdateAction());
		Play.Do("wait 0.02");
		Assert.Equal(ActionStatus.Ongoing, action.UpdateAction());
		Play.Do("wait 0.02");
		Assert.Equal(ActionStatus.Ongoing, action.UpdateAction());
		Assert.False(scavenger.m_ItemSlot.hasItem());
		Play.Do("wait 0.02");
		Assert.Equal(ActionStatus.Successful, action.UpdateAction());
		Assert.Same(torch, scavenger.m_ItemSlot.item());
	}
}
