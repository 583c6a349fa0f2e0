/*
 * Runs the menu scene as a set of panels: main menu, bike selection, level selection and an exit
 * prompt. Buttons and Escape switch panels and move the camera's RMCSmoothFollow target between
 * three anchors. The static Level, Cycle and IsMusicOn carry the player's choices into the
 * gameplay scene. Start reads GamePlay.isnext to jump straight to level selection. Music state is
 * saved under "music", where 0 means on.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameMenu : MonoBehaviour {

	public GameObject MenuPenal;
	public GameObject LevelSelection;
	public GameObject ExitPenal;
	public GameObject Loading;
	public GameObject CycleSelection;
	public GameObject cam1;
	public GameObject CamPos1;
	public GameObject CamPos2;
	public GameObject CamPos3;
   	/// <summary>
   	/// Static so the chosen level survives the scene load in Levelselection; Level2Enable reads it
   	/// to place the player.
   	/// </summary>
   	public static int Level;
	public static string LevelName;
	public GameObject musicOn,musicOff;
	public static bool IsMusicOn;
	private int camPosInt;
	private bool isCamPos;
	/// <summary>
	/// 1 is the red bike and 2 the blue; GamePlay treats 0 as unset and turns it into 1.
	/// </summary>
	public static int Cycle;
	#region MonoCallbacks

	void Start () {

	// Coming back through GamePlay.Next skips the main panel and opens level selection with the
	// camera at the third anchor.
	if (GamePlay.isnext) {
				MenuPenal.SetActive(false);
				CycleSelection.SetActive(false);
				LevelSelection.SetActive(true);
				cam1.GetComponent<RMCSmoothFollow>().target= CamPos3.transform;
				ExitPenal.SetActive(false);
			
		} else {
				}
		// Cleared at once so the next visit to this scene starts from the main panel.
		GamePlay.isnext = false;
				Time.timeScale = 1;
			// A missing "music" key reads as 0, so music starts on by default.
			IsMusicOn = PlayerPrefs.GetInt ("music") == 0;

		if (IsMusicOn) {
			musicOn.SetActive(true);
			musicOff.SetActive(false);
			AudioListener.pause = false;
		}else{
			musicOn.SetActive(false);
			musicOff.SetActive(true);

			AudioListener.pause = true;
		}
	}
	
	void Update () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Escape steps back one panel: level selection to menu, menu to exit prompt, exit prompt
		// to menu. While bike selection is showing, none of these match and nothing changes.
		if (Input.GetKeyDown (KeyCode.Escape)) {

			if(LevelSelection.activeSelf){

				MenuPenal.SetActive(true);
				cam1.SetActive(true);
				LevelSelection.SetActive(false);
				ExitPenal.SetActive(false);
				cam1.GetComponent<RMCSmoothFollow>().target= CamPos1.transform;
			}else if(MenuPenal.activeSelf){
				MenuPenal.SetActive(false);

				LevelSelection.SetActive(false);
				ExitPenal.SetActive(true);
			}else if(ExitPenal.activeSelf){
				MenuPenal.SetActive(true);

				LevelSelection.SetActive(false);
				ExitPenal.SetActive(false);
			}



		
		}


	}   
	#endregion

	#region public Mehods

   public void Levelselection(int LevelNum)
	{
		Loading.SetActive (true);
		Level = LevelNum;
		// Level is set before the load so the gameplay scene can read it.
		Application.LoadLevel ("GamePlay");
	}

	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Aldera%20Games%20Studio&hl=en");
	}

	public void Share()
	{

	}

   #endregion
   #region Button Click Methods

   /// <summary>
   /// The name comes from the UI button's string argument, and each check runs in turn.
   /// </summary>
   public void Buttons(string buttonName)
   {
	if (buttonName == "play") {
		    MenuPenal.SetActive(false);
		    CycleSelection.SetActive(true);
			LevelSelection.SetActive(false);
			cam1.GetComponent<RMCSmoothFollow>().target= CamPos2.transform;
			ExitPenal.SetActive(false);
	}
	if (buttonName == "CycleBlue") {
			
			MenuPenal.SetActive(false);
			CycleSelection.SetActive(false);
			LevelSelection.SetActive(true);
			cam1.GetComponent<RMCSmoothFollow>().target= CamPos3.transform;
			ExitPenal.SetActive(false);
			Cycle = 2;
		}
	if (buttonName == "CycleRed") {
			
			MenuPenal.SetActive(false);
			CycleSelection.SetActive(false);
			LevelSelection.SetActive(true);
			cam1.GetComponent<RMCSmoothFollow>().target= CamPos3.transform;
			ExitPenal.SetActive(false);
			Cycle=1;
		}
	if (buttonName == "exit") {
			MenuPenal.SetActive(false);
			LevelSelection.SetActive(false);
			ExitPenal.SetActive(true);
		}


	if (buttonName == "yes") {
			Application.Quit();
		}
	if (buttonName == "no") {
			MenuPenal.SetActive(true);
			cam1.SetActive(true);
			LevelSelection.SetActive(false);
			ExitPenal.SetActive(false);

		}
	if (buttonName == "Home") {
			Loading.SetActive(true);
			Application.LoadLevel("GameMenu");
		}
	// Works like Escape in Update, with one more branch. It returns to the menu from bike
	// selection, where neither the menu nor the level panel is active.
	if (buttonName == "back") {
			
			if(LevelSelection.activeSelf){
				
				MenuPenal.SetActive(true);
				cam1.SetActive(true);
				LevelSelection.SetActive(false);
				ExitPenal.SetActive(false);
				cam1.GetComponent<RMCSmoothFollow>().target= CamPos1.transform;
			}else if(MenuPenal.activeSelf){
				MenuPenal.SetActive(false);
				
				LevelSelection.SetActive(false);
				ExitPenal.SetActive(true);
			}else if(ExitPenal.activeSelf){
				MenuPenal.SetActive(true);
				
				LevelSelection.SetActive(false);
				ExitPenal.SetActive(false);
			}else if( !MenuPenal.activeSelf && !LevelSelection.activeSelf){

				MenuPenal.SetActive(true);
				
				LevelSelection.SetActive(false);
				ExitPenal.SetActive(false);
			}
			
			
			
		}

	if (buttonName == "music") {

			// Flips the flag first, then stores 0 for on and 1 for off, the values Start reads
			// back.
			IsMusicOn = !IsMusicOn;

			if (IsMusicOn) {
				musicOn.SetActive(true);
				musicOff.SetActive(false);
				PlayerPrefs.SetInt("music",0);
				AudioListener.pause = false;
			}else{
				musicOn.SetActive(false);
				musicOff.SetActive(true);
				PlayerPrefs.SetInt("music",1);
				AudioListener.pause = true;
			}
		}else if(buttonName == "cycleSelect"){
		cam1.GetComponent<RMCSmoothFollow>().target= CamPos2.transform;
	}
		

   }  
   #endregion 
}
