/*
 * Plays the game's scenes on the stub engine and checks what frames draw, where objects end up,
 * the prefs and the lines printed. Each test starts with Play, which routes console output into
 * this instance's writer, resets the host and builds a scene. Scenes.Wait, Hold and Click then run
 * 0.1 s frames. Drawn, Waves and Player read the host after the last frame, and Printed counts how
 * often a text was written since the test began, across every Play in it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs, played through the example's scenes as the example plays them: 0.1 s frames,
/// clicks in GUI pixels of a 1920x1080 screen.
/// </summary>
public class GameTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so this writer starts empty each time.
	/// </summary>
	readonly StringWriter printed = new StringWriter();
	/// <summary>
	/// Filled, in draw order, with the birds-hit text, the score, the wave number and the clock, as
	/// the asserts pass them.
	/// </summary>
	const string Hud = "Bt_Pause, BackBoard, TargetIcon, {0}, BackBoard, cash-stack, {1}, BackBoard, WAVE, {2}, BackBoard, clockIcon, {3}";

	/// <summary>
	/// Output is redirected before the scene builds, so anything printed from Awake is caught.
	/// Reset also empties prefs in memory, so a PlayerPrefs.txt on disk is never read here.
	/// </summary>
	void Play(string scene)
	{
		Console.SetOut(printed);
		Host.Reset();
		Scenes.Load(scene);
	}

	/// <summary>
	/// Only buttons drawn in the next frame can take the click. Frame drops it at its end, so a
	/// click that hits no button is lost.
	/// </summary>
	static void Click(float x, float y)
	{
		Host.Click(x, y);
		Scenes.Wait(0.1f);
	}

	static string Drawn => string.Join(", ", Host.Drawn);
	/// <summary>
	/// Find skips inactive objects, so this lists the waves now shown, e.g. "2" when only Wave2 is
	/// active.
	/// </summary>
	static string Waves => string.Join(" ", Enumerable.Range(1, 5).Where(n => GameObject.Find("Wave" + n) != null));
	/// <summary>
	/// Each scene load makes a new Player, so tests tell a reload by comparing this Transform with
	/// Same or NotSame.
	/// </summary>
	static Transform Player => GameObject.Find("Player").transform;
	/// <summary>
	/// Regex.Escape makes the text match literally, so the backslash and dot in Screenshoots\7.png
	/// count as themselves.
	/// </summary>
	int Printed(string line) => Regex.Matches(printed.ToString(), Regex.Escape(line)).Count;

	[Fact]
	public void LevelStartShowsTheObjectiveThenTheHudAtWaveOne()
	{
		Play("Pigeon");
		PlayerPrefs.SetString("Sound", "enabled");
		AudioListener.pause = true;
		// This first frame runs every Start, then Update and OnGUI.
		Scenes.Wait(0.1f);
		Assert.Equal("PigonText", Drawn);
		Assert.Equal(1, Printed("hide the banner"));
		Assert.False(AudioListener.pause);
		Assert.Equal("(156.00, 22.00, 274.00)", Player.position.ToString());
		// Compared to three decimal places: forward.x equals sin(-10°), about -0.174, which is a
		// turn of -10 degrees about y.
		Assert.Equal(MathF.Sin(-10 * MathF.PI / 180), Player.forward.x, 3);
		Assert.Equal("1", Waves);
		Scenes.Wait(4.8f);
		Assert.Equal("PigonText", Drawn);
		// At 5.4 s the objective is gone and the HUD starts with the clock at 00:50; at 4.9 s the
		// objective still showed.
		Scenes.Wait(0.5f);
		Assert.Equal(string.Format(Hud, "0/2", 0, 1, "00:50"), Drawn);
	}

	[Fact]
	public void AnySoundOtherThanEnabledMutes()
	{
		// Only the exact string "enabled" keeps sound on, so "on" mutes too.
		foreach (string sound in new[] { "muted", "on" })
		{
			Play("Duck");
			PlayerPrefs.SetString("Sound", sound);
			AudioListener.pause = false;
			Scenes.Wait(0.1f);
			Assert.True(AudioListener.pause, sound);
		}
	}

	[Fact]
	public void ScoreAboveFiveMovesToWaveTwoAndLeavesTheZoom()
	{
		Play("Pigeon");
		Scenes.Wait(5.5f);
		Gun gun = GameObject.Find("Player").GetComponent<Gun>();
		gun.Zoom();
		Assert.Equal(20, gun.GetComponent<Camera>().fieldOfView);
		// 6 is the first score above five, and the two frames after it move the level to wave two.
		PlayerPrefs.SetInt("CurrentScore", 6);
		Scenes.Wait(0.2f);
		Assert.Equal(string.Format(Hud, "0/3", 6, 2, "01:00"), Drawn);
		Assert.Equal("2", Waves);
		Assert.Equal("(165.00, 27.00, 268.00)", Player.position.ToString());
		// Leaving the zoom restores the camera's former field of view, which is 60, the stub's
		// default.
		Assert.False(gun.Zooming);
		Assert.Equal(60, gun.GetComponent<Camera>().fieldOfView);
		Assert.Equal(6, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact]
	public void EachWaveMovesOnOnceOnlyAboveItsThresholdAndTotalCashKeepsTheBest()
	{
		// TotalCash starts at 50, so only a score above it, 66 here, is expected to raise it.
		Play("Crow");
		PlayerPrefs.SetInt("TotalCash", 50);
		Scenes.Wait(5.5f);
		// Per row: the score, then the wave, birds needed, clock and TotalCash expected two frames
		// later. Scores 6, 21, 41 and 66 each move up one wave, while 20 and 100 leave the wave as
		// it is.
		foreach (var (score, wave, birds, clock, cash) in new[] { (5, 1, 2, "00:50", 50), (6, 2, 3, "01:00", 50), (20, 2, 3, "01:00", 50),
			(21, 3, 4, "01:20", 50), (41, 4, 5, "01:40", 50), (66, 5, 6, "01:40", 66), (100, 5, 6, "01:40", 66) })
		{
			PlayerPrefs.SetInt("CurrentScore", score);
			Scenes.Wait(0.2f);
			Assert.Equal(string.Format(Hud, "0/" + birds, score, wave, clock), Drawn);
			Assert.Equal(wave.ToString(), Waves);
			Assert.Equal(cash, PlayerPrefs.GetInt("TotalCash"));
		}
	}

	[Fact]
	public void ClockRunsOutToGameOverAndRestartRunsTheLevelAgain()
	{
		Play("Duck");
		// At 15.5 s the clock has run 10 s, from 00:50 down to 00:40.
		Scenes.Wait(15.5f);
		Assert.Equal(string.Format(Hud, "0/2", 0, 1, "00:40"), Drawn);
		Scenes.Wait(40);
		Assert.Equal("Bt_Pause, Semi-Transparent Black, game-Over, retry, menu", Drawn);
		// With timeScale 0 the frames still run, but deltaTime is 0, so Time.time and any
		// WaitForSeconds stand still.
		Assert.Equal(0, Time.timeScale);
		// Escape during game over must not bring up the pause panel.
		Scenes.Hold(0.1f, KeyCode.Escape);
		Assert.DoesNotContain("Game-Paused", Drawn);
		Assert.Equal(1, Printed("interstitial"));

		// A click at (700, 650) hits retry on the game-over panel; the one at (1150, 650) later
		// hits menu.
		Click(700, 650);
		Scenes.Wait(5.5f);
		Assert.Equal(string.Format(Hud, "0/2", 0, 1, "00:50"), Drawn);
		Scenes.Wait(50);
		Click(1150, 650);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Going to the menu is expected to set timeScale back to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTheClockUntilResumed()
	{
		Play("Crow");
		Scenes.Wait(5.5f);
		// Pausing with Escape and waiting 3 s leaves the clock at 00:50 once resumed.
		Scenes.Hold(0.1f, KeyCode.Escape);
		Assert.Equal("Bt_Pause, Semi-Transparent Black, Game-Paused, resume, retry, menu", Drawn);
		Scenes.Wait(3);
		Scenes.Hold(0.1f, KeyCode.Escape);
		Assert.Equal(string.Format(Hud, "0/2", 0, 1, "00:50"), Drawn);
		// (1800, 60) is the pause button and (1000, 800) resumes. Each of the two pauses in this
		// test prints one interstitial.
		Click(1800, 60);
		Scenes.Wait(3);
		Click(1000, 800);
		Scenes.Wait(0.1f);
		Assert.Equal(string.Format(Hud, "0/2", 0, 1, "00:50"), Drawn);
		Assert.Equal(2, Printed("interstitial"));

		Transform before = Player;
		Click(1800, 60);
		// On the pause panel, (650, 500) is retry, which reloads Crow with a new Player, and
		// (1100, 500) is menu.
		Click(650, 500);
		Assert.NotSame(before, Player);
		Assert.Equal("Crow", Application.loadedLevelName);
		Scenes.Wait(5.5f);
		Click(1800, 60);
		Click(1100, 500);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void NextLoadsTheFollowingLevelAndOnlyClosesThePanelOnCrow()
	{
		// Next on Crow loads no scene: the same Player stays and only the panel closes.
		foreach (var (level, next) in new[] { ("Pigeon", "Duck"), ("Duck", "Crow"), ("Crow", "Crow") })
		{
			Play(level);
			Scenes.Wait(5.5f);
			// isLevelComplete is static, so Next has to clear it, and the loop checks that before
			// the following level.
			GameGUI.isLevelComplete = true;
			Scenes.Wait(0.1f);
			Assert.Equal("Bt_Pause, Semi-Transparent Black, LevelComplete, Next, retry, menu", Drawn);
			Transform before = Player;
			Click(950, 750);
			Assert.Equal(next, Application.loadedLevelName);
			Assert.False(GameGUI.isLevelComplete);
			if (level == "Crow")
				Assert.Same(before, Player);
		}
	}

	[Fact]
	public void LevelCompleteRestartsOrGoesToTheMainMenu()
	{
		Play("Duck");
		Scenes.Wait(5.5f);
		GameGUI.isLevelComplete = true;
		Transform before = Player;
		// On the level-complete panel, retry is at (650, 550) and menu at (1150, 550), lower than
		// on the pause panel.
		Click(650, 550);
		Assert.NotSame(before, Player);
		Scenes.Wait(5.5f);
		GameGUI.isLevelComplete = true;
		Click(1150, 550);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayLoadsThePickedUnlockedBird()
	{
		Play("BirdSelection");
		// Level 2 unlocks the first two birds, so the second, at (700, 500), can be played, and
		// Play at (1600, 1000) loads Duck.
		PlayerPrefs.SetInt("Level", 2);
		Scenes.Wait(0.1f);
		Assert.Equal(1, Printed("show the banner"));
		Click(700, 500);
		Assert.Contains("Playy", Host.Drawn);
		Click(1600, 1000);
		Assert.Equal("Duck", Application.loadedLevelName);
		// One click sound for picking the bird and one for Play.
		Assert.Equal(2, Printed("Audio: would play click"));
		Assert.Equal(1, Printed("start the activity indicator"));

		Play("BirdSelection");
		Scenes.Wait(0.1f);
		// (100, 1000) is the back button.
		Click(100, 1000);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BirdsUnlockByLevelAndTheFourthNeverLoads()
	{
		// Bird button (x, y), the Level it needs and the scene Play loads.
		var birds = new[] { (300, 1, "Pigeon"), (700, 2, "Duck"), (1100, 3, "Crow"), (1500, 4, "BirdSelection") };
		foreach (int level in new[] { 0, 1, 2, 3, 4 })
		{
			foreach (var (x, needs, scene) in birds)
			{
				Play("BirdSelection");
				PlayerPrefs.SetInt("Level", level);
				Scenes.Wait(0.1f);
				// Locks drawn are min(3, 4 - level): 3 for levels 0 and 1, then 2, 1 and 0 for
				// levels 2, 3 and 4.
				Assert.Equal(Math.Min(3, 4 - level), Host.Drawn.Count(d => d == "lock"));
				Click(x, 500);
				Assert.Contains(level >= needs ? "Playy" : "Play_locked", Host.Drawn);
				Click(1600, 1000);
				// A locked bird leaves the scene as it is. The fourth bird, even when unlocked at
				// Level 4, asks for BirdSelection again.
				Assert.Equal(level >= needs ? scene : "BirdSelection", Application.loadedLevelName);
			}
		}
	}

	[Fact]
	public void BirdFliesItsWaypointsInOrderWhileBirdsMove()
	{
		Play("Duck");
		Transform bird = GameObject.Find("Wave1").transform;
		// Each waypoint lies 20 units from the last and is reached in four frames, so the bird
		// flies 5 units a frame.
		foreach (string at in new[] { "(170.00, 31.00, 250.00)", "(170.00, 31.00, 270.00)", "(150.00, 31.00, 270.00)" })
		{
			Scenes.Wait(0.4f);
			Assert.Equal(at, bird.position.ToString());
		}
		Scenes.Wait(0.1f);
		// From (150, 270) the bird heads back to point 1 at (170, 250): 5 units along (0.707,
		// -0.707) gives (153.54, 266.46).
		Assert.Equal("(153.54, 31.00, 266.46)", bird.position.ToString());

		BirdScript.BirdMovement = false;
		try
		{
			// BirdMovement is static and outlives the test, so finally puts it back for the tests
			// that follow.
			Scenes.Wait(1);
			Assert.Equal("(153.54, 31.00, 266.46)", bird.position.ToString());
		}
		finally
		{
			BirdScript.BirdMovement = true;
		}
	}

	[Fact]
	public void FreeCameraNumbersScreenshotsAndTogglesTimeAndItsCamera()
	{
		Play("Duck");
		PlayerPrefs.SetInt("picnumber", 7);
		// Each C press saves Screenshoots\N.png at the current picnumber and then raises it: 7,
		// then 8, leaving 9.
		Scenes.Hold(0.1f, KeyCode.C);
		Scenes.Hold(0.1f, KeyCode.C);
		Assert.Equal(1, Printed("Screenshoots\\7.png"));
		Assert.Equal(1, Printed("Screenshoots\\8.png"));
		Assert.Equal(9, PlayerPrefs.GetInt("picnumber"));

		Camera view = GameObject.Find("FreeCamera").GetComponent<Camera>();
		// P toggles timeScale, the free camera and its depth together: 0, on and 1000, then 1, off
		// and -1000.
		Scenes.Hold(0.1f, KeyCode.P);
		Assert.Equal((0f, true, 1000f), (Time.timeScale, view.enabled, view.depth));
		Scenes.Hold(0.1f, KeyCode.P);
		Assert.Equal((1f, false, -1000f), (Time.timeScale, view.enabled, view.depth));
	}

	[Fact]
	public void FreeCameraMovesAtItsSpeedsAndTurnsWithThePitchClamped()
	{
		Play("Duck");
		Transform view = GameObject.Find("FreeCamera").transform;
		// Each step: the keys held for 0.4 s (four frames), and where the camera ends up.
		foreach (var (keys, at) in new[] {
			(new[] { KeyCode.W }, "(160.00, 30.00, 244.00)"),
			(new[] { KeyCode.LeftShift, KeyCode.UpArrow }, "(160.00, 30.00, 256.00)"),
			(new[] { KeyCode.RightControl, KeyCode.S }, "(160.00, 30.00, 255.00)"),
			(new[] { KeyCode.D }, "(164.00, 30.00, 255.00)"),
			(new[] { KeyCode.LeftShift, KeyCode.LeftArrow }, "(152.00, 30.00, 255.00)"),
			(new[] { KeyCode.Q }, "(152.00, 31.60, 255.00)"),
			(new[] { KeyCode.E }, "(152.00, 30.00, 255.00)") })
		{
			// Hold runs four frames with the keys down and one with them up, so each move covers
			// four frames: 1 unit a frame plain, 3 with Shift, 0.25 with Control, and 0.4 up or
			// down for Q and E.
			Scenes.Hold(0.4f, keys);
			Assert.Equal(at, view.position.ToString());
		}

		// Mouse X of 10 turns the view 90 degrees toward +x in one 0.1 s frame, and Mouse Y of 5
		// pitches it 45 degrees up: 9 degrees a unit in both.
		Host.MoveMouse(10, 0);
		Scenes.Wait(0.1f);
		Assert.Equal("(1.00, 0.00, 0.00)", view.forward.ToString());
		Host.MoveMouse(0, 5);
		Scenes.Wait(0.1f);
		Assert.Equal("(0.71, 0.71, 0.00)", view.forward.ToString());
		Host.MoveMouse(0, 100);
		Scenes.Wait(0.1f);
		// Two frames of 100 would pitch far past straight up. The clamp stops the pitch at 90
		// degrees, giving forward (0, 1, 0).
		Host.MoveMouse(0, 100);
		Scenes.Wait(0.1f);
		Assert.Equal("(0.00, 1.00, 0.00)", view.forward.ToString());
	}

	[Fact]
	public void MainMenuStartsUnityAdsAndShowsAnAd()
	{
		Play("MainMenu");
		// One frame is enough for the ads object to start the service and show an ad.
		Scenes.Wait(0.1f);
		Assert.Equal(1, Printed("Unity Ads: started with game id YOUR_UNITY_ADS_GAME_ID"));
		Assert.Equal(1, Printed("Unity Ads: would show an ad"));
	}
}
