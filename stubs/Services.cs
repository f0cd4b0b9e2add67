// Stand-ins for Google Play Games, Chartboost and AdBuddiz: nobody signs in and no ad is cached
// unless a test sets cached.
using UnityEngine;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static PlayGamesPlatform Instance = new();
		public static void Activate () => Engine.log.Add("activate play games");
		public void ShowLeaderboardUI (string id) => Engine.log.Add("leaderboard " + id);
	}
}

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class Chartboost {
		public static bool cached;
		public static void cacheInterstitial (CBLocation location) => Engine.log.Add("cache chartboost");
		public static bool hasInterstitial (CBLocation location) => cached;

		public static void showInterstitial (CBLocation location) {
			Engine.log.Add("chartboost ad");
			cached = false;
		}
	}
}

public static class AdBuddizBinding {
	public static void CacheAds () => Engine.log.Add("cache adbuddiz");
	public static void ShowAd () => Engine.log.Add("adbuddiz ad");
}
