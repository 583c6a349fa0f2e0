/*
 * Alternate title screen with a sound toggle under the shared "sound" key, an exit box toggled by
 * Escape and a button that loads the next build index. Awake settles the sound state and buttons
 * before Start resets the panels.
 */
using UnityEngine;

public class MainMenuCanvasScript : MonoBehaviour {
	
	public GameObject MainMenuPanel, LoadingPanel,Exit_box;
	public GameObject soundOn,soundOff;
	#region MonoCallBacks
	
	void Awake(){

		// A missing key counts as sound on (0, as MainMenu and game_gui read it) and is written out
		// so later reads agree.
		if (PlayerPrefs.GetInt ("sound") == 0 || !PlayerPrefs.HasKey ("sound")) {
			PlayerPrefs.SetInt("sound",0);
			soundOff.SetActive(true);
			soundOn.SetActive(false);
			AudioListener.pause = false;
			PlayerPrefs.Save();
		} else {
			PlayerPrefs.SetInt("sound",1);
			soundOff.SetActive(false);
			soundOn.SetActive(true);
			AudioListener.pause = true;
			PlayerPrefs.Save();
		}
	}
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1;
		MainMenuPanel.SetActive(true);
		LoadingPanel.SetActive(false);
		Exit_box.SetActive (false);
		
					 
	}
	
	// Update is called once per frame
	void Update () 
	{
			
			if (Input.GetKeyUp (KeyCode.Escape)) {
					if (!Exit_box.activeSelf) {
							Exit_box.SetActive (true);
					} else {
							Exit_box.SetActive (false);
					}
			}
			
	}
	
	#endregion 
	
		
	#region public Methods

	public void Play()
	{

	}
	
	public void GoToNextScene()
	{
		LoadingPanel.SetActive(true);
		
		
// The loading panel is turned on before the load so it is visible during it.
Application.LoadLevel(Application.loadedLevel+1);
		DestroyAllNativeAds();
	}
	
	
	public void Share()
	{
	}
	
	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Aldera%20Games%20Studio&hl=en");
	}
	
 	/// <summary>
 	/// Any value other than 0 counts as muted and is set back to 0.
 	/// </summary>
 	public void Sound(){

	if (PlayerPrefs.GetInt("sound") == 0) {
			AudioListener.pause = true;
				soundOff.SetActive(false);
				soundOn.SetActive(true);

			PlayerPrefs.SetInt("sound",1);
			PlayerPrefs.Save ();
		} else {
			AudioListener.pause = false;
				soundOff.SetActive(true);
				soundOn.SetActive(false);
			PlayerPrefs.SetInt("sound",0);
			PlayerPrefs.Save();
		}
	}
		
	public void ExitYes()
	{
		PlayerPrefs.Save ();
		Exit_box.SetActive (false);
		// The key is deleted before quitting, so the next Awake finds it missing and starts with
		// sound on.
		PlayerPrefs.SetInt ("sound", 1);
		PlayerPrefs.DeleteKey ("sound");
		Application.Quit ();
	}
	public void ExitNo()
	{
		Exit_box.SetActive (false);
		MainMenuPanel.SetActive(true);	
	}
    #endregion

	private void DestroyAllNativeAds()
	{

	
	}
}
