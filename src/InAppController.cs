/*
 * Turns a finished store purchase into coins. OnPurchaseSuccessful matches the product identifier
 * to a coin amount, adds it to Game.noOfCoinsLeft, refreshes whichever coin text is on screen,
 * records that a purchase has happened and saves. PurchaseProduct sets purchaseUnderProcess, and
 * the success and failure callbacks clear it. The static instance set in Awake exposes this object
 * to other scripts.
 */
using UnityEngine;

public class InAppController : MonoBehaviour 
{
	
	internal static InAppController instance;
	
	// product id   [coin pack 1]
    public static string coinPack1IAPIdentifier = "com.examplegames.slots777.lightning.jewels.coinpack1";

    // product id   [coin pack 2]
    public static string coinPack2IAPIdentifier = "com.examplegames.slots777.lightning.jewels.coinpack2";
	
	// product id	[coin pack 3]
    public static string coinPack3IAPIdentifier = "com.examplegames.slots777.lightning.jewels.coinpack3";
	
	// product id	[coin pack 4]
    public static string coinPack4IAPIdentifier = "com.examplegames.slots777.lightning.jewels.coinpack4";
	
	// product id	[coin pack 5]
    public static string coinPack5IAPIdentifier = "com.examplegames.slots777.lightning.jewels.coinpack5";
	
	
	private bool purchaseUnderProcess;
	
	/// <summary>
	/// Stored as 0 or 1 under the "Has Done IAP" key; Start reads it back with the current value as
	/// the default.
	/// </summary>
	public static int hasDoneIap = 0;

    // Awake this instance
    void Awake()
	{
        instance = this;
    }

    // Use this for initialization
    void Start () 
	{
        hasDoneIap = PlayerPrefs.GetInt("Has Done IAP", hasDoneIap);
               
    }
	
	
    // on purchase successful 
	internal void OnPurchaseSuccessful( string productIdentifier, string receipt, int quantity)
	{
		// An identifier that matches none of the five packs leaves amount at 0. No coins are
		// added, but the purchase flag is still set and saved.
		int amount = 0;
        if (productIdentifier == coinPack1IAPIdentifier)
        {
            amount = 10000;
        }
        else if (productIdentifier == coinPack2IAPIdentifier)
        {
            amount = 30000;
        }        
		else if (productIdentifier == coinPack3IAPIdentifier)
        {
            amount = 80000;
        }
		else if (productIdentifier == coinPack4IAPIdentifier)
        {
            amount = 250000;
        }
		else if (productIdentifier == coinPack5IAPIdentifier)
        {
            amount = 550000;
        }
		
		AppsFlyerHandler.purchaseCoin( amount );
		
		Game.noOfCoinsLeft += amount;
		UpdateGUI();
		
		hasDoneIap = 1;
        PlayerPrefs.SetInt("Has Done IAP", hasDoneIap);

        Game.SaveGameSettings();
		
		purchaseUnderProcess = false;
		    
    }
	
	internal void UpdateGUI(){
	
		// The loaded scene name picks the target: the menu scene updates MainScreen, and any other
		// scene updates GUIManager, whose instance must exist there.
		if(Application.loadedLevelName == "Main Menu")
		{
			Debug.Log("hackyhack: call lobby");
			MainScreen.instance.UpdateGUI();
		}else{
			GUIManager.instance.UpdateGUI();
		}
	}
	
    // on purchase fail
	internal void OnPurchaseFailed(string error)
	{
		Debug.Log("purchase failed with error: " + error);
        purchaseUnderProcess = false;
    }
	
	
	// call this function for purchase product. 
	public void PurchaseProduct( string productIdentifier )
	{
	    Debug.Log("hackyhack: PurchaseProduct function");
	    Debug.Log("hackyhack: productid :" + productIdentifier);
		purchaseUnderProcess = true;
    }		
}
