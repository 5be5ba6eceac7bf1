/*
 * Tests the player's item handling through simulated mouse and key commands. Pointing picks a
 * cursor, which is checked against the last frame's drawn lines. Clicking picks up, drops, throws
 * into a fire or does nothing, depending on distance and what lies under the pointer, and Space
 * uses the held item. Each test starts with Play.Game, places things with Play's helpers and
 * advances time with waits. It then reads slot state, positions, fire fuel and the printed sound
 * and animation lines.
 */
using UnityEngine;
using Xunit;

public class ItemTests
{
	[Fact]
	public void AClickWithinTwoMetresPicksTheItemUpIntoTheHandAndEndsSurrender()
	{
		// Surrendering first lets the test show that a pick-up click ends the surrender.
		PlayerCharacter player = Play.Game("press H", "release H", "wait 0.1");
		Assert.True(player.m_Surrendering);
		Play.Do("point log", "wait 0.1");
		Assert.True(Play.Shows("draw pick-up cursor"));
		Play.Do("click", "wait 0.3");
		// Right after the click the hand is still empty while the pick-up plays. The item only
		// arrives within a further 0.2 s.
		Assert.False(player.m_ItemSlot.hasItem());
		Assert.False(player.m_Surrendering);
		Play.Do("wait 0.2");
		Item log = Play.Get<Item>("log");
		Assert.Same(log, player.m_ItemSlot.item());
		Assert.Contains("Player plays PickUp", Play.Output);
		Assert.Contains("sound log pick-up", Play.Output);
		// After half a second of diagonal walking, the log must sit within 5 cm of the right hand
		// plus its heldCoords offset, so it follows the hand.
		Play.Do("axis Horizontal 1", "axis Vertical 1", "wait 0.5");
		Transform hand = player.m_ItemSlot.rightHand;
		Assert.InRange(Vector3.Distance(hand.position + log.heldCoords, log.transform.position), 0, 0.05f);
	}

	[Fact]
	public void AnItemBeyondTwoMetresShowsTheGreyCursorAndStaysPut()
	{
		PlayerCharacter player = Play.Game();
		// At 2.5 m the torch lies past the two-metre reach, so only the grey cursor shows and a
		// click leaves it where it is.
		Play.Bring("torch", 2.5f);
		Play.Do("point torch", "wait 0.1");
		Assert.True(Play.Shows("draw grey pick-up cursor"));
		Play.Do("click", "wait 1");
		Assert.False(player.m_ItemSlot.hasItem());
	}

	[Theory]
	[InlineData("log")]
	[InlineData("matches")]
	public void AClickOnTheGroundAheadDropsTheHeldItemWhichFallsUnderHerHand(string name)
	{
		PlayerCharacter player = Play.Game();
		Item item = Play.Hold(name);
		// From this fixed spot the screen point (400, 200) falls on reachable ground, as the
		// drop-cursor assert confirms.
		player.transform.position = new Vector3(2, 0.9f, -2);
		Play.Do("mouse 400 200", "wait 0.1");
		Assert.True(Play.Shows("draw drop cursor"));
		Play.Do("click", "wait 0.1");
		Assert.False(player.m_ItemSlot.hasItem());
		Assert.Contains("sound " + name + " drop", Play.Output);
		// After 0.1 s the item is still falling, between 0.3 and 0.9. A second later it rests at
		// 0.15, the ground height Play.Bring uses, and within 0.5 m of the player horizontally.
		Assert.InRange(item.transform.position.y, 0.3f, 0.9f);
		Play.Do("wait 1");
		Assert.InRange(item.transform.position.y, 0.149f, 0.151f);
		Vector3 apart = item.transform.position - player.transform.position;
		Assert.InRange(new Vector3(apart.x, 0, apart.z).magnitude, 0f, 0.5f);
	}

	[Fact]
	public void AClickOnTheGroundOutOfReachDropsNothing()
	{
		PlayerCharacter player = Play.Game();
		Play.Hold("log");
		// A lower screen point hits ground out of reach, so only the plain cursor is drawn and the
		// click keeps the log in hand.
		Play.Do("mouse 400 500", "wait 0.1");
		Assert.True(Play.Shows("draw cursor "));
		Play.Do("click", "wait 0.1");
		Assert.True(player.m_ItemSlot.hasItem());
	}

