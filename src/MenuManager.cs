/*
 * Runs the main menu. Awake starts the Soomla store with mySoomlaAssets, then fills the distance,
 * credit and challenge-checkmark displays from item balances. Button handlers switch which panel
 * is active, toggle and save the sound setting, show a video ad, buy credit packs and load the
 * Game scene. A currency-balance listener keeps the credits label current while the MainMenuNew
 * scene is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
	public GameObject mainMenu,selectionMenu,selectionMenu1,achievementsMenu,storeMenu, backButton, soundOn, soundOff,unityAds;
	private myAdsManager adsManager;
	public GameObject[] checkmarks;
	public Text totalCompleted, bestScore,myCredits;
	
	// Use this for initialization
	void Awake()
	{
		// Placed before every StoreInventory call in this class, all of which read from the store
		// it sets up.
		Soomla.Store.SoomlaStore.Initialize(new mySoomlaAssets());
		adsManager = unityAds.GetComponent<myAdsManager>();
		selectionMenu.SetActive(false);
		storeMenu.SetActive(false);
		achievementsMenu.SetActive(false);
		backButton.SetActive(false);
		bestScore.text = "BEST DISTANCE: " + Soomla.Store.StoreInventory.GetItemBalance("bestDistance_ID");
		totalCompleted.text = "COMPLETED: " + Soomla.Store.StoreInventory.GetItemBalance("totalDistance_ID") + "M";
		myCredits.text = Soomla.Store.StoreInventory.GetItemBalance("credits_ID").ToString();

		// Each chalN_ID balance sets checkmarks[N-1]: zero hides it and any other value shows it,
		// so checkmarks needs at least ten entries.
		if(Soomla.Store.StoreInventory.GetItemBalance("chal1_ID") ==0)
		{
			checkmarks[0].SetActive(false);
		}
		else 
		{
			checkmarks[0].SetActive(true);
		}
		if(Soomla.Store.StoreInventory.GetItemBalance("chal2_ID") ==0)
		{
			checkmarks[1].SetActive(false);
		}
		else 
		{
			checkmarks[1].SetActive(true);
		}
		if(Soomla.Store.StoreInventory.GetItemBalance("chal3_ID") ==0)
		{
			checkmarks[2].SetActive(false);
		}
		else 
		{
			checkmarks[2].SetActive(true);
		}
		if(Soomla.Store.StoreInventory.GetItemBalance("chal4_ID") ==0)
		{
			checkmarks[3].SetActive(false);
		}
		else 
		{
			checkmarks[3].SetActive(true);
		}
		if(Soomla.Store.StoreInventory.GetItemBalance("chal5_ID") ==0)
		{
			checkmarks[4].SetActive(false);
		}
		else 
		{
			checkmarks[4].SetActive(true);
		}
		if(Soomla.Store.StoreInventory.GetItemBalance("chal6_ID") ==0)
		{
			checkmarks[5].SetActive(false);
		}
		else 
		{
			checkmarks[5].SetActive(true);
		}
		if(Soomla.Store.StoreInventory.GetItemBalance("chal7_ID") ==0)
		{
			checkmarks[6].SetActive(false);
		}
		else 
		{
			checkmarks[6].SetActive(true);
		}
		if(Soomla.Store.StoreInventory.GetItemBalance("chal8_ID") ==0)
		{
			checkmarks[7].SetActive(false);
		}
		else 
		{
			checkmarks[7].SetActive(true);
		}
		if(Soomla.Store.StoreInventory.GetItemBalance("chal9_ID") ==0)
		{
			checkmarks[8].SetActive(false);
		}
		else 
		{
			checkmarks[8].SetActive(true);
		}
		if(Soomla.Store.StoreInventory.GetItemBalance("chal10_ID") ==0)
		{
			checkmarks[9].SetActive(false);
		}
		else 
		{
			checkmarks[9].SetActive(true);
		}
	}

	void Start()
	{
		// When soundOn is active at start, SoundSwitch moves it to the muted state and writes 1
		// again.
		if(PlayerPrefs.GetInt("sound")==1)
		{
			SoundSwitch();
		}
		// This is a static event, and OnDestroy removes the handler so a destroyed menu is not
		// called.
		Soomla.Store.StoreEvents.OnCurrencyBalanceChanged += onGoodBalanceChanged;
	}

	public void BackButton()
	{
		selectionMenu.SetActive(false);
		selectionMenu1.SetActive(false);
		storeMenu.SetActive(false);
		achievementsMenu.SetActive(false);
		mainMenu.SetActive (true);
		backButton.SetActive (false);
	}

	/// <summary>
	/// Stores 1 for muted and 2 for sound on; an unset preference reads as 0, which both Start here
	/// and Bot1 treat as sound on.
	/// </summary>
	public void SoundSwitch()
	{
		if(soundOn.activeSelf)
		{
			soundOn.SetActive(false);
			soundOff.SetActive(true);
			PlayerPrefs.SetInt("sound",1);
			AudioListener.volume = 0;
		}
		else
		{
			soundOn.SetActive(true);
			soundOff.SetActive(false);
			PlayerPrefs.SetInt("sound",2);
			AudioListener.volume = 1;
		}
	}

	public void SelectionMenu()
	{
		mainMenu.SetActive(false);
		selectionMenu.SetActive(true);
		selectionMenu1.SetActive(true);
		backButton.SetActive (true);
	}

	public void AchievementMenu()
	{
		mainMenu.SetActive(false);
		achievementsMenu.SetActive(true);
		backButton.SetActive (true);
	}

	public void StoreMenu()
	{
		mainMenu.SetActive(false);
		storeMenu.SetActive(true);
		backButton.SetActive (true);
	}

	public void PlayVideo()
	{
		adsManager.ShowAds();
	}

	/// <summary>
	/// Grants 250 credits_ID directly, with no purchase involved.
	/// </summary>
	public void VidoFinished()
	{
		Soomla.Store.StoreInventory.GiveItem("credits_ID",250);
	}

	public void StartGame()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
	}

	/// <summary>
	/// Requests the 2500credits_ID market pack, worth 2500 credits; a thrown exception is only
	/// logged.
	/// </summary>
	public void Buy25()
	{
			try
			{
				Soomla.Store.StoreInventory.BuyItem("2500credits_ID"); 
			}
			catch(System.Exception ex2) 
			{
				Debug.LogError(ex2.Message);
			}
	}

	/// <summary>
	/// Same flow as Buy25, for the 7500-credit pack.
	/// </summary>
	public void Buy75()
	{
		try
		{
			Soomla.Store.StoreInventory.BuyItem("7500credits_ID"); 
		}
		catch(System.Exception ex2) 
		{
			Debug.LogError(ex2.Message);
		}
	}

	/// <summary>
	/// Same flow, for the 15000-credit pack.
	/// </summary>
	public void Buy150()
	{
		try
		{
			Soomla.Store.StoreInventory.BuyItem("15000credits_ID"); 
		}
		catch(System.Exception ex2) 
		{
			Debug.LogError(ex2.Message);
		}
	}


	/// <summary>
	/// Ignores its arguments and re-reads the credits balance, so a change to any currency,
	/// distances included, refreshes the label, but only in the MainMenuNew scene.
	/// </summary>
	public void onGoodBalanceChanged(Soomla.Store.VirtualCurrency good, int balance, int amountAdded) 
	{     
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainMenuNew")
		{
			myCredits.text = Soomla.Store.StoreInventory.GetItemBalance("credits_ID").ToString();
		}
	}  

	void OnDestroy() 
	{
		Soomla.Store.StoreEvents.OnCurrencyBalanceChanged -= onGoodBalanceChanged;
	}
}
