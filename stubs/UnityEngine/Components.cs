// Plain stand-in for the Unity engine API: the built-in components, assets and the 2D point raycast.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic camera looking down the z axis.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		/// <summary>The enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		/// <summary>Screen pixels to world units; the screen z is the distance from the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Rect view = PixelRect();
			float halfWidth = orthographicSize * view.width / view.height;
			Vector3 eye = transform.position;
			return new Vector3(eye.x + ((p.x - view.x) / view.width * 2f - 1f) * halfWidth,
			                   eye.y + ((p.y - view.y) / view.height * 2f - 1f) * orthographicSize, eye.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Rect view = PixelRect();
			float halfWidth = orthographicSize * view.width / view.height;
			Vector3 eye = transform.position;
			return new Vector3(view.x + ((p.x - eye.x) / halfWidth + 1f) / 2f * view.width,
			                   view.y + ((p.y - eye.y) / orthographicSize + 1f) / 2f * view.height, p.z - eye.z);
		}

		private Rect PixelRect()
		{
			return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		}
	}

	public class Material
	{
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Color GetColor(string propertyName)
		{
			Color color;
			colors.TryGetValue(propertyName, out color);
			return color;
		}

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
	}

	/// <summary>Its bounds are centred on the object, of the size that the host or a text sets.</summary>
	public partial class Renderer : Component
	{
		public bool enabled = true;

		public Material material = new Material();

		public Bounds bounds { get { return new Bounds(transform.position, size); } }

		internal override Component Clone()
		{
			Renderer copy = (Renderer)base.Clone();
			copy.material = new Material { colors = new Dictionary<string, Color>(material.colors) };
			return copy;
		}
	}

	public class SpriteRenderer : Renderer
	{
	}

	public abstract class Collider2D : Behaviour
	{
		public Vector2 offset;

		internal abstract bool Contains(float dx, float dy);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal override bool Contains(float dx, float dy) { return System.Math.Abs(dx) <= size.x / 2f && System.Math.Abs(dy) <= size.y / 2f; }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override bool Contains(float dx, float dy) { return dx * dx + dy * dy <= radius * radius; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction, a point test: the enabled collider of an active object under the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
			{
				foreach (Collider2D c in o.GetComponents<Collider2D>())
				{
					Vector3 centre = o.transform.position;
					if (c.enabled && c.Contains(origin.x - centre.x - c.offset.x, origin.y - centre.y - c.offset.y))
					{
						return new RaycastHit2D { collider = c };
					}
				}
			}
			return new RaycastHit2D();
		}
	}

	public partial class Rigidbody2D : Component
	{
		public float drag;

		public float angularDrag;

		public void AddForce(Vector2 force) { this.force += force; }
	}

	public class ParticleSystem : Component
	{
		public float startRotation;
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Engine.Report("sound " + clip.name); }
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class GUIStyle
	{
	}

	public class Collision2D
	{
	}
}
