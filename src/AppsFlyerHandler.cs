/*
 * Sends install, game-session, ad-click and purchase analytics to AppsFlyer and Firebase Analytics
 * together, and prints AppsFlyer's conversion and attribution callbacks. Start sets up the
 * AppsFlyer SDK, names this object as the receiver for conversion data, and seeds the PlayerPrefs
 * flag that installEvent reads so the install is reported once per saved profile. Each static
 * event method sends an AppsFlyer rich event with an empty value dictionary, then the matching
 * Firebase event through FirebaseHandler.Ins. A FirebaseHandler must therefore be present in a
 * loaded scene before any of these methods runs. Several methods send both a type-specific event
 * and a generic one.
 */
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyerHandler : MonoBehaviour
{

    /// <summary>
    /// Cached instance, filled lazily by Ins; it is public, so other code can also set it directly.
    /// </summary>
    public static AppsFlyerHandler ins;
    public static AppsFlyerHandler Ins
    {
        get
        {
            if (ins == null)
            {
                // If no AppsFlyerHandler is loaded this stays null, and every later access
                // searches the scene again.
                ins = FindObjectOfType<AppsFlyerHandler>();
            }
            return ins;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Keeps the app updating while it is not in focus.
        Application.runInBackground = true;
        // Keeps this handler alive across scene loads, so the SDK callbacks below still have a
        // receiver.
        DontDestroyOnLoad(this);
        AppsFlyer.setIsDebug(true);
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY");
        // The SDK sends its callback messages to the game object with this name, so renaming the
        // object would stop the four callback methods from being reached.
        AppsFlyer.loadConversionData("AppsFlyerHandler");

        // The flag is written only when it is missing, so the 1 stored by installEvent survives
        // later launches; 0 means the install has not been reported yet.
        if (!PlayerPrefs.HasKey("isJustInstall"))
            PlayerPrefs.SetInt("isJustInstall", 0);
    }


    public static void installEvent()
    {
        // GetInt also returns 0 for a missing key. On the first call the flag is 0, so it becomes
        // 1 and both install events are sent; every later call sees 1 and does nothing.
        if (PlayerPrefs.GetInt("isJustInstall") == 0)
        {
            PlayerPrefs.SetInt("isJustInstall", 1);
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            AppsFlyer.trackRichEvent("App Installed", eventValues);
            FirebaseHandler.Ins.FirebaseLogEvent("app_installed");
        }
        
    }

    public static void gameStartEvent(string gameType)
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        AppsFlyer.trackRichEvent("Game Sessions Count", eventValues);
        Dictionary<string, string> eventValues2 = new Dictionary<string, string>();
        // The game type is appended to the event name, so a gameType of "Slots" yields "Game
        // Session Slots" here and "game_session_Slots" for Firebase.
        AppsFlyer.trackRichEvent("Game Session " + gameType, eventValues2);
        Dictionary<string, string> eventValues3 = new Dictionary<string, string>();
        AppsFlyer.trackRichEvent("Game Session", eventValues3);

        FirebaseHandler.Ins.FirebaseLogEvent("game_sessions_count");
        FirebaseHandler.Ins.FirebaseLogEvent("game_session_" + gameType);
        FirebaseHandler.Ins.FirebaseLogEvent("game_session");
    }
    

    public static void endGameEvent(string gameType)
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        // Mirrors gameStartEvent: one event per game type plus one generic end event, each sent to
        // both services.
        AppsFlyer.trackRichEvent("Game Session End " + gameType, eventValues);
        Dictionary<string, string> eventValues2 = new Dictionary<string, string>();
        AppsFlyer.trackRichEvent("Game Session End", eventValues2);

        FirebaseHandler.Ins.FirebaseLogEvent("game_session_end_" + gameType);
        FirebaseHandler.Ins.FirebaseLogEvent("game_session_end");
    }


    public static void ClickOnPupupAd(string _eventName)
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        // The caller's name is passed unchanged to both services, so it must already suit
        // Firebase's event-name format.
        AppsFlyer.trackRichEvent(_eventName, eventValues);

        FirebaseHandler.Ins.FirebaseLogEvent(_eventName);
    }


    public static void clickOnPurchaseCart()
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        AppsFlyer.trackRichEvent("Click on purchase cart", eventValues);

        FirebaseHandler.Ins.FirebaseLogEvent("click_on_purchase_cart");
    }


    public static void purchaseCoin(int coin)
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        // The coin amount becomes part of the name. For example, 10000 gives "Purchase 10000" and
        // "purchase_10000". InAppManager passes 0 for an unrecognised product, which yields
        // "purchase_0".
        AppsFlyer.trackRichEvent("Purchase " + coin , eventValues);
        Dictionary<string, string> eventValues2 = new Dictionary<string, string>();
        AppsFlyer.trackRichEvent("Purchase", eventValues2);

        FirebaseHandler.Ins.FirebaseLogEvent("purchase_" + coin);
        FirebaseHandler.Ins.FirebaseLogEvent("purchase");
    }


    public static void purchaseOther(string purchaseEvent)
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        AppsFlyer.trackRichEvent("Purchase " + purchaseEvent, eventValues);
        Dictionary<string, string> eventValues2 = new Dictionary<string, string>();
        AppsFlyer.trackRichEvent("Purchase", eventValues2);

        FirebaseHandler.Ins.FirebaseLogEvent("purchase_" + purchaseEvent);
        FirebaseHandler.Ins.FirebaseLogEvent("purchase");
    }


    /// <summary>
    /// These four callbacks only print what the SDK delivers. They are public instance methods so
    /// that message-based delivery by name can reach them.
    /// </summary>
    public void didReceiveConversionData(string conversionData)
    {
        print("AppsFlyerTrackerCallbacks:: got conversion data = " + conversionData);
    }

    public void didReceiveConversionDataWithError(string error)
    {
        print("AppsFlyerTrackerCallbacks:: got conversion data error = " + error);
    }

    public void onAppOpenAttribution(string validateResult)
    {
        print("AppsFlyerTrackerCallbacks:: got onAppOpenAttribution  = " + validateResult);
    }

    public void onAppOpenAttributionFailure(string error)
    {
        print("AppsFlyerTrackerCallbacks:: got onAppOpenAttributionFailure error = " + error);
    }

}
