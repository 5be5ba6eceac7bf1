// The host's command loop: starts a level and turns typed commands into the player's keyboard and
// mouse, one command a line, until the input ends.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	static void Main(string[] args)
	{
		Levels.Register();
		Engine.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length > 0 && !line.StartsWith("#") && !Run(line))
				Console.WriteLine("unknown command: " + line);
		}
	}

	/// <summary>Runs one command; false when it is unknown.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1] : "";
		string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		KeyCode key;
		float x, y;
		switch (words[0])
		{
		case "wait":
			if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out x))
				return false;
			Engine.Run(x);
			return true;
		case "press":
		case "release":
			if (!Enum.TryParse(rest, out key))
				return false;
			if (words[0] == "press")
				Input.Press(key);
			else
				Input.Release(key);
			return true;
		case "axis":
			if (args.Length != 2 || !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
				return false;
			Input.SetAxis(args[0], x);
			return true;
		case "mouse":
			if (args.Length != 2 || !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				|| !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				return false;
			Input.mousePosition = new Vector3(x, y, 0);
			return true;
		case "point":
			Point(rest);
			return true;
		case "click":
			Input.Click();
			return true;
		case "screen":
			foreach (string shown in Engine.Screen())
				Console.WriteLine(shown);
			return true;
		}
		return false;
	}

	/// <summary>Moves the pointer onto the active object: its GUITexture's middle, or its position as the main camera sees it.</summary>
	static void Point(string name)
	{
		GameObject o = GameObject.Find(name);
		if (o == null)
		{
			Console.WriteLine("no active object named " + name);
			return;
		}
		GUITexture texture = o.GetComponent<GUITexture>();
		if (texture != null)
		{
			Rect r = texture.GetScreenRect();
			Input.mousePosition = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		}
		else
			Input.mousePosition = Camera.main.WorldToScreenPoint(o.transform.position);
	}
}
