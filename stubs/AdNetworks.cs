// Stand-in for the SDKs of the three ad networks (Chartboost, Leadbolt, Unity Ads), which no
// registry serves: no ad server is reached. No video is ready unless a test sets videoReady, and
// showing an ad prints a line.
using UnityEngine;

namespace ChartboostSDK
{
	public static class Chartboost
	{
		public static bool videoReady;

		public static bool hasRewardedVideo ()
		{
			return videoReady;
		}

		public static void showRewardedVideo ()
		{
			Debug.Log ("Chartboost shows a rewarded video");
		}

		public static void showInterstitial ()
		{
			Debug.Log ("Chartboost shows an interstitial");
		}

		public static void showMoreApps ()
		{
			Debug.Log ("Chartboost shows more apps");
		}
	}
}

public static class Leadbolt
{
	public static bool videoReady;

	public static bool isVideoReady ()
	{
		return videoReady;
	}

	public static void showVideo ()
	{
		Debug.Log ("Leadbolt shows a video");
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool videoReady;

		public static bool IsReady ()
		{
			return videoReady;
		}

		public static void Show ()
		{
			Debug.Log ("Unity Ads shows a video");
		}
	}
}
