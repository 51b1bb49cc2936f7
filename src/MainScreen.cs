/*
 * Runs the main menu: it loads saved settings, shows the coin total, creates the ad and in-app
 * manager objects if none exist yet, and sets each theme button's lock state from PlayerPrefs.
 * Pressing a theme button reads its number from the button's name, sets Game.currentTheme and
 * loads the game scene a second later. A launch counter in PlayerPrefs opens the rate-me panel
 * every rateMeCount launches, checked once per run through the static isRateCheck flag. Store,
 * video and rate buttons hand off to StoreScreen, ChartboostHandler and an external link.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScreen : MonoBehaviour 
{	
	public static MainScreen instance;
    public GameObject storeScreenPopupPrefab;
	
	public Text  totalCoinText;	
	public GameObject resetButton;
	/// <summary>
	/// Number of launches between rate-me prompts; at 0 or less, the panel opens on every run's
	/// first check.
	/// </summary>
	public int rateMeCount;
	public GameObject rateMePanel;
	
	public GameObject CustomAdManagerPref = null;
	public GameObject InAppManagerPref = null;

	[SerializeField]
	private Transform [] MyThemeObjects;

	/// <summary>
	/// Static, so the launch count is bumped once per app run, not each time the menu scene
	/// returns.
	/// </summary>
	public static bool isRateCheck = false;
	public static bool isRatePopup = false;
	
	// config more apps.
	private string moreGamesLinkANDROID = "market://search?q=pub:Example-Studio";
	private string moreGamesLinkIOS     = "https://itunes.apple.com/us/developer/example-developer/idYOUR_DEVELOPER_ID";

	// config rate me .
	private string rateMeLinkANDROID    = "https://play.google.com/store/apps/details?id=com.examplegames.slots777.shark";
	private string rateMeLinkIOS        = "https://itunes.apple.com/us/app/vegas-party-slots-casino/idYOUR_APP_ID?mt=8";

    void Awake()
	{
		instance = this;	
		
		Game.LoadGameSettings();	
		UpdateGUI();

        // Each manager is created only when no instance exists, so returning to this scene adds no
        // duplicates.
        if (CustomAdManager.Ins == null)
        {
            GameObject.Instantiate(CustomAdManagerPref);
        }
        
        if (InAppManager.Ins == null)
        {
            GameObject.Instantiate(InAppManagerPref);
        }
    }

	
    void Start () 
    {
        if(Game.isReadyForAppStore == true)
        {
            Destroy(resetButton);
        }

        Debug.Log("hackyhack: MainScreen.cs - awake function is called.");

        // The install event is sent two seconds after Start through Invoke, which needs
        // LogInstallEvent to keep that exact name.
        Invoke( "LogInstallEvent",2 );
		
		
		if( !isRateCheck )
		{
			isRateCheck = true;
			int rate = PlayerPrefs.GetInt("rateme",0);
			
			// Example with rateMeCount 3: the first two launches store 1 and 2, and the third
			// reaches 3, opens the panel and stores 0.
			rate++;
			
			if( rate >= rateMeCount )
			{
				rate = 0;
				ShowRateMePanel();
			}
			
			PlayerPrefs.SetInt("rateme",rate);			
		}			
	}

	void OnEnable()
	{
		// Theme 1 is always marked unlocked.
		PlayerPrefs.SetInt("Is Theme Unlocked 1",1);
		for(int i = 0; i < MyThemeObjects.Length; i++)
		{
			// Theme keys are numbered from 1, so MyThemeObjects[0] reads "Is Theme Unlocked 1". An
			// unlocked theme hides its img_lock child and becomes tappable; a locked one shows the
			// lock and cannot be tapped.
			if(Game.isAllThemeUnlocked == 1 || PlayerPrefs.GetInt("Is Theme Unlocked " + (i + 1)) == 1)
			{
				if(MyThemeObjects[i] != null && MyThemeObjects[i].Find("img_lock") != null)
					MyThemeObjects[i].Find("img_lock").gameObject.SetActive(false);

				if(MyThemeObjects[i].GetComponent<Button>() != null)
					MyThemeObjects[i].GetComponent<Button>().interactable = true;

			}
			else
			{
				if(MyThemeObjects[i].Find("img_lock") != null)
					MyThemeObjects[i].Find("img_lock").gameObject.SetActive(true);

				if(MyThemeObjects[i].GetComponent<Button>() != null)
					MyThemeObjects[i].GetComponent<Button>().interactable = false;
			}
		}
	}

    private void LogInstallEvent()
	{
	    AppsFlyerHandler.installEvent();
	}
	
	public void OnThemeButtonPressed( Transform ThemeButton )
	{
		int ThemeIndex = -1;		
		// The button name must have at least three parts split by '_', the third a number: a name
		// such as Theme_Btn_3 selects theme 3, and fewer parts throw. Enum.Parse accepts the
		// number even when no Themes member has that value.
		if(int.TryParse(ThemeButton.name.Split('_')[2], out ThemeIndex))
		{			
			iTween.PunchScale(ThemeButton.gameObject, new Vector3(0.2f,0.2f,0.2f),1f);
			SoundFxManager.instance.buttonTapSound.Play();
			
			Game.currentTheme = (Themes)System.Enum.Parse (typeof(Themes), ThemeIndex.ToString());
			
			// The scene loads one second later, the same length as the punch-scale tween above.
			Invoke("_PlayButtonClicked", 1);
		}
		
	}
	
	private void _PlayButtonClicked()
	{
		Application.LoadLevel ("Game Play");		
	}
	
	private void ResetButtonClicked()
	{
		SoundFxManager.instance.buttonTapSound.Play();
		
		Game.Reset ();
		// Reloading the current scene rebuilds the menu from the reset values.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	internal void UpdateGUI()
	{
		totalCoinText.text = Game.noOfCoinsLeft.ToString ();
	}
	
	private void ShowAdsButtonClicked()
	{
		SoundFxManager.instance.buttonTapSound.Play();
		ChartboostHandler.ShowRewardedVideo();
	}


    public void OnBuyButtonPressed(GameObject ClickedButton)
	{
		
		
		iTween.PunchScale(ClickedButton, new Vector3(0.2f,0.2f,0.2f),1f);
		
        OnBuyButtonClicked();
    }
	
    private void OnBuyButtonClicked()
    {
        // we do not show the store screen if it's already open .
        if (StoreScreen.instance)
        {
            return;
        }

        SoundFxManager.instance.buttonTapSound.Play();
		
		AppsFlyerHandler.clickOnPurchaseCart();  // call appsflyer .
		
		// here we showing the StoreScreenPopup Prefab 
        storeScreenPopupPrefab.gameObject.SetActive( true );
    }
	
	
	public void OnWatchVideoButtonPressed(GameObject ClickedButton)
	{
		iTween.PunchScale(ClickedButton, new Vector3(0.2f,0.2f,0.2f),1f);
		
        onWatchVideoRewardedClicked();
    }
	
    private void onWatchVideoRewardedClicked()
	{
		SoundFxManager.instance.buttonTapSound.Play();
		ChartboostHandler.ShowRewardedVideo();
	}
	

	
	public void OnUnlockAllButtonPressed(GameObject ClickedButton)
	{
		
		
		iTween.PunchScale(ClickedButton, new Vector3(0.2f,0.2f,0.2f),1f);
		
        UnlockAllThemeButtonClicked();
    }
	
    private void UnlockAllThemeButtonClicked()
	{
		SoundFxManager.instance.buttonTapSound.Play();
	}

	public void OnMoreGamesButtonClick()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        Application.OpenURL(moreGamesLinkANDROID);
    }

	
	private void ShowRateMePanel()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        rateMePanel.SetActive(true);

    }
	
    public void OnRateMeButtonClick()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        // Subtracting rateMeCount pushes the next prompt further off. From a stored 0 with
        // rateMeCount 3, the value becomes -3, so six more launches pass before the panel opens
        // again.
        PlayerPrefs.SetInt("rateme", PlayerPrefs.GetInt("rateme",0) - rateMeCount);
        Application.OpenURL(rateMeLinkANDROID); 
    }


}
