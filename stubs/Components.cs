// Stand-in for the Unity engine API (not Unity itself): the built-in components that the scripts
// use. They hold state; nothing is drawn, animated or simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public Matrix4x4 projectionMatrix = Matrix4x4.Perspective(60);

		/// <summary>Stand-in only: whether this camera's last render ran with backface culling reversed.</summary>
		public bool renderedReversed;

		/// <summary>The active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return Engine.scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public void ResetProjectionMatrix() { projectionMatrix = Matrix4x4.Perspective(fieldOfView); }

		public void ResetWorldToCameraMatrix() { }

		/// <summary>A ray along z through the screen point, taken as world x and y.</summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1)); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);

		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		Material mat;

		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animation : Behaviour
	{
		/// <summary>Stand-in only: the clips asked to play, in order ("" for the default clip).</summary>
		public readonly List<string> played = new List<string>();

		public bool Play() { return Play(""); }

		public bool Play(string animation) { played.Add(animation); return true; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { }

	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Contains(Ray ray)
		{
			Vector3 c = transform.position;
			return Math.Abs(ray.origin.x - c.x) <= size.x / 2 && Math.Abs(ray.origin.y - c.y) <= size.y / 2 && c.z + size.z / 2 >= ray.origin.z;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public enum ForceMode2D { Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		public float mass = 1;

		public bool isKinematic;

		/// <summary>An impulse: the force over the mass is added to the velocity.</summary>
		public void AddForce(Vector2 force, ForceMode2D mode) { velocity += force / mass; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
