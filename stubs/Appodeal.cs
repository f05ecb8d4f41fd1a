// Stand-in for the Appodeal ad service: ads are always loaded, videos watched through.
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int BANNER_BOTTOM = 8;
		public const int REWARDED_VIDEO = 128;
		static IRewardedVideoAdListener listener;

		/// <summary>
		/// Does nothing here; Appodeal's initialize starts loading ads of the given types.
		/// </summary>
		public static void initialize(string appKey, int adTypes)
		{
		}

		public static bool isLoaded(int adTypes) => true;
		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener videoListener) => listener = videoListener;
		public static void hide(int adTypes) => Debug.Log("Appodeal: banner hidden");

		public static void show(int adTypes)
		{
			Debug.Log("Appodeal: " + (adTypes == REWARDED_VIDEO ? "rewarded video" : "banner") + " shown");
			if (adTypes == REWARDED_VIDEO)
			{
				listener.onRewardedVideoFinished(1, "hint");
			}
		}
	}
}

namespace AppodealAds.Unity.Common
{
	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoFinished(int amount, string name);
	}
}
