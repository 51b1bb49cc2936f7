// Stand-in for the Chartboost ad service: a rewarded video is cached per location, shown when cached and
// the game agrees, and pays the location's reward, a setting as on the network's dashboard.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		public readonly string name;
		public int reward = 100;
		public CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public enum CBImpressionError { Internal, NoAdFound }

	public static class Chartboost
	{
		internal static HashSet<CBLocation> cached = new HashSet<CBLocation>();
		static bool autoCache;

		public static event Action<CBLocation> didCacheRewardedVideo, didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo, willDisplayVideo;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;

		public static void setAutoCacheAds(bool autoCacheAds) { autoCache = autoCacheAds; }
		public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial cached for " + location); }
		public static void cacheRewardedVideo(CBLocation location)
		{
			if (!cached.Add(location)) return;
			Debug.Log("Chartboost: rewarded video cached for " + location);
			didCacheRewardedVideo?.Invoke(location);
		}
		public static bool hasRewardedVideo(CBLocation location) { return cached.Contains(location); }
		/// <summary>
		/// Caching here succeeds at once and playing fires every callback before the call returns,
		/// where the real Chartboost SDK loads and shows the video over time and reports later.
		/// </summary>
		public static void showRewardedVideo(CBLocation location)
		{
			if (!cached.Contains(location) || (shouldDisplayRewardedVideo != null && !shouldDisplayRewardedVideo(location))) return;
			cached.Remove(location);
			willDisplayVideo?.Invoke(location);
			Debug.Log("Chartboost: rewarded video played for " + location);
			didCompleteRewardedVideo?.Invoke(location, location.reward);
			didCloseRewardedVideo?.Invoke(location);
			didDismissRewardedVideo?.Invoke(location);
			if (autoCache) cacheRewardedVideo(location);
		}
	}
}
