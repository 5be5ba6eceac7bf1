/*
 * Tests the German soldiers: giving them items by clicking, following the player, going home to be
 * saved, the wanderer's range and their random speech. Give holds the item, meets the soldier at
 * 1.5 m and clicks him, with waits long enough for the hand-over. Tests then read the soldiers'
 * item slots, current behaviour names, positions and GlobalVars.numSaved.
 */
using UnityEngine;
using Xunit;

public class SoldierTests
{
	static GermanSoldier Soldier(string name) { return Play.Get<GermanSoldier>(name); }

	/// <summary>Gives the held item to the soldier from a metre and a half.</summary>
	static GermanSoldier Give(string item, string name)
	{
		Play.Hold(item);
		Play.Meet(name, 1.5f);
		// The half-second wait lets the meeting settle before pointing. The 1.5 s after the click
		// covers the hand-over.
		Play.Do("wait 0.5", "point " + name, "wait 0.1", "click", "wait 1.5");
		return Soldier(name);
	}

	[Fact]
	public void ASoldierGivenTheItemHeWantsFollowsThePlayer()
	{
		PlayerCharacter player = Play.Game();
		Play.Hold("letter");
		Play.Meet("German Soldier Letter", 1.5f);
		Play.Do("wait 0.5", "point German Soldier Letter", "wait 0.1");
		// At 1.5 m holding the item he wants, pointing at him shows the give cursor.
		Assert.True(Play.Shows("draw give cursor"));
		Play.Do("click", "wait 1.5");
		GermanSoldier soldier = Soldier("German Soldier Letter");
		Assert.False(player.m_ItemSlot.hasItem());
		Assert.Equal("letter", soldier.m_ItemSlot.item().itemName);
		// Meet faced the two of them toward each other, so walking backwards for two seconds draws
		// her away. He follows and keeps 1.3 to 1.6 m from her.
		Play.Do("axis Vertical -1", "wait 2");
		Assert.InRange(Vector3.Distance(player.transform.position, soldier.transform.position), 1.3f, 1.6f);
	}

	[Fact]
	public void ASoldierGivenAnotherItemOrWantingNothingDropsIt()
	{
		Play.Game();
		Item photo = Play.Get<Item>("photo");
		// The letter soldier is given the photo he does not want and drops it. The wanderer wants
		// nothing and drops the log too.
		Assert.False(Give("photo", "German Soldier Letter").m_ItemSlot.hasItem());
		Assert.Contains("sound photo drop", Play.Output);
		Assert.False(photo.isHeld);
		Play.Near("log", 3);
		Assert.False(Give("log", "German Soldier Wandering").m_ItemSlot.hasItem());
		Assert.Contains("sound log drop", Play.Output);
	}

	[Fact]
	public void ASoldierBeyondReachShowsTheFadedCursorAndTakesNothing()
	{
		PlayerCharacter player = Play.Game();
		Play.Hold("letter");
		// At 2.5 m the soldier is past reach, so the faded cursor shows and the click keeps the
		// letter in her hand.
		Play.Meet("German Soldier Letter", 2.5f);
		Play.Do("point German Soldier Letter", "wait 0.1");
		Assert.True(Play.Shows("draw faded give cursor"));
		Play.Do("click", "wait 0.5");
		Assert.True(player.m_ItemSlot.hasItem());
	}

	[Fact]
	public void ASeatedSoldierWatchesThePlayerFetchesHisItemAndFollowsHer()
	{
		Play.Game();
		GermanSoldier soldier = Soldier("German Soldier Photo");
		Play.Meet("German Soldier Photo", 2.5f);
		Vector3 ahead = soldier.transform.forward;
		Transform player = GameObject.Find("Player").transform;
		// The player steps 1.5 m to her right. Within a second the seated soldier has turned to
		// within 1° of her in the horizontal plane.
		player.position += player.rotation * new Vector3(1.5f, 0, 0);
		Play.Do("wait 1");
		Vector3 toPlayer = player.position - soldier.transform.position;
		Assert.InRange(Vector3.Angle(soldier.transform.forward, new Vector3(toPlayer.x, 0, toPlayer.z)), 0, 1);
		// The photo goes 3.5 m along his former facing at ground height. The loop polls in 0.1 s
		// steps, at most 40 of them, until he plays the pick-up.
		Play.Get<Item>("photo").transform.position = soldier.transform.position + ahead * 3.5f - Vector3.up * 0.75f;
		for (int i = 0; i < 40 && !Play.Output.Contains("German Soldier Photo plays PickUp"); i++)
			Play.Do("wait 0.1");
		Assert.Contains("German Soldier Photo plays PickUp", Play.Output);
		Play.Do("wait 0.4");
		Assert.Equal("photo", soldier.m_ItemSlot.item().itemName);
		Play.Do("wait 2");
		// Two seconds after taking the photo he is following the player.
		Assert.True(GameObject.Find("Player").GetComponent<PlayerCharacter>().m_IsBeingFollowed);
	}

