// Stand-in for the Unity engine's built-in components and GUI (GUITexture, GUIText, AudioSource,
// Animation, Light, Renderer, ParticleSystem, Camera, Collider, Physics, GUI): they keep the state the
// scripts set and read, and draw or play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	/// <summary>A picture on the screen: its object's position is a fraction of the screen, pixelInset is added in pixels.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		AudioClip current;
		public float volume = 1, panLevel = 1;
		public bool loop, playOnAwake = true;
		public bool isPlaying { get; private set; }

		/// <summary>A new clip stops the one playing; it waits for Play.</summary>
		public AudioClip clip { get { return current; } set { if (value != current) isPlaying = false; current = value; } }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { isPlaying = true; }

		/// <summary>Plays the clip from a new source at that point; nothing is heard here.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip = new AnimationClip();
		public string playing { get; private set; }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				// A name with no state gets a new state with speed 1 in this stub; Unity returns
				// null for an animation that is not on the component.
				if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState();
				return state;
			}
		}

		/// <summary>
		/// This gives true for any name, even one with no clip; Unity's Play returns false when the
		/// animation cannot be played.
		/// </summary>
		public bool Play(string name) { playing = name; return true; }
		public void CrossFade(string name) { playing = name; }
		/// <summary>
		/// The fade length is ignored: the name is marked playing at once, where Unity blends over
		/// fadeLength seconds.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { playing = name; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	/// <summary>A camera looking along +z without perspective, 100 pixels to a unit.</summary>
	public class Camera : Behaviour
	{
		const float PixelsPerUnit = 100;
		public float depth;

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.world)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0) / PixelsPerUnit;
			// The ray always points along world +z, whatever the camera's rotation, unlike Unity,
			// whose ray follows the camera's facing.
			return new Ray(transform.position + offset, Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x * PixelsPerUnit, Screen.height / 2f + d.y * PixelsPerUnit, d.z);
		}
	}

	/// <summary>A box of the given size around its object.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The nearest active collider on the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject go in Engine.world)
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null || !go.activeInHierarchy) continue;
				Vector3 low = go.transform.position - c.size / 2, high = go.transform.position + c.size / 2;
				float near = float.MinValue, far = float.MaxValue;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { low.x, low.y, low.z }, hi = { high.x, high.y, high.z };
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
					float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				near = Math.Max(near, 0);
				if (near <= far && near < hit.distance)
					hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class GUIStyle
	{
		public FontStyle fontStyle;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>Records the text for the host.</summary>
		public static void Label(Rect position, string text) { Engine.Labels.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Labels.Add(text); }
		/// <summary>
		/// Draws nothing and records nothing, unlike Unity, which draws the image in the rect.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			System.Numerics.Matrix4x4 turn = System.Numerics.Matrix4x4.CreateRotationZ((float)(angle * Math.PI / 180), new System.Numerics.Vector3(pivotPoint.x, pivotPoint.y, 0));
			GUI.matrix = new Matrix4x4 { value = GUI.matrix.value * turn };
		}
	}
}
