// Stand-in for the Unity engine: sound and animation. Clips are blank placeholders with a name and
// a length; what plays is printed as a line.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		double m_End = -1; // the real time at which the clip ends

		public bool isPlaying { get { return Engine.realTime < m_End; } }

		static void Sound(AudioClip clip)
		{
			if (clip != null)
				Engine.Print("sound " + clip.name);
		}

		public void Play()
		{
			Sound(clip);
			if (clip != null)
				m_End = Engine.realTime + clip.length;
		}

		public void Stop() { m_End = -1; }

		public void PlayOneShot(AudioClip clip) { Sound(clip); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Sound(clip); }
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Component
	{
		string m_Playing;
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!m_States.TryGetValue(name, out state))
					m_States[name] = state = new AnimationState();
				return state;
			}
		}

		/// <summary>Prints the change when the object's animation changes.</summary>
		public bool Play(string animation)
		{
			if (animation != m_Playing)
				Engine.Print(name + " plays " + animation);
			m_Playing = animation;
			return true;
		}
	}

	public struct Keyframe
	{
		public float time, value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>Evaluates its keys linearly, holding the end values outside them.</summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public float Evaluate(float time)
		{
			if (keys.Length == 0)
				return 0;
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1], b = keys[i];
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			return keys[keys.Length - 1].value;
		}
	}
}
