using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's levels and drives them with its own commands, keeping what the game prints.</summary>
static class Play
{
	static StringWriter output;

	public static string Output { get { return output.ToString(); } }

	public static void Start(int level, params string[] commands)
	{
		GlobalVars.numSaved = 1;
		GlobalVars.numDead = 0;
		GlobalVars.scrollMenu = true;
		Levels.Register();
		output = new StringWriter();
		Console.SetOut(output);
		Engine.Start(level);
		Do(commands);
	}

	/// <summary>The game, resumed at once from the pause screen.</summary>
	public static PlayerCharacter Game(params string[] commands)
	{
		Start(1, "point Pause", "click", "wait 0.1");
		Do(commands);
		return Get<PlayerCharacter>("Player");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Assert.True(Program.Run(command), command);
	}

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>Clears what was printed so far.</summary>
	public static void Forget() { output.GetStringBuilder().Clear(); }

	/// <summary>Turns the character to the player and puts her that far in front of him, where they see each other.</summary>
	public static void Meet(string name, float distance)
	{
		Transform character = GameObject.Find(name).transform, player = GameObject.Find("Player").transform;
		character.rotation = Quaternion.LookRotation(-player.forward);
		Vector3 place = character.position + character.forward * distance;
		player.position = new Vector3(place.x, 0.9f, place.z);
		Do("wait 0.02");
	}

	/// <summary>Puts the player that far from the object, which lies straight ahead of her.</summary>
	public static void Near(string name, float distance)
	{
		Transform target = GameObject.Find(name).transform, player = GameObject.Find("Player").transform;
		Vector3 place = target.position - player.forward * distance;
		player.position = new Vector3(place.x, 0.9f, place.z);
		Do("wait 0.02");
	}

	/// <summary>Lays the item on the ground that far ahead of the player.</summary>
	public static Item Bring(string name, float distance = 1.2f)
	{
		Transform player = GameObject.Find("Player").transform;
		Item item = Get<Item>(name);
		item.transform.position = new Vector3(player.position.x, 0.15f, player.position.z) + player.forward * distance;
		Do("wait 0.02");
		return item;
	}

	/// <summary>Brings the item and puts it in the player's hand.</summary>
	public static Item Hold(string name)
	{
		Item item = Bring(name);
		Do("point " + name, "click", "wait 0.5");
		Assert.Same(item, GameObject.Find("Player").GetComponent<ItemSlot>().item());
		return item;
	}

	/// <summary>Whether the last frame drew that.</summary>
	public static bool Shows(string drawn) { return Engine.Screen().Exists(line => line.StartsWith(drawn)); }
}
