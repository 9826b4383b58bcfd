using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays Unity's part for each test: a fresh engine, scenes built as the example builds them.</summary>
public abstract class Host
{
	protected Host()
	{
		Engine.Reset();
		Engine.sceneLoaded = Scenes.Load;
	}

	/// <summary>Loads a scene as Application.LoadLevel does, then runs the frame in which its scripts start.</summary>
	protected static void Load(string level)
	{
		Application.LoadLevel(level);
		Engine.Frame();
		Engine.Frame();
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static PlayerController Player { get { return Find("Player").GetComponent<PlayerController>(); } }

	protected static void Touch(GameObject other) { Player.OnTriggerEnter2D(other.GetComponent<Collider2D>()); }

	protected static void Press(KeyCode key)
	{
		Input.keys.Add(key);
		Engine.Frame();
	}

	protected static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseDown = true;
		Engine.Frame();
	}

	protected static float Alpha(GameObject g) { return g.GetComponent<Renderer>().material.color.a; }
}
