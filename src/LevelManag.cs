/*
 * Runs one level for the object it is attached to: it counts cloud pickups and collisions, and it
 * decides death or finish from how far the object has travelled along z. FixedUpdate updates the
 * dead and finish flags. Update and OnGUI then act on those flags: they pause, play sounds and
 * show the in-game, result and death screens. Sounds come from the object named "AudioManager", so
 * that object must exist before Start runs.
 */
using UnityEngine;

[System.Serializable]
public class LevelManag : MonoBehaviour {

	public int puntuation;
	public int sweeties;
	public int hits;
	public AnimationCurve curva;
	public Transform deadPoint;
	public Transform finishPoint;
	bool isDead;
	bool isFinished;
	public Camera gameCamera;
	public GUISkin gameSkin;
	public int countPuntuation;
	public int countSweeties;
	public int countHits;
	private float timer;
	bool pause;
	GameObject music;
	bool deathSound;
	AudioManager audioManager;

	
	void Start () {

		pause = false;
		audioManager = (AudioManager) GameObject.Find("AudioManager").GetComponent(typeof(AudioManager));
		deathSound = false;
		audioManager.music.Stop();
		audioManager.wind.Play();

	}
	
	void FixedUpdate () {

		// Moves the dead point to the world point under the screen's bottom-left corner, so
		// falling behind the camera's view along z counts as death.
		deadPoint.transform.position = gameCamera.ScreenToWorldPoint(new Vector3(0,0,0));
		finishPoint.transform.position = new Vector3(finishPoint.transform.position.x, finishPoint.transform.position.y, 1000);

		// The flags are set at the end of this method, so freezing and score counting act on the
		// previous physics step's result.
		if (isDead == true)
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;

		if (isFinished == true) {
			audioManager.wind.Stop();
			// CountScore runs on every physics step after the finish, so the result screen counts
			// up over time.
			CountScore();
		}

		isDead = transform.position.z < deadPoint.position.z;
		isFinished = transform.position.z > finishPoint.position.z;

	}

	void Update () {
		
		// The time scale is global and stays in force after a scene load, so each exit path resets
		// it to 1 first.
		if (pause == true) Time.timeScale = 0; else Time.timeScale = 1;   // PAUSES

		// The deathSound flag makes the death sound play only once, even though isDead stays true
		// on every later frame.
		if (deathSound == false && isDead == true) {
			deathSound = true;
			audioManager.death.Play();
		}
	
	}

	void OnCollisionEnter(Collision other) {

		audioManager.hit.Play();
		hits+=1;

	}

	void OnTriggerEnter(Collider col) {
		if (col.transform.tag == "sweetcloud") {
			audioManager.sweetie.Play();
			sweeties+=1;
		}

	}

