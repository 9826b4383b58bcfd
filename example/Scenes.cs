/*
 * Builds each level's objects in code when Engine reports a load. Every object comes from Make,
 * which creates it inactive, adds a renderer, a 2D collider and the script, runs the caller's
 * setter and only then activates it, so Awake and OnEnable see fields already filled. Button and
 * Piece add on top of Make what the menu's raycast and the pickups need. Scripts and tests reach
 * objects by name through GameObject.Find, which skips inactive ones, so objects made with Off
 * stay out of lookups until activated.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: the objects, names, tags, layers and public fields that the
/// scripts look up, as the scenes would hold them, with blank placeholders where art would be.
/// </summary>
public static class Scenes
{
	public static void Load(string level)
	{
		// A name with no case builds nothing and leaves the scene empty.
		switch (level)
		{
			case "Logo": Make<FadeLogo>("Logo"); break;
			case "Menu": Menu(); break;
			case "Level": Level(); break;
			case "LoadMenu": Make<LoadMenu>("LoadMenu"); break;
		}
	}

	/// <summary>An object with a blank renderer, a 2D collider and the script T, which wakes once set.</summary>
	public static T Make<T>(string name, Action<T> set = null) where T : Component, new()
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		g.AddComponent<MeshRenderer>();
		g.AddComponent<BoxCollider2D>();
		// Reuses a component of type T if one is already there, so Make<BoxCollider2D> returns the
		// collider added just above instead of adding a second one.
		T c = g.GetComponent<T>() ?? g.AddComponent<T>();
		if (set != null) set(c);
		g.SetActive(true);
		return c;
	}

	public static GameObject Off(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	/// <summary>A layer-5 button with a 3D collider, clicked through MenuManager's raycast.</summary>
	public static T Button<T>(string name, float y) where T : Component, new()
	{
		// Physics.Raycast hits the 3D BoxCollider; with its default size of 1, spacing the buttons
		// 2 apart in y keeps a click at one button's position off the others.
		return Make<T>(name, b => { b.gameObject.layer = 5; b.transform.position = new Vector3(0, y, 0); b.gameObject.AddComponent<BoxCollider>(); });
	}

	public static T Piece<T>(string name) where T : Component, new()
	{
		// The coloured-pieces test expects the emitter to be switched on and the child named art
		// to be gone once the piece is taken.
		return Make<T>(name, p => { p.gameObject.AddComponent<ParticleEmitter>(); new GameObject("art").transform.parent = p.transform; });
	}

	static void Menu()
	{
		Make<Camera>("Main Camera", c => { c.gameObject.tag = "MainCamera"; c.transform.position = new Vector3(0, 0, -10); });
		Make<MenuManager>("MenuManager", m => m.background = new GameObject("background"));
		new GameObject("Player");
		Make<BlackFadeMenu>("QuadBlack", q => q.GetComponent<Renderer>().material.color = new Color(0, 0, 0, 0));
		Button<PlayGame>("Play", 0);
		Button<ButtonPlay>("ButtonPlay", 2);
		Button<BackMenu>("BackMenu", 4);
		Button<RemoveAds>("RemoveAds", 6);
		Button<MoreGames>("MoreGames", 8);
		Button<Rate>("Rate", 10);
	}

	static void Level()
	{
		HUD hud = Make<HUD>("HUD", h =>
		{
			h.t_blue = Label("t_blue"); h.t_green = Label("t_green"); h.t_red = Label("t_red"); h.t_yellow = Label("t_yellow"); h.t_black = Label("t_black");
			h.t_hub_blue = Make<TextMesh>("hub_blue"); h.t_hub_green = Make<TextMesh>("hub_green"); h.t_hub_red = Make<TextMesh>("hub_red"); h.t_hub_yellow = Make<TextMesh>("hub_yellow");
		});
		Make<Camera>("Main Camera", c =>
		{
			c.gameObject.tag = "MainCamera";
			c.transform.position = new Vector3(0, 0, -20);
			MainCameraEffects e = c.gameObject.AddComponent<MainCameraEffects>();
			e.offcamera = new GameObject("offcamera");
			e.textEnd1 = Off("textEnd1");
			e.textEnd2 = Off("textEnd2");
			e.whitePanel = Make<FadeEndGame>("whitePanel").gameObject;
			e.whitePanel.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
			// Hidden until the ending; the ending test expects it active again once EndGame is
			// touched.
			e.whitePanel.SetActive(false);
			c.gameObject.AddComponent<InvertCamera>();
		});
		Make<PlayerController>("Player", p =>
		{
			p.gameObject.AddComponent<Rigidbody2D>();
			// The limbs are children, so they follow the Player's position and are inactive
			// whenever the Player is.
			p.feet = Make<bodyController>("feet", f => f.transform.parent = p.transform);
			Make<armController>("arm", a => a.transform.parent = p.transform);
			Make<legController>("leg", l => l.transform.parent = p.transform);
		});
		blackboard board = Make<blackboard>("blackboard", b => { b.hud = hud.gameObject; b.GetComponent<Renderer>().material.color = new Color(0, 0, 0, 1); });
		Make<textWhiteboard>("whiteboard", w =>
		{
			w.gameObject.tag = "whiteboard";
			// A 20 by 10 box centred at (-103, 0), which the Portuguese story test clicks at its
			// centre.
			w.transform.position = new Vector3(-103, 0, 0);
			w.gameObject.AddComponent<BoxCollider>().size = new Vector3(20, 10, 1);
			w.textC = new GameObject("textC");
			w.textObject = Make<TextMesh>("text", t => t.transform.parent = w.textC.transform).gameObject;
			w.blackboard = board.gameObject;
			w.hud = hud.gameObject;
		});
		Make<Camera>("HUD Camera", c =>
		{
			c.transform.position = new Vector3(0, 0, -20);
			button b = c.gameObject.AddComponent<button>();
			b.hudCam = c;
			b.buttonPause = new GameObject("buttonPause");
			b.buttonResume = Off("buttonResume");
		});
		Make<Pause>("Pause", p =>
		{
			p.transform.position = new Vector3(-103, 1, 500);
			p.GetComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
			p.t_paused = new GameObject("t_paused");
			p.b_menu = Make<ButtonToMenu>("b_menu").gameObject;
			p.b_menu.SetActive(false);
			p.b_quit = Make<Quit>("b_quit").gameObject;
			p.b_quit.SetActive(false);
		});
		new GameObject("PauseButton");
		Make<Clock>("Clock", c => c.gameObject.AddComponent<TextMesh>());
		Make<changeTexture>("back", t => { t.tex1 = new Texture2D(1, 1); t.tex2 = new Texture2D(1, 1); t.movingB = Make<MovingBackground>("movingB").gameObject; });
		Piece<BluePiece>("blue_1");
		// The exit tests expect the player to end up at this targetPos, (120, 40), after the fade.
		Make<exit>("exit_1", e => { e.gameObject.tag = "exit"; e.targetPos = new Vector2(120, 40); });
		// Layer 8 marks the ground; the runner test makes a wall on layer 10 to set against it.
		Make<BoxCollider2D>("ground", g => g.gameObject.layer = 8);
	}

	static Text Label(string name)
	{
		Text t = Make<Text>(name);
		// Each HUD label gets an Animation, whose played list the coloured-pieces test reads to
		// check HUDin and HUDout.
		t.gameObject.AddComponent<Animation>();
		return t;
	}
}
