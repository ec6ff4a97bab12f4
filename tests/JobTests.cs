/*
 * Checks game behaviour end to end by feeding Host.Run the same commands the example reads,
 * capturing what it prints and then inspecting Player.scene, PlayerPrefs, Time and AudioListener.
 * Start sets the level played and the level unlocked, loads "playscreen" and returns only the
 * output of the commands that follow, so setup prints never count. Heights of screens and controls
 * stand for shown or hidden: 0 is on screen, 10 and -10 are off screen. Every test begins with
 * Start, which empties and rebuilds the scene, but prefs, time scale, audio pause and
 * GameManager.Instance carry over between tests.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs of ../shared/jobs.md, driven through Host as the example drives them. The engine
/// stand-in's state is static, so these stay in one class and run one at a time.
/// </summary>
public class JobTests {

	/// <summary>
	/// Console.Out is put back in finally even when a command throws; unlike the example's loop,
	/// exceptions are not caught, so a failing command fails the test.
	/// </summary>
	static string Run (params string[] lines) {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			foreach (string line in lines) Host.Run (line);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>
	/// The prefs are set before the load, so the scripts' Start sees them in the load's zero-length
	/// frame.
	/// </summary>
	static string Start (int level, int unlocked, params string[] lines) {
		Run ("prefs levelConditions " + level, "prefs Level " + unlocked, "load playscreen");
		return Run (lines);
	}

	/// <summary>
	/// Escaping makes the text match literally; overlapping matches are not counted.
	/// </summary>
	static int Count (string output, string part) { return Regex.Matches (output, Regex.Escape (part)).Count; }
	/// <summary>
	/// Finds inactive objects as well; null means the object was destroyed or never made.
	/// </summary>
	static GameObject Get (string name) { return Player.scene.Find (o => o.name == name); }
	/// <summary>
	/// localPosition, which equals the world position for objects without a parent.
	/// </summary>
	static float Y (string name) { return Get (name).transform.localPosition.y; }
	static CollisionScript Car { get { return Get ("Police Car").GetComponent<CollisionScript> (); } }
	static bool Kinematic { get { return Get ("Police Car").GetComponent<Rigidbody> ().isKinematic; } }
	/// <summary>
	/// The countdown on tk2dcam, in seconds of game time.
	/// </summary>
	static float Count () { return Get ("tk2dCamera").GetComponent<tk2dcam> ().count; }
	static float Alpha (string name) { return Get (name).GetComponent<Image> ().color.a; }

	[Fact]
	public void LevelSetUpPlacesTheCarCheckpointHurdlesAndTimer () {
		// Level 2 of 2 unlocked: the checkpoint is active and parents the first map icon, and of
		// the eight hurdle groups only hurdles_2 is active.
		Start (2, 2);
		Assert.Equal (new Vector3 (464f, 0.9f, 416f), Get ("Police Car").transform.position);
		Assert.True (Get ("intermediate").activeSelf);
		Assert.Equal (new Vector3 (544.5f, 2.05f, 576f), Get ("map_icon_1").transform.position);
		Assert.Same (Get ("intermediate").transform, Get ("map_icon_1").transform.parent);
		Assert.False (Get ("map_icon_2").activeSelf);
		for (int i = 1; i <= 8; i++) Assert.Equal (i == 2, Get ("hurdles_" + i).activeSelf);
		Assert.Equal ("01:20", Get ("Timer").GetComponent<tk2dTextMesh> ().text);

		// Calling Start again loads a fresh scene, so Get below sees only the new objects.
		Start (1, 1);
		Assert.False (Get ("intermediate").activeSelf);
		Assert.Same (Get ("destIcon").transform, Get ("map_icon_1").transform.parent);
		Assert.Equal (110f, Count ());
	}

	[Fact]
	public void StartLevelSlidesTheTaskScreenAwayAndGivesBackControls () {
		Start (4, 4, "wait 0.5");
		Assert.False (Get ("map").activeSelf);
		// Precision 3 and 1 round both sides to three or one decimals; 108.8 allows for frames
		// rounding the countdown.
		Run ("click timer start_level", "wait 1.2");
		Assert.Equal (10f, Y ("level_task_screen_4"), 3);
		Assert.Equal (110f - 1.2f, Count (), 1);
		Assert.False (Kinematic);
		Assert.Equal (1f, Alpha ("Gas"));
		Assert.Equal (new Vector3 (-3.36f, 2.53f, 1.23f), Get ("timer").transform.localPosition);
		Assert.Equal (1.81f, Y ("pause_button"), 3);
		Assert.True (Get ("map").activeSelf);
	}

	[Fact]
	public void TimeOutShowsGameOverOneAdThenFreezes () {
		// Level 6 at 30 seconds shows "00:29"; 33 more seconds bring game over.
		Start (6, 6, "wait 30");
		Assert.Equal ("00:29", Get ("Timer").GetComponent<tk2dTextMesh> ().text);
		string output = Run ("wait 30", "wait 3");
		Assert.Equal (0f, Y ("game_over_screen"), 3);
		// Counted only in this Run's output, so exactly one ad is shown for one time-out.
		Assert.Equal (1, Count (output, "ShowUnityAd"));
		Assert.Equal (0f, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.True (Kinematic);
	}

	[Fact]
	public void PauseFreezesAndResumeBringsAllBack () {
		// The freeze lands between 0.9 and 1.1 seconds after pause_game: time scale is still 1 at
		// 0.9 and 0 after 0.2 more.
		Start (1, 1, "click timer start_level", "wait 1.2", "click tk2dCamera pause_game", "wait 0.9");
		Assert.Equal (1f, Time.timeScale);
		Run ("wait 0.2");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (0f, Y ("pause_screen"), 3);
		Assert.Equal (0f, Alpha ("Gas"));
		Assert.Equal (4f, Y ("timer"), 3);
		Assert.False (Get ("map").activeSelf);

		// Resume must bring back time, audio, controls, the map and the pause screen's hidden
		// height.
		Run ("click timer resume_game", "wait 1.6");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.False (Car.paus);
		Assert.Equal (10f, Y ("pause_screen"), 3);
		Assert.Equal (1f, Alpha ("Gas"));
		Assert.True (Get ("map").activeSelf);
	}

	[Fact]
	public void CheckpointCompletesTheLevelUnlocksTheNextAndShowsAnAd () {
		// Level 2 is raised to 3 at the moment the checkpoint is entered, before the cutscene
		// ends.
		Start (2, 2, "click timer start_level", "wait 1.2", "enter intermediate");
		Assert.True (Kinematic);
		Assert.True (Get ("cutscene").activeSelf);
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		string output = Run ("wait 6.5");
		Assert.False (Get ("cutscene").activeSelf);
		Assert.Equal (0f, Y ("level_complete_screen"), 3);
		Assert.Equal (1, Count (output, "ShowChartboost"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void EscapingCarStopsOnlyWhenItsHealthIsGoneThenTheLevelCompletes () {
		// Health 3 at build time: two hits leave the car moving and the player in control.
		Start (1, 1, "click timer start_level", "wait 1.2", "hit car_01_body", "hit car_01_body");
		Assert.True (Get ("Car1").GetComponent<SWS.splineMove> ().moving);
		Assert.False (Kinematic);
		// GameManager.Instance lives across tests, so FadeProcess is reset here to prove this run
		// sets it.
		GameManager.Instance.FadeProcess = false;
		Run ("hit car_01_body");
		Assert.False (Get ("Car1").GetComponent<SWS.splineMove> ().moving);
		Assert.True (Get ("fade").activeSelf);
		// Null, not inactive: the first map icon is destroyed once the car stops.
		Assert.Null (Get ("map_icon_1"));
		Run ("wait 3.2");
		Assert.False (Get ("fade").activeSelf);
		Assert.True (GameManager.Instance.FadeProcess);
		Assert.Equal (0f, Y ("level_complete_screen"), 3);
		// Level 1 done with 1 unlocked gives Level 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void LevelSixCarStopsOnTheFirstHit () {
		// At level 6 a single hit stops Car6, whatever health the body has.
		Start (6, 6, "click timer start_level", "wait 1.2", "hit Car6");
		Assert.False (Get ("Car6").GetComponent<SWS.splineMove> ().moving);
		Assert.False (Get ("Arrow").activeSelf);
		Run ("wait 3.2");
		Assert.Equal (0f, Y ("level_complete_screen"), 3);
		Assert.Equal (7, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void LevelThreeGivesControlBackAfterTheFirstCarAndCompletesOnTheSecond () {
		Start (3, 3, "click timer start_level", "wait 1.2", "hit car_01_body", "hit car_01_body");
		// Held from before the hit, so the component can still be read if the hit takes the object
		// out of the scene.
		KGFMapIcon icon = Get ("map_icon_1").GetComponent<KGFMapIcon> ();
		Run ("hit car_01_body");
		Assert.False (icon.visible);
		Run ("wait 2.1");
		Assert.False (Kinematic);
		Assert.Equal (1f, Alpha ("Gas"));
		// After the first car, control returns but the level stays incomplete and Level stays 3.
		Assert.Equal (-10f, Y ("level_complete_screen"), 3);
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));

		Run ("hit car_02_body", "hit car_02_body", "hit car_02_body");
		Assert.False (Get ("Car3-2").GetComponent<SWS.splineMove> ().moving);
		Assert.False (Get ("Arrow2").activeSelf);
		Run ("wait 3.2");
		Assert.Equal (0f, Y ("level_complete_screen"), 3);
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void CrashEndsTheRunUnlessTheLevelIsCompleted () {
		// A crash into traffic ends the run after a delay, with one ad.
		string output = Start (7, 7, "click timer start_level", "wait 1.2", "hit traffic_car", "wait 1.2");
		Assert.Equal (0f, Y ("game_over_screen_1"), 3);
		Assert.Equal (1, Count (output, "ShowUnityAd"));
		Assert.Equal (0f, Time.timeScale);

		// At level 4, after the checkpoint completes the level, a blockade hit no longer ends the
		// run and shows no ad.
		output = Start (4, 4, "click timer start_level", "wait 1.2", "enter intermediate", "hit blockade", "wait 1.2");
		Assert.False (Car.game_over);
		Assert.Equal (-10f, Y ("game_over_screen_1"), 3);
		Assert.Equal (0f, Y ("level_complete_screen"), 3);
		Assert.Equal (0, Count (output, "ShowUnityAd"));
	}

	[Fact]
	public void HurdleCallsTheInstantCar () {
		// The hurdle works even before start_level.
		Start (5, 5, "enter hurdle");
		Assert.True (Get ("instant_car").activeSelf);
	}

	[Fact]
	public void RetryLoadsTheSameLevelFromItsStart () {
		Start (3, 3, "click timer start_level", "wait 1.2", "hit blockade", "wait 2");
		GameObject old = Get ("Police Car");
		Run ("click timer replay_game");
		// Retry loads a new scene: the old car is no longer in it.
		Assert.NotSame (old, Get ("Police Car"));
		Assert.Equal (new Vector3 (108.7f, 0.9f, 655.5f), Get ("Police Car").transform.position);
		// Level 3 starts with 120 seconds, while level 1 starts with 110.
		Assert.Equal (120f, Count ());
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.Equal (3, PlayerPrefs.GetInt ("levelConditions"));
	}

	[Fact]
	public void NextLevelRaisesBothKeysAndAsksForLevelSelection () {
		// Both keys rise from 3 to 4; "levelselection" is not built, so the scene is left empty.
		string output = Start (3, 3, "click timer next_level");
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (4, PlayerPrefs.GetInt ("levelConditions"));
		Assert.Contains ("scene asked for: levelselection", output);
		Assert.Empty (Player.scene);

		// With 5 unlocked, Level stays 5 while the level played still rises to 4.
		Start (3, 5, "click timer next_level");
		Assert.Equal (5, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (4, PlayerPrefs.GetInt ("levelConditions"));
	}

	[Fact]
	public void MenuShowsAdMobAndRestoresTimeScale () {
		// The wait lets the ad break freeze time first, so goto_menu is seen to set time scale
		// back to 1.
		string output = Start (2, 2, "click timer addd", "wait 0.2", "click timer goto_menu");
		Assert.Contains ("ShowAdmobInterstitial", output);
		Assert.Contains ("VisibleAdmob", output);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("menu", Host.scene);

		// Level 8's game_finished asks for "menu".
		output = Start (8, 8, "click timer game_finished");
		Assert.Contains ("scene asked for: menu", output);
	}

	[Fact]
	public void AdBreakShowsAnAdThenFreezes () {
		// The ad is shown at once, but time and audio stop only after 0.2 seconds.
		string output = Start (2, 2, "click timer addd");
		Assert.Equal (1, Count (output, "ShowUnityAd"));
		Assert.Equal (1f, Time.timeScale);
		Run ("wait 0.2");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (AudioListener.pause);
	}

	[Fact]
	public void CameraPresetSetsTheYaw () {
		// Preset on5 turns the camera to yaw 135 with no pitch or roll.
		Start (1, 1, "click cam_rotation on5");
		Assert.Equal (new Vector3 (0f, 135f, 0f), Get ("cam").transform.rotation.eulerAngles);
	}

	[Fact]
	public void ReplayingALowerLevelLeavesTheUnlockedLevel () {
		// Completing level 4 with 6 unlocked keeps Level at 6.
		Start (4, 6, "click timer start_level", "wait 1.2", "enter intermediate");
		Assert.True (Car.level_completed);
		Assert.Equal (6, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void LevelFiveCompletesOnItsSecondCheckpointAfterAFiveSecondCutscene () {
		// Level 5's first checkpoint starts a cutscene of about five seconds: the car is still
		// held at 4.9 and free by 5.1, and the checkpoint has moved.
		Start (5, 5, "click timer start_level", "wait 1.2", "enter intermediate", "wait 4.9");
		Assert.False (Car.level_completed);
		Assert.True (Kinematic);
		Run ("wait 0.2");
		Assert.False (Kinematic);
		Assert.Equal (new Vector3 (323.15f, 2.05f, 493.58f), Get ("intermediate").transform.position);
		Run ("enter intermediate");
		Assert.True (Car.level_completed);
		Assert.Equal (6, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void LevelEightCompletesOnItsThirdCheckpointAndKeepsLevelEight () {
		// Level 8 needs three checkpoints; on the last one the game complete screen shows instead
		// of the level complete screen and Level stays 8.
		Start (8, 8, "click timer start_level", "wait 1.2", "enter intermediate", "wait 5.1", "enter intermediate", "wait 5.1");
		Assert.False (Car.level_completed);
		Assert.False (Kinematic);
		string output = Run ("enter intermediate", "wait 6.5");
		Assert.True (Car.level_completed);
		Assert.Equal (0f, Y ("game_complete_screen"), 3);
		Assert.Equal (-10f, Y ("level_complete_screen"), 3);
		Assert.Equal (1, Count (output, "ShowChartboost"));
		Assert.Equal (8, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void TimeOutIsIgnoredOnceCompletedOverOrPaused () {
		// Setting the countdown to 0.1 seconds forces a time-out within the wait; in the
		// completed, crashed and paused cases it must show no game over screen.
		Start (4, 4, "click timer start_level", "enter intermediate");
		Get ("tk2dCamera").GetComponent<tk2dcam> ().count = 0.1f;
		Run ("wait 1");
		Assert.Equal (-10f, Y ("game_over_screen"), 3);

		Start (4, 4, "click timer start_level", "hit blockade");
		Get ("tk2dCamera").GetComponent<tk2dcam> ().count = 0.1f;
		Run ("wait 1.6");
		Assert.Equal (-10f, Y ("game_over_screen"), 3);

		Start (4, 4, "click timer start_level", "wait 1.2", "click tk2dCamera pause_game");
		Get ("tk2dCamera").GetComponent<tk2dcam> ().count = 0.1f;
		Run ("wait 2.5");
		Assert.Equal (-10f, Y ("game_over_screen"), 3);
	}

	[Fact]
	public void PauseAndCheckpointExcludeEachOther () {
		// A pause asked for during the checkpoint cutscene is ignored, and a checkpoint entered
		// while paused completes nothing and unlocks nothing.
		Start (2, 2, "click timer start_level", "wait 1.2", "enter intermediate", "click tk2dCamera pause_game", "wait 1.2");
		Assert.False (Car.paus);
		Assert.Equal (10f, Y ("pause_screen"), 3);

		Start (2, 2, "click timer start_level", "wait 1.2", "click tk2dCamera pause_game", "enter intermediate");
		Assert.False (Car.collided);
		Assert.False (Car.level_completed);
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
	}
}
