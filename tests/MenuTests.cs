/*
 * Drives the logo, loader, menu, Play, clock and pause flow, and checks the results through scene
 * names, alpha values, positions, time scale, opened links and saved preferences. Each test sets
 * up its own scene or preferences, advances simulated time in measured steps, and asserts just
 * before and just after each timed change. The preference keys written here (FirstPlay, year,
 * month, day, hour, minute, second, blueCount) are the ones the Play button and clock are expected
 * to read and rewrite.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The logo, the loader, the menu, Play, the clock and pause.</summary>
public class MenuTests : Host
{
	[Fact]
	public void LogoHoldsThenFadesAndLoadsMenu()
	{
		Scenes.Load("Logo");
		// The logo stays fully opaque at 1.5 s and is partly faded at 1.6 s. By 2.1 s the menu has
		// replaced it.
		Engine.Run(1.5f);
		Assert.Equal(1, Alpha(Find("Logo")));
		Engine.Run(0.1f);
		Assert.InRange(Alpha(Find("Logo")), 0.7f, 0.9f);
		Engine.Run(0.5f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LoaderRestoresTimeAndLoadsMenuLater()
	{
		// Time scale is zeroed first, so the assert shows that loading the loader scene puts it
		// back to 1. The menu must still be absent at 1.4 s and present at 1.6 s.
		Time.timeScale = 0;
		Load("LoadMenu");
		Assert.Equal(1, Time.timeScale);
		Engine.Run(1.4f);
		Assert.Equal("LoadMenu", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuBackdropFlickersThenBlinksEveryThreeSeconds()
	{
		Load("Menu");
		GameObject background = Find("MenuManager").GetComponent<MenuManager>().background;
		// The steps add up to check points at 0.4, 0.7, 1.0, 1.15, 1.3, 2.9, 3.2, 3.5, 6.2 and 6.5
		// s. So the quick flicker is over by 1.3 s, and after that the backdrop is on only at 3.2
		// and 6.2 s.
		bool[] expected = { false, true, false, true, false, false, true, false, true, false };
		float[] steps = { 0.4f, 0.3f, 0.3f, 0.15f, 0.15f, 1.6f, 0.3f, 0.3f, 2.7f, 0.3f };
		for (int i = 0; i < steps.Length; i++)
		{
			Engine.Run(steps[i]);
			Assert.True(expected[i] == background.activeSelf, "step " + i);
		}
	}

	[Fact]
	public void MenuClicksReachOnlyLayerFiveButtons()
	{
		Load("Menu");
		Click(0, 4);
		Assert.Equal(new Vector3(-36, 45, 0), Find("Player").transform.position);
		Click(0, 6);
		Assert.Equal(new Vector3(-30, -17, 0), Find("Player").transform.position);
		Click(0, 8);
		Assert.Contains("download-links", Application.openedURL);
		Click(0, 10);
		Assert.Contains("game-developer", Application.openedURL);
		// This object gets a collider but no layer is set. Clicking it at (5, 0) must not start
		// play, and neither must a click on empty space at (50, 50).
		Scenes.Make<ButtonPlay>("notUI", b => { b.transform.position = new Vector3(5, 0, 0); b.gameObject.AddComponent<BoxCollider>(); });
		Click(5, 0);
		Click(50, 50);
		Assert.Equal("Menu", Application.loadedLevelName);
		Click(0, 2);
		Assert.Equal("Level", Application.loadedLevelName);
	}

	[Fact]
	public void FirstPlayFadesSavesNowAndLoadsLevel()
	{
		Load("Menu");
		Click(0, 0);
		// At 0.5 s the black quad has moved forward to z 1 and is opaque, and the first-play flag
		// and date are already saved. The level loads between 0.9 and 1.1 s.
		Engine.Run(0.5f);
		Assert.Equal(1, Find("QuadBlack").transform.localPosition.z);
		Assert.True(Alpha(Find("QuadBlack")) >= 1);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("day"));
		Assert.Equal(DateTime.Now.Year, PlayerPrefs.GetInt("year"));
		Engine.Run(0.4f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Level", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, 5)]
	[InlineData(-1, 0)]
	public void PlayKeepsProgressOnTheSameDayAndWipesItOnANewDay(int days, int kept)
	{
		// With days 0, today's date is stored and blueCount survives as 5. With days -1, yesterday
		// is stored and Play resets it to 0. In both cases the date is rewritten to today.
		DateTime then = DateTime.Now.AddDays(days);
		PlayerPrefs.SetInt("FirstPlay", 1);
		PlayerPrefs.SetInt("year", then.Year);
		PlayerPrefs.SetInt("month", then.Month);
		PlayerPrefs.SetInt("day", then.Day);
		PlayerPrefs.SetInt("blueCount", 5);
		Load("Menu");
		Click(0, 0);
		Assert.Equal(kept, PlayerPrefs.GetInt("blueCount"));
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("day"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
	}

	/// <summary>
	/// Stores the moment that lies ago before now as six separate integer preferences, the split
	/// the clock is expected to read back.
	/// </summary>
	static void Saved(TimeSpan ago)
	{
		DateTime then = DateTime.Now - ago;
		PlayerPrefs.SetInt("year", then.Year);
		PlayerPrefs.SetInt("month", then.Month);
		PlayerPrefs.SetInt("day", then.Day);
		PlayerPrefs.SetInt("hour", then.Hour);
		PlayerPrefs.SetInt("minute", then.Minute);
		PlayerPrefs.SetInt("second", then.Second);
	}

	[Fact]
	public void ClockShowsTimeLeftEveryMinuteAndWipesAtTheEnd()
	{
		// Saved 1:15:30 ago, the clock shows 6*44. That fits an eight-hour span with seconds
		// dropped: 8:00 minus 1:15:30 is 6:44:30.
		Saved(new TimeSpan(1, 15, 30));
		TextMesh text = Scenes.Make<Clock>("Clock", c => c.gameObject.AddComponent<TextMesh>()).GetComponent<TextMesh>();
		Engine.Run(1.1f);
		Assert.Equal("6*44", text.text);
		// Rewriting the save leaves the text unchanged until the next minute tick. It still reads
		// 6*44 at 59 s, then 5*59, which is eight hours minus 2:00 and the minute that passed.
		Saved(new TimeSpan(2, 0, 0));
		Engine.Run(59);
		Assert.Equal("6*44", text.text);
		Engine.Run(1);
		Assert.Equal("5*59", text.text);
		// With only 30 s left, the next tick passes the end, loads the loader scene and zeroes the
		// year.
		Saved(new TimeSpan(7, 59, 30));
		Engine.Run(60);
		Assert.Equal("LoadMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("year"));
		// A fresh clock whose save is already past the end also wipes the year within its first
		// second.
		Saved(new TimeSpan(8, 10, 0));
		Scenes.Make<Clock>("Clock", c => c.gameObject.AddComponent<TextMesh>());
		Engine.Run(1.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("year"));
	}

	[Fact]
	public void EscapePausesAndResumesAndPauseButtonsWork()
	{
		Load("Level");
		Find("Player").SendMessage("WakeUp");
		button buttons = Find("HUD Camera").GetComponent<button>();
		Pause pause = Find("Pause").GetComponent<Pause>();
		// Escape stops time at once and swaps the pause button for resume. After 0.4 s the panel
		// sits at z 2 with alpha 0.75, and its menu and quit buttons are shown.
		Press(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.True(buttons.buttonResume.activeSelf && !buttons.buttonPause.activeSelf);
		Engine.Run(0.4f);
		Assert.Equal(new Vector3(-103, 1, 2), pause.transform.position);
		Assert.Equal(0.75f, Alpha(pause.gameObject));
		Assert.Equal(new Vector3(-103, 1, 0), pause.t_paused.transform.position);
		Assert.True(pause.b_menu.activeSelf && pause.b_quit.activeSelf);
		// The second Escape swaps the buttons back and sends the paused label to z 500 at once.
		// Over the next 0.4 s the panel fades to 0 and moves back, and time scale returns to 1.
		Press(KeyCode.Escape);
		Assert.True(buttons.buttonPause.activeSelf && !buttons.buttonResume.activeSelf);
		Assert.Equal(500, pause.t_paused.transform.position.z);
		Engine.Run(0.4f);
		Assert.Equal(0, Alpha(pause.gameObject));
		Assert.Equal(500, pause.transform.position.z);
		Assert.False(pause.b_menu.activeSelf || pause.b_quit.activeSelf);
		Assert.Equal(1, Time.timeScale);
		pause.b_quit.GetComponent<Quit>().quit();
		Assert.True(Application.quitting);
		// The menu button's scene change is checked only after one frame has run.
		pause.b_menu.GetComponent<ButtonToMenu>().loadMenu();
		Engine.Frame();
		Assert.Equal("LoadMenu", Application.loadedLevelName);
	}
}
