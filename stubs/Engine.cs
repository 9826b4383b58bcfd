// Stand-in for the Unity engine API (not Unity itself): the frame loop that the host drives with
// Engine.Frame / Engine.Run, and the engine's static services. Nothing is rendered or simulated;
// the host sets input and delivers contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending { public MonoBehaviour script; public string method; public double due; public long order; }

		internal static readonly List<GameObject> scene = new List<GameObject>();

		internal static readonly List<Pending> invokes = new List<Pending>();

		internal static double time, fixedTime;

		internal static long order;

		internal static int pendingLevel = -1;

		/// <summary>The host builds the objects of a level once it is loaded.</summary>
		public static Action<string> sceneLoaded;

		/// <summary>Empties the scene and puts time, input and saved data back as at launch.</summary>
		public static void Reset()
		{
			Clear();
			time = fixedTime = 0;
			pendingLevel = -1;
			Time.timeScale = 1;
			Input.keys.Clear();
			Input.mouseDown = false;
			Input.mousePosition = Input.acceleration = new Vector3(0, 0, 0);
			PlayerPrefs.DeleteAll();
			Application.loadedLevel = 0;
			Application.openedURL = null;
			Application.quitting = false;
			GL.SetRevertBackfacing(false);
			sceneLoaded = null;
		}

		public static void Run(float seconds, float dt = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / dt); i > 0; i--) Frame(dt);
		}

		/// <summary>One frame: Start, FixedUpdate steps, Update, due Invokes, the cameras' render step, a level load.</summary>
		public static void Frame(float dt = 0.02f)
		{
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; Call(b, "Start", null); }
			for (; fixedTime + 0.02 <= time + 1e-6; fixedTime += 0.02)
			{
				Time.deltaTime = 0.02f;
				foreach (MonoBehaviour b in Live()) Call(b, "FixedUpdate", null);
			}
			Time.deltaTime = dt * Time.timeScale;
			foreach (MonoBehaviour b in Live()) Call(b, "Update", null);
			foreach (Pending p in invokes.Where(p => p.due <= time + 1e-6).OrderBy(p => p.due).ThenBy(p => p.order).ToList())
				if (invokes.Remove(p)) Call(p.script, p.method, null);
			foreach (Camera cam in scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToList())
			{
				cam.gameObject.SendMessage("OnPreCull", SendMessageOptions.DontRequireReceiver);
				cam.gameObject.SendMessage("OnPreRender", SendMessageOptions.DontRequireReceiver);
				cam.renderedReversed = GL.reversed;
				cam.gameObject.SendMessage("OnPostRender", SendMessageOptions.DontRequireReceiver);
			}
			Input.keys.Clear();
			Input.mouseDown = false;
			if (pendingLevel >= 0)
			{
				Clear();
				Application.loadedLevel = pendingLevel;
				pendingLevel = -1;
				if (sceneLoaded != null) sceneLoaded(Application.loadedLevelName);
			}
		}

		static void Clear()
		{
			foreach (GameObject g in scene) g.destroyed = true;
			scene.Clear();
			invokes.Clear();
		}

		static List<MonoBehaviour> Live()
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			Call(b, "OnEnable", null);
		}

		internal static void Activated(GameObject g, bool on)
		{
			foreach (GameObject o in g.transform.Descendants().Prepend(g).Where(o => o.activeInHierarchy == on).ToList())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
					if (on) Wake(b); else Call(b, "OnDisable", null);
		}

		internal static void Destroy(Object obj)
		{
			if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				invokes.RemoveAll(p => p.script == c);
			}
			else if (obj is GameObject g)
			{
				foreach (GameObject o in g.transform.Descendants().Prepend(g).ToList())
				{
					scene.Remove(o);
					invokes.RemoveAll(p => p.script.gameObject == o);
				}
				g.transform.parent = null;
			}
			obj.destroyed = true;
		}

		/// <summary>Calls the method of that name, whatever its access, as Unity calls messages; an exception is reported.</summary>
		internal static bool Call(MonoBehaviour b, string name, object value)
		{
			for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				if (m == null) continue;
				try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
				catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
				return true;
			}
			return false;
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, unscaledDeltaTime;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		/// <summary>
		/// Values live only in memory for this process, and only ints are kept; Unity's PlayerPrefs
		/// also store floats and strings and save them to disk.
		/// </summary>
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void DeleteAll() { ints.Clear(); }
	}

	public enum SystemLanguage { English, Portuguese }

	public static class Application
	{
		/// <summary>The build order of the scenes, for LoadLevel by number and loadedLevel.</summary>
		public static readonly string[] levels = { "Logo", "Menu", "Level", "LoadMenu" };

		public static int loadedLevel;

		public static string openedURL;

		public static bool quitting;

		public static string loadedLevelName { get { return levels[loadedLevel]; } }

		public static SystemLanguage systemLanguage
		{
			// Only Portuguese or English comes back, chosen from the current UI culture; Unity
			// reports the device language from a much longer list.
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "pt" ? SystemLanguage.Portuguese : SystemLanguage.English; }
		}

		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(levels, name)); }

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= levels.Length) Console.Error.WriteLine("Level " + index + " is not in the build");
			else Engine.pendingLevel = index;
		}

		/// <summary>
		/// Records and prints the address instead of opening it, as Unity does.
		/// </summary>
		public static void OpenURL(string url) { openedURL = url; Console.WriteLine("OpenURL " + url); }

		/// <summary>
		/// Only sets a flag; Unity's Quit ends the player.
		/// </summary>
		public static void Quit() { quitting = true; }
	}

	public enum KeyCode { Space, Escape, UpArrow, KeypadEnter }

	/// <summary>The host sets the state for the next frame; it is cleared when that frame ends.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool mouseDown;

		public static Vector3 mousePosition, acceleration;

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		/// <summary>
		/// Same as GetKey here, since a key the host sets lasts one frame; a key held across
		/// frames, for which Unity's GetKey stays true after GetKeyDown, cannot be expressed.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		/// <summary>
		/// Only button 0 can ever be down in this stub.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		/// <summary>
		/// Values come from System.Random, so a seed gives other numbers than the same seed in
		/// Unity.
		/// </summary>
		public static void InitState(int seed) { rng = new System.Random(seed); }

		public static int Range(int min, int max) { return rng.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class GL
	{
		internal static bool reversed;

		public static void SetRevertBackfacing(bool revertBackFaces) { reversed = revertBackFaces; }
	}

	public static class Physics
	{
		/// <summary>The nearest box collider of an active object that the ray, running along z, passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			BoxCollider box = Engine.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BoxCollider>())
				.Where(b => b != null && b.Contains(ray)).OrderBy(b => b.transform.position.z).FirstOrDefault();
			hitInfo = new RaycastHit { transform = box == null ? null : box.transform };
			return box != null;
		}
	}
}
