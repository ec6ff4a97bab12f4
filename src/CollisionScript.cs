/*
 * Runs the player car's trigger and collision events in a level-based driving game, with the level
 * being played read from the PlayerPrefs key "levelConditions" and the highest unlocked level kept
 * under "Level". Entering the checkpoint object named "intermediate" either moves that checkpoint
 * to its next spot and starts a short cutscene, or finishes the level and unlocks the next one.
 * Update then times each cutscene phase through the isAnimStarted, isAnim2started and
 * isAnim3started flags with the timers t, t2 and t3, giving camera, controls and physics back when
 * a phase ends. Ramming tagged opponent cars drains their health, and at zero it stops them, fades
 * the screen and calls startAnim two seconds later. collided blocks re-entry until Update clears
 * it, int_count counts checkpoint passes within a level, and game_over and level_completed keep
 * the two endings apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CollisionScript : MonoBehaviour {

	/// <summary>
	/// Unity calls this when the car enters a trigger volume. The level branches form one else-if
	/// chain, and each needs collided, game_over and paus all false, so a trigger that fires while
	/// a cutscene is running or the game is paused or lost does nothing.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		// Read once per trigger. Every branch below compares against this value rather than
		// reading the key again.
		int currentLevel = PlayerPrefs.GetInt ("levelConditions");
		Debug.Log ("Trigger entered");
		Debug.Log ("level playing is "+currentLevel);
		// Sits outside the else-if chain and ignores the guard flags, so it runs on every hurdle
		// contact.
		if (other.gameObject.tag == "hurdle") 
		{
			print ("Yes...No");
			instant_car.SetActive(true);
		}

		//Intermediate car collison handling
		if (other.transform.name == "intermediate" && currentLevel == 1 && collided==false && game_over==false && paus==false) 
		{
			// Set before anything else so further trigger callbacks from the same checkpoint are
			// ignored until Update resets it at the end of the cutscene.
			collided = true;
			print ("level 1 collision occured");
			// Making the body kinematic freezes the car against physics while the cutscene plays.
			car.GetComponent<Rigidbody> ().isKinematic = true;

			AudioListener.pause = true;

			// Parking the checkpoint at local origin takes it off the route once the level's last
			// checkpoint is done.
			GameObject.Find ("intermediate").transform.localPosition = new Vector3 (0f,0f,0f);
			GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,0f,0f);

			int level=PlayerPrefs.GetInt ("Level");
			// Unlock rule: the next level opens only when the level just played is the highest
			// unlocked and is below 8. With Level=1 and level 1 played, Level becomes 2; replaying
			// level 1 with Level=3 leaves it at 3.
			if (level==PlayerPrefs.GetInt("levelConditions") && level < 8 && currentLevel == 1)
			{
				level++;
				PlayerPrefs.SetInt ("Level", level);
				print ("level updated to " + level);
			}

			// Once true, OnCollisionEnter no longer treats blockades or traffic as game over.
			level_completed = true;
			Debug.Log ("hiding canvas");
			hideCanvas ();
			map.SetActive (false);
			// Hands the ending to Update, which waits four seconds for level 1 and then calls
			// levelComplete. The main camera is switched off while the anim object is shown.
			isAnimStarted=true;
			anim.SetActive (true);
			m_camera.SetActive (false);
		}

		else if (other.transform.name == "intermediate" && currentLevel == 2 && collided==false && game_over==false && paus==false) 
		{
			collided = true;
			print ("level 2 collision occured");
			car.GetComponent<Rigidbody> ().isKinematic = true;

			AudioListener.pause = true;
			GameObject.Find ("intermediate").transform.localPosition = new Vector3 (0f,0f,0f);
			GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,0f,0f);

			int level=PlayerPrefs.GetInt ("Level");
			if (level==PlayerPrefs.GetInt("levelConditions") && level < 8 && currentLevel == 2)
			{
				level++;
				PlayerPrefs.SetInt ("Level", level);
				print ("level updated to " + level);
			}

			level_completed = true;

			Debug.Log ("hiding canvas");
			hideCanvas ();
			map.SetActive (false);
			isAnimStarted=true;
			anim.SetActive (true);
			m_camera.SetActive (false);
		}

		else if (other.transform.name == "intermediate" && currentLevel == 3 && collided==false && game_over==false && paus==false) 
		{
			// Level 3 has three checkpoint passes. int_count tells them apart, and Update adds one
			// after each mid-route cutscene. The three ifs are not chained, but none changes
			// int_count, so only one runs per trigger.
			collided = true;

			//last intermediate passed so the level is completed
			if (int_count == 2) 
			{
				// Third pass (int_count 2): the level is finished.
				car.GetComponent<Rigidbody> ().isKinematic = true;
				AudioListener.pause = true;

				GameObject.Find ("intermediate").transform.localPosition = new Vector3 (0f,0f,0f);
				GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,0f,0f);


				int level=PlayerPrefs.GetInt ("Level");
				if (level==PlayerPrefs.GetInt("levelConditions") && level < 8 && currentLevel == 3)
				{
					level++;
					PlayerPrefs.SetInt ("Level", level);
					print ("level updated to " + level);
				}

				level_completed = true;

				Debug.Log ("hiding canvas");
				hideCanvas ();

				// Reaches anim through the car's own CollisionScript and places it at this level's
				// ending pose before it is activated.
				car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(320.86f,0.27f,66.89f);
				car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0f,-317f,0f);

				map.SetActive (false);
				isAnimStarted=true;
				anim.SetActive (true);
				m_camera.SetActive (false);
			}

			//second last intermediate passed. one more is left
			if (int_count == 1) 
			{
				// Moves the checkpoint to its final spot so the next pass happens there.
				GameObject.Find ("intermediate").transform.localPosition = new Vector3 (323.43f,2.05f,89.87f);
				GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,180f,0f);

				car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(380.4f,0.36f,549.69f);
				car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0f,159f,0f);

				car.GetComponent<Rigidbody> ().isKinematic = true;
				AudioListener.pause = true;

				map.SetActive (false);
				// isAnim2started starts the mid-route cutscene. Update ends it after four seconds
				// for level 3, raises int_count and gives control back instead of ending the
				// level.
				isAnim2started = true;
				anim.SetActive (true);
				five = true;
				m_camera.SetActive (false);
			}	

			//first intermediate passed. still more are left
			if (int_count == 0) 
			{
				print ("level 3 first collision");

				// First pass: the checkpoint moves ahead to the second spot.
				GameObject.Find ("intermediate").transform.localPosition = new Vector3 (359.63f,2.05f,543.16f);
				GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,90f,0f);

				car.GetComponent<Rigidbody> ().isKinematic = true;
				AudioListener.pause = true;

				map.SetActive (false);
				isAnim2started = true;
				anim.SetActive (true);
				five = true;
				m_camera.SetActive (false);
			}
		}

			//4th level completion handling

			else if (other.transform.name == "intermediate" && currentLevel == 4 && collided == false && game_over == false && paus==false) 
			{
				// Levels 4 and 7 play no cutscene; the level-complete screen comes up at once
				// through levelComplete.
				collided = true;

				print ("level 4 collision occured");
				car.GetComponent<Rigidbody> ().isKinematic = true;
				AudioListener.pause = true;
				GameObject.Find ("intermediate").transform.localPosition = new Vector3 (0f,0f,0f);
				GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,0f,0f);


				int level=PlayerPrefs.GetInt ("Level");
				if (level==PlayerPrefs.GetInt("levelConditions") && level < 8 && currentLevel == 4)
				{
					level++;
					PlayerPrefs.SetInt ("Level", level);
					print ("level updated to " + level);
				}

				level_completed = true;

				Debug.Log ("hiding canvas");
				hideCanvas ();
				map.SetActive (false);
				levelComplete ();
			} 

			//5th level completion handling
			else if (other.transform.name == "intermediate" && currentLevel == 5 && collided == false && game_over == false && paus==false) 
			{
				// Level 5 uses two passes: int_count 0 moves the checkpoint, and int_count 1 ends
				// the level.
				collided = true;

				//second intermediate passed. intermediate is counted from second so first never passed therefore one more is left
				if (int_count == 1)

				{
					car.GetComponent<Rigidbody> ().isKinematic = true;
					AudioListener.pause = true;

					GameObject.Find ("intermediate").transform.localPosition = new Vector3 (0f,0f,0f);
					GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,0f,0f);

					int level=PlayerPrefs.GetInt ("Level");
					if (level==PlayerPrefs.GetInt("levelConditions") && level < 8 && currentLevel == 5)
					{
						level++;
						PlayerPrefs.SetInt ("Level", level);
						print ("level updated to " + level);
					}

					level_completed = true;

					Debug.Log ("hiding canvas");
					hideCanvas ();

					// Places the ending cutscene for level 5. Update ends it after five seconds,
					// because level 5 is in its five-second group.
					car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(316.12f,0.29f,498.84f);
					car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0f,-311f,0f);

					map.SetActive (false);
					isAnimStarted=true;
					anim.SetActive (true);
					m_camera.SetActive (false);
				}	

				//first intermediate passed. intermediate is counted from second so there are two more left to pass
				if (int_count == 0) 
				{
					print ("level 5 first collision");

					// Moves the checkpoint for the second and last pass of level 5.
					GameObject.Find ("intermediate").transform.localPosition = new Vector3 (323.15f,2.05f,493.58f);
					GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,0f,0f);

					car.GetComponent<Rigidbody> ().isKinematic = true;
					AudioListener.pause = true;

					map.SetActive (false);
					isAnim2started = true;
					anim.SetActive (true);

					m_camera.SetActive (false);
				}
		}

			//6th level completion handling
			else if (other.transform.name == "intermediate" && currentLevel == 6 && collided==false && game_over==false && paus==false) 
			{
				// Level 6 sets isAnimStarted without activating anim here. Update still counts
				// four seconds for level 6 and then calls levelComplete.
				collided = true;

				print ("level 6 collision occured");
				car.GetComponent<Rigidbody> ().isKinematic = true;
				AudioListener.pause = true;

				GameObject.Find ("intermediate").transform.localPosition = new Vector3 (0f,0f,0f);
				GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,0f,0f);


				int level=PlayerPrefs.GetInt ("Level");
				if (level==PlayerPrefs.GetInt("levelConditions") && level < 8 && currentLevel == 6)
				{
					level++;
					PlayerPrefs.SetInt ("Level", level);
					print ("level updated to " + level);
				}

				level_completed = true;

				Debug.Log ("hiding canvas");
				hideCanvas ();

				map.SetActive (false);
				isAnimStarted=true;
				m_camera.SetActive (false);

			}

			//7th completion handling
			else if (other.transform.name == "intermediate" && currentLevel == 7 && collided==false && game_over==false && paus==false) 
			{
				collided = true;
				//last intermediate passed so that level is completed.
				print ("level 7 collision occured");
				car.GetComponent<Rigidbody> ().isKinematic = true;
				AudioListener.pause = true;
				GameObject.Find ("intermediate").transform.localPosition = new Vector3 (0f,0f,0f);
				GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,0f,0f);


				int level=PlayerPrefs.GetInt ("Level");
				if (level==PlayerPrefs.GetInt("levelConditions") && level < 8 && currentLevel == 7)
				{
					level++;
					PlayerPrefs.SetInt ("Level", level);
					print ("level updated to " + level);
				}

				level_completed = true;
				Debug.Log ("hiding canvas");
				hideCanvas ();
				map.SetActive (false);
				levelComplete ();
			}


			//level 8 completion handling
			else if (other.transform.name == "intermediate" && currentLevel == 8 && collided == false && game_over == false && paus==false) 
			{

				print ("level 8 collision occured");
				// Level 8 follows the same three-pass pattern as level 3, using int_count 0, 1 and
				// 2. Because of the level < 8 check below, finishing level 8 never raises "Level".
				collided = true;

				//last intermediate passed so that level is completed.
				if (int_count == 2) 
				{
					car.GetComponent<Rigidbody> ().isKinematic = true;
					AudioListener.pause = true;
					GameObject.Find ("intermediate").transform.localPosition = new Vector3 (0f,0f,0f);
					GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,0f,0f);


					int level=PlayerPrefs.GetInt ("Level");
					if (level==PlayerPrefs.GetInt("levelConditions") && level < 8 && currentLevel == 8)
					{
						level++;
						PlayerPrefs.SetInt ("Level", level);
						print ("level updated to " + level);
					}

					level_completed = true;
					Debug.Log ("hiding canvas");
					hideCanvas ();

					car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(393.1f,0.29f,505.33f);
					car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0f,46f,0f);

					map.SetActive (false);
					isAnimStarted=true;
					anim.SetActive (true);
					m_camera.SetActive (false);

				}

				//second last intermediate passed. one more is left
				if (int_count == 1) 
				{
					GameObject.Find ("intermediate").transform.localPosition = new Vector3 (399.5f,2.05f,494.85f);
					GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,0f,0f);

					// Repositions the cutscene object for the mid-route animation after the second
					// checkpoint.
					car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(575.37f,0.29f,464.84f);
					car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0f,46f,0f);

					car.GetComponent<Rigidbody> ().isKinematic = true;
					AudioListener.pause = true;


					map.SetActive (false);
					isAnim2started = true;
					five = true;
					anim.SetActive (true);
					m_camera.SetActive (false);

				}	

				//first intermediate passed. still more are left
				if (int_count == 0) 
				{
					// First pass of level 8: the checkpoint moves to the second spot, and firstt
					// is set only here.
					GameObject.Find ("intermediate").transform.localPosition = new Vector3 (583.11f,2.05f,458.69f);
					GameObject.Find ("intermediate").transform.rotation = Quaternion.Euler(0f,0f,0f);

					car.GetComponent<Rigidbody> ().isKinematic = true;
					AudioListener.pause = true;

					map.SetActive (false);
					isAnim2started = true;
					anim.SetActive (true);
					firstt = true;
					m_camera.SetActive (false);

				}
		}
	}

	//function to hide controls
	public void hideCanvas()
	{
		// Only the alpha of the four control images changes, to fully transparent. The objects
		// stay active, and showCanvas reverses this.
		GameObject.Find("Gas").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("Brake").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("Right").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("Left").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
	}

	//function to show controls
	public void showCanvas()
	{
		// Restores full opacity with a white tint, so each image shows its sprite unchanged.
		GameObject.Find("Gas").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("Brake").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("Right").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("Left").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
	}

	//handling ads and after ads response

	private void chartAdd()
	{
		// Runs as an iTween "oncomplete" callback named by string in levelComplete, so renaming it
		// breaks that lookup. After 0.1 s the game is frozen by stuck.
		TsAdsManager.ShowChartboost();
		Invoke ("stuck",0.1f);
			}
	private void unityAdd()
	{
		// Runs by string name as the game-over screen's tween callback, then freezes the game the
		// same way as chartAdd.
		TsAdsManager.ShowUnityAd ();
		Invoke ("stuck", 0.1f);
	}
	private void stuck()
	{
		print ("IN Stuck");
		// With timeScale at 0, scaled-time work halts: Update's timers, pending Invoke calls and
		// WaitForSeconds in the fade coroutines. Start sets it back to 1 when the scene loads
		// again.
		Time.timeScale = 0;
		AudioListener.pause = true;
	}

	//level completion function
	public void levelComplete()
	{
		map.SetActive (false);
		// A tween time of 0 sets the timer and pause button to y 4 at once.
		iTween.MoveTo(GameObject.Find("timer"), iTween.Hash("y", 4f, "time", 0f, "delay", 0f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("pause_button"), iTween.Hash("y", 4f, "time", 0f, "delay", 0f, "easetype", iTween.EaseType.linear));
		// After level 8 the game-complete screen slides in; any other level shows the
		// level-complete screen. Both slides take 0.5 s after a 0.5 s delay, then call chartAdd.
		if (PlayerPrefs.GetInt("levelConditions")==8) 
		{

			iTween.MoveTo(GameObject.Find("game_complete_screen"), iTween.Hash("y", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear,
				"oncomplete", "chartAdd" ,
				"oncompletetarget", this.gameObject));
		}

		else 
		{
			iTween.MoveTo(GameObject.Find("level_complete_screen"), iTween.Hash("y", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear,
				"oncomplete", "chartAdd" ,
				"oncompletetarget", this.gameObject));
		}

	}

	void Start()
	{
		// Zero means level 3's first opponent has not yet been downed; startAnim reads it.
		checkForLvl3 = 0;

		//to start animation
		t = 0f;
		// The timers start at exactly zero because Update uses t == 0 and similar tests to spot a
		// phase's first frame.
		t2 = 0f;
		t3 = 0f;
		anim.SetActive (false);
		isAnimStarted =false;
		isAnim2started = false;
		isAnim3started = false;

		collided = false;
		intermediate_collided=false;

		c1 = false;
		c2 = false;

		int_count = 0;

		climbed = false;
		game_over = false;
		// timeScale and the audio pause are global and outlive scene reloads, so they are reset
		// here in case stuck froze the last run.
		Time.timeScale = 1;
		AudioListener.pause = false;
	}

	private void Update()
	{
		//This is end part of the animation after collision
		if (isAnimStarted==true)
		{
			// First frame of the ending phase. Exact equality works because t only ever takes 0f
			// or sums of frame times.
			if(t==0)
			{
				Debug.Log ("hiding canvas");
				hideCanvas();
			}
			t += Time.deltaTime;
			Debug.Log ("In anim strt");

			//After 4 seconds, game will be followed by an interstitial ad.
			if (t > 4f && (PlayerPrefs.GetInt ("levelConditions") == 1 || PlayerPrefs.GetInt ("levelConditions") == 3 ||
				PlayerPrefs.GetInt ("levelConditions") == 4 || PlayerPrefs.GetInt ("levelConditions") == 6 ||
				PlayerPrefs.GetInt ("levelConditions") == 7))
			{
				t = 0f;
				m_camera.SetActive (true);
				AudioListener.pause = false;
				climbed = false;

				collided = false;

				levelComplete ();
			}

			//for other three levels, the interstitial ad should be shown after 5 seconds.
			if (t > 5f && (PlayerPrefs.GetInt ("levelConditions") == 2||PlayerPrefs.GetInt ("levelConditions") == 5 ||
				PlayerPrefs.GetInt ("levelConditions") == 8)) 
			{
				anim.SetActive (false);
				t = 0f;
				isAnimStarted = false;
				m_camera.SetActive (true);
				AudioListener.pause = false;
				climbed = false;
				collided = false;

				levelComplete ();
			}
		}

		//intermediate animation
		if (isAnim2started) 
		{
			if(t2==0)
			{
				Debug.Log ("hiding canvas");
				hideCanvas();
			}
			t2 += Time.deltaTime;

			//level 3: after 4 seconds of animation, control goes back to the player
			if (PlayerPrefs.GetInt ("levelConditions") == 3 && t2 > 4f) 
			{
				anim.SetActive (false);

				int_count += 1;
				Debug.Log ("showing canvas");
				showCanvas ();

				car.GetComponent<Rigidbody> ().isKinematic = false;
				map.SetActive (true);

				m_camera.SetActive (true);
				AudioListener.pause = false;

				t2 = 0f;
				isAnim2started = false;
				climbed = false;
				five = false;
				collided = false;
			}

			//for two other levels, after 5 seconds of animation
			else if (PlayerPrefs.GetInt ("levelConditions") == 5||PlayerPrefs.GetInt ("levelConditions") == 8) {
				if (t2 > 5f) {
					anim.SetActive (false);

					int_count += 1;
					Debug.Log ("showing canvas");
					showCanvas ();

					car.GetComponent<Rigidbody> ().isKinematic = false;
					map.SetActive (true);

					m_camera.SetActive (true);
					AudioListener.pause = false;

					t2 = 0f;
					isAnim2started = false;
					climbed = false;
					five = false;
					collided = false;
				}
			}
			}


		//After climbing the walls of jail, escape is done. So game is completed.
		if (isAnim3started) 
		{
			// First frame of the escape phase: the other prisoner objects are hidden, and "Prison"
			// is placed and tweened 3 s along local z toward the fence.
			if (t3 == 0) 
			{
				Debug.Log ("hiding canvas");
				hideCanvas ();
				Debug.Log ("moving character");

				//Push the prisoner towards the fence
				GameObject.Find ("Prison3").SetActive(false);

				GameObject.Find ("Prison4").SetActive(false);

				GameObject.Find ("Prison2").SetActive(false);

				GameObject.Find ("Prison").transform.localPosition = new Vector3 (341.03f, -11.54f, -154.83f);
				GameObject.Find ("Prison").transform.rotation = Quaternion.Euler(0f,-180f,0f);

				iTween.MoveTo(GameObject.Find("Prison"), iTween.Hash("z", -160.62f, "time", 3f, "islocal", true, "delay", 0f, "easetype", iTween.EaseType.linear));
			}
			t3 += Time.deltaTime;
			// climbed makes this run once. GameObject.Find does not return inactive objects, so a
			// second Find("Prison") would come back null.
			if (t3 > 2f && climbed==false) 
			{
				GameObject.Find ("Prison").SetActive (false);
				climbed = true;
				Debug.Log ("hide prisoner");

			}
			// After four seconds the main camera returns; only level 5 goes on to the
			// level-complete screen from here.
			if (t3 > 4f) 
			{
				anim.SetActive (false);
				m_camera.SetActive (true);
				t3 = 0f;
				isAnim3started = false;
				climbed = false;

				collided = false;

				int currentLevel = PlayerPrefs.GetInt ("levelConditions");

				if(currentLevel == 5)
				{
					levelComplete ();
				}


			}
		}
	}

	//function to start animation
	public void startAnim()
	{
		// Runs two seconds after an opponent is downed. Level 3 has two opponents: the first call
		// sets checkForLvl3 to 1 and gives the car and controls back, and a later call completes
		// the level. Other levels complete on the first call.
		if (PlayerPrefs.GetInt ("levelConditions") == 3 && checkForLvl3 == 0) 
		{
			checkForLvl3 = 1;
			car.GetComponent<Rigidbody> ().isKinematic = false;
			showCanvas ();
		}
		else
		{
			int level=PlayerPrefs.GetInt ("Level");
			// Same unlock rule as OnTriggerEnter. With Level=6 while playing 6, Level becomes 7;
			// at 8 it stays 8.
			if (level==PlayerPrefs.GetInt("levelConditions") && level < 8 )
			{
				level++;
				PlayerPrefs.SetInt ("Level", level);
				print ("level updated to " + level);
			}
			hideCanvas ();
			levelComplete ();
		}
	}
	/// <summary>
	/// Unity calls this on solid contacts. The tag checks are separate ifs, so one contact can take
	/// several of them.
	/// </summary>
	void OnCollisionEnter(Collision c)
	{


		//Marked cop car handling
		if (c.gameObject.tag == "escaping")
		{
            //will reduce health of marked car
            GameObject.Find("car_01_body").GetComponent<healthController>().getDamage ();

            //checks if otherbody's health is zero
            if (GameObject.Find("car_01_body").GetComponent<healthController>().getHealth() == 0 && c1==false)
			{
				// Every contact with the first marked car costs it health, and the takedown below
				// runs once its health reads exactly 0. c1 is set only in the level 3 branch.
				car.GetComponent<Rigidbody> ().isKinematic = true;

				//if level 1 than that is level 1 of the splineMove script attached to the Car1 marked.
				//if level 3 than that is Car3-1
				if (PlayerPrefs.GetInt ("levelConditions") == 1) 
				{
					// Stopping the spline mover halts the marked car on its path.
					GameObject.Find("Car1").GetComponent<SWS.splineMove>().Stop();
				}
				else if (PlayerPrefs.GetInt ("levelConditions") == 3) 
				{
					c1 = true;
					destIcon.GetComponent<KGFMapIcon>().SetVisibility(false);
					GameObject.Find("Car3-1").GetComponent<SWS.splineMove>().Stop();
				}


				//Remove arrow and map icon
				GameObject.Find("Arrow").SetActive(false);
				// The icon is hidden through KGFMapIcon before the object is destroyed.
				Destroy(destIcon);

				// The fade and the 2-second Invoke run side by side, so startAnim fires while the
				// screen is still fading.
				start_fading();
				//Start animation to go for next objective

				//Hide controls so user cant control car

				hideCanvas();
				//after 2 seconds of fade, animation is started
				Invoke("startAnim", 2f);

			}
		}

		//second opponent of level 3
		if (c.gameObject.tag == "escaping2")
		{
			// Second opponent of level 3, with its own health and its own c2 guard, so its
			// takedown runs once.
			GameObject.Find("car_02_body").GetComponent<healthController>().getDamage ();
			if (GameObject.Find("car_02_body").GetComponent<healthController>().getHealth() == 0 && c2==false)
			{
				c2 = true;
				car.GetComponent<Rigidbody> ().isKinematic = true;
				GameObject.Find("Car3-2").GetComponent<SWS.splineMove>().Stop();
				GameObject.Find("Arrow2").SetActive(false);
				destIcon2.GetComponent<KGFMapIcon>().SetVisibility(false);
				Destroy(destIcon2);
				start_fading();
				hideCanvas();
				Invoke("startAnim", 2f);
			}
		}
		
		//6th level cop car
		if (c.gameObject.tag == "escaping6")
		{
			// Level 6's car has no health check: the first contact stops it and starts the fade.
			car.GetComponent<Rigidbody> ().isKinematic = true;
			GameObject.Find("Car6").GetComponent<SWS.splineMove>().Stop();
			GameObject.Find("Arrow").SetActive(false);
			start_fading();
			hideCanvas();
			Invoke("startAnim", 2f);
		}

		// Blockade and traffic contacts end the run only before the level is completed.
		if (level_completed == false) 
		{

			//game over function handling if player touches blockade or puts itself in the line of sight
			if (c.gameObject.tag == "gameover" || c.gameObject.tag == "TrafficCar") 
			{
				print ("gameover");
				map.SetActive (false);
				iTween.MoveTo(GameObject.Find("timer"), iTween.Hash("y", 4f, "time", 0f, "delay", 0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("pause_button"), iTween.Hash("y", 4f, "time", 0f, "delay", 0f, "easetype", iTween.EaseType.linear));

				Debug.Log ("hiding canvas");
				hideCanvas ();

				//make UI appear from beneath the screen
				iTween.MoveTo(GameObject.Find("game_over_screen_1"), iTween.Hash("y", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear,
					"oncomplete", "unityAdd" ,
					"oncompletetarget", this.gameObject));

				car.GetComponent<Rigidbody> ().isKinematic = true;
				// game_over keeps every checkpoint branch in OnTriggerEnter from running
				// afterwards.
				game_over = true;
			}
		}
	}



	public void start_fading()
	{
		StartCoroutine (fadeOut ());
	}

	//controlling fade in and fade out
	public IEnumerator fadeOut()
	{
		// Each step waits 0.07 s and raises alpha by 0.1 from tranparancy, then starts a fresh
		// coroutine for the next step. Starting at 0, it reaches 1 after about ten steps (about
		// 0.7 s), holds 0.3 s and hands over to fadeIn.
		fadeImg.SetActive(true);
		yield return new WaitForSeconds(0.07f);
		Color colr = fadeImg.GetComponent<Image> ().color;
		tranparancy = tranparancy + 0.1f;
		colr.a = tranparancy;
		fadeImg.GetComponent<Image> ().color = colr;

		if (fadeImg.GetComponent<Image>().color.a < 1.0f)
		{
			print ("pelsara");
			StartCoroutine (fadeOut ());
		} 
		else 
		{
			print ("pelsara4");
			yield return new WaitForSeconds (0.3f);
			StartCoroutine (fadeIn ());
		}
	}

	private IEnumerator fadeIn()
	{
		// Reverses the fade in 0.1 alpha steps every 0.15 s from tranparancy1, about 1.5 s from
		// fully opaque to clear.
		yield return new WaitForSeconds(0.15f);
		Color colr = fadeImg.GetComponent<Image> ().color;
		tranparancy1 = tranparancy1 - 0.1f;
		colr.a = tranparancy1;
		fadeImg.GetComponent<Image> ().color = colr;

		if (fadeImg.GetComponent<Image>().color.a > 0)
		{
			StartCoroutine (fadeIn ());
		} 
		else 
		{
			// Sets GameManager's FadeProcess and resets both alpha counters, so the next fade
			// starts again from 0 and 1.
			GameManager.Instance.FadeProcess = true;
			tranparancy = 0f;
			tranparancy1 = 1f;
			fadeImg.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
			print ("pelsara2");

			fadeImg.SetActive(false);
			print ("pelsara1");
		} 
	}

	public GameObject map;
	public GameObject car;
	public GameObject instant_car;
	public GameObject fadeImg;
	public GameObject destIcon;
	public GameObject destIcon2;
	/// <summary>
	/// Alpha reached by fadeOut; a float field defaults to 0, and fadeIn's end resets it to 0.
	/// </summary>
	public float tranparancy;
	/// <summary>
	/// Alpha reached by fadeIn, counting down from 1.
	/// </summary>
	public float tranparancy1 = 1.0f;

	/// <summary>
	/// Zero until level 3's first opponent is downed, and 1 after that.
	/// </summary>
	public int checkForLvl3;




	public GameObject anim;
	public GameObject m_camera;
	public healthController test;
	public float power;

	/// <summary>
	/// Seconds elapsed in the ending, mid-route and escape phases, each counted only while its flag
	/// is set.
	/// </summary>
	public float t;
	public float t2;
	public float t3;

	/// <summary>
	/// Keep the level 3 opponent takedowns from running twice.
	/// </summary>
	public bool c1;
	public bool c2;

	public bool isAnimStarted;
	public bool isAnim2started;
	public bool isAnim3started;

	public bool firstt;
	public bool level_c;
	public bool first;
	public bool second;
	public bool third;

	/// <summary>
	/// While true, checkpoint triggers are ignored.
	/// </summary>
	public bool paus;
	public bool game_over;
	public bool five;
	public bool collided;

	public bool intermediate_collided;
	public bool level_completed;

	/// <summary>
	/// Checkpoint passes completed in the current level. Update raises it after each mid-route
	/// cutscene, and Start sets it back to 0.
	/// </summary>
	public int int_count;
	public bool climbed;
}
