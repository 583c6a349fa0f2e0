/*
 * Runs the title menu and level list. Start writes first-launch defaults, locks levels above the
 * saved "UnlockLevel", restores the sound buttons and shows a banner when ads are on. Each levelN
 * button checks its unlock threshold, stores the level under "level" and loads build index 2.
 * Escape toggles a quit dialog, and "Removeads" gates every ad call here.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GameObject MainMenuPanel,LevelPanel,QuitDb,btn_sound_off,btn_sound_on,rate_us,MainMenuButton,BackButton,LoadingTex;
	
	/// <summary>
	/// Tracks whether the quit dialog is open, so each Escape press flips it.
	/// </summary>
	bool quit;
	int UnlockedLevel;
	bool isLoading = true;
	/// <summary>
	/// Lock overlays by index: index k covers level k+1, and CheckLock sets indices 1 through 9.
	/// </summary>
	public GameObject[] LockedArr;
	public bool Adds = true;
	
	// Use this for initialization
	void Start () 
	{
		AudioListener.pause = false;
		// A missing key reads as 0, so a fresh install starts with level 1 unlocked.
		if (PlayerPrefs.GetInt ("UnlockLevel") == 0) {
			PlayerPrefs.SetInt("UnlockLevel",1);

			PlayerPrefs.Save();
			print(PlayerPrefs.GetInt ("UnlockLevel"));
			
		}

		// "first" records that the first-launch defaults below have been written.
		if (PlayerPrefs.GetInt ("first") == 0) {
			PlayerPrefs.SetInt("first",1);
			// On first launch ads are turned on.
			PlayerPrefs.SetInt("Removeads",0);
			PlayerPrefs.Save();
		}
		
		UnlockedLevel = PlayerPrefs.GetInt("UnlockLevel");
		
		CheckLock ();
		
		print (UnlockedLevel);
		Time.timeScale = 1;
		MainMenuPanel.SetActive(true);
		MainMenuButton.SetActive(false);
		LevelPanel.SetActive(false);
		Invoke("MainMenuShow",0f);
		 
		 
		// 0 means sound on and 1 off, as in MainMenuCanvasScript and game_gui, which share the
		// "sound" key.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			btn_sound_off.SetActive(false);
			btn_sound_on.SetActive(true);
			AudioListener.pause = false;
		} else if (PlayerPrefs.GetInt ("sound") == 1) {
			btn_sound_on.SetActive(false);
			btn_sound_off.SetActive(true);
			AudioListener.pause = true;
		}

		if (PlayerPrefs.GetInt("Removeads")==0) {
			AdsManager.Instance.hideBanner();
			AdsManager.Instance.showBanner();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Acts on key release; quit mirrors the dialog, so No must reset it to keep the two in
		// step.
		if (Input.GetKeyUp (KeyCode.Escape)) {

			quit = !quit;

			if(quit){
				if (PlayerPrefs.GetInt("Removeads")==0) {
				// The ad shows only when the dialog opens, not when Escape closes it.
				AdsManager.Instance.showHeyzapUnity();
				} 
				QuitDb.SetActive (true);
				MainMenuButton.SetActive (false);
			} else{
				QuitDb.SetActive (false);
				MainMenuButton.SetActive (true);
			}
		}
	}
	
	void show(){
		LoadingTex.SetActive (true);
	}
	void MainMenuShow()
	{isLoading = false;
		MainMenuButton.SetActive (true);
		
	}
	
	public void backMainMenu()
	{isLoading = false;
        MainMenuPanel.SetActive(true);
		LevelPanel.SetActive(false);
		
	}
	public void backEnvSelection()
	{isLoading = false;
        MainMenuPanel.SetActive(true);
		LevelPanel.SetActive(false);
		
	}
	
	
	
	public void startbutton()
	{
		MainMenuPanel.SetActive(false);
		LevelPanel.SetActive(true);
		if (PlayerPrefs.GetInt("Removeads")==0) {
			AdsManager.Instance.ShowInterstitail();
		}
	}
	public void No()
	{
		quit = false;
		QuitDb.SetActive (false);
		MainMenuButton.SetActive (true);
	}
	public void Yesbutton()
	{
		// Saves before quitting so pending PlayerPrefs writes are kept.
		PlayerPrefs.Save();
		Application.Quit();
	}
	
	public void Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.mtb.downhill.supercycle.race");
		
	}
	
	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Aldera%20Games%20Studio&hl=en");
	}
	
	public void Share()
	{
		
		
		SocialNetworks.ShareURL("MTB Uphill Cycle Race","https://play.google.com/store/apps/details?id=com.mtb.downhill.supercycle.race");
	}
	
	
	/// <summary>
	/// Flips 0 to 1 and back; any other stored value changes nothing.
	/// </summary>
	public void soundOnOff()
	{
		print ("sound");
		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioListener.pause = true;
			PlayerPrefs.SetInt ("sound", 1);
			PlayerPrefs.Save ();
			btn_sound_on.SetActive(false);
			btn_sound_off.SetActive(true);
		} else if (PlayerPrefs.GetInt ("sound") == 1) {
			AudioListener.pause = false;
			PlayerPrefs.SetInt ("sound", 0);
			PlayerPrefs.Save ();
			btn_sound_off.SetActive(false);
			btn_sound_on.SetActive(true);
		}
		
	}
	public void spriteRooster() {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.aldera.angry.rooster.run&hl=en");
	}
	
	public void spriteExtremeCycle() {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.aldera.extreme.city.bicycle.race&hl=en");
	}
	
	/// <summary>
	/// Build index 2 is bike selection, which opens the race (3); levelN stores the chosen level
	/// under "level" before loading.
	/// </summary>
	public void loadlevel(){
		Time.timeScale = 1;
		Application.LoadLevel (2);	
	}
	
	/// <summary>
	/// Level 1 has no unlock check, so it always loads.
	/// </summary>
	public void level1(){
		show ();

		PlayerPrefs.SetInt ("level", 1);
		PlayerPrefs.Save ();
		loadlevel ();
		
	}
	public void level2(){
		print ("Pressed");
		
		// Level N loads only when UnlockedLevel is at least N; otherwise the press does nothing,
		// as in the methods below.
		if (UnlockedLevel >= 2) {
			show ();
			PlayerPrefs.SetInt ("level", 2);
			PlayerPrefs.Save ();
			loadlevel ();
		}
	}
	public void level3(){
		if (UnlockedLevel >= 3) {
			show ();
			PlayerPrefs.SetInt ("level", 3);
			PlayerPrefs.Save ();
			loadlevel ();
		}
		
	}
	public void level4(){
		if (UnlockedLevel >= 4) {
			show ();
			PlayerPrefs.SetInt ("level", 4);
			PlayerPrefs.Save ();
			loadlevel ();
		}
	}
	public void level5(){
		if (UnlockedLevel >= 5) {
			show ();
			PlayerPrefs.SetInt ("level", 5);
			PlayerPrefs.Save ();
			loadlevel ();
		}
	}
	public void level6(){
		if (UnlockedLevel >= 6) {
			show ();
			PlayerPrefs.SetInt ("level", 6);
			PlayerPrefs.Save ();
			loadlevel ();
		}
	}
	public void level7(){
		if (UnlockedLevel >= 7) {
			show ();
			PlayerPrefs.SetInt ("level", 7);
			PlayerPrefs.Save ();
			loadlevel ();
		}
	}
	public void level8(){
		if (UnlockedLevel >= 8) {
			show ();
			PlayerPrefs.SetInt ("level", 8);
			PlayerPrefs.Save ();
			loadlevel ();
		}
	} 
	public void level9(){
		if (UnlockedLevel >= 9) {
			show ();
			PlayerPrefs.SetInt ("level", 9);
			PlayerPrefs.Save ();
			loadlevel ();
		}
	}
	public void level10(){
		if (UnlockedLevel >= 10) {
			show ();
			PlayerPrefs.SetInt ("level", 10);
			PlayerPrefs.Save ();
			loadlevel ();
		}
	} public void level11(){
		// CheckLock sets no overlay for level 11; this check is its only gate.
		if (UnlockedLevel >= 11) {
			show ();
			PlayerPrefs.SetInt ("level", 11);
			PlayerPrefs.Save ();
			loadlevel ();
		}
	}
	
	/// <summary>
	/// Shows the overlay at LockedArr[k] whenever UnlockedLevel is below k+1, and never touches
	/// index 0. For example, UnlockedLevel 3 hides overlays 1 and 2 and shows 3 through 9.
	/// </summary>
	void CheckLock()
	{
		if (UnlockedLevel < 2) {
			LockedArr [1].SetActive (true);
		} else {
			LockedArr [1].SetActive (false);	}
		if (UnlockedLevel < 3) {
			LockedArr [2].SetActive (true);
		} else {
			LockedArr [2].SetActive (false);	}
		
		if (UnlockedLevel < 4) {	
			LockedArr [3].SetActive (true);
		} else {
			LockedArr [3].SetActive (false);	}
		
		if (UnlockedLevel < 5) {
			LockedArr [4].SetActive (true);
		} else {
			LockedArr [4].SetActive (false);	}
		
		if (UnlockedLevel < 6) {
			LockedArr [5].SetActive (true);
		} else {
			LockedArr [5].SetActive (false);	}
		
		if (UnlockedLevel < 7) {
			LockedArr [6].SetActive (true);
		} else {
			LockedArr [6].SetActive (false);	}
		
		if (UnlockedLevel <8) {
			LockedArr [7].SetActive (true);
		} else {
			LockedArr [7].SetActive (false);	}
		if (UnlockedLevel < 9) {
			LockedArr [8].SetActive (true);
		} else {
			LockedArr [8].SetActive (false);	}
		
		if (UnlockedLevel < 10) {
			LockedArr [9].SetActive (true);
		} else {
			LockedArr [9].SetActive (false);	}
		
	}
}
