// Stand-in for the Unity engine: the game loop, messages, coroutines and level loading, which the
// host (the example) sets going, plus Time, Application and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: it registers a builder for each level, starts one and runs frames.</summary>
	public static class Engine
	{
		/// <summary>The host's builder for each level, which a level load runs.</summary>
		public static readonly Dictionary<int, System.Action> levels = new Dictionary<int, System.Action>();

		internal const float frameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>(); // in the order they were added
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<string> drawn = new List<string>(); // what OnGUI drew in this frame's repaint
		static readonly List<string> lastDrawn = new List<string>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<GameObject> sleepers = new List<GameObject>(); // to wake once a level or clone is set up
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int holding;
		internal static int frame;
		internal static int version; // changes whenever objects, components or active flags do
		internal static double realTime;
		internal static int pendingLevel = -1;
		static GameObject hovered;

		/// <summary>Clears everything, resets time, input and the random generator, and loads the level.</summary>
		public static void Start(int level)
		{
			foreach (GameObject o in objects.ToArray())
				Remove(o);
			components.Clear();
			doomed.Clear();
			routines.Clear();
			sleepers.Clear();
			lastDrawn.Clear();
			holding = frame = 0;
			realTime = Time.now = 0;
			Time.timeScale = 1;
			pendingLevel = -1;
			hovered = null;
			Input.Reset();
			Physics.touching.Clear();
			Random.generator = new System.Random(1);
			Load(level);
		}

		/// <summary>Runs frames for that many seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / frameTime); n > 0; n--)
				Frame();
		}

		/// <summary>What the last frame showed: the GUI's drawing, the active GUITextures and each object with a Renderer.</summary>
		public static List<string> Screen()
		{
			List<string> lines = new List<string>(lastDrawn);
			foreach (Component c in components)
			{
				if (c.m_Gone || !c.gameObject.m_Active)
					continue;
				if (c is GUITexture g)
					lines.Add("gui " + g.name + ": " + Named(g.texture) + " " + g.GetScreenRect() + " " + g.color);
				else if (c is Renderer r)
					lines.Add(r.name + " at " + r.transform.position + (r.material == null ? "" : " showing " + Named(r.material.mainTexture) + " " + r.material.color));
				else if (c is ParticleEmitter e)
					lines.Add(e.name + " at " + e.transform.position + " size " + e.maxSize.ToString("F2"));
				else if (c is Light l)
					lines.Add(l.name + " at " + l.transform.position + " intensity " + l.intensity.ToString("F2"));
			}
			return lines;
		}

		internal static string Named(Object o) { return o == null ? "nothing" : o.name; }

		internal static void Print(string line) { Console.WriteLine(line); }

		static void Error(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			MethodBase where = e.TargetSite;
			Print("error: " + e.GetType().Name + ": " + e.Message + (where == null ? "" : " (" + where.DeclaringType?.Name + "." + where.Name + ")"));
		}

		static void Frame()
		{
			frame++;
			realTime += frameTime;
			Time.now += Time.deltaTime;
			Time.sinceLoad += Time.deltaTime;
			Input.BeginFrame();
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && !b.m_Started)
				{
					b.m_Started = true;
					Call(b, "Start");
				}
			Physics.Step();
			Mouse();
			Each("Update");
			Resume(false);
			Each("LateUpdate");
			foreach (Event e in Input.events)
			{
				Event.current = e;
				Each("OnGUI");
			}
			Event.current = new Event { type = EventType.Repaint };
			GUI.color = Color.white;
			drawn.Clear();
			Each("OnGUI");
			lastDrawn.Clear();
			lastDrawn.AddRange(drawn);
			Resume(true);
			Sweep();
			Input.EndFrame();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (Component c in components)
				if (c is MonoBehaviour b)
					all.Add(b);
			return all;
		}

		static bool Live(MonoBehaviour b) { return !b.m_Gone && b.m_Awake && b.gameObject.m_Active; }

		/// <summary>Calls a frame message on every started behaviour of an active object, in the order they were added.</summary>
		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.m_Started)
					Call(b, message);
		}

		static void Load(int level)
		{
			foreach (GameObject o in objects.ToArray())
				if (!o.m_Gone && !Root(o).m_Kept)
					Remove(o);
			Time.sinceLoad = 0;
			Print("level " + level);
			holding++;
			try
			{
				levels[level]();
			}
			finally
			{
				Release();
			}
		}

		static GameObject Root(GameObject o)
		{
			Transform t = o.transform;
			while (t.parent != null)
				t = t.parent;
			return t.gameObject;
		}

		/// <summary>Destroys a game object, its components and its children at once.</summary>
		static void Remove(GameObject o)
		{
			foreach (Transform child in o.transform)
				Remove(child.gameObject);
			foreach (Component c in o.components)
				Remove(c);
			o.transform.parent = null;
			o.m_Gone = true;
			objects.Remove(o);
		}

		static void Remove(Component c)
		{
			version++;
			c.m_Gone = true;
			components.Remove(c);
		}

		static void Sweep()
		{
			Object[] gone = doomed.ToArray();
			doomed.Clear();
			foreach (Object o in gone)
			{
				if (o.m_Gone)
					continue;
				if (o is GameObject g)
					Remove(g);
				else if (o is Component c)
				{
					Remove(c);
					c.gameObject.components.Remove(c);
				}
				else
					o.m_Gone = true;
			}
		}

		internal static Component Create(Type type)
		{
			bool plain = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
			return (Component)(plain ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type));
		}

		/// <summary>Awake (the first time) and OnEnable for an object that became active; held back while a level or clone is set up.</summary>
		internal static void Wake(GameObject o)
		{
			if (holding > 0)
				sleepers.Add(o);
			else
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour b)
						Wake(b);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (holding > 0)
			{
				sleepers.Add(b.gameObject);
				return;
			}
			if (!b.m_Awake)
			{
				b.m_Awake = true;
				Call(b, "Awake");
			}
			Call(b, "OnEnable");
		}

		static void Release()
		{
			if (--holding > 0)
				return;
			List<GameObject> woken = new List<GameObject>();
			foreach (GameObject o in sleepers)
				if (!woken.Contains(o))
					woken.Add(o);
			sleepers.Clear();
			foreach (GameObject o in woken)
				if (!o.m_Gone && o.m_Active)
					Wake(o);
		}

		/// <summary>Clones the original's game object and children, all active; each component is a new one of its type with the original's public fields.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			holding++;
			GameObject copy;
			try
			{
				copy = Copy(source, null);
				if (position.HasValue)
					copy.transform.position = position.Value;
				if (rotation.HasValue)
					copy.transform.rotation = rotation.Value;
			}
			finally
			{
				Release();
			}
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		static GameObject Copy(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name + (parent == null ? "(Clone)" : ""));
			copy.tag = source.tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component made = Create(c.GetType());
				made.m_GameObject = copy;
				foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (!field.IsInitOnly)
						field.SetValue(made, field.GetValue(c));
				copy.components.Add(made);
				components.Add(made);
				version++;
			}
			foreach (Transform child in source.transform)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m))
				return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1)
					{
						m = candidate;
						break;
					}
			return methods[(type, name)] = m;
		}

		/// <summary>Calls the behaviour's method of that name, if it has one; an exception is printed as one error line.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null)
				return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (Exception e)
			{
				Error(e);
			}
			return true;
		}

		/// <summary>Calls the method on every behaviour of the active object that has it; true if one had.</summary>
		internal static bool Deliver(GameObject o, string name, object arg = null)
		{
			bool found = false;
			if (o.m_Active)
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour b && !b.m_Gone)
						found |= Call(b, name, arg);
			return found;
		}

		internal static void Send(GameObject o, string name, object arg, bool upwards)
		{
			bool found = Deliver(o, name, arg);
			for (Transform t = o.transform.parent; upwards && t != null; t = t.parent)
				found |= Deliver(t.gameObject, name, arg);
			if (!found)
				Print("error: SendMessage " + name + " has no receiver!");
		}

		static void Mouse()
		{
			GameObject target = Pointed();
			if (target != hovered)
			{
				if (hovered)
					Deliver(hovered, "OnMouseExit");
				hovered = target;
				if (target)
					Deliver(target, "OnMouseEnter");
			}
			if (hovered)
			{
				Deliver(hovered, "OnMouseOver");
				if (Input.clicked)
					Deliver(hovered, "OnMouseDown");
			}
		}

		/// <summary>The front-most GUITexture under the pointer, else the first collider that the main camera's ray through it hits.</summary>
		static GameObject Pointed()
		{
			GUITexture front = null;
			foreach (Component c in components)
				if (c is GUITexture g && g.gameObject.m_Active && g.GetScreenRect().Contains(Input.mousePosition)
					&& (front == null || g.transform.position.z > front.transform.position.z))
					front = g;
			if (front != null)
				return front.gameObject;
			Camera camera = Camera.main;
			RaycastHit hit;
			if (camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit))
				return hit.transform.gameObject;
			return null;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator body;
			public object wait;
			public int frame;
			public double until;
			public bool stopped;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			string type = body.GetType().Name; // the compiler names it <Method>d__N
			Routine r = new Routine { owner = owner, body = body, method = type.StartsWith("<") ? type.Substring(1, type.IndexOf('>') - 1) : type };
			if (Step(r))
				routines.Add(r);
		}

		internal static void StopCoroutine(MonoBehaviour owner, string method)
		{
			foreach (Routine r in routines)
				if (r.owner == owner && r.method == method)
					r.stopped = true;
		}

		/// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Error(e);
				return false;
			}
			r.wait = r.body.Current;
			r.frame = frame;
			if (r.wait is WaitForSeconds w)
				r.until = Time.now + w.seconds;
			return true;
		}

		/// <summary>Resumes the coroutines whose wait is over: at the end of the frame those waiting for it, else the others.</summary>
		static void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.stopped || r.owner.m_Gone)
				{
					routines.Remove(r);
					continue;
				}
				bool ready = r.wait is WaitForEndOfFrame ? endOfFrame
					: !endOfFrame && (r.wait is WaitForSeconds ? Time.now >= r.until - 1e-6 : frame > r.frame);
				if (ready && !Step(r))
					routines.Remove(r);
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	/// <summary>A frame lasts a fixed 0.02 s of real time, scaled by timeScale.</summary>
	public static class Time
	{
		internal static double now, sinceLoad;
		public static float timeScale = 1;

		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
	}

	public static class Application
	{
		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }

		/// <summary>Draws nothing.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
