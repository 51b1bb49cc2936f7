/*
 * Caches and shows Chartboost rewarded videos and credits their rewards to the player's coin
 * balance. Awake keeps the first instance alive across scenes and destroys any later copy. Start
 * enables auto-caching and requests the first cache two seconds later. OnEnable and OnDisable add
 * and remove the same set of handlers on Chartboost's static events. A completed video adds its
 * reward to Game.noOfCoinsLeft, refreshes the visible screen and saves.
 */
using UnityEngine;
using ChartboostSDK;


public class ChartboostHandler : MonoBehaviour
{
	internal static string[] adNetworks = new string[] { "admob", "chartboost" };
	private static string admobInterstialIDAndroid = string.Empty;
	private static string admobBannerIDAndroid = string.Empty;
	private static string admobInterstialIDIOS = string.Empty;
	private static string admobBannerIDIOS = string.Empty;

	private static int random = 0;

	/// <summary>
	/// Set to the first instance that wakes; later copies destroy themselves instead of replacing
	/// it.
	/// </summary>
	internal static ChartboostHandler instance;
	
	void Awake()
	{		
		if (instance != null)
		{
			Destroy(gameObject);
			// Returning here keeps the duplicate from claiming the instance or being kept across
			// loads.
			return;
		}
		
		DontDestroyOnLoad(gameObject);
		instance = this;
	}
	
	void Start()
	{
		Chartboost.setAutoCacheAds(true);

		// Invoke looks the method up by its name string, so renaming LoadChartboostAds would make
		// this call silently do nothing.
		Invoke("LoadChartboostAds", 2);		
	}

	void LoadChartboostAds()
	{
		Chartboost.cacheRewardedVideo( CBLocation.Default );
		Chartboost.cacheInterstitial(CBLocation.Default);
	}


	/// <summary>
	/// Shows a video only if one is cached. Either way it requests a new cache, so a later call has
	/// a video ready.
	/// </summary>
	public static void ShowRewardedVideo()
	{
		print("Rewarded video availibility: " + Chartboost.hasRewardedVideo(CBLocation.Default));
		if (Chartboost.hasRewardedVideo(CBLocation.Default))
		{
			Chartboost.showRewardedVideo(CBLocation.Default);
		}
		Chartboost.cacheRewardedVideo(CBLocation.Default);
	}


	#region Callbacks

	void OnEnable()
	{
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.willDisplayVideo += willDisplayVideo;
	}
	
	
	
	void OnDisable()
	{
		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.willDisplayVideo -= willDisplayVideo;
	}
		
	
	/// <summary>
	/// Returning true lets every rewarded video display when it is asked for.
	/// </summary>
	bool shouldDisplayRewardedVideo(CBLocation location)
	{
		return true;
	}
		


	void didCacheRewardedVideo(CBLocation location)
	{

	}

	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
	{
		Debug.Log("hackyhack: AdSettings.cs fail to load rewarded video");
	}

	void didDismissRewardedVideo(CBLocation location)
	{
		Debug.Log("hackyhack: AdSettings.cs dismis rewarded video");
	}
	
	void didCloseRewardedVideo(CBLocation location)
	{
	}

	void didClickRewardedVideo(CBLocation location)
	{
	}
	
	void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		Debug.Log("Completed rewarded video. Reward: " + reward);

		// The reward amount comes from Chartboost. For example, a balance of 500 and a reward of
		// 100 becomes 600, then the screen is refreshed and the settings are saved.
		Game.noOfCoinsLeft += reward;
		UpdateGUI ();

		Game.SaveGameSettings();
	}
	
	
	void willDisplayVideo(CBLocation location)
	{
	}


	internal void UpdateGUI()
	{
		// Chooses the refresh target by the loaded scene's name. The matching MainScreen.instance
		// or GUIManager.instance must exist in that scene.
		if (Application.loadedLevelName == "Main Menu")
		{
			MainScreen.instance.UpdateGUI();
		}
		else
		{
			GUIManager.instance.UpdateGUI();
		}
	}
	#endregion
}
