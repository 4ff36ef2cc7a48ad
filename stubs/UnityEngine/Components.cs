// Stand-in for the Unity engine (not Unity's code): the built-in components the scripts use.
// The sound device is standard output; the renderer draws nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value) { integers[name] = value; }
		/// <summary>
		/// Any name is accepted here, and an unset one reads 0. Unity's Animator knows only its
		/// controller's parameters and warns on others.
		/// </summary>
		public int GetInteger(string name) { return integers.TryGetValue(name, out int value) ? value : 0; }

		internal override Object Copy()
		{
			Animator copy = (Animator)base.Copy();
			copy.integers = new Dictionary<string, int>(integers);
			return copy;
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 offset;

		internal bool Holds(Vector2 point)
		{
			Vector3 scale = transform.localScale, center = transform.position + Vector3.Scale(offset, scale);
			// Rotation is ignored here; in Unity the box turns with its transform.
			return Math.Abs(point.x - center.x) <= Math.Abs(size.x * scale.x) / 2
				&& Math.Abs(point.y - center.y) <= Math.Abs(size.y * scale.y) / 2;
		}
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (GameObject go in Player.Live())
			{
				BoxCollider2D box = go.GetComponent<BoxCollider2D>();
				if (box != null && box.enabled && box.Holds(point)) return box;
			}
			return null;
		}
	}

	public class Renderer : Behaviour
	{
		public int sortingOrder;

		/// <summary>
		/// Here the bounds are a zero-size box at the transform's position; Unity's cover what the
		/// renderer draws.
		/// </summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		// The sprite's size in world units at scale 1.
		public Vector2 size = new Vector2(1f, 1f);

		public override Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.localScale)); } }
	}

	// An orthographic camera looking along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera current { get; internal set; }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Player.Live())
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		float halfWidth { get { return orthographicSize * pixelRect.width / pixelRect.height; } }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * halfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Rect r = pixelRect;
			Vector3 c = transform.position;
			return new Vector3(c.x + ((s.x - r.x) / r.width - 0.5f) * 2 * halfWidth,
				c.y + ((s.y - r.y) / r.height - 0.5f) * 2 * orthographicSize, c.z + s.z);
		}

		internal bool Sees(Bounds b)
		{
			Vector3 c = transform.position;
			return Math.Abs(b.center.x - c.x) <= halfWidth + Math.Abs(b.size.x) / 2
				&& Math.Abs(b.center.y - c.y) <= orthographicSize + Math.Abs(b.size.y) / 2;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioClip : Object { }

	// The sound device: each sound is a line on standard output, with the listener's volume.
	public class AudioSource : Behaviour
	{
		bool playing;

		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			Debug.Log("BGM " + clip.name + " (volume " + AudioListener.volume + ")");
		}

		public void Stop()
		{
			if (playing) Debug.Log("BGM stop");
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) Debug.Log("SE " + clip.name + " (volume " + AudioListener.volume + ")");
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type type) { this.type = type; }
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
