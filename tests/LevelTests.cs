/*
 * Tests the level scene end to end by building it through Scenes, stepping Engine frames and
 * delivering trigger contacts by hand, then asserting positions, velocities, saved PlayerPrefs
 * keys and the loaded level. Host's constructor has already reset the engine, and this constructor
 * loads the menu, clicks Play at (0, 0) and runs 1.1 seconds until the level is in. Play presses
 * Space twice, with 2.5 seconds after each, to get past the story screen and the first line so the
 * runner is moving. The tests share static engine state, which is why parallel runs are turned
 * off.
 */
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The level, with contacts delivered as Unity's physics would.</summary>
public class LevelTests : Host
{
	public LevelTests()
	{
		Load("Menu");
		Click(0, 0);
		Engine.Run(1.1f);
	}

	static void Play()
	{
		Press(KeyCode.Space);
		Engine.Run(2.5f);
		Press(KeyCode.Space);
		Engine.Run(2.5f);
	}

	[Fact]
	public void RunnerRunsJumpsOnlyOnGroundAndIsPushedByLimbs()
	{
		Rigidbody2D body = Find("Player").GetComponent<Rigidbody2D>();
		Collider2D ground = Find("ground").GetComponent<Collider2D>(), wall = Scenes.Make<BoxCollider2D>("wall", c => c.gameObject.layer = 10);
		Engine.Run(1);
		// The runner stays frozen at time scale 0 with no x velocity until something sends WakeUp,
		// even after a full second.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, body.velocity.x);
		Find("Player").SendMessage("WakeUp");
		Engine.Frame();
		// One frame after waking gives x 6 and y -0.4 in the air; on the ground, with the velocity
		// zeroed, the jump key gives x 6.8 and y 9.
		Assert.Equal(6, body.velocity.x, 3);
		Assert.Equal(-0.4f, body.velocity.y, 3);
		Player.feet.OnTriggerEnter2D(ground);
		body.velocity = Vector2.zero;
		Press(KeyCode.UpArrow);
		Engine.Frame();
		Assert.Equal(6.8f, body.velocity.x, 3);
		Assert.Equal(9, body.velocity.y, 3);
		// With the leg staying on the ground and the arm on the wall layer, y is expected to go
		// from 9 to 10.6.
		Find("leg").GetComponent<legController>().OnTriggerStay2D(ground);
		Find("arm").GetComponent<armController>().OnTriggerStay2D(wall);
		Assert.Equal(10.6f, body.velocity.y, 3);
		// Off the ground, the arm on the wall takes y from 10.6 to 8.68, a drop of 1.92.
		Player.feet.OnTriggerExit2D(ground);
		Find("arm").GetComponent<armController>().OnTriggerStay2D(wall);
		Assert.Equal(8.68f, body.velocity.y, 3);
		body.velocity = Vector2.zero;
		// Press runs one frame and Frame another, so -0.8 is two frames of -0.4 with no lift from
		// the jump key while the feet are off the ground.
		Press(KeyCode.UpArrow);
		Engine.Frame();
		Assert.Equal(-0.8f, body.velocity.y, 3);
		// After wait(), a further frame leaves y unchanged at -0.8.
		Player.wait();
		Engine.Frame();
		Assert.Equal(-0.8f, body.velocity.y, 3);
	}

