/*
 * Runs the level countdown and the pause and time-out flows. Start hides the timer, pause button
 * and map until play's ColorChange brings them back. Update lowers count by the frame time, clamps
 * it at 0 and writes it as mm:ss to the "Timer" text mesh. When count reaches 0 and the level is
 * not over, completed or paused, it hides the HUD and slides in the game-over screen; that tween
 * ends in a Unity ad and a freeze.
 */
using UnityEngine;
using System.Collections;

public class tk2dcam : MonoBehaviour {

	// Use this for initialization
	public tk2dTextMesh timer;
	/// <summary>
	/// Seconds left; play overwrites this in Start and again in start_level.
	/// </summary>
	public float count=200;
	public GameObject car;
	public GameObject map;
	private bool gameover;
	void Start () {
		timer = GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ();
		gameover=false;
		// A zero-time tween moves the timer off to y 4 at once.
		iTween.MoveTo (GameObject.Find ("timer"), iTween.Hash ( "y",4f, "time", 0f, "delay",0f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("pause_button"), iTween.Hash ( "y",4f, "time", 0f, "delay",0f, "easetype", iTween.EaseType.linear));
		map.SetActive (false);
	}

	void Update () {

		bool completed=GameObject.Find ("Police Car").GetComponent<CollisionScript> ().level_completed;
		// Both flags are re-read from CollisionScript every frame, so the local gameover set below
		// is replaced on the next frame.
		gameover=car.GetComponent<CollisionScript>().game_over;


		if (count <= 0 && !gameover&& !completed && !GameObject.Find ("Police Car").GetComponent<CollisionScript> ().paus) {
			gameover = true;
			car.GetComponent<Rigidbody> ().isKinematic = true;
			iTween.MoveTo (GameObject.Find ("timer"), iTween.Hash ( "y",4f, "time", 0f, "delay",0f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("pause_button"), iTween.Hash ( "y",4f, "time", 0f, "delay",0f, "easetype", iTween.EaseType.linear));
			map.SetActive (false);
			Debug.Log ("hiding canvas");
			car.GetComponent<CollisionScript> ().hideCanvas ();
			iTween.MoveTo (GameObject.Find ("game_over_screen"), iTween.Hash ("y", 0f, "time", 1f, "delay",0.5f, "easetype", iTween.EaseType.easeOutElastic,"oncomplete", "unityAdd", "oncompletetarget", gameObject));
			car.GetComponent<Rigidbody> ().isKinematic = true;
		} 

		// deltaTime is 0 while timeScale is 0, so the count stops during a frozen pause. It keeps
		// running during the 1 s before delayedFreeze takes effect.
		count -= Time.deltaTime;
		if (count < 0)
			count = 0;
		// A count of 125.7 gives 2 minutes and 5 seconds, shown as "02:05".
		float minutes = Mathf.FloorToInt (count / 60);
		float seconds = Mathf.FloorToInt(count % 60);
		timer.text = string.Format("{0:00}:{1:00}", minutes, seconds);
	}
	void unityAdd()
	{
		TsAdsManager.ShowUnityAd();
		Invoke("stuck",0.1f);
	}

	void stuck()
	{
		Time.timeScale = 0;
		AudioListener.pause=true;
	}
		

	/// <summary>
	/// Does nothing while the car is collided. iTween stops when timeScale is 0, so delayedFreeze
	/// freezes time only after 1 s, once the pause screen's 0.5 s delay and 0.25 s slide have
	/// finished.
	/// </summary>
	void pause_game()
	{	if (!GameObject.Find ("Police Car").GetComponent<CollisionScript> ().collided) {
			GameObject.Find ("Police Car").GetComponent<CollisionScript> ().paus = true;
			Debug.Log ("hiding canvas");
			car.GetComponent<CollisionScript> ().hideCanvas ();
			StartCoroutine (delayedFreeze ());
			AudioListener.pause = true;
			iTween.MoveTo (GameObject.Find ("pause_screen"), iTween.Hash ("y", 0f, "time", 0.25f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
			map.SetActive (false);
			iTween.MoveTo (GameObject.Find ("timer"), iTween.Hash ("y", 4f, "time", 0f, "delay", 0f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("pause_button"), iTween.Hash ("y", 4f, "time", 0f, "delay", 0f, "easetype", iTween.EaseType.linear));

		}

	}
	IEnumerator delayedFreeze()
	{
		yield return new WaitForSeconds (1);
		Time.timeScale = 0;
	}

}
