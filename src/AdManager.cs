/*
 * Connects the ad service to the game: Awake stores the component in the static Instance, and
 * Start registers it as the rewarded-video listener, initializes banner and video ads and shows
 * the banner unless the ad_delete pref is 1. A finished video only sets isRewardedVideo;
 * GetCurrentDate gives Unix seconds.
 */
using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

public class AdManager : MonoBehaviour, IRewardedVideoAdListener
{
	public static AdManager Instance;
	public string appKey;
	public bool isRewardedVideo;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		Appodeal.setRewardedVideoCallbacks(this);
		Appodeal.initialize(appKey, Appodeal.BANNER_BOTTOM | Appodeal.REWARDED_VIDEO);
		if (PlayerPrefs.GetInt("ad_delete", 0) != 1)
		{
			Appodeal.show(Appodeal.BANNER_BOTTOM);
		}
	}

	public void ShowVideo()
	{
		Appodeal.show(Appodeal.REWARDED_VIDEO);
	}

	public void SetStatusVideoButton()
	{
		GameObject.Find("ButtonVideo").GetComponent<UIButton>().isEnabled = Appodeal.isLoaded(Appodeal.REWARDED_VIDEO);
	}

	public int GetCurrentDate()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	public void onRewardedVideoFinished(int amount, string name)
	{
		isRewardedVideo = true;
	}
}
