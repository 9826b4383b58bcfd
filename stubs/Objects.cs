// Stand-in for the Unity engine API (not Unity itself): objects, components, scripts and messages,
// only the members that the game's scripts call and what the host (example and tests) needs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored; Unity adds the named component when the script is added.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	/// <summary>
	/// Unity's Object makes a destroyed object compare equal to null; this stub only sets
	/// destroyed, so references to it stay non-null.
	/// </summary>
	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>
		/// Takes effect at once here; Unity delays destruction until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		public int layer;

		public readonly Transform transform = new Transform();

		internal readonly List<Component> components = new List<Component>();

		bool self = true;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			components.Add(transform);
			Engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return self; } }

		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy) Engine.Activated(this, value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) Engine.Wake(b);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public static GameObject Find(string name) { return Engine.scene.Find(g => g.name == name && g.activeInHierarchy); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending { script = this, method = methodName, due = Engine.time + time, order = Engine.order++ }); }

		public void CancelInvoke() { Engine.invokes.RemoveAll(p => p.script == this); }

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;

		public Quaternion rotation = Quaternion.identity;

		Transform up;

		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return up; }
			set { if (up != null) up.children.Remove(this); up = value; if (up != null) up.children.Add(this); }
		}

		public Vector3 position
		{
			// Only offsets are added: parent rotation and scale, which Unity applies, are ignored.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Transform GetChild(int index) { return children[index]; }

		internal IEnumerable<GameObject> Descendants() { return children.SelectMany(c => c.Descendants().Prepend(c.gameObject)); }
	}
}
