/*
 * Sells five consumable coin packs through Unity IAP and credits the coins when a purchase is
 * processed. Start loads the saved IAP flag and, if no store controller exists yet, schedules
 * InitializePurchasing five seconds later. Unity IAP then calls OnInitialized, which stores the
 * controller and extension provider in static fields. IsInitialized, PurchaseProduct and
 * RestorePurchases all check those fields. ProcessPurchase maps the product id to a coin amount,
 * reports it through AppsFlyerHandler, adds it to Game.noOfCoinsLeft, refreshes the visible
 * screen, records that a purchase happened and saves. Because the store fields are static, every
 * instance shares them and they outlive scene changes.
 */
using System;

using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;


public class InAppManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// These are public fields, so Inspector values replace these defaults. InitializePurchasing
    /// registers them and ProcessPurchase compares against them, so they must match the store's
    /// product ids.
    /// </summary>
    public string coinPack1IAPIdentifier = "com.examplegames.slots777.shark.coinpack1";
    public string coinPack2IAPIdentifier = "com.examplegames.slots777.shark.coinpack2";
    public string coinPack3IAPIdentifier = "com.examplegames.slots777.shark.coinpack3";
    public string coinPack4IAPIdentifier = "com.examplegames.slots777.shark.coinpack4";
    public string coinPack5IAPIdentifier = "com.examplegames.slots777.shark.coinpack5";

    private bool purchaseUnderProcess;
    /// <summary>
    /// Null until OnInitialized runs. Because it is static, a second InAppManager in a later scene
    /// skips initialization.
    /// </summary>
    private static IStoreController controller = null;
    private static IExtensionProvider extensionProvider;
    private static Action<bool> restoreCallback;

    /// <summary>
    /// Starts at 0 and is set to 1 after any processed purchase. It is persisted under "Has Done
    /// IAP".
    /// </summary>
    public static int hasDoneIap;
    private static InAppManager _ins;
    public static InAppManager Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = FindObjectOfType<InAppManager>();
            }
            return _ins;
        }
    }


    void Start()
    {
        gameObject.name = "InAppManager";

        // The current static value is the default, so a missing key keeps it at 0 on first launch.
        hasDoneIap = PlayerPrefs.GetInt("Has Done IAP", hasDoneIap);
        if (controller == null)
        {
            // Until the delayed call has run and OnInitialized has fired, PurchaseProduct and
            // RestorePurchases only log "Not initialized".
            Invoke("InitializePurchasing", 5f);
        }
    }

    
    public void InitializePurchasing()
    {
        print("--InitializePurchasing--");
        // This guard stops repeated calls from starting a second initialization.
        if (IsInitialized())
        {
            print("IsInitialized!");
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(coinPack1IAPIdentifier, ProductType.Consumable);
        builder.AddProduct(coinPack2IAPIdentifier, ProductType.Consumable);
        builder.AddProduct(coinPack3IAPIdentifier, ProductType.Consumable);
        builder.AddProduct(coinPack4IAPIdentifier, ProductType.Consumable);
        builder.AddProduct(coinPack5IAPIdentifier, ProductType.Consumable);

        // Initialization is asynchronous. The result arrives later through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        return controller != null && extensionProvider != null;
    }

    public void PurchaseProduct(string _productId)
    {
        if (IsInitialized())
        {
            // WithID returns null for an id that was not registered. Both that case and an
            // unavailable product fall through to the failure log.
            Product product = controller.products.WithID(_productId);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                purchaseUnderProcess = true;
                // The outcome arrives later through ProcessPurchase or OnPurchaseFailed.
                controller.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }



    public void RestorePurchases()
    {
        // Restoring needs the extension provider that initialization stores.
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started..");

            // Fetch the Apple store-specific subsystem.
            var apple = extensionProvider.GetExtension<IAppleExtensions>();

            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    public void OnInitialized(IStoreController _controller, IExtensionProvider _extensions)
    {
        Debug.Log("OnInitialized: PASS");
        controller = _controller;
        extensionProvider = _extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason _error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + _error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs _args)
    {
        Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", _args.purchasedProduct.definition.id));

        // Defaults to 0, so an unrecognised id credits nothing but is still reported, flagged and
        // saved. For example, coin pack 3 credits 80000.
        int newCoins = 0;
        string productId = _args.purchasedProduct.definition.id;

        if (productId == coinPack1IAPIdentifier)
        {
            newCoins = 10000;
        }
        else if (productId == coinPack2IAPIdentifier)
        {
            newCoins = 30000;
        }
        else if (productId == coinPack3IAPIdentifier)
        {
            newCoins = 80000;
        }
        else if (productId == coinPack4IAPIdentifier)
        {
            newCoins = 250000;
        }
        else if (productId == coinPack5IAPIdentifier)
        {
            newCoins = 550000;
        }

        AppsFlyerHandler.purchaseCoin(newCoins);
        Game.noOfCoinsLeft += newCoins;
        UpdateGUI();

        hasDoneIap = 1;
        PlayerPrefs.SetInt("Has Done IAP", hasDoneIap);

        Game.SaveGameSettings();

        purchaseUnderProcess = false;

        // Complete tells Unity IAP the purchase is finished. The coins are credited and saved
        // before this returns.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product _product, PurchaseFailureReason _failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", _product.definition.storeSpecificId, _failureReason));

        purchaseUnderProcess = false;
    }

    /// <summary>
    /// Same scene-name check as ChartboostHandler.UpdateGUI: it refreshes the lobby on "Main Menu"
    /// and the in-game GUI everywhere else.
    /// </summary>
    internal void UpdateGUI()
    {
        if (Application.loadedLevelName == "Main Menu")
        {
            Debug.Log("hackyhack: call lobby");
            MainScreen.instance.UpdateGUI();
        }
        else
        {
            GUIManager.instance.UpdateGUI();
        }
    }
}
