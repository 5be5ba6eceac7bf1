// Stand-in for the Unity engine: keyboard, mouse and axes, which the host sets from its typed
// commands, and the 800 x 600 screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Space, Escape, H, P, LeftShift, LeftControl, LeftAlt }

	public enum EventType { KeyDown, KeyUp, Repaint }

	public class Event
	{
		public EventType type;
		public KeyCode keyCode;
		public static Event current = new Event { type = EventType.Repaint };
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
		public static bool showCursor = true;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly List<Event> pending = new List<Event>();
		internal static readonly List<Event> events = new List<Event>(); // this frame's key events
		static bool clickPending;
		internal static bool clicked;

		/// <summary>In pixels from the bottom left; the host moves it.</summary>
		public static Vector3 mousePosition { get; set; }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		/// <summary>Only in the frame it went down.</summary>
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		/// <summary>Only in the frame it came up.</summary>
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		/// <summary>The host holds the axis at the value until it changes it.</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		/// <summary>The key goes down in the next frame.</summary>
		public static void Press(KeyCode key) { pending.Add(new Event { type = EventType.KeyDown, keyCode = key }); }

		/// <summary>The key comes up in the next frame.</summary>
		public static void Release(KeyCode key) { pending.Add(new Event { type = EventType.KeyUp, keyCode = key }); }

		/// <summary>The left button is pressed where the pointer is, in the next frame.</summary>
		public static void Click() { clickPending = true; }

		internal static void BeginFrame()
		{
			foreach (Event e in pending)
			{
				if (e.type == EventType.KeyDown)
				{
					held.Add(e.keyCode);
					down.Add(e.keyCode);
				}
				else
				{
					held.Remove(e.keyCode);
					up.Add(e.keyCode);
				}
				events.Add(e);
			}
			pending.Clear();
			clicked = clickPending;
			clickPending = false;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			events.Clear();
			clicked = false;
		}

		internal static void Reset()
		{
			EndFrame();
			axes.Clear();
			held.Clear();
			pending.Clear();
			clickPending = false;
			mousePosition = new Vector3();
		}
	}
}
