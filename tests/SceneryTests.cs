/*
 * Checks scenery components by advancing simulated time and reading positions, velocities,
 * renderer state and textures. Moving pieces are built under a parent placed away from the origin,
 * so the position checks read local coordinates and confirm that motion is relative to the parent.
 */
using UnityEngine;
using Xunit;

/// <summary>Moving platforms and scenery.</summary>
public class SceneryTests : Host
{
	/// <summary>
	/// Each call creates its own parent at (100, 10, 0), so pieces never share a transform.
	/// </summary>
	static T Under<T>(string name, Vector3 local) where T : Component, new()
	{
		Transform parent = new GameObject(name + " parent").transform;
		parent.position = new Vector3(100, 10, 0);
		return Scenes.Make<T>(name, c => { c.transform.parent = parent; c.transform.localPosition = local; });
	}

	[Fact]
	public void PlatformsPingPongAlongLocalY()
	{
		Transform platform = Under<MovingPlatform>("platform", new Vector3(0, 4, 0)).transform;
		platform.GetComponent<MovingPlatform>().speed = 2;
		Transform tween = Under<MovingPlatformTween>("tween", new Vector3(0, 0, 0)).transform;
		tween.GetComponent<MovingPlatformTween>().targetPos = 6;
		tween.GetComponent<MovingPlatformTween>().speed = 3;
		for (int i = 0; i < 2; i++)
		{
			// At speed 2 the platform covers 4 to 0 in 2 s, and at speed 3 the tween covers 0 to 6
			// in 2 s. The extra 0.02 s gives slack, and the two loop passes show that each one
			// reverses and repeats.
			Engine.Run(2.02f);
			Assert.Equal(0, platform.localPosition.y, 0);
			Assert.Equal(6, tween.localPosition.y, 0);
			Engine.Run(2);
			Assert.Equal(4, platform.localPosition.y, 0);
			Assert.Equal(0, tween.localPosition.y, 0);
		}
	}

	[Fact]
	public void BackgroundScrollsLeftAndWraps()
	{
		// Starting at x -57, it reads -59 after 1 s, which is two units a second. By 1.5 s it
		// would pass -60, and instead it is reset to x 26 with y and z kept.
		Transform back = Under<MovingBackground>("movingB", new Vector3(-57, 0, 15)).transform;
		Engine.Run(1);
		Assert.Equal(-59, back.localPosition.x, 1);
		Engine.Run(0.5f);
		Assert.Equal(new Vector3(26, 0, 15), back.localPosition);
	}

	[Fact]
	public void InvisiblePlatformFlashesTwiceThenAgainLater()
	{
		// The fixed seed keeps the random gaps repeatable. Flashes count off-to-on changes: two by
		// frame 30, no more by frame 135, four by frame 265, and the platform ends hidden.
		Random.InitState(0);
		Renderer look = Scenes.Make<InvisiblePlatform>("invisible").GetComponent<Renderer>();
		look.enabled = false;
		int flashes = 0;
		for (int frame = 1; frame <= 265; frame++)
		{
			bool was = look.enabled;
			Engine.Frame();
			if (look.enabled && !was) flashes++;
			if (frame == 30 || frame == 135) Assert.Equal(2, flashes);
		}
		Assert.False(look.enabled);
		Assert.Equal(4, flashes);
	}

	[Fact]
	public void GravityCubeFollowsTiltAndShiftsEveryThreeSeconds()
	{
		Rigidbody body = Scenes.Make<GravityCube>("cube", c => c.gameObject.AddComponent<Rigidbody>()).GetComponent<Rigidbody>();
		// A tilt of (1, 0.5, 0) gives a velocity of (1.4, 0.7), so tilt is scaled by 1.4.
		// gravityShift then sets (0, 1, 0), and 3 s later the velocity is (-1, 0, 0).
		Input.acceleration = new Vector3(1, 0.5f, 0);
		Engine.Frame();
		Assert.Equal(1.4f, body.velocity.x, 3);
		Assert.Equal(0.7f, body.velocity.y, 3);
		Input.acceleration = new Vector3(0, 0, 0);
		body.SendMessage("gravityShift");
		Assert.Equal(new Vector3(0, 1, 0), body.velocity);
		Engine.Run(3);
		Assert.Equal(new Vector3(-1, 0, 0), body.velocity);
	}

	[Fact]
	public void BackgroundUnderSlidesDown()
	{
		BackgroundUnder under = Under<BackgroundUnder>("under", new Vector3(0, 2, 0));
		// Starting from local y 2, it lies between 2 and -3 at 0.3 s and rests at -3 by 0.6 s.
		under.backUp();
		Engine.Run(0.3f);
		Assert.InRange(under.transform.localPosition.y, -3, 2);
		Engine.Run(0.3f);
		Assert.Equal(-3, under.transform.localPosition.y);
	}

	[Fact]
	public void TextureTogglesAndSwapsTheMovingBackground()
	{
		changeTexture back = Scenes.Make<changeTexture>("back", t => { t.tex1 = new Texture2D(1, 1); t.tex2 = new Texture2D(1, 1); t.movingB = new GameObject("movingB"); });
		Material look = back.GetComponent<Renderer>().material;
		// tex2 is set first, so the assert proves that the first frame switches to tex1. changeTex
		// then toggles between the two, while setSecondary and setPrimary also hide and show
		// movingB.
		look.mainTexture = back.tex2;
		Engine.Frame();
		Assert.Same(back.tex1, look.mainTexture);
		back.changeTex();
		Assert.Same(back.tex2, look.mainTexture);
		back.changeTex();
		Assert.Same(back.tex1, look.mainTexture);
		back.setSecondary();
		Assert.Same(back.tex2, look.mainTexture);
		Assert.False(back.movingB.activeSelf);
		back.setPrimary();
		Assert.Same(back.tex1, look.mainTexture);
		Assert.True(back.movingB.activeSelf);
	}
}
