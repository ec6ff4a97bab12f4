/*
 * Sets up and runs one level of the driving scene, chosen by the "levelConditions" preference.
 * Start resets time and audio and hides all eight hurdle groups. It then places the car, the
 * destination markers and the "intermediate" marker for levels 1 to 8, and sets a first timer
 * value on the tk2dcam found on "tk2dCamera". start_level later slides the task screen away, frees
 * the car and replaces that timer value. Resume, replay and menu methods restore time and audio,
 * next_level advances saved progress, and ColorChange brings back the driving HUD after each
 * overlay leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class play: MonoBehaviour {

	public GameObject car;
	public GameObject map;
	public bool levelStarted;
	/// <summary>
	/// Enabled only for level 1.
	/// </summary>
	public GameObject arrow;
	public GameObject destIcon1;
	/// <summary>
	/// Shown only in level 3, where it is pinned to "destIcon2".
	/// </summary>
	public GameObject destIcon2;
	/// <summary>
	/// One hurdle group per level; Start activates entry level_id - 1, e.g. index 2 for level 3.
	/// </summary>
	public GameObject[] levels_hurdles= new GameObject[8];


	void Start () {
		// Prepares the interstitial that goto_menu shows, and hides the banner during play.
		TsAdsManager.InitializeAdmobInterstitial ();
		TsAdsManager.HideAdmob ();
		// Restores normal time and sound in case the scene was loaded while frozen.
		Time.timeScale = 1;
		AudioListener.pause = false;
		// Every hurdle group is switched off first, so only the current level's group ends up
		// active.
		for (int i = 0; i < 8; i++) {
			levels_hurdles [i].SetActive (false);
		}
		ColorChange ();
		// Must be 1 to 8: the else branch indexes levels_hurdles[level_id - 1], and each level
		// block below matches one value.
		int level_id = PlayerPrefs.GetInt ("levelConditions");
		print ("You are playing level No" + level_id);
		Debug.Log ("Current level is " + level_id);
		Debug.Log ("Level" +PlayerPrefs.GetInt("Level"));

		// Level 1 is set up here. Levels 2 to 8 go through the else and then through the separate
		// checks below; these all test the same level_id, so at most one of them runs.
		if (level_id == 1) {
			
			car.GetComponent<Rigidbody> ().isKinematic = false;
			car.transform.position = new Vector3 (645f, 0.9f, 536.5f);
			car.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
			// GameObject.Find returns only active objects, so the "intermediate" lookups in these
			// branches rely on it being active when the scene loads.
			GameObject.Find ("intermediate").SetActive (false);
				
			// Moves the object held in CollisionScript.anim to a level-specific pose; levels 4, 6
			// and 7 leave it where it is.
			car.GetComponent<CollisionScript> ().anim.transform.position=new Vector3(220.15f,0.3f,687.35f);
			car.GetComponent<CollisionScript> ().anim.transform.rotation =Quaternion.Euler(0f,-25f,0f);
			arrow.SetActive (true);
			levels_hurdles [0].SetActive (true);
			destIcon2.SetActive (false);
			// Reparented with a zero local pose so it sits exactly on the target marker.
			destIcon1.transform.parent = GameObject.Find ("destIcon").transform;
			destIcon1.transform.localPosition = Vector3.zero;
			destIcon1.transform.localRotation = Quaternion.Euler (Vector3.zero);

			// First timer value in seconds, e.g. 110 is shown as 01:50. tk2dcam counts it down
			// from now until start_level replaces it with 130.
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 110;

		} else {

			car.GetComponent<Rigidbody> ().isKinematic = false;
			// Levels 2 to 8 only enable their hurdle group here; the rest of their setup is in the
			// blocks below.
			levels_hurdles [level_id - 1].SetActive (true);
		}
		if (level_id == 2) {

			car.transform.position = new Vector3 (464f, 0.9f, 416.0f);
			car.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
			GameObject.Find ("intermediate").SetActive (true);
			destIcon2.SetActive (false);
			destIcon1.transform.parent = GameObject.Find ("intermediate").transform;
			destIcon1.transform.localPosition = Vector3.zero;
			destIcon1.transform.localRotation = Quaternion.Euler (Vector3.zero);
			GameObject.Find ("intermediate").transform.localPosition=new Vector3(544.5f,2.05f,576f);
			GameObject.Find ("intermediate").transform.rotation=Quaternion.Euler (0f,90f,0f);
			car.GetComponent<CollisionScript> ().anim.transform.position=new Vector3(550.41f,0.38f,595.15f);
			car.GetComponent<CollisionScript> ().anim.transform.rotation =Quaternion.Euler(0f,159f,0f);

			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 80;
		}
		if (level_id == 3) {

			car.transform.position = new Vector3 (108.70f, 0.9f, 655.5f);
			car.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
			GameObject.Find ("intermediate").SetActive (false);
			// Level 3 is the only level with two destination markers.
			destIcon2.SetActive (true);
			destIcon1.transform.parent = GameObject.Find ("destIcon").transform;
			destIcon1.transform.localPosition = Vector3.zero;
			destIcon1.transform.localRotation = Quaternion.Euler (Vector3.zero);

			destIcon2.transform.parent = GameObject.Find ("destIcon2").transform;
			destIcon2.transform.localPosition = Vector3.zero;
			destIcon2.transform.localRotation = Quaternion.Euler (Vector3.zero);
			car.GetComponent<CollisionScript> ().anim.transform.position=new Vector3(550.43f,0.38f,595.11f);
			car.GetComponent<CollisionScript> ().anim.transform.rotation =Quaternion.Euler(0f,159f,0f);
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 120;
		}

		if (level_id == 4) {

			car.transform.position = new Vector3 (660.5f, 0.9f, 525.30f);
			car.transform.rotation = Quaternion.Euler (0f, 270f, 0f);
			GameObject.Find ("intermediate").SetActive (true);
			destIcon2.SetActive (false);
			destIcon1.transform.parent = GameObject.Find ("intermediate").transform;
			destIcon1.transform.localPosition = Vector3.zero;
			destIcon1.transform.localRotation = Quaternion.Euler (Vector3.zero);
			GameObject.Find ("intermediate").transform.localPosition=new Vector3(501.8f,2.05f,492.5f);
			GameObject.Find ("intermediate").transform.rotation=Quaternion.Euler (0f,0f,0f);
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 70;

		}

		if (level_id == 5) {
			car.transform.position = new Vector3 (153.27f, 0.9f, 453.48f);
			car.transform.rotation = Quaternion.Euler (0f, 270f, 0f);
			destIcon2.SetActive (false);
			destIcon1.transform.parent = GameObject.Find ("intermediate").transform;
			destIcon1.transform.localPosition = Vector3.zero;
			destIcon1.transform.localRotation = Quaternion.Euler (Vector3.zero);
			GameObject.Find ("intermediate").SetActive (true);
			GameObject.Find ("intermediate").transform.localPosition=new Vector3(438.98f,2.05f,365.25f);
			GameObject.Find ("intermediate").transform.rotation=Quaternion.Euler (0f,270f,0f);

			car.GetComponent<CollisionScript> ().anim.transform.position=new Vector3(428.15f,0.29f,379.5f);
			car.GetComponent<CollisionScript> ().anim.transform.rotation =Quaternion.Euler(0f,123f,0f);

			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 90;

		}

		if (level_id == 6) {

			car.transform.position = new Vector3 (314.12f, 0.9f, 204.60f);
			car.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
			destIcon2.SetActive (false);
			GameObject.Find ("intermediate").SetActive (false);
			destIcon1.transform.parent = GameObject.Find ("destIcon").transform;
			destIcon1.transform.localPosition = Vector3.zero;
			destIcon1.transform.localRotation = Quaternion.Euler (Vector3.zero);
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 60;

		}
		if (level_id == 7) {

			car.transform.position = new Vector3 (384f, 0.9f, 540f);
			car.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
			destIcon2.SetActive (false);
			destIcon1.transform.parent = GameObject.Find ("intermediate").transform;
			destIcon1.transform.localPosition = Vector3.zero;
			destIcon1.transform.localRotation = Quaternion.Euler (Vector3.zero);
			GameObject.Find ("intermediate").SetActive (true);
			GameObject.Find ("intermediate").transform.localPosition=new Vector3(616.5f,2.05f,379.20f);
			GameObject.Find ("intermediate").transform.rotation=Quaternion.Euler (0f,180f,0f);
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 60;
		}

		if (level_id == 8) {

			car.transform.position = new Vector3 (639.40f, 0.9f, 619.7f);
			car.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
			destIcon2.SetActive (false);
			destIcon1.transform.parent = GameObject.Find ("intermediate").transform;
			destIcon1.transform.localPosition = Vector3.zero;
			destIcon1.transform.localRotation = Quaternion.Euler (Vector3.zero);
			GameObject.Find ("intermediate").SetActive (true);
			GameObject.Find ("intermediate").transform.localPosition=new Vector3(531.58f,2.05f,218.3f);
			GameObject.Find ("intermediate").transform.rotation=Quaternion.Euler (0f,180f,0f);
			car.GetComponent<CollisionScript> ().anim.transform.position=new Vector3(538.62f,0.37f,244.69f);
			car.GetComponent<CollisionScript> ().anim.transform.rotation =Quaternion.Euler(0f,159f,0f);
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 130;
		}

	}
	/// <summary>
	/// Shows a Unity ad, then freezes time and audio 0.1 s later through stuck. Invoke runs on
	/// scaled time, so it is scheduled while timeScale is still nonzero.
	/// </summary>
	void addd()
	{
		TsAdsManager.ShowUnityAd();
		Invoke("stuck",0.1f);
	}

	void stuck()
	{
		print ("IN Stuck");
		// The game stays frozen until resume_game, goto_menu or replay_game sets timeScale back to
		// 1.
		Time.timeScale = 0;
		AudioListener.pause=true;
	}

	void Update () {


		
	}
	void resume_game()
	{
		// Slides pause_screen up to y 10 over 1 s after a 0.5 s delay; on completion ColorChange
		// brings the HUD back.
		iTween.MoveTo (GameObject.Find ("pause_screen"), iTween.Hash ("y", 10f, "time", 1f, "delay",0.5f, "easetype", iTween.EaseType.linear,"oncomplete", "ColorChange", "oncompletetarget", gameObject));
		// Clearing paus lets tk2dcam's time-out check fire again.
		GameObject.Find ("Police Car").GetComponent<CollisionScript> ().paus = false;
		// Needed for the slide-out above to advance, because tk2dcam's pause leaves timeScale at
		// 0.
		Time.timeScale = 1;
		AudioListener.pause = false;
	}

	/// <summary>
	/// Undoes tk2dcam's HUD hiding: the four drive buttons become opaque white, the timer and pause
	/// button slide back to their local spots in 0.1 s, and the map returns. Called from Start and
	/// when the overlay tweens in resume_game and start_level complete.
	/// </summary>
	void ColorChange()
	{
		Debug.Log ("color change");
		Debug.Log ("showing canvas");
		GameObject.Find ("Gas").GetComponent<Image> ().color = new Color (1f, 1f, 1f,1);
		GameObject.Find ("Brake").GetComponent<Image> ().color = new Color (1f, 1f, 1f,1);
		GameObject.Find ("Right").GetComponent<Image> ().color = new Color (1f, 1f, 1f,1);
		GameObject.Find ("Left").GetComponent<Image> ().color = new Color (1f, 1f, 1f,1);
		iTween.MoveTo (GameObject.Find ("timer"), iTween.Hash ("x", -3.36f,"y",2.53f,"z",1.23f, "time", 0.1f,"islocal",true, "delay",0f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("pause_button"), iTween.Hash ("y", 1.81f, "time", 0.1f,"islocal",true, "delay",0f, "easetype", iTween.EaseType.linear));
		map.SetActive (true);
	}
	void goto_menu()
	{
		// Shows the interstitial prepared in Start and makes the banner visible again.
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.VisibleAdmob ();
		// Reset before loading, because timeScale and the audio pause carry over into the menu
		// scene.
		Time.timeScale = 1;
		AudioListener.pause = false;
		Application.LoadLevel("menu");
	}
	void replay_game()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		int level_num=PlayerPrefs.GetInt("levelConditions");
		// Writes back the level number it just read, so the reloaded "playscreen" scene's Start
		// sets up the same level.
		PlayerPrefs.SetInt("levelConditions", level_num);
		Application.LoadLevel ("playscreen");
	}
	/// <summary>
	/// Dismisses the level's task screen, frees the car and sets the real time limit.
	/// </summary>
	void start_level()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		int level_id = PlayerPrefs.GetInt ("levelConditions");
		// Level 1's task screen is named "level_task_screen"; the others carry the level number,
		// e.g. "level_task_screen_4".
		if (level_id == 1) {
			iTween.MoveTo (GameObject.Find ("level_task_screen"), iTween.Hash ("x", 0f, "y", 10f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "ColorChange", "oncompletetarget", gameObject));
		} else {
			iTween.MoveTo (GameObject.Find ("level_task_screen_" + level_id), iTween.Hash ("x", 0f, "y", 10f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "ColorChange", "oncompletetarget", gameObject));

		}
		car.GetComponent<Rigidbody> ().isKinematic = false;
		levelStarted = true;

		// These values replace the ones set in Start, e.g. level 8 goes from 130 to 160 seconds,
		// shown as 02:40.
		if (level_id == 1) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 130;

		} else if (level_id == 2) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 140;
		} else if (level_id == 3) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 150;

		} else if (level_id == 4) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 110;

		} else if (level_id == 5) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 130;

		} else if (level_id == 6) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 100;

		} else if (level_id == 7) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 110;

		} else if (level_id == 8) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 160;

		}

	}
	/// <summary>
	/// Both keys advance together, e.g. finishing level 3 stores 4 in "Level" and in
	/// "levelConditions" before returning to level selection. A higher "Level" is kept.
	/// </summary>
	void next_level()
	{	int level_id = PlayerPrefs.GetInt ("levelConditions");
		print("You was playing level"+level_id);
		if (PlayerPrefs.GetInt ("Level") < level_id+1)
			PlayerPrefs.SetInt ("Level",level_id+1);
		PlayerPrefs.SetInt ("levelConditions",level_id+1);
		Application.LoadLevel ("levelselection");
	}

	void game_finished()
	{
		Application.LoadLevel("menu");

	}
	
}
