/*
 * Starts Firebase Analytics once its dependency check succeeds and forwards named events to it.
 * Start runs the check asynchronously and calls Initialize from the continuation. FirebaseLogEvent
 * is the entry point AppsFlyerHandler uses for the Firebase side of each event.
 */
using UnityEngine;
using Firebase.Analytics;
using System;
using Firebase;

public class FirebaseHandler : MonoBehaviour
{

    /// <summary>
    /// Cached instance, filled lazily by Ins by searching the loaded scenes.
    /// </summary>
    public static FirebaseHandler ins;
    public static FirebaseHandler Ins
    {
        get
        {
            if (ins == null)
            {
                ins = FindObjectOfType<FirebaseHandler>();
            }
            return ins;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The continuation runs when the asynchronous check finishes, and it may run off Unity's
        // main thread.
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            var dependencyStatus = task.Result;
            if (dependencyStatus == DependencyStatus.Available)
            {
                Initialize();
            }
            else
            {
                Debug.LogError(
                  "Could not resolve all Firebase dependencies: " + dependencyStatus);
            }
        });
    }


    private void Initialize()
    {
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
        // A session counts only after 10 seconds of activity and ends after 30 minutes without
        // activity.
        FirebaseAnalytics.SetMinimumSessionDuration(new TimeSpan(0, 0, 10));
        FirebaseAnalytics.SetSessionTimeoutDuration(new TimeSpan(0, 30, 0));
    }


    /// <summary>
    /// Takes an event name only. No parameters are attached.
    /// </summary>
    public void FirebaseLogEvent(string _eventName)
    {
        FirebaseAnalytics.LogEvent(_eventName);
    }
}
