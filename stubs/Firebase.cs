// Stand-in for Firebase and Firebase Analytics: the dependencies are always available, and each logged
// event is printed and kept.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
	public enum DependencyStatus { Available, UnavailableOther }

	public class FirebaseApp
	{
		public static Task<DependencyStatus> CheckAndFixDependenciesAsync() { return Task.FromResult(DependencyStatus.Available); }
	}
}

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public static List<string> events = new List<string>();
		public static bool collectionEnabled;

		public static void SetAnalyticsCollectionEnabled(bool enabled) { collectionEnabled = enabled; }
		public static void SetMinimumSessionDuration(TimeSpan duration) { }
		public static void SetSessionTimeoutDuration(TimeSpan duration) { }
		public static void LogEvent(string name)
		{
			Debug.Log("Firebase event: " + name);
			events.Add(name);
		}
	}
}
