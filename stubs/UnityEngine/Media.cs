// Stand-in for Unity's camera, physics, text, sound and drawing: what the player would see or
// hear is printed, one line each.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	// An orthographic camera looking along +z.
	public class Camera : Component
	{
		public float orthographicSize = 5;

		// The first active camera of the scene.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.AllObjects())
					if (go.activeInHierarchy && go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}

		float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / unitsPerPixel + Screen.width / 2f, (w.y - c.y) / unitsPerPixel + Screen.height / 2f, w.z - c.z);
		}
	}

	// A box centred on its object, facing the camera.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		// Hits the nearest active collider under the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject go in Engine.AllObjects())
			{
				Collider c = go.GetComponent<Collider>();
				Vector3 p = go.transform.position;
				if (c == null || !go.activeInHierarchy || p.z < ray.origin.z || p.z >= nearest)
					continue;
				if (Math.Abs(ray.origin.x - p.x) <= c.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= c.size.y / 2)
				{
					nearest = p.z;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object { }

	public class Texture2D : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + name + " play");
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine("sound: " + name + " stop");
			isPlaying = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public static class GUI
	{
		// Prints each texture the first time a scene draws it.
		public static void DrawTexture(Rect r, Texture2D image)
		{
			if (Engine.drawn.Add(image.name))
				Console.WriteLine("draw: " + image.name + " at " + r.x + "," + r.y + " size " + r.width + "x" + r.height);
		}
	}

	// Editor only: a player never draws gizmos.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