	[Fact]
	public void AFlammableItemClickedIntoAFireFallsInAndFeedsIt()
	{
		Play.Game();
		Fire fire = Play.Get<Fire>("Home Fire");
		Item log = Play.Hold("log");
		Play.Near("Home Fire", 1.5f);
		Play.Do("point Home Fire", "wait 0.1");
		Assert.True(Play.Shows("draw fire drop cursor"));
		// Fuel is read before the throw so that the gain can be measured: one log adds 179 to 180.
		float fuel = fire.fuel;
		Play.Do("click", "wait 1");
		Assert.Contains("sound log thrown in", Play.Output);
		// Unity's equality treats a destroyed component as null, so this shows the log was
		// consumed.
		Assert.True(log == null);
		Assert.InRange(fire.fuel - fuel, 179, 180);
	}

	[Fact]
	public void AHarmonicaIsNotFlammableAndAFireOutOfReachTakesNothing()
	{
		PlayerCharacter player = Play.Game();
		Play.Hold("harmonica");
		Play.Near("Home Fire", 1.5f);
		Play.Do("point Home Fire", "wait 0.1", "click", "wait 0.1");
		// The harmonica is not flammable, so pointing at the fire from 1.5 m shows only the plain
		// cursor.
		Assert.True(Play.Shows("draw cursor "));
		// Backing off to 4 m before taking the log keeps the log, which Hold lays 1.2 m ahead, out
		// of the fire. At 2.5 m the fire is out of reach and the click keeps the log in hand.
		Play.Near("Home Fire", 4);
		Play.Hold("log");
		Play.Near("Home Fire", 2.5f);
		Play.Do("point Home Fire", "wait 0.1", "click", "wait 0.1");
		Assert.True(player.m_ItemSlot.hasItem());
	}

	[Fact]
	public void AnItemDroppedIntoTheFireplaceLightsAFireThatBurnsDownAndGoesOut()
	{
		PlayerCharacter player = Play.Game();
		Play.Hold("log");
		// After two seconds of walking forward, the ground at (400, 200) is a fireplace. Dropping
		// the log there creates a new Fire clone that holds the log's 179 to 180 fuel.
		Play.Do("axis Vertical 1", "wait 2", "axis Vertical 0", "mouse 400 200", "wait 0.1", "click", "wait 1");
		Fire fire = Play.Get<Fire>("Fire(Clone)");
		Assert.InRange(fire.fuel, 179, 180);
		Assert.True(fire.lit);
		Assert.True(player.m_WarmthMeter.warm);
		// At fuel 30, one 0.02 s step sets the particle maximum size to about 0.6 and the light
		// intensity to about 1.
		fire.fuel = 30;
		Play.Do("wait 0.02");
		Assert.InRange(fire.GetComponentInChildren<ParticleEmitter>().maxSize, 0.59f, 0.6f);
		Assert.InRange(fire.GetComponentInChildren<Light>().intensity, 0.99f, 1);
		// Almost no fuel burns out within 0.1 s, destroying the fire and ending the player's
		// warmth.
		fire.fuel = 0.001f;
		Play.Do("wait 0.1");
		Assert.True(fire == null);
		Assert.False(player.m_WarmthMeter.warm);
	}

	[Theory]
	[InlineData("harmonica", "sound British tune")]
	[InlineData("flask", "sound drink")]
	[InlineData("gun", "sound gun shot")]
	[InlineData("letter", "sound letter rustle")]
	[InlineData("photo", "Player plays LookAtPicture")]
	[InlineData("crucifix", "Player plays Pray")]
	[InlineData("log", "Player plays Shoot")]
	[InlineData("torch", "Use torch")]
	[InlineData("matches", "sound match strike")]
	public void SpaceUsesTheHeldItem(string item, string result)
	{
		Play.Game();
		Play.Hold(item);
		Play.Do("press Space", "release Space", "wait 0.5");
		// The trailing newline makes each expected line match whole. At the starting warmth the
		// harmonica line carries no band suffix.
		Assert.Contains(result + "\n", Play.Output);
	}

