/*
 * Tests the Dying Soldier and the Scavenger by letting the game clock run. Each test steers them
 * by setting warmth, laying items in front of them or moving the player. It then checks the
 * printed sound and animation lines, held items and the global death count. A warmth of 1.2 puts a
 * character in the cold band and 0.001 kills him within 0.1 s. Play.Forget clears the output so
 * that later asserts see only what happened after it.
 */
using UnityEngine;
using Xunit;

public class DyingAndScavengerTests
{
	static Character Dying() { return Play.Get<Character>("Dying Soldier"); }

	static Character Scavenger() { return Play.Get<Character>("Scavenger"); }

	/// <summary>Lays the item on the ground that far in front of the character.</summary>
	static void Before(Character c, string item, float distance)
	{
		// The item goes distance metres along the character's facing and 0.75 below his origin.
		// For a character at y 0.9 this gives 0.15, the ground height that Play.Bring uses.
		Play.Get<Item>(item).transform.position = c.transform.position + c.transform.forward * distance - Vector3.up * 0.75f;
	}

	[Fact]
	public void TheDyingSoldierMoansWhenIdleThenCriesWhenColdAndDiesUnhappy()
	{
		Play.Game();
		// The moan already appears within the startup waits of Play.Game.
		Assert.Contains("sound dying moan", Play.Output);
		Dying().m_WarmthMeter.warmthUnits = 1.2f;
		Play.Do("wait 4.5");
		Assert.Contains("sound dying cry", Play.Output);
		Assert.Contains("Dying Soldier plays Cry", Play.Output);
		Dying().m_WarmthMeter.warmthUnits = 0.001f;
		Play.Do("wait 0.1");
		Assert.Contains("Dying Soldier (Character) has DIED NORMALLY :(!", Play.Output);
		Assert.Equal(1, GlobalVars.numDead);
		// The output is cleared after the death so that the final assert can show a dead soldier
		// makes no sound through a whole reaction interval.
		Play.Forget();
		Play.Do("wait 4.5");
		Assert.DoesNotContain("sound dying", Play.Output);
	}

	[Fact]
	public void HeWaitsFourSecondsBetweenReactionsThoughHeThinksLessOften()
	{
		Play.Game();
		Dying().GetComponent<CharacterBehaviourDyingReligious>().m_TimeBetweenUpdates = 0.5f;
		Play.Forget();
		// He thinks only every 0.5 s, yet a moan still comes within 5 s of the cleared output.
		Play.Do("wait 5");
		Assert.Contains("sound dying moan", Play.Output);
	}

	[Fact]
	public void HeLaughsAtASurrenderingPlayerRatherThanReachForACrucifix()
	{
		Play.Game();
		Play.Meet("Dying Soldier", 2.5f);
		Before(Dying(), "crucifix", 1.2f);
		// The crucifix lies within his reach, but the player's surrender (H) makes him laugh
		// instead, and his slot stays empty.
		Play.Do("press H", "release H", "wait 4.5");
		Assert.Contains("Player plays Surrender", Play.Output);
		Assert.Contains("sound dying laugh", Play.Output);
		Assert.Contains("Dying Soldier plays Laugh", Play.Output);
		Assert.False(Dying().m_ItemSlot.hasItem());
	}

	[Theory]
	[InlineData("gun", false)]
	[InlineData("harmonica", true)]
	[InlineData("flask", true)]
	public void HeLaughsAtAThreatOrAtMusicOrWhiskeyInUse(string item, bool used)
	{
		Play.Game();
		Play.Hold(item);
		Play.Meet("Dying Soldier", 2);
		Play.Do("wait 3");
		// A gun provokes him just by being held. The harmonica and flask must be used with Space,
		// three seconds into the meeting.
		if (used)
			Play.Do("press Space", "release Space");
		Play.Do("wait 1.5");
		Assert.Contains("sound dying laugh", Play.Output);
	}

