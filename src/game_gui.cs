/*
 * Runs the in-level flow of a bicycle game scene. On Awake it reads the selected cycle and the
 * "level" value from PlayerPrefs, activates that cycle, moves it to the level's start and enables
 * that level's finish point. Each frame, Update plays a countdown, counts race time, mirrors the
 * "chance" preference into a label and slider, and opens the respawn dialog once chance drops
 * below 0.1. PlayerPrefs and a few static flags are the shared state that Update polls: the
 * message flags and the "watchVideo" preference become on-screen messages or a respawn at the
 * latest checkpoint. Button handlers pause, restart, load scenes and advance the saved level,
 * after which reloading the scene makes Awake set up the next level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class game_gui : MonoBehaviour
{
    /// <summary>
    /// Static, so its value survives scene reloads; Awake resets it to false at the start of each
    /// level.
    /// </summary>
    public static bool levelcmoplete = false;
    bool pause;
    bool gameWin;
    bool gameOver;
    bool LevelOverOnce;
    bool LevelCompleteOnce;
    public GameObject WinDialogbox;
    public GameObject OverDialogbox;
    public GameObject PausePanel;
    /// <summary>
    /// Replaced in Awake by the transform of whichever cycle is activated, found by its tag.
    /// </summary>
    public Transform PlayerCar;
    public GameObject[] Levels;
    /// <summary>
    /// Race time in seconds; it grows only after the GO object is hidden and while gameWin is
    /// false, so the countdown is not counted.
    /// </summary>
    float TotalTime;
    public Text TimeText;
    /// <summary>
    /// Split parts of TotalTime kept between frames; Update prints them before recomputing, so the
    /// label shows the previous frame's values.
    /// </summary>
    float displayMilliseconds;
    float displaySeconds;
    float displayMinutes;
    bool quit = false;
    public GameObject Controls;
    public GameObject hud;
    public GameObject gotext;
    public Text text2;
    public Text Level_No;
    public GameObject redCycle;
    public GameObject yellowCycle;

    public GameObject Objective;
    public Text Obj_text;
    /// <summary>
    /// Seconds left before the objective panel hides; ObjectiveFtn resets it to 2.
    /// </summary>
    float Obj_timer = 2;

    public int levelNo = 1;
    /// <summary>
    /// One finish point per level, indexed by level minus one; Awake enables only the current one.
    /// </summary>
    public GameObject[] FinishPoint;
    public Text chanceTxt;
    public Slider chanceSlider;
    /// <summary>
    /// Chance as a whole percentage, e.g. a stored chance of 0.35 gives 35.
    /// </summary>
    public int intChance;

    /// <summary>
    /// Polled by Update, which shows its message when it is true and clears it again, so setting it
    /// to true shows the message one time.
    /// </summary>
    public static bool msg;
    public static bool CheckPointMsg;


    public bool isTesting;
    public GameObject[] LevelsObj;

    public GameObject RespawnDialogue;
    public GameObject RespawnButton;
    public GameObject watchvideobutton;
    /// <summary>
    /// Static, so it outlives scene reloads; Awake clears it. False means the next failure offers
    /// the plain respawn button, true means it offers the watch-video button instead.
    /// </summary>
    public static bool RespawnWatchVideo;

    public Text loading_text;
    /// <summary>
    /// Countdown seconds before GO; shown rounded, so it reads 3 for about half a second, then 2,
    /// then 1, and GO once it is below 1.
    /// </summary>
    float timer2 = 3f;
    /// <summary>
    /// One label per level, indexed by level minus one, so it covers levels 1 to 10 only.
    /// </summary>
    string[] levelname = new string[] {
            "Level: 1",
            "Level: 2",
            "Level: 3",
            "Level: 4",
            "Level: 5",
            "Level: 6",
            "Level: 7",
            "Level: 8",
            "Level: 9",
            "Level: 10"
        };
    /// <summary>
    /// Sets the scene up for the level stored in PlayerPrefs. It runs before the first Update, so
    /// the resets here decide what that frame sees.
    /// </summary>
    void Awake()
    {
        // Resetting chance to full and watchVideo to 0 means values left from a previous attempt
        // neither start the fail sequence at once nor trigger a respawn in the first Update.
        PlayerPrefs.SetFloat("chance", 1);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("watchVideo", 0);
        PlayerPrefs.Save();
        ObjectiveFtn("Press Accelerate to Ride a Bicycle.\n  ");

        // The chosen cycle is activated before the tag lookup because GameObject.FindWithTag finds
        // only active objects. A count other than 0 or 1 leaves both cycles as placed and
        // PlayerCar as set in the Inspector.
        if (cycleselection.count == 0)
        {
            yellowCycle.SetActive(false);
            redCycle.SetActive(true);
            PlayerCar = GameObject.FindWithTag("Red").transform;

        }
        else if (cycleselection.count == 1)



        {
            redCycle.SetActive(false);



            yellowCycle.SetActive(true);



            PlayerCar = GameObject.FindWithTag("Yellow").transform;

        }

        PlayerPrefs.SetInt("cycle", cycleselection.count);
        PlayerPrefs.Save();
        // Statics keep their values across scene loads, so the message and respawn flags are
        // cleared here for the new level.
        msg = false;
        CheckPointMsg = false;

        RespawnWatchVideo = false;

        // The banner calls run only when Removeads is 0, which is also what GetInt returns when
        // the key was never saved.
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.hideBanner();
            AdsManager.Instance.showBanner();
        }

        // Audio is unpaused first, so any sound value other than 1 leaves it playing; 1 means
        // muted.
        AudioListener.pause = false;
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;
        }

        // The HUD stays hidden during the countdown; Update shows it at GO.
        hud.SetActive(false);

        levelcmoplete = false;

        // Every finish point is disabled so that only the one enabled below for the current level
        // is live.
        for (int a = 0; a < FinishPoint.Length; a++)
        {
            FinishPoint[a].SetActive(false);
        }
        // Each level moves the active cycle by a fixed offset from its scene position and turns it
        // with Rotate, which adds to its current rotation, then enables FinishPoint[level - 1].
        // For example, level 2 moves it 70 units along x, 23 down and 727 along z, and turns it
        // half round.
        if (PlayerPrefs.GetInt("level") == 1)
        {
            if (redCycle.active)
            {
                redCycle.transform.position = new Vector3(redCycle.transform.position.x - 1.7f,
                                                           redCycle.transform.position.y,
                                                           redCycle.transform.position.z);
            }
            else if (yellowCycle.active)
            {
                yellowCycle.transform.position = new Vector3(yellowCycle.transform.position.x - 1.7f,
                                                           yellowCycle.transform.position.y,
                                                           yellowCycle.transform.position.z);
            }
            FinishPoint[0].SetActive(true);

        }
        else if (PlayerPrefs.GetInt("level") == 2)
        {
            if (redCycle.active)
            {
                redCycle.transform.position = new Vector3(redCycle.transform.position.x + 70f,
                                                           redCycle.transform.position.y - 23f,
                                                           redCycle.transform.position.z + 727f);
                redCycle.transform.Rotate(0, 180, 0);

            }
            else if (yellowCycle.active)
            {
                yellowCycle.transform.position = new Vector3(yellowCycle.transform.position.x + 70f,
                                                           yellowCycle.transform.position.y - 23f,
                                                           yellowCycle.transform.position.z + 727f);
                yellowCycle.transform.Rotate(0, 180, 0);

            }
            FinishPoint[1].SetActive(true);

        }
        else if (PlayerPrefs.GetInt("level") == 3)
        {

            if (redCycle.active)
            {
                redCycle.transform.position = new Vector3(redCycle.transform.position.x + 30f,
                                                           redCycle.transform.position.y,
                                                           redCycle.transform.position.z + 922f);
                redCycle.transform.Rotate(0, 90, 0);

            }
            else if (yellowCycle.active)
            {
                yellowCycle.transform.position = new Vector3(yellowCycle.transform.position.x + 30f,
                                                           yellowCycle.transform.position.y,
                                                           yellowCycle.transform.position.z + 922f);
                yellowCycle.transform.Rotate(0, 90, 0);

            }

            FinishPoint[2].SetActive(true);


        }
        else if (PlayerPrefs.GetInt("level") == 4)
        {
            if (redCycle.active)
            {
                redCycle.transform.position = new Vector3(redCycle.transform.position.x + 790f,
                                                           redCycle.transform.position.y,
                                                           redCycle.transform.position.z + 152f);
                redCycle.transform.Rotate(0, 270, 0);

            }
            else if (yellowCycle.active)
            {
                yellowCycle.transform.position = new Vector3(yellowCycle.transform.position.x + 790f,
                                                           yellowCycle.transform.position.y,
                                                           yellowCycle.transform.position.z + 152f);
                yellowCycle.transform.Rotate(0, 270, 0);

            }
            FinishPoint[3].SetActive(true);


        }
        else if (PlayerPrefs.GetInt("level") == 5)
        {
            if (redCycle.active)
            {
                redCycle.transform.position = new Vector3(redCycle.transform.position.x + 350f,
                                                           redCycle.transform.position.y - 48f,
                                                           redCycle.transform.position.z + 1760f);
                redCycle.transform.Rotate(0, 294, 0);

            }
            else if (yellowCycle.active)
            {
                yellowCycle.transform.position = new Vector3(yellowCycle.transform.position.x + 350f,
                                                           yellowCycle.transform.position.y - 48f,
                                                           yellowCycle.transform.position.z + 1760f);
                yellowCycle.transform.Rotate(0, 294, 0);

            }
            FinishPoint[4].SetActive(true);



        }
        else if (PlayerPrefs.GetInt("level") == 6)
        {
            if (redCycle.active)
            {
                redCycle.transform.position = new Vector3(redCycle.transform.position.x + 642f,
                                                           redCycle.transform.position.y,
                                                           redCycle.transform.position.z + 355f);
                // A zero rotation keeps the heading the cycle has in the scene.
                redCycle.transform.Rotate(0, 0, 0);

            }
            else if (yellowCycle.active)
            {
                yellowCycle.transform.position = new Vector3(yellowCycle.transform.position.x + 642f,
                                                           yellowCycle.transform.position.y,
                                                           yellowCycle.transform.position.z + 355f);
                yellowCycle.transform.Rotate(0, 0, 0);

            }
            FinishPoint[5].SetActive(true);
            // Levels 6 to 9 also switch extra objects in LevelsObj on or off.
            LevelsObj[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("level") == 7)
        {
            if (redCycle.active)
            {
                // Same start and heading as level 6; the two differ only in finish point and extra
                // object.
                redCycle.transform.position = new Vector3(redCycle.transform.position.x + 642f,
                                                           redCycle.transform.position.y,
                                                           redCycle.transform.position.z + 355f);
                redCycle.transform.Rotate(0, 0, 0);

            }
            else if (yellowCycle.active)
            {
                yellowCycle.transform.position = new Vector3(yellowCycle.transform.position.x + 642f,
                                                           yellowCycle.transform.position.y,
                                                           yellowCycle.transform.position.z + 355f);
                yellowCycle.transform.Rotate(0, 0, 0);

            }
            FinishPoint[6].SetActive(true);
            LevelsObj[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("level") == 8)
        {
            if (redCycle.active)
            {
                redCycle.transform.position = new Vector3(redCycle.transform.position.x + 30f,
                                                           redCycle.transform.position.y,
                                                           redCycle.transform.position.z + 920f);
                redCycle.transform.Rotate(0, 90, 0);

            }
            else if (yellowCycle.active)
            {
                yellowCycle.transform.position = new Vector3(yellowCycle.transform.position.x + 30f,
                                                           yellowCycle.transform.position.y,
                                                           yellowCycle.transform.position.z + 920f);
                yellowCycle.transform.Rotate(0, 90, 0);

            }
            FinishPoint[7].SetActive(true);
            LevelsObj[2].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("level") == 9)
        {
            if (redCycle.active)
            {
                // Same start and heading as level 5.
                redCycle.transform.position = new Vector3(redCycle.transform.position.x + 350f,
                                                           redCycle.transform.position.y - 48f,
                                                           redCycle.transform.position.z + 1760f);
                redCycle.transform.Rotate(0, 294, 0);

            }
            else if (yellowCycle.active)
            {
                yellowCycle.transform.position = new Vector3(yellowCycle.transform.position.x + 350f,
                                                           yellowCycle.transform.position.y - 48f,
                                                           yellowCycle.transform.position.z + 1760f);
                yellowCycle.transform.Rotate(0, 294, 0);

            }
            FinishPoint[8].SetActive(true);
            LevelsObj[3].SetActive(false);
            LevelsObj[4].SetActive(true);
            LevelsObj[5].SetActive(true);

        }
        else if (PlayerPrefs.GetInt("level") == 10)
        {
            if (redCycle.active)
            {
                // Close to the level 4 start, but 150 rather than 152 units along z.
                redCycle.transform.position = new Vector3(redCycle.transform.position.x + 790f,
                                                           redCycle.transform.position.y,
                                                           redCycle.transform.position.z + 150f);
                redCycle.transform.Rotate(0, 270, 0);

            }
            else if (yellowCycle.active)
            {
                yellowCycle.transform.position = new Vector3(yellowCycle.transform.position.x + 790f,
                                                           yellowCycle.transform.position.y,
                                                           yellowCycle.transform.position.z + 150f);
                yellowCycle.transform.Rotate(0, 270, 0);

            }
            FinishPoint[9].SetActive(true);

        }



        // Expects a stored level from 1 to 10; any other value, including the unset default 0,
        // indexes outside levelname and throws.
        Level_No.text = levelname[PlayerPrefs.GetInt("level") - 1];



    }

    /// <summary>
    /// Shows the objective panel with the message and restarts its two-second timer; Update counts
    /// the timer down and hides the panel.
    /// </summary>
    void ObjectiveFtn(string message)
    {
        Objective.SetActive(true);
        Obj_text.text = message;
        Obj_timer = 2;
    }

    void Update()
    {

        // Each flag is consumed here, so each time it is set to true its message shows once.
        if (msg)
        {
            ObjectiveFtn("Drive Safely...");
            msg = false;
        }
        if (CheckPointMsg)
        {
            ObjectiveFtn("Got 5 Score ...");
            CheckPointMsg = false;

        }

        // Respawn request: RespawnButtonfun sets watchVideo to 1 and this block acts on it in the
        // next frame. It refills chance, sets watchVideo back to 0 so the block runs once, sets
        // resetUp, raises restartBike on outsideControls, closes the dialog, shows the HUD and
        // moves the selected cycle to the latest checkpoint position.
        if (PlayerPrefs.GetInt("watchVideo") == 1)
        {
            PlayerPrefs.SetInt("watchVideo", 0);


            PlayerPrefs.SetFloat("chance", 1);

            PlayerPrefs.SetInt("resetUp", 1);

            PlayerPrefs.Save();

            print("abccc");
            outsideControls.restartBike = true;
            RespawnDialogue.SetActive(false);
            hud.SetActive(true);

            // Clearing isChanceOver lets a later drop below 0.1 start the fail sequence again.
            isChanceOver = false;


                RespawnDialogue.SetActive(false);


            // Only the position is copied from the checkpoint, not the rotation.
            if (cycleselection.count == 0)
            {
                redCycle.transform.position = checkpoint1.LatestPosition.position;
            }
            else if (cycleselection.count == 1)
            {
                yellowCycle.transform.position = checkpoint1.LatestPosition.position;
            }
        }



        // The preference is read every frame, so any write to "chance" shows in the label and
        // slider in the next frame. Example: 0.07 gives 7 and, being below 0.1, starts the fail
        // sequence.
        intChance = (int)(PlayerPrefs.GetFloat("chance") * 100);
        chanceTxt.text = intChance.ToString();
        chanceSlider.value = PlayerPrefs.GetFloat("chance");
        // isChanceOver makes this fire once per drop: OnFail runs two seconds later and Respawn
        // waits one more second, so the dialog appears about three scaled seconds after chance
        // falls.
        if (chanceSlider.value < 0.1 && !isChanceOver)
        {

            isChanceOver = true;
            Invoke("OnFail", 2f);
            
        }

        // Example: after ObjectiveFtn sets 2, the panel hides in the first frame in which the
        // timer is 0 or below, about two seconds later.
        if (Obj_timer >= 0)
        {
            Obj_timer -= Time.deltaTime;
        }
        if (Obj_timer <= 0 && Objective.active)
        {
            Objective.SetActive(false);
        }

        // Countdown: at 1 or above, the remaining seconds are shown rounded. In the last second GO
        // is shown, the HUD is enabled, time runs at normal speed and wait hides the GO object
        // after 0.2 seconds. Each frame in that second schedules another wait call, which only
        // repeats the same settings.
        if (timer2 >= 1f)
        {
            timer2 -= Time.deltaTime;
            text2.text = timer2.ToString("F0");
        }
        else if ((timer2 >= 0) && (timer2 < 1f))
        {
            timer2 -= Time.deltaTime;
            text2.text = "GO";
            Invoke("wait", 0.2f);
            hud.SetActive(true);
            Time.timeScale = 1;
        }
        else if (RespawnDialogue.activeSelf || OverDialogbox.activeSelf)
        {
            // The respawn and game over dialogs hide the HUD, and it stays hidden while they are
            // open.
        }
        else if (PlayerPrefs.GetInt("level") == 1)
        {
            // After the countdown, each frame keeps the HUD on and the countdown text off for
            // levels 1 to 10; any other level value leaves both as they are.
            hud.SetActive(true);
            text2.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("level") == 2)
        {
            hud.SetActive(true);
            text2.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("level") == 3)
        {
            hud.SetActive(true);
            text2.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("level") == 4)
        {
            hud.SetActive(true);
            text2.gameObject.SetActive(false);
        }

        else if (PlayerPrefs.GetInt("level") == 5)
        {
            hud.SetActive(true);
            text2.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("level") == 6)
        {
            hud.SetActive(true);
            text2.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("level") == 7)
        {
            hud.SetActive(true);
            text2.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("level") == 8)
        {
            hud.SetActive(true);
            text2.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("level") == 9)
        {
            hud.SetActive(true);
            text2.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("level") == 10)
        {
            hud.SetActive(true);
            text2.gameObject.SetActive(false);
        }


        // ToString("00") pads to at least two digits, so the millisecond part can show three.
        TimeText.text = displayMinutes.ToString("00") + ":" + displaySeconds.ToString("00") + ":" + displayMilliseconds.ToString("00");

        // Timing starts only once wait has hidden gotext, so the countdown and GO are not counted.
        if (!gameWin && !gotext.active)
        {
            TotalTime += Time.deltaTime;
        }
        if (TotalTime >= 0.00f && !pause && !gameOver && !gameWin)
        {
            // Example: TotalTime 75.25 gives 250 milliseconds, 15.25 seconds and 1 minute, shown
            // as 01:15:250.
            displayMilliseconds = (TotalTime * 1000) % 1000;
            displaySeconds = TotalTime % 60;
            displayMinutes = (int)(TotalTime / 60);

        }
        // Escape toggles pause the same way as the pause button.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            quit = true;
            Time.timeScale = 1f;
            onPause();
        }
    }
    /// <summary>
    /// Slows the game almost to a stop while keeping the time scale positive; display restores
    /// normal speed.
    /// </summary>
    public void delay()
    {
        Time.timeScale = 0.0001f;
    }
    public void display()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// Toggles pause. Pausing uses a time scale of 0.001, not 0, and mutes audio; resuming restores
    /// normal speed and pauses audio only when the sound preference is 1. The ad call runs only
    /// when Removeads is 0.
    /// </summary>
    public void onPause() //Pause
    {
        pause = !pause;
        if (!pause)
        {


            PausePanel.SetActive(false);
            Controls.SetActive(true);
            hud.SetActive(true);
            Time.timeScale = 1f;


            AudioListener.pause = PlayerPrefs.GetInt("sound") == 1;

        }
        else if (pause)
        {
            Time.timeScale = 0.001f;
            PausePanel.SetActive(true);
            AudioListener.pause = true;

            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.showUnityHeyzap();
            }
        }
    }
    /// <summary>
    /// Same toggle as onPause but with no ad; calling it while not paused pauses the game.
    /// </summary>
    public void onResume()//Resume
    {
        pause = !pause;
        if (!pause)
        {

            PausePanel.SetActive(false);
            hud.SetActive(true);
            Controls.SetActive(true);
            Time.timeScale = 1f;

            AudioListener.pause = PlayerPrefs.GetInt("sound") == 1;

        }
        else if (pause)
        {
            AudioListener.pause = true;
            Time.timeScale = 0.001f;
            PausePanel.SetActive(true);
            AudioListener.pause = true;


        }
    }
    /// <summary>
    /// Loads the scene at build index 2.
    /// </summary>
    public void Pausebutton()
    {

        Application.LoadLevel(2);

    }

    /// <summary>
    /// Invoked from Update 0.2 seconds into the GO second; hiding gotext also starts the race
    /// clock.
    /// </summary>
    public void wait() // Wait
    {
        gotext.SetActive(false);
        Time.timeScale = 1;
    }
    public void menubutton() // Main-Menu
    {
        Application.LoadLevel("MainMenu");


    }
    /// <summary>
    /// UnlockNextlevel stores the next level first, so reloading the same scene makes Awake set up
    /// that level.
    /// </summary>
    public void nextbutton()
    {
        UnlockNextlevel();
        Time.timeScale = 1f;

        Application.LoadLevel(Application.loadedLevel);


    }
    /// <summary>
    /// Stores the next level before leaving, so the menu sees the advanced level and unlock.
    /// </summary>
    public void menubutton_levelcomplete()
    {
        UnlockNextlevel();
        Application.LoadLevel("MainMenu");


    }

    /// <summary>
    /// timeScale is global and outlives scene loads, so normal speed is set before reloading or a
    /// paused value would carry into the new scene.
    /// </summary>
    public void Restartbutton() // Restart
    {
        Time.timeScale = 1f;


        if (PlayerPrefs.GetInt("sound") == 0)
        {
            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;
        }

        Application.LoadLevel(Application.loadedLevelName);


        AudioListener.pause = true;
    }

    /// <summary>
    /// Called by Invoke from Update two seconds after chance drops below 0.1.
    /// </summary>
    public void OnFail()
    {
        StartCoroutine(Respawn());
    }
    /// <summary>
    /// Opens the respawn dialog. The first failure since Awake offers the plain respawn button and
    /// sets RespawnWatchVideo; every later failure in the same level offers only the watch-video
    /// button.
    /// </summary>
    IEnumerator Respawn()
    {
        yield return new WaitForSeconds(1f);
        hud.SetActive(false);
        RespawnDialogue.SetActive(true);
        if (!RespawnWatchVideo)
        {
            RespawnWatchVideo = true;
            RespawnButton.SetActive(true);
            watchvideobutton.SetActive(false);
        }
        else if (RespawnWatchVideo)
        {

            RespawnButton.SetActive(false);

            watchvideobutton.SetActive(true);
        }
    }

    /// <summary>
    /// Only records the request; the respawn itself happens in Update in the next frame.
    /// </summary>
    public void RespawnButtonfun()
    {

        PlayerPrefs.SetInt("watchVideo", 1);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Starts the loading text animation alongside the rewarded ad request.
    /// </summary>
    public void WatchVideoButtonfun()
    {
        StartCoroutine("loadingVideo_text");
        AdsManager.Instance.ShowRewardedUnityADS();
    }
    /// <summary>
    /// Saves PlayerPrefs and opens the game over dialog; while that dialog is open, Update leaves
    /// the HUD hidden.
    /// </summary>
    public void OnGameOverDailog()
    {
        RespawnDialogue.SetActive(false);

        PlayerPrefs.Save();
        StartCoroutine(GameOver());
    }
    IEnumerator GameOver()
    {

        // A zero-second wait still defers the rest of the coroutine to a later frame.
        yield return new WaitForSeconds(0f);
        hud.SetActive(false);

        OverDialogbox.SetActive(true);
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {

            AdsManager.Instance.showHeyzapUnity();

        }
        print("GameOver");
    }



    /// <summary>
    /// Advances the stored level by one for levels 1 to 9 and raises UnlockLevel to the new level
    /// only if it was lower, so replaying an earlier level never lowers the unlock. Level 10 stays
    /// at 10, and any other value changes nothing. Example: finishing level 3 with UnlockLevel 6
    /// sets level 4 and leaves UnlockLevel at 6.
    /// </summary>
    public void UnlockNextlevel() // NextLevel 
    {
        if (PlayerPrefs.GetInt("level") == 1)
        {
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 2);


            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("UnlockLevel") < 2)
            {

                PlayerPrefs.SetInt("UnlockLevel", 2);


                PlayerPrefs.Save();
            }


        }
        else if (PlayerPrefs.GetInt("level") == 2)
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 3);


            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("UnlockLevel") < 3)
            {

                PlayerPrefs.SetInt("UnlockLevel", 3);


                PlayerPrefs.Save();
            }


        }
        else if (PlayerPrefs.GetInt("level") == 3)
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;
            PlayerPrefs.SetInt("level", 4);


            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("UnlockLevel") < 4)
            {

                PlayerPrefs.SetInt("UnlockLevel", 4);


                PlayerPrefs.Save();
            }
        }
        else if (PlayerPrefs.GetInt("level") == 4)
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 5);


            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 5)
            {
                PlayerPrefs.SetInt("UnlockLevel", 5);
                PlayerPrefs.Save();
            }

        }

        else if (PlayerPrefs.GetInt("level") == 5)
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 6);


            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 6)
            {
                PlayerPrefs.SetInt("UnlockLevel", 6);
                PlayerPrefs.Save();
            }

        }
        else if (PlayerPrefs.GetInt("level") == 6)
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 7);


            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 7)
            {
                PlayerPrefs.SetInt("UnlockLevel", 7);
                PlayerPrefs.Save();
            }

        }
        else if (PlayerPrefs.GetInt("level") == 7)
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 8);


            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 8)
            {
                PlayerPrefs.SetInt("UnlockLevel", 8);
                PlayerPrefs.Save();
            }

        }
        else if (PlayerPrefs.GetInt("level") == 8)
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 9);


            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 9)
            {
                PlayerPrefs.SetInt("UnlockLevel", 9);
                PlayerPrefs.Save();
            }

        }
        else if (PlayerPrefs.GetInt("level") == 9)
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 10);


            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 10)
            {
                PlayerPrefs.SetInt("UnlockLevel", 10);
                PlayerPrefs.Save();
            }

        }
        else if (PlayerPrefs.GetInt("level") == 10)
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 10);


            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 1)
            {
                PlayerPrefs.SetInt("UnlockLevel", 1);
                PlayerPrefs.Save();
            }

        }



        // Shown after the preferences are saved, whichever branch ran.
        WinDialogbox.SetActive(true);

    }



    /// <summary>
    /// Restarts the current level through Restartbutton.
    /// </summary>
    public void Nobutton()
    {

        Time.timeScale = 1f;

        Restartbutton();


    }
    /// <summary>
    /// Only closes the game over dialog; the scene is left as it is.
    /// </summary>
    public void Quitbutton()
    {

        OverDialogbox.SetActive(false);


    }

    /// <summary>
    /// i goes up once per frame, since a zero wait yields a frame. The dots cycle every three
    /// frames, "Video Not Found!" appears at frame 37, the label is cleared at 50 and the loop ends
    /// at 51.
    /// </summary>
    IEnumerator loadingVideo_text()
    {

        float i = 0f;

        while (i <= 50)
        {
            i++;

            if (i == 1)
            {
                set_loading_text(loading_text, "Loading");

            }
            else if (i == 4)
            {
                set_loading_text(loading_text, "Loading.");
            }
            else if (i == 7)
            {
                set_loading_text(loading_text, "Loading..");
            }
            else if (i == 10)
            {
                set_loading_text(loading_text, "Loading...");
            }
            else if (i == 13)
            {
                set_loading_text(loading_text, "Loading");
            }
            else if (i == 16)
            {
                set_loading_text(loading_text, "Loading.");
            }
            else if (i == 19)
            {
                set_loading_text(loading_text, "Loading..");
            }
            else if (i == 22)
            {
                set_loading_text(loading_text, "Loading...");
            }
            else if (i == 25)
            {
                set_loading_text(loading_text, "Loading");
            }
            else if (i == 28)
            {
                set_loading_text(loading_text, "Loading.");
            }
            else if (i == 31)
            {
                set_loading_text(loading_text, "Loading..");
            }
            else if (i == 34)
            {
                set_loading_text(loading_text, "Loading...");
            }
            else if (i == 37)
            {
                set_loading_text(loading_text, "Video Not Found!");
            }
            else if (i == 50)
            {
                set_loading_text(loading_text, "");
            }

            yield return new WaitForSeconds(0f);
        }

        // StopAllCoroutines stops every coroutine on this component, including a Respawn or
        // GameOver that is still waiting.
        StopAllCoroutines();
    }

    /// <summary>
    /// Writes only while the label is active in the hierarchy, so a hidden label keeps its old
    /// text.
    /// </summary>
    void set_loading_text(Text label, string text)
    {
        if (label.gameObject.activeInHierarchy)
        {
            label.text = text;
        }
    }

    /// <summary>
    /// Set when the fail sequence is scheduled and cleared on respawn, so OnFail is not invoked
    /// again every frame while chance stays below 0.1.
    /// </summary>
    private bool isChanceOver = false;

    /// <summary>
    /// Its restartBike flag is set on respawn, so it must be assigned before a respawn request
    /// arrives.
    /// </summary>
    public controlHub outsideControls = null;
}
