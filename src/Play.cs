/*
 * Drives the main menu: Start reads PlayerPrefs (IsNext, TotalMoney, sound) to choose whether the
 * front panel or level select shows and whether audio is muted, and the button handlers then
 * switch panels on and off. Bike choice centres on tmpSelectedCar, which BikeChange moves within
 * the Bike array and CarUpdate turns into the visible model and a Select or Purchase button. It
 * decides between the two using the saved BikeNo and the BuyBike string of owned indices. Buy
 * appends to BuyBike and lowers TotalMoney in memory, which SelectB then saves along with BikeNo.
 * LoadLevel saves LoadLevelNo and starts loading scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Play : MonoBehaviour {

	[Header("====Image====")]
	public Image front;
	public Image SelectLevel;
	public Image SelectBike;
	public Image Loading;
	public Image SettingI;
	public Image Lock;

	[Header("====Int====")]
	public int IsFirst;
	public int LoadLevelNo;

	public int b;
	public int H;

	public int TotalMoney;

	[Header("====Sound====")]
	public AudioSource a1;
	public AudioClip ButtonSound;
	public Button SoundOnB;
	public Button SoundOffB;
	public AudioSource bg;
	public AudioSource SFx;

	[Header("====Bike Select====")]
	public GameObject Bikes;

	public bool NextButton;
	public bool PreviousButton;
	public Button next;
	public Button Previous;
	public GameObject[] Bike;
	public int counter;

	[Header("====FrontOBJ====")]
	public GameObject LevelDesign;
	public GameObject FrontBike;
	public GameObject Plate;

	[Header("====Text====")]
	public Text MoneyT;
	public Text MoneyT1;
	public Text BuyT;

	public bool IsBack;

	public Button SelectButton;
	public Button PurchaseButton;
	public Image Error;

	public int[] Money;

	public string S;

	public int tmpSelectedCar;

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the front panel shows and
	/// sound is on.
	/// </summary>
	void Start()
	{
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		a1 = gameObject.GetComponent<AudioSource> ();

		b = PlayerPrefs.GetInt ("IsNext");
		TotalMoney = PlayerPrefs.GetInt ("TotalMoney");

		MoneyT.text = "$" + TotalMoney.ToString ();
		MoneyT1.text = "$" + TotalMoney.ToString ();

		// IsNext equal to 1 opens straight on level select; OnApplicationQuit writes 0 back, so
		// the next launch starts on the front panel.
		if (b == 1) 
		{
			front.gameObject.SetActive (false);
			SelectLevel.gameObject.SetActive (true);
		} else 
		{
			front.gameObject.SetActive (true);
			SelectLevel.gameObject.SetActive (false);
		}

		// A stored sound value of 0 means both sources play and the on button shows; any other
		// value mutes both and shows the off button.
		if(PlayerPrefs.GetInt("sound")==0)
		{
			SFx.mute = false;
			bg.mute = false;
			SoundOnB.gameObject.SetActive(true);
			SoundOffB.gameObject.SetActive(false);
		} else
		{
			SFx.mute = true;
			bg.mute = true;
			SoundOnB.gameObject.SetActive(false);
			SoundOffB.gameObject.SetActive(true);
		}
	}

	void Update () 
	{
		
	}

	public void play()
	{
		a1.PlayOneShot (ButtonSound);

		front.gameObject.SetActive (false);
		SelectLevel.gameObject.SetActive (true);
	}

	/// <summary>
	/// LevelNo is stored under LoadLevelNo before scene build index 1 starts loading
	/// asynchronously, while the Loading image replaces the level panel.
	/// </summary>
	public void LoadLevel(int LevelNo)
	{
		a1.PlayOneShot (ButtonSound);

		LoadLevelNo = LevelNo;

		PlayerPrefs.SetInt ("LoadLevelNo", LoadLevelNo);

		SelectLevel.gameObject.SetActive (false);
		Loading.gameObject.SetActive (true);
		Application.LoadLevelAsync (1);
	}

	public void BackB()
	{
		a1.PlayOneShot (ButtonSound);

		FrontBike.SetActive (true);
		LevelDesign.SetActive (true);
		Plate.SetActive (false);
		
		SelectLevel.gameObject.SetActive (false);
		SelectBike.gameObject.SetActive (false);
		Bikes.SetActive (false);
		front.gameObject.SetActive (true);
	}

	public void SettingB()
	{
		a1.PlayOneShot (ButtonSound);

		SettingI.gameObject.SetActive (true);
	}

	public void Seeting_Back()
	{
		a1.PlayOneShot (ButtonSound);

		SettingI.gameObject.SetActive (false);
	}

	/// <summary>
	/// Unmutes both sources and stores 0, the value Start reads as sound on, then swaps the buttons
	/// so SoundOnB is visible.
	/// </summary>
	public void SoundOff()
	{
		bg.mute = false;
		SFx.mute = false;

		PlayerPrefs.SetInt ("sound", 0);

		SoundOnB.gameObject.SetActive(true);
		SoundOffB.gameObject.SetActive(false);
	}

	/// <summary>
	/// Mutes both sources and stores 1, the value Start reads as muted.
	/// </summary>
	public void SoundOn()
	{
		bg.mute = true;
		SFx.mute = true;

		PlayerPrefs.SetInt ("sound", 1);

		SoundOnB.gameObject.SetActive(false);
		SoundOffB.gameObject.SetActive(true);
	}

	/// <summary>
	/// Steps counter up to at most Bike.Length - 1, showing the new bike and hiding the previous
	/// one; with 3 bikes and counter 2 nothing changes. It works on counter, not on tmpSelectedCar.
	/// </summary>
	public void Next()
	{
		NextButton = true;
		gameObject.GetComponent<AudioSource> ().Play ();
		if (NextButton && counter < Bike.Length - 1) 
		{
			counter++;
			Bike [counter].SetActive (true);
			Bike [counter - 1].SetActive (false);
		}
	}

	public void previous()
	{
		PreviousButton = true;
		gameObject.GetComponent<AudioSource> ().Play ();
		if (PreviousButton && counter > 0) 
		{
			counter--;
			Bike [counter].SetActive (true);
			Bike [counter+1].SetActive (false);
		}
	}

	public void BikeSelect() 
	{
		a1.PlayOneShot (ButtonSound);

		IsBack = false;
		front.gameObject.SetActive (false);
		FrontBike.SetActive (false);
		LevelDesign.SetActive (false);
		Plate.SetActive (true);
		SelectBike.gameObject.SetActive (true);
		Bikes.SetActive (true);
	}

	/// <summary>
	/// Stores tmpSelectedCar as BikeNo and writes TotalMoney, so a deduction made by Buy is saved
	/// only here.
	/// </summary>
	public void SelectB()
	{
		gameObject.GetComponent<AudioSource> ().Play ();

		FrontBike.SetActive (true);
		LevelDesign.SetActive (true);
		Plate.SetActive (false);

		SelectBike.gameObject.SetActive (false);

		PlayerPrefs.SetInt ("BikeNo", tmpSelectedCar);

		front.gameObject.SetActive (true);
		Bikes.SetActive (false);

		PlayerPrefs.SetInt ("TotalMoney", TotalMoney);

		MoneyT.text = "$" + TotalMoney.ToString ();
		MoneyT1.text = "$" + TotalMoney.ToString ();

	}

	public void CloseB()
	{
		Error.gameObject.SetActive (false);
	}

	/// <summary>
	/// Left stops at 0 and right stops at Bike.Length - 1; with 4 bikes at index 3, right keeps 3.
	/// CarUpdate always runs afterwards.
	/// </summary>
	public void BikeChange(bool left){
		if (left) {
			if (tmpSelectedCar > 0)
				tmpSelectedCar--;
		} else {						//right pressed
			if (tmpSelectedCar < Bike.Length - 1)
				tmpSelectedCar++;

		}
		CarUpdate ();
	}

	/// <summary>
	/// The equipped bike shows neither button. An index found in the BuyBike string shows Select.
	/// Any other index shows Purchase, with Money[index] written into the button's first child
	/// Text.
	/// </summary>
	public void CarUpdate()
	{
		if (tmpSelectedCar == PlayerPrefs.GetInt ("BikeNo")) {
			SelectButton.gameObject.SetActive (false);
			PurchaseButton.gameObject.SetActive (false);

		} else
		{
			S = PlayerPrefs.GetString ("BuyBike");

			if (S.Contains (tmpSelectedCar.ToString ()))
			{
				PurchaseButton.gameObject.SetActive (false);
				SelectButton.gameObject.SetActive (true);
			}
			else 
			{
				SelectButton.gameObject.SetActive (false);
				PurchaseButton.gameObject.SetActive (true);
				PurchaseButton.transform.GetChild (0).gameObject.GetComponent<Text> ().text = "$" + Money[tmpSelectedCar].ToString ();

			}
		}

		// Leaves only the bike at tmpSelectedCar active.
		for (int i = 0; i < Bike.Length; i++) 
		{
			if (i == tmpSelectedCar) 
			{
				Bike [i].SetActive (true);
			} else 
			{
				Bike [i].SetActive (false);
			}
		}

	}

	/// <summary>
	/// A price of 500 against 800 leaves 300. The index is then appended to BuyBike, so "0" becomes
	/// "02". A price above TotalMoney only shows the Error panel, which CloseB hides.
	/// </summary>
	public void Buy()
	{
		if (Money [tmpSelectedCar] <= TotalMoney) 
		{
			
			TotalMoney -= Money [tmpSelectedCar];

			S = PlayerPrefs.GetString ("BuyBike");
			S = S + tmpSelectedCar.ToString();

			PlayerPrefs.SetString ("BuyBike", S);

			CarUpdate();
		} else 
		{
			Error.gameObject.SetActive(true);
		}
	}

	void OnApplicationQuit()
	{
		b = 0;
		PlayerPrefs.SetInt ("IsNext", b);
	}
}