	[Fact]
	public void AFollowerNearHisFireGoesHomeAndIsSaved()
	{
		Play.Game();
		GermanSoldier soldier = Give("letter", "German Soldier Letter");
		Transform fire = GameObject.Find("Home Fire").transform;
		// The follower is 2.5 m from the fire and the player 4 m. Within three seconds he is home
		// by the House and warm, and the saved count has gone from 1 to 2.
		soldier.transform.position = fire.position + new Vector3(0, 0.9f, 2.5f);
		GameObject.Find("Player").transform.position = fire.position + new Vector3(0, 0.9f, 4);
		Play.Do("wait 3");
		Assert.Equal(2, GlobalVars.numSaved);
		Assert.Equal("WarmUpAtHome", soldier.m_CurrentBehaviourName);
		Assert.InRange(Vector3.Distance(soldier.transform.position, GameObject.Find("House").transform.position), 0, 0.5f);
		Assert.True(soldier.GetComponent<WarmthMeter>().warm);
		Play.Do("wait 1");
		// A further second leaves the count at 2, so he is saved only once.
		Assert.Equal(2, GlobalVars.numSaved);
	}

	[Fact]
	public void AFollowerFallenMoreThanFiveMetresBehindGivesUp()
	{
		PlayerCharacter player = Play.Game();
		GermanSoldier soldier = Give("letter", "German Soldier Letter");
		// Jumping 7 m ahead puts her more than five metres from him. He stops following and leaves
		// the follow behaviour.
		player.transform.position += player.transform.forward * 7;
		Play.Do("wait 0.5");
		Assert.False(player.m_IsBeingFollowed);
		Assert.NotEqual("Is Fire Nearby", soldier.m_CurrentBehaviourName);
	}

	[Fact]
	public void WhileOneSoldierFollowsHerAnotherGivenHisItemKeepsItAndStays()
	{
		PlayerCharacter player = Play.Game();
		GermanSoldier first = Give("letter", "German Soldier Letter");
		Assert.True(player.m_IsBeingFollowed);
		// The photo is laid 0.8 m ahead and taken while the first soldier still follows.
		Play.Bring("photo", 0.8f);
		Play.Do("point photo", "click", "wait 0.5");
		GermanSoldier second = Soldier("German Soldier Photo");
		second.transform.position = player.transform.position + player.transform.rotation * new Vector3(1.5f, 0, 0);
		second.transform.LookAt(player.transform.position);
		// After the second soldier is moved beside her, his destination is set to the spot where
		// he now stands.
		second.GetComponent<Character>().m_Destination = second.transform.position;
		Play.Do("wait 0.5", "point German Soldier Photo", "wait 0.1", "click", "wait 1.5");
		// He takes the photo he wants but does not start to follow, and the first soldier is still
		// the follower.
		Assert.Equal("photo", second.m_ItemSlot.item().itemName);
		Assert.NotEqual("Is Fire Nearby", second.m_CurrentBehaviourName);
		Assert.Equal("Is Fire Nearby", first.m_CurrentBehaviourName);
		Assert.True(player.m_IsBeingFollowed);
	}

	[Fact]
	public void TheWandererRoamsButNotBeyondThirtyMetresOfTheLimit()
	{
		Play.Game();
		GermanSoldier wanderer = Soldier("German Soldier Wandering");
		Vector3 start = wanderer.transform.position;
		Play.Do("wait 3");
		Assert.InRange(Vector3.Distance(start, wanderer.transform.position), 1, 10);
		Transform limit = GameObject.Find("NPC Limit").transform;
		// The wanderer is put 31 m from the limit. Within three seconds he is back inside 30 m,
		// and over the next 30 s he stays within 32.5 m.
		wanderer.transform.position = limit.position + new Vector3(31, 0.9f, 0);
		wanderer.GetComponent<Character>().m_Destination = wanderer.transform.position;
		Play.Do("wait 3");
		Assert.InRange(Vector3.Distance(limit.position, wanderer.transform.position), 0, 30);
		Play.Do("wait 30");
		Assert.InRange(Vector3.Distance(limit.position, wanderer.transform.position), 0, 32.5f);
	}

	[Fact]
	public void SoldiersSpeakAtRandomIntervals()
	{
		Play.Game("wait 12");
		// Counting the split parts minus one gives the number of German speech sounds: 5 to 20 in
		// twelve seconds.
		Assert.InRange(Play.Output.Split("sound German ").Length - 1, 5, 20);
	}
}
