/*
 * Runs one race scene. At Start it applies the saved sound setting, activates the level whose
 * index is saved under "Level", spawns the saved bike at that level's spawn point and binds the
 * main camera to it. Each frame, Update eases the camera toward a front or back point depending on
 * whether the bike's wheels touch ground, and counts TimeLeft down until it drops below zero,
 * which calls GameOverCode. The button handlers take small integer codes, switch Time.timeScale
 * and TimePause together, write money, best times and unlocks to PlayerPrefs, and reload scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, which runs before any Start, so other scripts can reach the manager from their
    /// own Start.
    /// </summary>
    public static GameManager GMInstance;

    [Header("====Pause Menu Object====")]
    public GameObject PauseButton;
    public GameObject PauseMenuParentObject;

    [Header("====Control Menu Object====")]
    public GameObject ControlButton;
    public GameObject ControlMenuParentObject;
    public bool Tilt;

    [Header("====Loading Menu Object====")]
    public GameObject LoadingScreenParentObject;

    [Header("====Bike Instantiate Object====")]
    public GameObject[] Bikes;
    public GameObject[] BikeInstaPoint;

    [Header("====Level Instantiate Object====")]
    public GameObject[] Levels;


    [Header("====Count Down Object====")]
    public Text CountDown;

    /// <summary>
    /// Seconds remaining, starting from the inspector value; Update subtracts scaled frame time
    /// while TimePause is false, and GameWinCode freezes it so the win handlers score with it.
    /// </summary>
    public float TimeLeft;

    /// <summary>
    /// When true, Update stops counting down; the pause and control menus set it together with
    /// Time.timeScale.
    /// </summary>
    public bool TimePause;


    [Header("====GameOver Menu Object====")]
    public GameObject GameOverMenuParentObject;


    [Header("====GameWin Menu Object====")]
    public GameObject GameWinMenuParentObject;

    public GameObject Left;
    public GameObject Right;

    public GameObject GoScore;
    public GameObject FlipCard;
    public Text FlipCardText;

    public Text MoneyText;
    public int money;

    //For Displaying CountDown
    public int displaySeconds;
    public int displayMinutes;

    //For Displaying TotalTime
    public int displayTSeconds;
    public int displayTMinutes;

    private int roundedTimer;
    private int roundedTotal;

    public GameObject Car;
    public GameObject BackPoint;
    public GameObject FrontPoint;
    /// <summary>
    /// Null until InstantiateBike assigns the spawned bike, so Update skips the camera work until
    /// then.
    /// </summary>
    public GameObject ActualPlayer;

    public GameObject Cam;
    public GameObject ControlHub;
    public AudioSource SFx;
    public AudioSource Bg;
    public GameObject[] finishPoint;
    public GameObject wrongwayIndicator;
    public bool InAir;
    #region WrongWay
    /// <summary>
    /// Code 1 sets controlHub.reverse, code 2 clears it, and other codes change nothing; the checks
    /// only skip rewriting a value already in place.
    /// </summary>
    public void reverseindicator(int i)
    {
        switch(i)
        {
            case 1:
                if(!ControlHub.GetComponent<controlHub>().reverse)
                {
                    ControlHub.GetComponent<controlHub>().reverse = true;
                }
                    break;
            case 2:
                if(ControlHub.GetComponent<controlHub>().reverse)
                {
                    ControlHub.GetComponent<controlHub>().reverse = false;
                }
                break;
        }
    }
    #endregion
    void Start()
    {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // GetInt returns 0 for a missing key, so sound starts muted unless "sound" was saved as
        // nonzero; the main menu stores 1 on first launch.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            Bg.mute = true;
            SFx.mute = true;
        }
        else
        {
            Bg.mute = false;
            SFx.mute = false;
        }

        // EnableLevels and InstantiateBike both index their arrays with the saved "Level", so that
        // value must fit Levels, BikeInstaPoint and finishPoint.
        EnableLevels();

        InstantiateBike();

        GoScore.GetComponent<Text>().enabled = false;

        MoneyText.text = "$" + money;

    }

    void Update()
    {

        if (ActualPlayer)
        {


            // One grounded wheel counts as on the ground, and then the camera eases toward
            // FrontPoint with smooth follow off. With both wheels airborne it eases toward
            // BackPoint with smooth follow on. Only wheels 0 and 1 are checked.
            if (ActualPlayer.GetComponent<VehicleParent>().wheels[0].GetComponent<Wheel>().grounded || ActualPlayer.GetComponent<VehicleParent>().wheels[1].GetComponent<Wheel>().grounded)
            {
                lerper(2);
                InAir = false;
            }
            else
            {
                lerper(1);
                InAir = true;
            }

        }


        if (!TimePause)
        {
            // Both rounded values come from TimeLeft, so the two display pairs hold the same
            // numbers. Rounding up keeps a partial second visible: TimeLeft 75.3 gives 76, shown
            // as 01:16.
            roundedTotal = Mathf.CeilToInt(TimeLeft);
            roundedTimer = Mathf.CeilToInt(TimeLeft);

            displayTSeconds = roundedTotal % 60;
            displayTMinutes = roundedTotal / 60;

            displaySeconds = roundedTimer % 60;
            displayMinutes = roundedTimer / 60;

            TimeLeft -= Time.deltaTime;

            string timeString = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
            CountDown.text = timeString;

            if (TimeLeft < 0)
            {
                // Setting TimePause first stops this block from calling GameOverCode again on the
                // next frame.
                TimePause = true;
                GameOverCode();
            }
        }

    }

    public void GameWinCode()
    {
        // Stops the clock, so TimeLeft keeps the time left at the finish.
        TimePause = true;

        GameWinMenuParentObject.GetComponent<Animator>().SetBool("Come", true);
    }

    /// <summary>
    /// Code 1 replays without saving. Code 2 scores the run and loads scene 0. Code 3 scores the
    /// run, moves "Level" on and reloads this scene.
    /// </summary>
    public void GameWinMenuButtonCode(int i)
    {
        switch (i)
        {

            case 1:
                LoadingScreenParentObject.GetComponent<Animator>().SetBool("Come", true);
                Application.LoadLevelAsync(Application.loadedLevel);

                break;

            case 2:

                int Money = PlayerPrefs.GetInt("Money");

                float[] arr = PlayerPrefsX.GetFloatArray("BestTime");

                // TimeLeft is the remaining countdown, so a larger stored value is a better run: a
                // worse run earns 100, an equal or better one earns 200 and becomes the stored best.
                if (arr[PlayerPrefs.GetInt("Level")] > TimeLeft)
                {

                    // E.g. a stored 40.0 and a TimeLeft of 32.5: 40 > 32.5, so only 100 is added
                    // and 40 stays stored.
                    Money += 100;
                    PlayerPrefs.SetInt("Money", Money);
                }
                else
                {
                    // Only a level's first clear, while it has no best time yet, unlocks one more.
                    bool firstClear = arr[PlayerPrefs.GetInt("Level")] == 0f;
                    // E.g. a stored 0 and a TimeLeft of 32.5: 32.5 is stored, 200 is added and
                    // LevelLock rises by one. A later 35.0 replaces the best time without another
                    // unlock.
                    arr[PlayerPrefs.GetInt("Level")] = TimeLeft;
                    PlayerPrefsX.SetFloatArray("BestTime", arr);
                    Money += 200;
                    PlayerPrefs.SetInt("Money", Money);

                    // MainMenuManager.LevelLockCheck reads this: a value of N opens level buttons
                    // 0 through N.
                    int l = PlayerPrefs.GetInt("LevelLock");
                    if (firstClear)
                        l++;
                    PlayerPrefs.SetInt("LevelLock", l);
                }


                LoadingScreenParentObject.GetComponent<Animator>().SetBool("Come", true);
                Application.LoadLevelAsync(0);

                break;
            case 3:

                int Money1 = PlayerPrefs.GetInt("Money");

                float[] arr1 = PlayerPrefsX.GetFloatArray("BestTime");

                if (arr1[PlayerPrefs.GetInt("Level")] > TimeLeft)
                {

                    Money1 += 100;
                    PlayerPrefs.SetInt("Money", Money1);
                }
                else
                {
                    bool firstClear = arr1[PlayerPrefs.GetInt("Level")] == 0f;
                    arr1[PlayerPrefs.GetInt("Level")] = TimeLeft;
                    PlayerPrefsX.SetFloatArray("BestTime", arr1);
                    Money1 += 200;
                    PlayerPrefs.SetInt("Money", Money1);


                    int l = PlayerPrefs.GetInt("LevelLock");
                    if (firstClear)
                        l++;
                    PlayerPrefs.SetInt("LevelLock", l);
                }

                // The last level has no next one, so it is loaded again; EnableLevels indexes with
                // this on reload.
                int currentLevel = PlayerPrefs.GetInt("Level");

                // E.g. with 5 levels, level 3 becomes 4 and level 4 stays 4.
                if (currentLevel < Levels.Length - 1)
                    currentLevel++;

                PlayerPrefs.SetInt("Level", currentLevel);

                LoadingScreenParentObject.GetComponent<Animator>().SetBool("Come", true);
                Application.LoadLevelAsync(Application.loadedLevel);
                break;
        }
    }

    public void GameOverCode()
    {

        GameOverMenuParentObject.GetComponent<Animator>().SetBool("Come", true);
    }

    /// <summary>
    /// Code 1 restarts this scene; code 2 adds 100 to the saved money even after a lost race, then
    /// loads scene 0.
    /// </summary>
    public void GameOverRestartOrHomeBtnCode(int i)
    {
        switch (i)
        {

            case 1:
                LoadingScreenParentObject.GetComponent<Animator>().SetBool("Come", true);
                Application.LoadLevelAsync(Application.loadedLevel);

                break;

            case 2:
                int Money = PlayerPrefs.GetInt("Money");
                Money += 100;

                PlayerPrefs.SetInt("Money", Money);

                LoadingScreenParentObject.GetComponent<Animator>().SetBool("Come", true);
                Application.LoadLevelAsync(0);

                break;
        }

    }

    /// <summary>
    /// Turning every level off first leaves only the saved index active; a "Level" of Levels.Length
    /// or more throws IndexOutOfRangeException.
    /// </summary>
    public void EnableLevels()
    {
        int LevelToEnable = PlayerPrefs.GetInt("Level");

        for (int j = 0; j < Levels.Length; j++)
        {
            Levels[j].SetActive(false);
        }

        Levels[LevelToEnable].SetActive(true);
    }

    // Jump lerpCam BackPoint
    public void JumpLerpCamBack()
    {
        // Each call moves 10% of the remaining gap toward BackPoint. Called every frame, the gap
        // shrinks as 0.9^n, so about 35% remains after 10 frames.
        if (!Cam.GetComponent<RMCSmoothFollow>().enabled)
        {
            Cam.GetComponent<RMCSmoothFollow>().enabled = true;
        }

        //for current one
        Cam.transform.position = Vector3.Lerp(Cam.transform.position, BackPoint.transform.position, 0.1f);
        Cam.transform.rotation = Quaternion.Lerp(Cam.transform.rotation, BackPoint.transform.rotation, 0.1f);

    }

    // Jump lerpCam FrontPoint
    public void JumpLerpCamFront()
    {
        // On the ground, smooth follow is off, so only this per-frame 10% lerp steers the camera.
        if (Cam.GetComponent<RMCSmoothFollow>().enabled)
        {
            Cam.GetComponent<RMCSmoothFollow>().enabled = false;
        }

        //for current one
        Cam.transform.position = Vector3.Lerp(Cam.transform.position, FrontPoint.transform.position, 0.1f);
        Cam.transform.rotation = Quaternion.Lerp(Cam.transform.rotation, FrontPoint.transform.rotation, 0.1f);

    }

    public void lerper(int i)
    {
        switch (i)
        {
            case 1:
                JumpLerpCamBack();
                break;
            case 2:
                JumpLerpCamFront();
                break;
        }
    }
    /// <summary>
    /// The saved "Bike" index picks the prefab, and "Level" picks the spawn point and finish
    /// object.
    /// </summary>
    public void InstantiateBike()
    {
        int BikeInUse = PlayerPrefs.GetInt("Bike");

        int LevelToEnable = PlayerPrefs.GetInt("Level");


        GameObject bike = Instantiate(Bikes[BikeInUse], BikeInstaPoint[LevelToEnable].transform.position, BikeInstaPoint[LevelToEnable].transform.rotation);
        bike.GetComponent<BIkeCollisionScript>().Char.GetComponent<Mecanim>().poi01 = Car.transform;
        Camera.main.GetComponent<RMCSmoothFollow>().target = bike.transform;
        // Cam is replaced by the main camera here, so the inspector value is discarded before the
        // lerp methods use it.
        Cam = Camera.main.gameObject;
        bike.GetComponent<BIkeCollisionScript>().Cam = Cam;
        // Parenting makes the camera ride with the bike; it is then snapped to the bike's
        // CameraInstaPoint, and BackPoint and FrontPoint also come from the spawned bike.
        Camera.main.transform.SetParent(bike.transform);

        Camera.main.transform.position = bike.GetComponent<BIkeCollisionScript>().CameraInstaPoint.transform.position;
        Camera.main.transform.rotation = bike.GetComponent<BIkeCollisionScript>().CameraInstaPoint.transform.rotation;

        BackPoint = bike.GetComponent<BIkeCollisionScript>().BackPoint;
        FrontPoint = bike.GetComponent<BIkeCollisionScript>().FrontPoint;
        ActualPlayer = bike;
        ActualPlayer.GetComponent<BIkeCollisionScript>().WrongWayIndicator = wrongwayIndicator;
        ActualPlayer.GetComponent<BIkeCollisionScript>().FinishObject = finishPoint[PlayerPrefs.GetInt("Level")];
    }
    void Awake()
    {
        GMInstance = this;
    }

    /// <summary>
    /// Code 1 freezes time and opens the control menu. Codes 2 and 3 choose tilt or the on-screen
    /// Left/Right buttons, set MobileInputGet's accelerometer flag to match, and resume.
    /// </summary>
    public void ControlMenuObject(int i)
    {
        switch (i)
        {
            case 1:
                TimePause = true;
                Time.timeScale = 0f;

                PauseButton.GetComponent<Animator>().SetBool("Come", false);

                ControlMenuParentObject.GetComponent<Animator>().SetBool("Come", true);

                break;

            case 2:
                Left.SetActive(false);
                Right.SetActive(false);
                Tilt = true;
                TimePause = false;
                MobileInputGet.mG.useAccelerometer = true;
                Time.timeScale = 1f;

                PauseButton.GetComponent<Animator>().SetBool("Come", true);

                ControlMenuParentObject.GetComponent<Animator>().SetBool("Come", false);

                break;

            case 3:
                Left.SetActive(true);
                Right.SetActive(true);
                Tilt = false;
                TimePause = false;
                Time.timeScale = 1f;
                MobileInputGet.mG.useAccelerometer = false;
                PauseButton.GetComponent<Animator>().SetBool("Come", true);

                ControlMenuParentObject.GetComponent<Animator>().SetBool("Come", false);

                break;
        }
    }

    /// <summary>
    /// Code 1 pauses, 2 resumes, 3 restarts this scene and 4 loads scene 0. Time.timeScale is
    /// global and survives scene loads, so 3 and 4 reset it to 1 first.
    /// </summary>
    public void PauseMenuCode(int i)
    {
        switch (i)
        {
            case 1:
                Time.timeScale = 0f;
                TimePause = true;
                PauseMenuParentObject.GetComponent<Animator>().SetBool("Come", true);

                ControlButton.GetComponent<Animator>().SetBool("Come", false);

                break;
            case 2:
                Time.timeScale = 1f;
                TimePause = false;
                PauseMenuParentObject.GetComponent<Animator>().SetBool("Come", false);

                ControlButton.GetComponent<Animator>().SetBool("Come", true);

                break;
            case 3:
                Time.timeScale = 1f;
                TimePause = false;
                PauseMenuParentObject.GetComponent<Animator>().SetBool("Come", false);
                LoadingScreenParentObject.GetComponent<Animator>().SetBool("Come", true);
                Application.LoadLevelAsync(Application.loadedLevel);

                break;
            case 4:
                Time.timeScale = 1f;
                TimePause = false;
                PauseMenuParentObject.GetComponent<Animator>().SetBool("Come", false);
                LoadingScreenParentObject.GetComponent<Animator>().SetBool("Come", true);
                Application.LoadLevelAsync(0);
                break;
        }
    }



    #region GoScore
    /// <summary>
    /// The flip card shows name; one second later it hides and the score label appears, and after
    /// another second 20 is added to money and the label hides. WaitForSeconds uses scaled time, so
    /// a pause with timeScale 0 holds the sequence.
    /// </summary>
    public void GoScoreText(string name)
    {

        // Overlapping sequences share this flag: calls at 0s and 0.5s reach stayScore at 2s and
        // 2.5s, and only the first of those adds 20.
        i = 0; //int to increse score only once

        FlipCard.GetComponent<Animator>().SetBool("Come", true);

        FlipCardText.text = name;

        StartCoroutine(waitScore());

    }

    int i;
    IEnumerator waitScore()
    {
        yield return new WaitForSeconds(1f);

        FlipCard.GetComponent<Animator>().SetBool("Come", false);


        GoScore.GetComponent<Text>().enabled = true;

        GoScore.GetComponent<Animator>().SetBool("Come", true);

        StopCoroutine(waitScore());

        StartCoroutine(stayScore());
    }

    //To increase the score

    IEnumerator stayScore()
    {
        yield return new WaitForSeconds(1f);

        if (i == 0)
        {
            money += 20;

            MoneyText.text = "$" + money;
            i++;
        }

        GoScore.GetComponent<Text>().enabled = false;

        GoScore.GetComponent<Animator>().SetBool("Come", false);

        StopCoroutine(stayScore());
    }
    #endregion
}
