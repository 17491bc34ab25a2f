/*
 * Drives the main menu from PlayerPrefs. On the first run it seeds money, owned bikes, best times
 * and unlocks; then it shows the saved bike, money, level locks, best times and price. Bike
 * browsing wraps around the bikes array, and buying deducts from saved money. Choosing an open
 * level saves "Level" and "Bike", the keys GameManager reads at Start, and loads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {

	public GameObject[] LevelLockImage;

	public Text[] BestTimeText;

	public Toggle Sound;

	public GameObject[] bikes;

	public int currentBike;

	public GameObject LevelLockDialog;

	public GameObject LoadingScreen;

	public GameObject LevelSelectionScreen;

	public GameObject MainMenuScreen;

	public GameObject InsufficientDialog;

	public GameObject LockImage;
	public GameObject BuyButton;

	public int[] BikePrice;

	public int money;

	public Text MoneyText;

	public int[] purchasedBike;

	public float[] bestTime;

	public AudioSource bg;
	public AudioSource SFx;
	public Text BikePriceText;

    public GameObject Content;

	void Start () {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Moves Content to world x and y 0, keeping its z.
        Vector3 ContentPos = Content.transform.position;
        ContentPos.y = 0f;
        ContentPos.x = 0f;
        Content.transform.position = ContentPos;


        /////////////////////////First Launch
        if (PlayerPrefs.GetInt("FirstLaunch")==0)
        {
            PlayerPrefs.SetInt("sound", 1);
            FirstLaunch();
        }


		MainMenuScreen.GetComponent<Animator> ().SetBool ("Come",true);

		for (int j=0; j<bikes.Length; j++) {
            bikes [j].SetActive (false);
            }
	

		currentBike = PlayerPrefs.GetInt ("Bike");
        
		bikes [currentBike].SetActive (true);

		money = PlayerPrefs.GetInt ("Money");

		MoneyText.text ="$"+ money;

		purchasedBike = PlayerPrefsX.GetIntArray ("BikesP");

		BikePurchaseCheck ();

		LevelLockCheck ();

		BestTimeSetter ();

		priceSetter ();

		if(PlayerPrefs.GetInt("sound")==0)
		{
			SFx.mute = true;
			bg.mute = true;
		}
		else
		{
			SFx.mute = false;
			bg.mute = false;
		}
	}
	
	public void BestTimeSetter()
	{
	
		// A time of 0 means never cleared and shows n/a. Other times round up: 75.2 becomes 76 and
		// shows 01:16. BestTimeText needs one entry per element.
		bestTime = PlayerPrefsX.GetFloatArray ("BestTime",0f,31);

		for (int j = 0; j < bestTime.Length; j++) {
			if(bestTime[j]==0f)
			{
				BestTimeText [j].text = "n/a";
			}
			else{

				int roundedTimer;

				int displaySeconds;
				int displayMinutes;


				roundedTimer = Mathf.CeilToInt(bestTime[j]);

				displaySeconds = roundedTimer % 60;
				displayMinutes = roundedTimer / 60;


				string timeString = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);

				BestTimeText [j].text = timeString;

			}
		}

		PlayerPrefsX.SetFloatArray ("BestTime", bestTime);
	}

	public void LevelLockCheck()
	{
		for (int i = 0; i < LevelLockImage.Length; i++) {
			LevelLockImage [i].SetActive (true);
		}

		// A LevelLock of N opens buttons 0 through N; first launch stores 1, so two levels start
		// open.
		for (int j = 0; j <= PlayerPrefs.GetInt ("LevelLock") && j < LevelLockImage.Length; j++) {
			LevelLockImage [j].SetActive (false);
		}
	}

	public void BikePurchaseCheck()
	{
		// 0 marks the shown bike as unowned; first launch owns only index 0.
		if (purchasedBike [currentBike] == 0) {
			LockImage.SetActive (true);
			BuyButton.SetActive (true);
		} else {
			LockImage.SetActive (false);
			BuyButton.SetActive (false);
		}
	}

	public void FirstLaunch()
	{
        PlayerPrefs.SetInt("LevelLock", 1);

        PlayerPrefs.SetInt("Money", 2000);

        purchasedBike = new int[bikes.Length];

        purchasedBike[0] = 1;

        PlayerPrefsX.SetIntArray("BikesP", purchasedBike);

        bestTime = new float[LevelLockImage.Length];

        for (int j = 0; j < bestTime.Length; j++)
        {
            bestTime[j] = 0f;
        }

        PlayerPrefsX.SetFloatArray("BestTime", bestTime);


        PlayerPrefs.SetInt("FirstLaunch", 1);
    }

	public void priceSetter()
	{
		BikePriceText.text ="$"+ BikePrice [currentBike].ToString ();
	}

	public void NextAndPrev(int i)
	{
		switch(i)
		{
		case 1:
			// Browsing wraps: with 4 bikes, forward from 3 goes to 0 and backward from 0 goes to
			// 3.
			if(currentBike > bikes.Length - 2 )
			{
				bikes [currentBike].SetActive (false);
				currentBike = 0;
				bikes [currentBike].SetActive (true);
				BikePurchaseCheck ();
				priceSetter ();
			}
			else
			{
				bikes [currentBike].SetActive (false);
				currentBike ++;
				bikes [currentBike].SetActive (true);
				BikePurchaseCheck ();
				priceSetter ();
			}
			break;

		case 2:

			if(currentBike == 0)
			{
				bikes [currentBike].SetActive (false);
				currentBike = bikes.Length - 1;
				bikes [currentBike].SetActive (true);
				BikePurchaseCheck ();
				priceSetter ();
			}
			else
			{
				bikes [currentBike].SetActive (false);
				currentBike --;
				bikes [currentBike].SetActive (true);
				BikePurchaseCheck ();
				priceSetter ();
			}
			break;
		}
	}


		

	public void levelButtonClick(int i)
	{
		// An active lock image marks a locked level, so the click only shows the dialog.
		if (LevelLockImage [i].activeSelf == true) {
			
			LevelLockDialog.GetComponent<Animator> ().SetBool ("Come", true);
		} else {

			LoadingScreen.GetComponent<Animator> ().SetBool ("Come", true);
			Application.LoadLevelAsync (1);
			// These writes happen in the same call that starts the async load, before the loaded
			// scene's Start reads them.
			PlayerPrefs.SetInt ("Level", i);
			PlayerPrefs.SetInt ("Bike",currentBike);
			PlayerPrefsX.SetIntArray ("BikesP", purchasedBike);
		}
	}

	public void playButton()
	{
		// LockImage is active while the shown bike is unowned, which blocks starting a race.
		if (LockImage.activeSelf == true) {
			LevelLockDialog.GetComponent<Animator> ().SetBool ("Come", true);
		} else {
			
			LevelSelectionScreen.GetComponent<Animator> ().SetBool ("Come",true);
			MainMenuScreen.GetComponent<Animator> ().SetBool ("Come",false);

		}
	}

	public void BuyButtonFunc()
	{
		// The check is strict, so 500 money does not buy a 500 bike.
		if (money > BikePrice [currentBike]) {
			money = money - BikePrice [currentBike];
			MoneyText.text ="$"+ money.ToString ();
			PlayerPrefs.SetInt ("Money", money);

			LockImage.SetActive (false);

			purchasedBike [currentBike] = 1;

			PlayerPrefsX.SetIntArray ("BikesP", purchasedBike);

		} else {
			InsufficientDialog.GetComponent<Animator> ().SetBool ("Come", true);
		}
	}

	/// <summary>
	/// GameManager reads the saved flag at race start.
	/// </summary>
	public void SoundOnOff()
	{
		if (Sound.isOn == true) {

			bg.mute = false;
			SFx.mute = false;
			PlayerPrefs.SetInt ("sound", 1);

		} else {

			bg.mute = true;
			SFx.mute = true;
			PlayerPrefs.SetInt ("sound", 0);
		}
	}

	public void OkTypeButton(int i)
	{
		switch (i) {

		case 1:
			LevelLockDialog.GetComponent<Animator> ().SetBool ("Come", false);
			break;

		case 2:

			InsufficientDialog.GetComponent<Animator> ().SetBool ("Come", false);
			break;

		}
	}

	public void BackButton()
	{

		LevelSelectionScreen.GetComponent<Animator> ().SetBool ("Come", false);
		MainMenuScreen.GetComponent<Animator> ().SetBool ("Come", true);
	}

}