	[Fact]
	public void LimbsPickUpPiecesAndAFullCountLeavesAtAnExit()
	{
		// A piece taken by the arm is gone from Find right after the contact; the leg takes a
		// second one, so cont reaches 2.
		GameObject piece = Scenes.Make<BoxCollider2D>("shard", c => c.gameObject.tag = "piece").gameObject;
		Find("arm").GetComponent<armController>().OnTriggerEnter2D(piece.GetComponent<Collider2D>());
		Assert.Null(Find("shard"));
		piece = Scenes.Make<BoxCollider2D>("shard", c => c.gameObject.tag = "piece").gameObject;
		Find("leg").GetComponent<legController>().OnTriggerEnter2D(piece.GetComponent<Collider2D>());
		Assert.Equal(2, Player.cont);
		// With cont at 23, touching an exit loads level 0, the Logo, at the end of the next frame.
		Player.cont = 23;
		Touch(Find("exit_1"));
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ExitFadesMovesThePlayerAndShowsTheNextLine()
	{
		TextMesh text = Find("text").GetComponent<TextMesh>();
		Engine.Run(1);
		// The story text stays empty until Space is pressed, even after a second.
		Assert.Null(text.text);
		Press(KeyCode.Space);
		Engine.Run(2.5f);
		Assert.Equal("...every damn night \n I wake up here.", text.text);
		// textIndex points at the next line: 1 after the first line, 2 after the exit shows the
		// second.
		Assert.Equal(1, PlayerPrefs.GetInt("textIndex"));
		Assert.Null(Find("HUD"));
		// allowBackChange followed by KeypadEnter moves the whiteboard to x -5000 and brings back
		// the HUD, which Find could not see while it was inactive.
		Find("whiteboard").SendMessage("allowBackChange");
		Press(KeyCode.KeypadEnter);
		Engine.Run(2.5f);
		Assert.Equal(-5000, Find("whiteboard").transform.position.x);
		Assert.NotNull(Find("HUD"));
		Assert.True(Player.ativo);
		Touch(Find("exit_1"));
		// Touching the exit freezes time at once; 1.1 seconds later the player is at the exit's
		// targetPos, the next line shows and the back object's texture is tex2.
		Assert.Equal(0, Time.timeScale);
		Engine.Run(1.1f);
		Assert.Equal(new Vector3(120, 40, 0), Find("Player").transform.position);
		Assert.Equal("17 years it has been", text.text);
		Assert.Equal(2, PlayerPrefs.GetInt("textIndex"));
		changeTexture back = Find("back").GetComponent<changeTexture>();
		Assert.Same(back.tex2, back.GetComponent<Renderer>().material.mainTexture);
	}

	[Fact]
	public void StoryWrapsAfterTheLastLineSpeaksPortugueseAndTakesAClick()
	{
		CultureInfo culture = CultureInfo.CurrentUICulture;
		// The culture is switched only around Load; the Portuguese lines asserted after it is
		// restored show that the language is taken during the load's frames.
		CultureInfo.CurrentUICulture = new CultureInfo("pt-BR");
		// textIndex 66 is set before the level loads; after the line it selects, the exit wraps
		// the story to its first line and leaves textIndex at 1.
		PlayerPrefs.SetInt("textIndex", 66);
		Load("Level");
		CultureInfo.CurrentUICulture = culture;
		TextMesh text = Find("text").GetComponent<TextMesh>();
		Press(KeyCode.Space);
		Engine.Run(2.5f);
		Assert.Equal("eu me odeio", text.text);
		// (-103, 0) is the whiteboard's centre, and the click there sets time scale back to 1 per
		// the assert.
		Click(-103, 0);
		Engine.Run(2.5f);
		Assert.Equal(1, Time.timeScale);
		Touch(Find("exit_1"));
		Engine.Run(1.1f);
		Assert.Equal("...toda maldita noite \n eu acordo aqui", text.text);
		Assert.Equal(1, PlayerPrefs.GetInt("textIndex"));
	}

	[Fact]
	public void DoorsAndEntryPointsTakeThePlayerThroughTheTransition()
	{
		Play();
		// w4 starts inactive through Off; touching an enterPoint exit turns the three turnOff
		// objects off and turnOn on at once.
		GameObject[] world = { new GameObject("w1"), new GameObject("w2"), new GameObject("w3"), Scenes.Off("w4") };
		exit entry = Scenes.Make<exit>("entry", e =>
		{
			e.gameObject.tag = "exit";
			e.enterPoint = true;
			e.targetPos = new Vector2(7, 8);
			e.turnOff_1 = world[0]; e.turnOff_2 = world[1]; e.turnOff_3 = world[2]; e.turnOn = world[3];
		});
		Touch(entry.gameObject);
		Assert.False(world[0].activeSelf || world[1].activeSelf || world[2].activeSelf);
		Assert.True(world[3].activeSelf);
		Engine.Run(1.1f);
		Assert.Equal(new Vector3(7, 8, 0), Find("Player").transform.position);
		Assert.Equal(0, Time.timeScale);
		// A Door sent requestPosition moves the player to its targetPos, and doorPosition on the
		// entry takes the player back to (7, 8).
		Scenes.Make<Door>("door", d => d.targetPos = new Vector2(-4, 2)).SendMessage("requestPosition");
		Engine.Run(1.1f);
		Assert.Equal(new Vector3(-4, 2, 0), Find("Player").transform.position);
		entry.doorPosition();
		Engine.Run(1.1f);
		Assert.Equal(new Vector3(7, 8, 0), Find("Player").transform.position);
	}

	[Fact]
	public void InstantExitsAndPortalsMoveThePlayer()
	{
		Play();
		// The seed makes the random draws in this test repeatable.
		Random.InitState(3);
		Touch(Scenes.Make<exit>("exit2", e => { e.gameObject.tag = "exit2"; e.targetPos = new Vector2(3, 3); }).gameObject);
		Assert.Equal(new Vector3(3, 3, 0), Find("Player").transform.position);
		Assert.Equal(16, Camera.main.fieldOfView);
		GameObject portal = Scenes.Make<Portal>("portal", p => p.targetPos = new Vector2(9, 1)).gameObject;
		// One frame lets the portal run Start before it is touched.
		Engine.Frame();
		Touch(portal);
		Assert.Equal(new Vector3(9, 1, 0), Find("Player").transform.position);
		Find("Player").transform.position = new Vector3(0, 0, 0);
		// A touch 0.9 seconds after the first is ignored and one 1.1 seconds after works, so the
		// portal stays unusable for between 0.9 and 1.1 seconds.
		Engine.Run(0.9f);
		Touch(portal);
		Assert.Equal(new Vector3(0, 0, 0), Find("Player").transform.position);
		Engine.Run(0.2f);
		Touch(portal);
		Assert.Equal(new Vector3(9, 1, 0), Find("Player").transform.position);
	}

	[Fact]
	public void CameraEffectsAndTheMirrorAfterTwelve()
	{
		Camera cam = Camera.main;
		InvertCamera invert = cam.GetComponent<InvertCamera>();
		Random.InitState(1);
		// Eleven effects leave the camera uninverted with a field of view of 16 or within [14,
		// 30); the loop then repeats until inversion comes on.
		for (int i = 1; i < 12; i++) cam.SendMessage("applyRandomEffect");
		Assert.False(invert.cameraInverted);
		Assert.True(cam.fieldOfView == 16 || (cam.fieldOfView >= 14 && cam.fieldOfView < 30));
		while (!invert.cameraInverted) cam.SendMessage("applyRandomEffect");
		Engine.Frame();
		// Inverted, the [0,0] entry equals minus [1,1] times 9/16, the fixed aspect, so x is
		// flipped, and only the main camera renders with reversed backfacing, not the HUD camera.
		Assert.Equal(-cam.projectionMatrix[1, 1] * 9 / 16, cam.projectionMatrix[0, 0], 4);
		Assert.True(cam.renderedReversed);
		Assert.False(Find("HUD Camera").GetComponent<Camera>().renderedReversed);
		// changeCam undoes the mirror: on the next frame [0,0] is positive again and backfacing is
		// normal.
		cam.SendMessage("changeCam");
		Engine.Frame();
		Assert.True(cam.projectionMatrix[0, 0] > 0);
		Assert.False(cam.renderedReversed);
	}

	[Fact]
	public void ColouredPiecesCountOnTheHudAndStayTaken()
	{
		// With blueCount at 99 the hub reads 99/100; one more blue piece makes 100, sets
		// BlueComplete to 1, removes exitBlue and moves the hub label to z 5000.
		PlayerPrefs.SetInt("blueCount", 99);
		Load("Level");
		Play();
		// exitBlue is made here so the completed count has an object to remove.
		new GameObject("exitBlue");
		HUD hud = Find("HUD").GetComponent<HUD>();
		Assert.Equal("99/100", hud.t_hub_blue.text);
		GameObject piece = Find("blue_1");
		Touch(piece);
		Assert.Equal("100", hud.t_blue.text);
		Assert.Equal("100/100", hud.t_hub_blue.text);
		Assert.Equal(100, PlayerPrefs.GetInt("blueCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("BlueComplete"));
		Assert.Null(Find("exitBlue"));
		Assert.Equal(5000, hud.t_hub_blue.transform.position.z);
		Assert.True(piece.GetComponent<ParticleEmitter>().emit);
		Assert.False(piece.GetComponent<Collider2D>().enabled);
		Assert.Null(Find("art"));
		Touch(Scenes.Piece<RedPiece>("red_1").gameObject);
		// After 1.4 seconds the black label has played HUDin twice; by 1.6 seconds the red label
		// has played HUDin then HUDout and the blue piece is inactive.
		Engine.Run(1.4f);
		Assert.Equal(new[] { "HUDin", "HUDin" }, hud.t_black.GetComponent<Animation>().played);
		Engine.Run(0.2f);
		Assert.Equal(new[] { "HUDin", "HUDout" }, hud.t_red.GetComponent<Animation>().played);
		Assert.False(piece.activeSelf);
		Assert.Equal("1", hud.t_red.text);
		Scenes.Piece<GreenPiece>("green_1");
		Engine.Frame();
		Touch(Find("green_1").gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt("greenCount"));
		// The taken blue piece does not come back when the level is reloaded.
		Load("Level");
		Assert.Null(Find("blue_1"));
	}

	[Fact]
	public void ColourPathsRereadTheirConditionKeys()
	{
		Play();
		// RedComplete is set before the objects start and GreenComplete only after, so the touch
		// shows the paths reread their keys rather than keeping what they saw at start.
		PlayerPrefs.SetInt("RedComplete", 1);
		Material done = new Material();
		GhostCube cube = Scenes.Make<GhostCube>("cube", c => { c.condition = "RedComplete"; c.matDefault = done; });
		GhostPlatform solid = Scenes.Make<GhostPlatform>("solid", g => g.condition = "GreenComplete");
		GhostPlatform ghost = Scenes.Make<GhostPlatform>("ghost", g => g.condition = "BlueComplete");
		ColorPath path = Scenes.Make<ColorPath>("path", p => { p.redPath = cube.gameObject; p.greenPath = solid.gameObject; p.bluePath = ghost.gameObject; p.yellowPath = new GameObject("yellow"); });
		Engine.Frame();
		PlayerPrefs.SetInt("GreenComplete", 1);
		Touch(path.gameObject);
		// Between 0.15 and 0.25 seconds after the touch, the red and green paths go from hidden to
		// shown, the cube on matDefault, the green platform solid and the blue one without
		// collider.
		Engine.Run(0.15f);
		Assert.False(cube.gameObject.activeSelf || solid.gameObject.activeSelf);
		Engine.Run(0.1f);
		Assert.True(cube.gameObject.activeSelf && solid.gameObject.activeSelf);
		Assert.Same(done, cube.GetComponent<Renderer>().material);
		Assert.True(solid.GetComponent<Collider2D>().enabled);
		Assert.False(ghost.GetComponent<Collider2D>().enabled);
		// Clearing GreenComplete and touching again still leaves the platform's collider on after
		// 0.25 seconds.
		PlayerPrefs.SetInt("GreenComplete", 0);
		Touch(path.gameObject);
		Engine.Run(0.25f);
		Assert.True(solid.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void StageEventsStartTheirTargets()
	{
		animStart anim = Scenes.Make<animStart>("anim", a => a.gameObject.AddComponent<Animation>());
		MovingPlatform platform = Scenes.Make<MovingPlatform>("platform", p => p.speed = 1);
		Touch(Scenes.Make<StageEvent>("event", e => e.targetObject = anim.gameObject).gameObject);
		Touch(Scenes.Make<StageEvent>("event2", e => e.targetObject = platform.gameObject).gameObject);
		Assert.Equal(new[] { "" }, anim.GetComponent<Animation>().played);
		// moving is private, so the test reads it by reflection.
		Assert.True((bool)typeof(MovingPlatform).GetField("moving", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(platform));
	}

	[Fact]
	public void EndingStopsThePlayerZoomsFadesWhiteAndWipes()
	{
		Play();
		Rigidbody2D body = Find("Player").GetComponent<Rigidbody2D>();
		MainCameraEffects effects = Camera.main.GetComponent<MainCameraEffects>();
		// The touch stops the runner at once: kinematic, zero velocity, field of view 5, both end
		// texts and the white panel on, the pause button and the end object gone.
		Touch(Scenes.Make<EndGame>("end").gameObject);
		Assert.False(Player.ativo);
		Assert.True(body.isKinematic);
		Assert.Equal(Vector2.zero, body.velocity);
		Assert.Equal(5, Camera.main.fieldOfView);
		Assert.True(effects.textEnd1.activeSelf && effects.textEnd2.activeSelf && effects.whitePanel.activeSelf);
		Assert.Null(Find("PauseButton"));
		Assert.Null(Find("end"));
		// Counted from the touch: field of view 13 at 5.1 s, panel alpha 0 at 19.9 s and 1 at 23.1
		// s, still the Level at 30.9 s, and LoadMenu by 31.1 s with textIndex cleared.
		Engine.Run(5.1f);
		Assert.Equal(13, Camera.main.fieldOfView);
		Engine.Run(14.8f);
		Assert.Equal(0, Alpha(effects.whitePanel));
		Engine.Run(3.2f);
		Assert.Equal(1, Alpha(effects.whitePanel));
		Assert.Equal(Vector2.zero, body.velocity);
		Engine.Run(7.8f);
		Assert.Equal("Level", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("LoadMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("textIndex"));
	}

	[Fact]
	public void SecondEndingWipesAndLoadsTheLoader()
	{
		// blueCount set to 3 is back to 0 after EndGame2 and the frame that loads LoadMenu.
		PlayerPrefs.SetInt("blueCount", 3);
		Touch(Scenes.Make<EndGame2>("end2").gameObject);
		Engine.Frame();
		Assert.Equal("LoadMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("blueCount"));
	}
}
