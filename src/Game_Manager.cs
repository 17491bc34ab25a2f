/*
 * Runs one gameplay scene. On start it reads sound, level, bike, unlock and money values from
 * PlayerPrefs, turns on the chosen level and bike, and links that bike to its finish line and the
 * camera. Each frame it tracks whether the bike is in the air and advances the time display while
 * not paused. When other code sets IsWin, it pays the level reward only for the highest unlocked
 * level, saves progress and opens the win panel. Button handlers pause, resume, restart or leave
 * the scene through Time.timeScale and scene loads, and a flip card chains two coroutines that
 * show a trick name and then add a bonus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Game_Manager : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so the most recently awakened instance is the one other scripts reach.
    /// </summary>
    public static Game_Manager GMInstance;
    /// <summary>
    /// Code 1 sets reverse on the controlHub component to true and code 2 sets it to false; any
    /// other value changes nothing.
    /// </summary>
    public void reverseindicator(int i)
    {
        switch (i)
        {
            case 1:
                if (ControlHub.GetComponent<controlHub>().reverse == false)
                {
                    ControlHub.GetComponent<controlHub>().reverse = true; 
                }
                break;

            case 2:
                if (ControlHub.GetComponent<controlHub>().reverse == true)
                {
                    ControlHub.GetComponent<controlHub>().reverse = false;
                }
                break;


        }
    }
    void Awake()
    {
        GMInstance = this; 
    }

    [Header("====Pause Menu Object====")]
    public Image PauseI;

    [Header("====Count Down Object====")]
    public Text CountDown;
    /// <summary>
    /// Despite the name, this counts up from its starting value by Time.deltaTime each unpaused
    /// frame.
    /// </summary>
    public float TimeLeft;
    public bool TimePause;
    public int displaySeconds, displayMinutes;
    public int displayTSeconds, displayTMinutes;
    private int roundedTimer, roundedTotal;

    [Header("====Boollian====")]
    public bool IsSpeedBreakerFlip ;
    public bool IsAxeForce ;
    public bool IsRag ;
    public bool IsLeft;
    public bool IsWin;
    public bool InAir;

    [Header("====CFloat====")]
    public float ActualTorque;

    [Header("====Int====")]
    public int IsNext;
    public int UnlockLevel;

    [Header("====Image====")]
    public Image gameover;
    public Image Complete;
    public Image UnderWater;

    [Header("====GameObject====")]
    public GameObject Bike;
    public GameObject Side_Cube;
    public GameObject Rag;
    public GameObject ControlHub;
    public GameObject WaterSpalashEffect;
    public GameObject Cam;
    public int[] Money;

    [Header("====Level Select====")]
    public int LcNo;
    public int LevelNo;
    public int L;
    public GameObject[] Levels;
    public GameObject LevelSelect;
    public GameObject[] FinishLine;
    public GameObject SelectedFinishLine;

    [Header("====FlipCard====")]
    public GameObject FlipCard;
    public Text FlipCardText;
    public GameObject GoScore;
    public Text MoneyText;
    public int money;

    [Header("====Sound====")]
    public AudioSource a1;
    public AudioClip ButtonSound;
    public AudioSource SFx;
    public AudioSource Bg;
    public AudioClip WaterSplashSnd;

    [Header("====BikeSelect====")]
    public GameObject Bikes;
    public int BikeNo;
    public GameObject SelectedBike;
    public GameObject PoiPoint;

    [Header("====GameWin====")]
    public int TotalMoney;
    public Text moneyT;
    public Text TimeT;
    public Text TotalMoneyT;

    int i = 0;

    // Use this for initialization
    void Start () {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A missing key reads as 0, so sound starts unmuted; any nonzero stored value mutes both
        // music and effects.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            Bg.mute = false;
            SFx.mute = false;
        }
        else
        {
            Bg.mute = true;
            SFx.mute = true;
        }
        // These keys also default to 0, so a first run loads level 0 with bike 0 and no money.
        LevelNo = PlayerPrefs.GetInt("LoadLevelNo");
        BikeNo = PlayerPrefs.GetInt("BikeNo");
        UnlockLevel = PlayerPrefs.GetInt("UnlockLevel");
        TotalMoney = PlayerPrefs.GetInt("TotalMoney");
        MoneyText.text = "$" + TotalMoney.ToString();
        GoScore.GetComponent<Text>().enabled = false;
        a1 = gameObject.GetComponent<AudioSource>();
        // Must run after LevelNo and BikeNo are read, because LevelOn selects children by those
        // indexes.
        LevelOn();
    }
	
	// Update is called once per frame
	void Update () {
        if (Bike)
        {
            // The bike counts as grounded if either of its first two wheels touches ground, so it
            // needs at least two wheels.
            if (Bike.GetComponent<VehicleParent>().wheels[0].GetComponent<Wheel>().grounded || Bike.GetComponent<VehicleParent>().wheels[1].GetComponent<Wheel>().grounded)
            {
                InAir = false;
            }
            else
            {
                InAir = true;
            }
        }

        if (TimePause == false)
        {
            // Both values are the same ceiling of TimeLeft, e.g. 61.2 becomes 62, giving 1 minute
            // 2 seconds and the text "01:02". The text is built before the increment, so it shows
            // the value from the start of the frame.
            roundedTotal = Mathf.CeilToInt(TimeLeft);
            roundedTimer = Mathf.CeilToInt(TimeLeft);
            displayTSeconds = roundedTotal % 60;
            displayTMinutes = roundedTotal / 60;
            displaySeconds = roundedTimer % 60;
            displayMinutes = roundedTimer / 60;
            TimeLeft += Time.deltaTime;
            string formatTime = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
            CountDown.text = formatTime;
        }
        

        if ( IsWin == true)
        {
            

            // Only finishing the frontier level pays Money[LevelNo] and unlocks the next one;
            // replaying an earlier level just refreshes and saves the totals.
            if (LevelNo == UnlockLevel)
            {
                
                money = Money[LevelNo];
                moneyT.text = "$" + money.ToString();
                TimeT.text = CountDown.text;
                TotalMoney += money;
                TotalMoneyT.text = "$" + TotalMoney.ToString();
                MoneyText.text = "$" + TotalMoney.ToString();

                PlayerPrefs.SetInt("TotalMoney", TotalMoney);

                UnlockLevel++;
                PlayerPrefs.SetInt("UnlockLevel", UnlockLevel);

                GameWin();
                // Clearing the flag makes the payout and the win coroutine run once per win
                // instead of every frame.
                IsWin = false;
            }
            else
            {
                TimeT.text = CountDown.text;
                TotalMoneyT.text = "$" + TotalMoney.ToString();
                MoneyText.text = "$" + TotalMoney.ToString();
                PlayerPrefs.SetInt("TotalMoney", TotalMoney);
                GameWin();
                IsWin = false;
            }
        }
    }

    public void PauseB()
    {
        a1.PlayOneShot(ButtonSound);
        TimePause = true;
        PauseI.gameObject.SetActive(true);
        // Time.timeScale is global, so zero freezes physics and every WaitForSeconds in the scene
        // until ResumeB sets it back to 1.
        Time.timeScale = 0;
    }

    public void ResumeB()
    {
        a1.PlayOneShot(ButtonSound);
        Time.timeScale = 1;
        TimePause = false;
        PauseI.gameObject.SetActive(false);
    }

    public void RestartB()
    {
        a1.PlayOneShot(ButtonSound);
        Time.timeScale = 1;
        TimePause = false;
        // Time.timeScale survives a scene load, so each scene change here first restores it to 1.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Home()
    {
        a1.PlayOneShot(ButtonSound);
        IsNext = 0;
        // Home stores 0 and NewLevel stores 1 under the same key before both load scene 0.
        PlayerPrefs.SetInt("IsNext", IsNext);
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    IEnumerator gameOver()
    {
        // WaitForSeconds uses scaled time, so a pause during these three seconds delays the game
        // over panel until resume.
        yield return new WaitForSeconds(3f); 
        gameover.gameObject.SetActive(true);
        Time.timeScale = 0;
    }

    public void GameOver()
    {
        StartCoroutine(gameOver());
    }


    IEnumerator Game_WIn()
    {
        // Stopping the timer before the one-second wait keeps the time frozen at the value already
        // copied into TimeT.
        TimePause = true;
        yield return new WaitForSeconds(1f);
        Complete.gameObject.SetActive(true);
        Time.timeScale = 0;
    }

    public void GameWin()
    {
        StartCoroutine(Game_WIn());
    }

    public void Jump()
    {
        if (InAir == false)
        {
            // Keeps the sideways world velocity but replaces the vertical and forward parts with
            // fixed values, so each jump launches at the same speed.
            Bike.GetComponent<Rigidbody>().velocity = new Vector3(Bike.GetComponent<Rigidbody>().velocity.x, 8, 6);
        }
    }

    public void LevelOn()
    {
      
        // The field L is reused as the counter and ends equal to Levels.Length. Each Levels slot
        // is refilled from LevelSelect's child at the same index, so LevelSelect needs at least
        // that many children.
        for (L = 0; L < Levels.Length; L++)
        {
            if (LevelNo == L)
            {
                LcNo = L;
                Levels[L] = LevelSelect.transform.GetChild(LevelNo).gameObject;
                SelectedFinishLine = FinishLine[LevelNo].gameObject;
                Bikes.transform.GetChild(BikeNo).gameObject.SetActive(true);
                Levels[LevelNo].SetActive(true);
            }
            else
            {
                Levels[L] = LevelSelect.transform.GetChild(L).gameObject;
                Levels[L].SetActive(false);

            }
        }
        // This local i hides the field i that the flip card coroutines use.
        for (int i = 0; i < Bikes.transform.childCount; i++)
        {
            if (i == BikeNo)
            {
                SelectedBike = Bikes.transform.GetChild(BikeNo).gameObject;
                Bike = SelectedBike;
                // Relies on the level loop above having already set SelectedFinishLine for this
                // LevelNo.
                SelectedBike.GetComponent<BIkeCollisionScript>().FinishObject = SelectedFinishLine;
                Cam.GetComponent<RMCSmoothFollow>().target = SelectedBike.transform.GetChild(0).transform;
                SelectedBike.SetActive(true);
            }
            else
            {
                Bikes.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

    }

    public void NewLevel()
    {
        a1.PlayOneShot(ButtonSound);
        Time.timeScale = 1;
        IsNext = 1;
        PlayerPrefs.SetInt("IsNext", IsNext);
        Application.LoadLevel(0);
    }


        //FlipCard
    public void GoScoreText(string name)
    {
        // Resetting the shared counter lets the stayScore that follows pay its bonus once.
        i = 0;
        FlipCardText.text = name;
        FlipCard.gameObject.SetActive(true);
        StartCoroutine(waitScore());
    }

    IEnumerator waitScore()
    {
        yield return new WaitForSeconds(1f);
        FlipCard.gameObject.SetActive(false);
        GoScore.GetComponent<Text>().enabled = true;
        GoScore.SetActive(true);
        StopCoroutine(waitScore());
        StartCoroutine(stayScore());
    }

    IEnumerator stayScore()
    {
        yield return new WaitForSeconds(1f);
        if (i == 0)
        {
            // The bonus changes only the in-memory total and its text; it is saved when the win
            // branch in Update writes TotalMoney.
            TotalMoney += 20;
            MoneyText.text = "$" + TotalMoney.ToString();
            i++;
        }
        GoScore.GetComponent<Text>().enabled = false;
        GoScore.GetComponent<Text>().enabled = false;
        StopCoroutine(stayScore());
  
    }

    void OnApplicationQuit()
    {
        // Quitting stores IsNext as 0, the same value Home writes.
        IsNext = 0;
        PlayerPrefs.SetInt("IsNext", IsNext);
    }

}