	[Fact]
	public void TheHarmonicaPlaysTheTuneOfTheWarmthBandOnceAtATime()
	{
		PlayerCharacter player = Play.Game();
		Play.Hold("harmonica");
		player.m_WarmthMeter.warmthUnits = 5;
		// At warmth 5 the tune is the cold one. A press 0.1 s later, while it still plays, starts
		// nothing, and the freezing tune only comes after three more seconds.
		Play.Do("press Space", "release Space", "wait 0.1");
		Assert.Contains("sound British tune, cold\n", Play.Output);
		player.m_WarmthMeter.warmthUnits = 0.5f;
		Play.Do("press Space", "release Space", "wait 0.1");
		Assert.DoesNotContain("sound British tune, freezing", Play.Output);
		Play.Do("wait 3", "press Space", "release Space", "wait 0.1");
		Assert.Contains("sound British tune, freezing\n", Play.Output);
	}

	[Fact]
	public void TheFlaskMakesThePlayerReadFullyWarmForThirtySeconds()
	{
		PlayerCharacter player = Play.Game();
		Play.Hold("flask");
		player.m_WarmthMeter.warmthUnits = 3;
		// From warmth 3 the meter reads a full 10 for 29 s. At 30.2 s it reads 1.4 to 1.6.
		Play.Do("press Space", "release Space", "wait 29");
		Assert.Equal(10, player.m_WarmthMeter.warmthUnits);
		Play.Do("wait 1.2");
		Assert.InRange(player.m_WarmthMeter.warmthUnits, 1.4f, 1.6f);
	}

	[Fact]
	public void TheLetterShowsItsOverlayUntilAClick()
	{
		Play.Game();
		Play.Hold("letter");
		Play.Do("press Space", "release Space", "wait 0.1");
		Assert.True(Play.Shows("gui letter overlay(Clone): letter close-up"));
		// Clicking the overlay's clone closes it.
		Play.Do("point letter overlay(Clone)", "click", "wait 0.1");
		Assert.False(Play.Shows("gui letter overlay"));
	}

	[Fact]
	public void OneMatchBurnsAtATimeForTenSeconds()
	{
		Play.Game();
		Item matches = Play.Hold("matches");
		Play.Do("press Space", "release Space", "wait 0.1");
		// The first strike is cleared from the output so that the assert can show a second press
		// during the burn strikes nothing.
		Play.Forget();
		Play.Do("press Space", "release Space", "wait 9");
		Assert.DoesNotContain("sound match strike", Play.Output);
		Assert.NotNull(GameObject.Find("match(Clone)"));
		Play.Do("wait 1.1");
		// After 10.1 s the match is gone and the matches are no longer in use, so the next press
		// strikes again.
		Assert.Null(GameObject.Find("match(Clone)"));
		Assert.False(matches.inUse);
		Play.Do("press Space", "release Space", "wait 0.1");
		Assert.Contains("sound match strike", Play.Output);
	}

	[Fact]
	public void HSurrendersWithTheAnimationOfTheWarmthBand()
	{
		PlayerCharacter player = Play.Game();
		player.m_WarmthMeter.warmthUnits = 5;
		Play.Do("press H", "release H", "wait 0.5");
		// At warmth 5 the cold surrender animation is chosen.
		Assert.Contains("Player plays SurrenderCold", Play.Output);
	}

	[Fact]
	public void ThePlayersCamerasRenderIntoTheTexturesThatThePlanesShow()
	{
		Play.Game();
		Camera odd = GameObject.Find("PlayerOddCamera").GetComponent<Camera>();
		Material plane = Play.Get<Renderer>("Odd Plane").material;
		// The odd camera renders into an 800x600 texture. The Odd Plane shows that texture, tinted
		// with its MaterialOpacity color, and the even camera has a texture of its own.
		Assert.Equal("800x600 render texture", odd.targetTexture.name);
		Assert.Same(odd.targetTexture, plane.mainTexture);
		Assert.Equal(Play.Get<MaterialOpacity>("Odd Plane").color, plane.color);
		Assert.NotSame(odd.targetTexture, GameObject.Find("PlayerEvenCamera").GetComponent<Camera>().targetTexture);
	}
}