	[Fact]
	public void HeTakesADroppedCrucifixBeforeRefusingAHarmonicaThenPraysAndDiesHappy()
	{
		Play.Game();
		Play.Meet("Dying Soldier", 2.5f);
		Before(Dying(), "crucifix", 1.2f);
		Dying().m_WarmthMeter.warmthUnits = 1.2f;
		// At warmth 1.2 he would cry, but taking the crucifix comes first, so no cry is printed.
		Play.Do("wait 4.5");
		Assert.Equal("crucifix", Dying().m_ItemSlot.item().itemName);
		Assert.DoesNotContain("sound dying cry", Play.Output);
		Before(Dying(), "harmonica", 1.2f);
		Play.Do("wait 4.5");
		Assert.Contains("Dying Soldier plays Pray", Play.Output);
		// Splitting on the phrase and subtracting one counts its occurrences: exactly one prayer
		// sound.
		Assert.Equal(1, Play.Output.Split("sound dying prayer").Length - 1);
		Assert.DoesNotContain("Dying Soldier plays LookAtPic", Play.Output);
		Dying().m_WarmthMeter.warmthUnits = 0.001f;
		Play.Do("wait 0.1");
		Assert.Contains("has DIED HAPPILY :D!", Play.Output);
	}

	[Fact]
	public void APrayingPlayerKeepsHimFromMoaningAndOnceSheLeavesHeDiesHappy()
	{
		Transform player = Play.Game().transform;
		Play.Hold("crucifix");
		Play.Meet("Dying Soldier", 2.5f);
		Play.Forget();
		// The player uses the held crucifix. For 4.5 s he makes no sound, while his warmth drops
		// to 0.25 or below.
		Play.Do("press Space", "release Space", "wait 4.5");
		Assert.DoesNotContain("sound dying", Play.Output);
		Assert.True(Dying().m_WarmthMeter.warmthUnits <= 0.25f);
		// Stepping 4 m back along her facing takes the player away from him.
		player.position -= player.forward * 4;
		Play.Do("wait 5.5");
		Assert.Contains("has DIED HAPPILY :D!", Play.Output);
	}

	[Fact]
	public void HeRefusesADroppedFlask()
	{
		Play.Game();
		Play.Meet("Dying Soldier", 2.5f);
		Before(Dying(), "flask", 1.2f);
		Play.Do("wait 4.5");
		Assert.Contains("Dying Soldier plays LookAtPic", Play.Output);
		Assert.False(Dying().m_ItemSlot.hasItem());
	}

	[Fact]
	public void TheScavengerPlaysAHeldHarmonicaWithTheGermanTune()
	{
		Play.Game();
		Scavenger().m_ItemSlot.pickUp(Play.Get<Item>("harmonica"));
		Play.Do("wait 0.2");
		// The newline pins the line down to exactly the German tune, with no warmth-band suffix
		// like the one the player's harmonica adds.
		Assert.Contains("sound German tune\n", Play.Output);
	}

	[Fact]
	public void BelowSixWarmthTheScavengerWalksToTheFireAndStaysUntilFull()
	{
		Play.Game();
		Transform fire = GameObject.Find("Home Fire").transform;
		// The Scavenger starts 5 m east of the fire at warmth 5.9, below six. Within 3.3 s he
		// should be standing 1.4 to 1.9 m from it and warming.
		Scavenger().transform.position = fire.position + new Vector3(5, 0.9f, 0);
		Scavenger().m_WarmthMeter.warmthUnits = 5.9f;
		Play.Do("wait 3.3");
		Assert.InRange(Vector3.Distance(fire.position, Scavenger().transform.position), 1.4f, 1.9f);
		Assert.True(Scavenger().m_WarmthMeter.warm);
		Play.Do("wait 0.7");
		// Another 0.7 s at the fire brings him to full warmth, between 10 and 10.2.
		Assert.InRange(Scavenger().m_WarmthMeter.warmthUnits, 10, 10.2f);
	}

	[Fact]
	public void TheScavengerFetchesAVisibleItemElseWanders()
	{
		Play.Game();
		Vector3 start = Scavenger().transform.position;
		Play.Do("wait 2");
		// With no item in view he wanders 1 to 4 m in two seconds.
		Assert.InRange(Vector3.Distance(start, Scavenger().transform.position), 1, 4);
		// A torch 3.5 m ahead is seen and fetched into his slot within three seconds.
		Before(Scavenger(), "torch", 3.5f);
		Play.Do("wait 3");
		Assert.Equal("torch", Scavenger().m_ItemSlot.item().itemName);
	}
}
