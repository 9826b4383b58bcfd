/*
 * Runs the game headless: each scene load builds its objects through Scenes.Load, and Main then
 * alternates setting Input, stepping Engine frames and delivering trigger contacts, printing state
 * after each step. Engine.Run advances in 0.02-second frames, so Run(2.5f) is 125 frames, and
 * Press relies on Frame clearing the key when that frame ends.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads the first scene, feeds input, runs frames and prints what the scripts
/// show, from the logo to the menu, Play, and the level through one exit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// Engine.Frame calls this handler only after a pending LoadLevel, so the next line calls
		// it by hand to build the first scene.
		Engine.sceneLoaded = level => { Console.WriteLine("level loaded: " + Application.loadedLevelName); Scenes.Load(level); };
		Engine.sceneLoaded(Application.loadedLevelName);
		Until(() => Application.loadedLevelName == "Menu");

		// The camera's ScreenPointToRay takes mouse x and y as world x and y, so putting the mouse
		// on the Play button's position makes the click land on it.
		Input.mousePosition = GameObject.Find("Play").transform.position;
		Input.mouseDown = true;
		Engine.Run(0.5f);
		Console.WriteLine("menu: Play clicked, QuadBlack alpha " + GameObject.Find("QuadBlack").GetComponent<Renderer>().material.color.a);
		Until(() => Application.loadedLevelName == "Level");
		// Loads finish at the end of a frame, so one more frame lets the level's scripts run Start
		// before the player is looked up.
		Engine.Frame();
		GameObject player = GameObject.Find("Player");
		PlayerController controller = player.GetComponent<PlayerController>();
		// No physics runs, so landing on the ground is delivered by calling the feet object's
		// trigger method directly.
		controller.feet.OnTriggerEnter2D(GameObject.Find("ground").GetComponent<Collider2D>());

		Show("story screen");
		Press(KeyCode.Space);
		Engine.Run(2.5f);
		Show("first line");
		Press(KeyCode.Space);
		Engine.Run(3.5f);
		Show("running, velocity " + player.GetComponent<Rigidbody2D>().velocity);
		controller.OnTriggerEnter2D(GameObject.Find("blue_1").GetComponent<Collider2D>());
		Engine.Run(0.1f);
		Console.WriteLine("blue piece touched: HUD shows " + GameObject.Find("t_blue").GetComponent<UnityEngine.UI.Text>().text + ", hub " + GameObject.Find("hub_blue").GetComponent<TextMesh>().text);
		controller.OnTriggerEnter2D(GameObject.Find("exit_1").GetComponent<Collider2D>());
		Engine.Run(0.5f);
		Console.WriteLine("exit touched: blackboard alpha " + GameObject.Find("blackboard").GetComponent<Renderer>().material.color.a.ToString("F1") + ", time scale " + Time.timeScale);
		Engine.Run(1.5f);
		Show("at black, next line");
		Press(KeyCode.Space);
		Engine.Run(2.5f);
		Show("playing again");
	}

	static void Until(Func<bool> done)
	{
		// Stops after 1000 frames, 20 seconds at 0.02 each, so a scene that never loads ends the
		// wait instead of hanging.
		for (int i = 0; i < 1000 && !done(); i++) Engine.Frame();
	}

	static void Press(KeyCode key)
	{
		Input.keys.Add(key);
		Engine.Frame();
		Console.WriteLine(key + " pressed");
	}

	static void Show(string step)
	{
		GameObject player = GameObject.Find("Player");
		Console.WriteLine(step + ": line \"" + GameObject.Find("text").GetComponent<TextMesh>().text + "\" (next textIndex " + PlayerPrefs.GetInt("textIndex")
			+ "), player at " + player.transform.position + ", time scale " + Time.timeScale + ", running " + player.GetComponent<PlayerController>().ativo);
	}
}
