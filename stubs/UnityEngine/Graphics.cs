// Stand-in for the Unity engine: cameras and what the screen shows. Textures and materials are
// plain data; GUI drawing is kept as lines of text for the host's screen command.
using System;

namespace UnityEngine
{
	public class Texture : Object { }

	/// <summary>A blank placeholder with a name.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public enum RenderTextureFormat { ARGB32 }

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { name = width + "x" + height + " render texture"; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Light : Component
	{
		public float intensity = 1;
		public float range = 10;
	}

	public class ParticleEmitter : Component
	{
		public float minSize, maxSize;
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	/// <summary>An image on the screen: its object's position gives the place (x and y as parts of the screen, z the order), pixelInset the offset and size.</summary>
	public class GUITexture : Component
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIStyle
	{
		public static readonly GUIStyle none = new GUIStyle();
	}

	public enum ScaleMode { StretchToFill }

	/// <summary>Draws only in the repaint pass, into the lines that the screen command prints.</summary>
	public static class GUI
	{
		public static Color color = Color.white;

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill, true); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			if (Event.current.type == EventType.Repaint)
				Engine.drawn.Add("draw " + Engine.Named(image) + " " + position + " " + color);
		}

		public static string TextArea(Rect position, string text, GUIStyle style)
		{
			if (Event.current.type == EventType.Repaint)
				Engine.drawn.Add("text " + text + " " + position);
			return text;
		}
	}

	/// <summary>A perspective camera with 60 degrees of vertical field over the 800 x 600 screen.</summary>
	public class Camera : Component
	{
		static readonly float tanHalf = MathF.Tan(30 * Mathf.Deg2Rad), aspect = 800f / 600f;
		public RenderTexture targetTexture;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Component c in Engine.components)
					if (c is Camera camera && c.gameObject.m_Active && c.tag == "MainCamera")
						return camera;
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * tanHalf * aspect, (position.y / Screen.height * 2 - 1) * tanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		/// <summary>Pixels from the bottom left, and z the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / local.z / (tanHalf * aspect) + 1) / 2 * Screen.width, (local.y / local.z / tanHalf + 1) / 2 * Screen.height, local.z);
		}
	}
}
