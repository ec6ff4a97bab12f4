/*
 * Turns one-line text commands into actions on a scene of plain objects: setting integer prefs,
 * loading a scene, playing game time in fixed 0.02-second frames, sending a named message to a
 * named active object, delivering a trigger or collision to the "Police Car", and printing state.
 * A scene that a script asks for through Application.LoadLevel lands in Player.levelAsked and is
 * loaded by LoadAsked after each waited frame and after each command, never inside a frame. Load
 * empties Player.scene and, for "playscreen" only, rebuilds its objects and plays a zero-length
 * frame so each new script's Start runs.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the scripts: loads the play scene, plays its frames and delivers typed
/// input. "menu" and "levelselection" are scenes outside this code: they are only asked for.
/// </summary>
public static class Host {

	/// <summary>
	/// Game seconds per played frame: "wait 1.2" plays Math.Round(1.2 / 0.02) = 60 frames, and a
	/// wait under 0.01 seconds plays none.
	/// </summary>
	public const float frame = 0.02f;
	/// <summary>
	/// Name of the last scene loaded, "" before any load; only show prints it.
	/// </summary>
	public static string scene = "";

	/// <summary>One command: prefs, load, wait, click, enter, hit or show.</summary>
	public static void Run (string line) {
		// Splitting at the first space only keeps the spaces inside object names such as "Police
		// Car" in rest.
		string[] words = line.Trim ().Split (' ', 2);
		string rest = words.Length > 1 ? words [1] : "";
		switch (words [0]) {
		case "prefs":
			// "prefs Level 3" sets key "Level" to 3; a missing or non-integer value throws, which
			// the example's loop prints as an error.
			string[] pref = rest.Split (' ');
			PlayerPrefs.SetInt (pref [0], int.Parse (pref [1]));
			break;
		case "load":
			Load (rest);
			break;
		case "wait":
			// The invariant culture makes "0.5" parse as one half on any machine; LoadAsked inside
			// the loop lets the remaining frames play on a scene asked for mid-wait.
			for (int i = (int)Math.Round (float.Parse (rest, CultureInfo.InvariantCulture) / frame); i > 0; i--) {
				Player.Frame (frame);
				LoadAsked ();
			}
			break;
		case "click":
			// The last space parts object from method, so "click Police Car Foo" sends Foo to
			// "Police Car"; with no space at all Substring throws.
			int last = rest.LastIndexOf (' ');
			Active (rest.Substring (0, last)).SendMessage (rest.Substring (last + 1));
			break;
		case "enter":
			// Only "intermediate" and "hurdle" get a Collider in BuildPlayScene, so entering any
			// other object prints the message and sends nothing.
			Collider trigger = Active (rest).GetComponent<Collider> ();
			if (trigger == null) Console.WriteLine (rest + " has no collider");
			else Active ("Police Car").SendMessage ("OnTriggerEnter", trigger);
			break;
		case "hit":
			// A hit needs no collider: the target object itself rides in the Collision.
			Active ("Police Car").SendMessage ("OnCollisionEnter", new Collision { gameObject = Active (rest) });
			break;
		case "show":
			Show (rest);
			break;
		default:
			Console.WriteLine ("unknown command " + words [0]);
			break;
		}
		// Run after every command, so a click that asks for a scene, such as next_level asking for
		// "levelselection", is loaded before the next command.
		LoadAsked ();
	}

	/// <summary>
	/// Throwing here, rather than returning null, makes a command on a missing or inactive object
	/// fail with its name.
	/// </summary>
	static GameObject Active (string name) {
		GameObject o = GameObject.Find (name);
		if (o == null) throw new ArgumentException ("no active object " + name);
		return o;
	}

	static void LoadAsked () {
		string asked = Player.levelAsked;
		// Cleared before loading, so a scene asked for during that load's Start frame waits for
		// the next call instead of being lost or repeated.
		Player.levelAsked = null;
		if (asked != null) Load (asked);
	}

	/// <summary>Empties the scene; the play scene is built again and its scripts start.</summary>
	public static void Load (string name) {
		Console.WriteLine ("scene asked for: " + name);
		Player.Clear ();
		scene = name;
		// Any other name, such as "menu" or "levelselection", leaves the scene empty.
		if (name == "playscreen") {
			BuildPlayScene ();
			// With zero seconds, deltaTime is 0: Start and one Update run, but no coroutine wait
			// or countdown advances.
			Player.Frame (0f);
		}
	}

	static void Show (string name) {
		if (name == "") {
			GameObject timer = GameObject.Find ("Timer");
			Console.WriteLine ("scene " + scene + ", levelConditions " + PlayerPrefs.GetInt ("levelConditions") + ", Level " + PlayerPrefs.GetInt ("Level")
				+ ", timeScale " + Time.timeScale + ", audio paused " + AudioListener.pause + ", timer " + (timer == null ? "-" : timer.GetComponent<tk2dTextMesh> ().text));
			return;
		}
		// Unlike Active, this finds inactive objects too, so show can report them as inactive.
		GameObject o = Player.scene.Find (x => x.name == name);
		if (o == null) Console.WriteLine ("no object " + name);
		else Console.WriteLine (name + ": " + (o.activeSelf ? "active" : "inactive") + ", position " + o.transform.position + ", rotation " + o.transform.rotation.eulerAngles);
	}

	/// <summary>
	/// Creation order is the order of Player.scene, which is the order in which Start and Update
	/// are called.
	/// </summary>
	static GameObject Make (string name, float y = 0f, string tag = "Untagged", bool active = true) {
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.position = new Vector3 (0f, y, 0f);
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// The play scene's objects, without art: the scripts' objects first, so that play.Start runs
	/// before tk2dcam.Start. Screens other than the task screens start off screen.
	/// </summary>
	public static void BuildPlayScene () {
		GameObject car = Make ("Police Car");
		car.AddComponent<Rigidbody> ();
		CollisionScript collision = car.AddComponent<CollisionScript> ();
		// "timer" holds the play script while "Timer" below holds the text that show prints: two
		// distinct objects.
		play play = Make ("timer").AddComponent<play> ();
		Make ("Timer").AddComponent<tk2dTextMesh> ();
		tk2dcam cam = Make ("tk2dCamera").AddComponent<tk2dcam> ();
		Make ("intermediate").AddComponent<Collider> ();
		Make ("destIcon");
		Make ("destIcon2");
		GameObject icon1 = Make ("map_icon_1"), icon2 = Make ("map_icon_2");
		icon1.AddComponent<KGFMapIcon> ();
		icon2.AddComponent<KGFMapIcon> ();
		GameObject arrow = Make ("Arrow");
		Make ("Arrow2");
		foreach (string name in new[] { "Gas", "Brake", "Right", "Left" }) Make (name).AddComponent<Image> ();
		// The pause screen waits at y 10 and the end screens at y -10; the tests read these
		// heights to tell shown from hidden.
		Make ("pause_screen", 10f);
		Make ("pause_button");
		Make ("level_task_screen");
		for (int i = 2; i <= 8; i++) Make ("level_task_screen_" + i);
		foreach (string name in new[] { "level_complete_screen", "game_complete_screen", "game_over_screen", "game_over_screen_1" }) Make (name, -10f);
		Make ("car_01_body", 0f, "escaping").AddComponent<healthController> ().health = 3;
		Make ("car_02_body", 0f, "escaping2").AddComponent<healthController> ().health = 3;
		foreach (string name in new[] { "Car1", "Car3-1", "Car3-2" }) Make (name).AddComponent<SWS.splineMove> ();
		Make ("Car6", 0f, "escaping6").AddComponent<SWS.splineMove> ();
		Make ("blockade", 0f, "gameover");
		Make ("traffic_car", 0f, "TrafficCar");
		Make ("hurdle", 0f, "hurdle").AddComponent<Collider> ();
		GameObject map = Make ("map");
		// levels_hurdles[0] to [7] are hurdles_1 to hurdles_8.
		for (int i = 0; i < 8; i++) play.levels_hurdles [i] = Make ("hurdles_" + (i + 1));
		Make ("cam_rotation").AddComponent<setCamRotation> ().cam = Make ("cam");

		// References are wired only after every object exists, and car and map are shared by three
		// scripts.
		play.car = cam.car = collision.car = car;
		play.map = cam.map = collision.map = map;
		play.arrow = arrow;
		play.destIcon1 = collision.destIcon = icon1;
		play.destIcon2 = collision.destIcon2 = icon2;
		// instant_car and fade start inactive; fade's image starts fully transparent.
		collision.instant_car = Make ("instant_car", 0f, "Untagged", false);
		collision.anim = Make ("cutscene");
		collision.m_camera = Make ("Main Camera");
		collision.fadeImg = Make ("fade", 0f, "Untagged", false);
		collision.fadeImg.AddComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
	}
}
