/*
 * Runs one race. A three-second countdown comes first; then the opponents and start gate are
 * released and the race timer counts down, and the time-up panel shows when it runs out. The
 * pause, resume, restart and panel methods are UI handlers that toggle panels, the controller and
 * Time.timeScale. GameMenu.Cycle picks which bike is shown. The static isnext tells the menu scene
 * to reopen level selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {
	
	public GameObject GamePause,GameFailed,GameFailed1,GameComplete,HUD,TimeupFail;
	public GameObject controller;
	public GameObject opp1,opp2,StartGate;
	public static int Level;
	bool ispause;
	public Text text;
	public Text text2;
	public GameObject CycleRed,CycleBlue;
	/// <summary>
	/// Race time in seconds, shown rounded with "F0"; it only starts dropping once timer2 has
	/// finished.
	/// </summary>
	public float timer = 3000f;   
	/// <summary>
	/// Shown rounded while at or above 1, so 2.6 shows "3"; below 1 it shows "GO", and below 0 the
	/// race begins.
	/// </summary>
	float timer2 = 3f;

	public static bool isnext = false;

	#region MonoCallBacks
	// Use this for initialization
	void Start () {
		isnext = false;
		timer2 = 3f;
		Time.timeScale = 1;		
		HUD.SetActive (false);
		// A cycle of 0 means none was picked in the menu, so the red bike is the default.
		if (GameMenu.Cycle == 0) {
				GameMenu.Cycle = 1;
		}
		if (GameMenu.Cycle == 1) {
						CycleRed.SetActive (true);
						CycleBlue.SetActive (false);
		} if (GameMenu.Cycle == 2) {
						CycleBlue.SetActive (true);
						CycleRed.SetActive (false);
		} 
		
	}
	
	void Update () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Escape toggles between Pause and Resume according to ispause.
		if (Input.GetKeyDown (KeyCode.Escape) && !ispause) {


				Pause ();
			
					} else if (Input.GetKeyDown (KeyCode.Escape) && ispause) {
				
					Resume ();

						}

		if (timer2 >= 1f) {
			timer2 -= Time.deltaTime;
			text2.text = timer2.ToString ("F0");
		}else if ((timer2 >= 0) && (timer2 < 1)) {
			timer2 -= Time.deltaTime;
			text2.text = "GO";
		} else {

			// After the countdown, these lookups and the enabling below run again on every frame,
			// not just once.
			opp1 = GameObject.FindGameObjectWithTag("Opponent1");
			opp2 = GameObject.FindGameObjectWithTag("Opponent2");
			StartGate = GameObject.FindGameObjectWithTag("StartGate");




			print (opp1.name);
			
			opp1.GetComponent<hoMove>().enabled = true;
			opp2.GetComponent<hoMove>().enabled = true;
			StartGate.GetComponent<Animator>().enabled = true;
			HUD.SetActive (true);
			text2.gameObject.SetActive (false);
			if (timer >= 0f) {
				timer -= Time.deltaTime;
			
				text.text = timer.ToString ("F0");
				
				
				// Once timer drops below 0, the outer check skips this block. TimesUp's own panel
				// check stops a repeat call from showing the panel twice.
				if (timer <= 0) {
					
					Invoke ("TimesUp", 0.75f);
					
				}
			}
		}
		}



	
	#endregion
	
	#region GUI Panel Methods


	/// <summary>
	/// Unlike Pause, this always freezes time, whatever "Removeads" holds.
	/// </summary>
	public void pausenew()//pressed panel back button
	
	{
		controller.SetActive (false);
		HUD.SetActive (false);
		GamePause.SetActive (true);
		

		ispause = true;
		Time.timeScale = 0f;
	}
	public void Pause ()//pressed panel back button 
	{
		controller.SetActive (false);
		HUD.SetActive (false);
		GamePause.SetActive (true);


		ispause = true;
		// The game freezes only while "Removeads" is 0; otherwise the pause panel shows over a
		// running game.
		if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
			Time.timeScale = 0f;
		}
	}

	public void Restart()
	{
		HUD.SetActive (true);
		
		controller.SetActive (true);
		Time.timeScale = 1f;
		// Reloads the current scene; Start then resets the countdown, isnext and the time scale.
		Application.LoadLevel(Application.loadedLevel);
		AudioListener.pause = false;
	}


	public void Resume()//puase panel resume button
	{
		controller.SetActive (true);
		Time.timeScale = 1;
		ispause = false;
		HUD.SetActive (true);
		GamePause.SetActive (false);
		// Sound stays paused if "music" is 1, the same on/off encoding GameMenu writes.
		AudioListener.pause = PlayerPrefs.GetInt ("music") == 1;
		
	}

	public void Home()
	{
		Application.LoadLevel (0);

	}

	public void Next()
	{
		isnext = true;
		Time.timeScale = 1f;
		// Loads the scene one build index below this one, with isnext set for GameMenu's Start to
		// read.
		Application.LoadLevel(Application.loadedLevel - 1);

	}



	#endregion



	#region GamePlayPanel Panel Methods





	public void GameCompletePanel()//level completed
	{
		HUD.SetActive (false);
		GameComplete.SetActive (true);
		GameFailed.SetActive (false);

		
	}

	public void GameFailPanel()//level failed1 
	{
		HUD.SetActive (false);
		GameComplete.SetActive (false);
		GamePause.SetActive (false);
		GameFailed.SetActive (true);

	}



	/// <summary>
	/// Invoked 0.2 s after the time-up panel appears, and freezes time only while "Removeads" is 0.
	/// </summary>
	void failads(){
		if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
			Time.timeScale = 0f;
		}
	}
	public void TimesUp()//time is up failed panel
	{
		if(!TimeupFail.activeSelf){
			Invoke("failads", 0.2f);
			HUD.SetActive (false);
			TimeupFail.SetActive (true);
		}
		
	}
	
	
	public void GameFailPanel1()//level failed2
	{
		HUD.SetActive (false);
		GameFailed1.SetActive (true);
	}
	
	
	
	public void GamePausePanel()
	{
		HUD.SetActive (false);
		GamePause.SetActive (true);
	}
	
	public void LevelSelection(int LevelNum)
	{
		// Writes GameMenu.Level, not this class's own static Level, before reloading the gameplay
		// scene.
		GameMenu.Level = LevelNum;
		Application.LoadLevel ("GamePlay");
	}

	
	
	
	#endregion
}
