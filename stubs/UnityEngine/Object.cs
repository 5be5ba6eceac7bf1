// Stand-in for the Unity engine: objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string m_Name;
		internal bool m_Gone; // destroyed: from now on it compares equal to null

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.m_Gone; }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Takes effect at the end of the frame; a game object goes with its components and children.</summary>
		public static void Destroy(Object obj)
		{
			if (obj)
				Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject o = obj as GameObject ?? ((Component)obj).gameObject;
			o.m_Kept = true;
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool m_Active = true, m_Kept;
		public string tag = "Untagged";
		public readonly Transform transform;

		/// <summary>Made into the current scene, active, with a Transform.</summary>
		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
			Engine.Wake(this);
		}

		public GameObject gameObject { get { return this; } }

		/// <summary>The object's own flag only; activating wakes it.</summary>
		public bool active
		{
			get { return m_Active; }
			set
			{
				if (value == m_Active)
					return;
				m_Active = value;
				Engine.version++;
				if (value)
					Engine.Wake(this);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform)
				child.gameObject.SetActiveRecursively(state);
		}

		/// <summary>
		/// Matches the whole name only, unlike Unity, which also reads a name containing '/' as a
		/// path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.Find(o => o.m_Active && o.name == name); }

		/// <summary>
		/// Any tag string is accepted here and an unknown one gives null, unlike Unity, which
		/// throws for a tag that is not defined in its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(o => o.m_Active && o.tag == tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.FindAll(o => o.m_Active && o.tag == tag).ToArray(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>
		/// Looks the name up only among UnityEngine types in this assembly, unlike Unity, whose
		/// string form of the call also finds the program's own script classes.
		/// </summary>
		public Component AddComponent(string className) { return AddComponent(typeof(Object).Assembly.GetType("UnityEngine." + className)); }

		Component AddComponent(Type type)
		{
			Component c = Engine.Create(type);
			c.m_GameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			Engine.version++;
			if (c is MonoBehaviour b && m_Active)
				Engine.Wake(b);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t && !c.m_Gone)
					return t;
			return null;
		}

		/// <summary>On this object and its descendants, active ones only.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			// Only each object's own flag is checked, so an active child of an inactive object is
			// still collected, unlike Unity, which skips objects that are inactive anywhere up the
			// hierarchy.
			if (m_Active)
				foreach (Component c in components)
					if (c is T t && !c.m_Gone)
						found.Add(t);
			foreach (Transform child in transform)
				child.gameObject.Collect(found);
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public void SendMessage(string methodName, object value = null) { Engine.Send(this, methodName, value, false); }
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public string tag { get { return m_GameObject.tag; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_GameObject.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName, object value = null) { Engine.Send(m_GameObject, methodName, value, false); }

		/// <summary>On this object, then on each parent.</summary>
		public void SendMessageUpwards(string methodName, object value = null) { Engine.Send(m_GameObject, methodName, value, true); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	/// <summary>A script; the engine finds its messages (Awake, Start, Update...) by name.</summary>
	public class MonoBehaviour : Component
	{
		internal bool m_Awake, m_Started;

		/// <summary>Runs it to its first yield at once.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

		/// <summary>Stops the coroutines that this behaviour started from the method of that name.</summary>
		public void StopCoroutine(string methodName) { Engine.StopCoroutine(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>Position and rotation, kept relative to the parent; scale is not modelled.</summary>
	public class Transform : Component, IEnumerable
	{
		Vector3 m_LocalPosition;
		Quaternion m_LocalRotation = Quaternion.identity;
		Transform m_Parent;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (m_Parent != null)
					m_Parent.children.Remove(this);
				m_Parent = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_Parent.rotation * m_LocalPosition; }
			set { m_LocalPosition = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }

		/// <summary>Turns to face the point; a point at its own position leaves it as it is.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 1e-5f)
				rotation = Quaternion.LookRotation(direction);
		}

		/// <summary>Turns by Euler angles about its own axes.</summary>
		public void Rotate(Vector3 eulerAngles) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulerAngles); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		/// <summary>Turns about an axis of its own.</summary>
		public void Rotate(Vector3 axis, float angle) { m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}