	void OnGUI() {

		if(isFinished == false && isDead == false) {
			// For example, 3 clouds and 2 hits give 750 - 400 = 350. A negative total is shown as
			// "0" but is kept negative. The value stops changing once the level is finished.
			puntuation = (sweeties*250)-(hits*200); // CALCULATING PUNTUATION
			if (puntuation < 0)
				GUI.Label(new Rect(Screen.width/2 - 50, Screen.height - 38, 100, 40), "0", gameSkin.label);
			else
				GUI.Label(new Rect(Screen.width/2 - 50, Screen.height - 38, 100, 40), puntuation.ToString(), gameSkin.label);

			if (GUI.Button(new Rect(0,0, Screen.width*0.1f, Screen.width*0.1f), " ", gameSkin.customStyles[6])) {
				audioManager.button_2.Play();
				pause = !pause;
			}

			if (pause == true)  // MENU WHEN PAUSE
			{
				if (GUI.Button(new Rect(Screen.width-100, 0, 100, 100), " ", gameSkin.customStyles[1])) { // EXIT
					audioManager.button_2.Play();
					audioManager.wind.Stop();
					Time.timeScale = 1;
					Application.LoadLevel("SinglePlayerMenu");
				}
			}

			// This if has no braces, so the restart button is drawn only while the game is not
			// paused.
			if (pause == false)
			if (GUI.Button(new Rect(Screen.width-Screen.width*0.1f, 0, Screen.width*0.1f, Screen.width*0.1f), " ", gameSkin.customStyles[5])) { // RESTART
				audioManager.button_2.Play();
				Application.LoadLevel(Application.loadedLevel);
			}

		}

		if (isFinished == true && isDead == false) {

			collider.enabled = false;

			// This block runs on every GUI call while finished. GetInt returns 0 for a missing
			// key, so a first result of 0 or below is never stored as the best.
			int bestPuntuation = PlayerPrefs.GetInt(Application.loadedLevelName + "_puntuation");
			PlayerPrefs.SetInt("lastPuntuation", puntuation);
				
			if (bestPuntuation < puntuation) 
				PlayerPrefs.SetInt(Application.loadedLevelName + "_puntuation" , puntuation);

			Vector2 boxSize = new Vector2(Screen.width*0.8f, Screen.height*1);
			GUI.BeginGroup(new Rect((Screen.width - boxSize.x)/2, (Screen.height - boxSize.y)/2, boxSize.x, boxSize.y), " ", gameSkin.customStyles[3]);

				GUI.Label(new Rect(Screen.width*0.15f, Screen.height*0.275f, 70, 70), " ", gameSkin.GetStyle("SweetieIcon"));

				GUI.Label(new Rect(Screen.width*0.16f, Screen.height*0.42f, 55, 55), " ", gameSkin.GetStyle("HitIcon"));

				GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.275f, 120, 70), "Clouds: ", gameSkin.label);
				GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.395f, 100, 70), "Hits: ", gameSkin.label);
				GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.515f, 100, 70), "Score: ", gameSkin.label);
				GUI.Label(new Rect(Screen.width*0.4f, Screen.height*0.275f, Screen.width*0.2f, 70), countSweeties.ToString() + "/40", gameSkin.label);
				// This shows the hit count and its penalty, so 2 hits read "2(-400)".
				GUI.Label(new Rect(Screen.width*0.4f, Screen.height*0.395f, Screen.width*0.2f, 70), countHits.ToString() + "(" + countHits*-200 + ")", gameSkin.label);
				GUI.Label(new Rect(Screen.width*0.4f, Screen.height*0.515f, Screen.width*0.2f, 70), countPuntuation.ToString(), gameSkin.label);

				if (GUI.Button(new Rect(Screen.width*0.487f, Screen.height*0.688f, Screen.width*0.118f, Screen.width*0.118f), " ", gameSkin.customStyles[2])) { // NEXT LEVEL
					audioManager.button_2.Play();
					// Loads the next scene by build index.
					Application.LoadLevel(Application.loadedLevel+1);
				}

				if (GUI.Button(new Rect(Screen.width*0.362f, Screen.height*0.685f, Screen.width*0.118f, Screen.width*0.118f), " ", gameSkin.button)) { // RESTART
					audioManager.button_2.Play();
					Application.LoadLevel(Application.loadedLevelName);
				}

				if (GUI.Button(new Rect(Screen.width*0.242f, Screen.height*0.685f, Screen.width*0.118f, Screen.width*0.118f), " ", gameSkin.customStyles[1])) { // EXIT
					audioManager.button_2.Play();
					audioManager.wind.Stop();
					Application.LoadLevel("SinglePlayerMenu");
				}

			GUI.EndGroup();

		}

		if (isDead == true) {

			float buttonSize = Screen.width*0.2f;
			audioManager.wind.Stop();

			if (GUI.Button(new Rect(Screen.width/2+80, Screen.height/2-buttonSize/2, buttonSize, buttonSize), " ", gameSkin.button)) { // RESTART
				audioManager.button_2.Play();
				Application.LoadLevel(Application.loadedLevelName);
			}

			if (GUI.Button(new Rect(Screen.width/2 - (buttonSize+80), Screen.height/2-buttonSize/2, buttonSize, buttonSize), " ", gameSkin.customStyles[1])) { // EXIT
				audioManager.button_2.Play();
				audioManager.wind.Stop();
				Application.LoadLevel("SinglePlayerMenu");
			}

		}

	}

	void CountScore() {

		timer += Time.deltaTime;

		// The curve scales each total by the time since the finish. For example, a curve value of
		// 0.5 with 30 clouds gives 15, and the int cast truncates fractions.
		countSweeties = (int) (curva.Evaluate(timer) * sweeties);
		countHits = (int) (curva.Evaluate(timer) * hits);
		countPuntuation = (int) (curva.Evaluate(timer) * puntuation);

	}

}
