// Stand-ins for Google Play Games and the Chartboost and AdBuddiz ad SDKs: nobody signs in and no
// ad network answers (no interstitial is cached unless a test sets cached); what is asked of them
// is kept in Engine.log.
using UnityEngine;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public static void Activate () => Engine.log.Add("activate play games");
		public void ShowLeaderboardUI (string id) => Engine.log.Add("leaderboard " + id);
	}
}

namespace ChartboostSDK {
	public class CBLocation {
		public static CBLocation Default = new CBLocation();
	}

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
