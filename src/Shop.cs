/*
 * Drives the hint shop window, with the hint count kept in PlayerPrefs "CountPrompt". A count of
 * -1 shows as a blank label, and the reward paths never change it. Rewards arrive in two ways.
 * Update polls AdManager's rewarded-video flag and grants one hint. A successful Facebook share
 * grants two and starts a cooldown on the share button. Paid items are handed to the Purchaser on
 * GameController. OnEnable and OnDisable toggle the mechanism window as a pair whenever the level
 * window is open.
 */
using System;
using System.Collections.Generic;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using CompleteProject;
using Facebook.Unity;
using UnityEngine;

public class Shop : MonoBehaviour
{
	public GameObject wndLevel;
	public GameObject wndMechanism;
	public GameObject tutorial_share;
	public GameObject restore;
	
	SetGoogleAnalytics GA;
	
	void OnEnable()
	{
		if((PlayerPrefs.GetInt("tutorial", 0) == 0) && (PlayerPrefs.GetInt("CountPrompt", 0) == 0))
		{
			tutorial_share.SetActive(true);
		}
		
		if(wndLevel.activeSelf)
		{
			wndMechanism.SetActive(false);
		}
		
		SetStatusShareButton();
		AdManager.Instance.SetStatusVideoButton();
		
		int count = PlayerPrefs.GetInt("CountPrompt", 0);
		// A value of -1 shows as an empty string instead of "-1".
		GameObject.Find("CountPromptShop").GetComponent<UILabel>().text = (count == -1) ? string.Empty : count.ToString();

		// GA is cached here, and Update relies on it when it logs a video reward.
		GA = GameObject.Find("GAv4").GetComponent<SetGoogleAnalytics>();
	}
	
	void OnDisable()
	{
		// This mirrors OnEnable: it brings back the mechanism window it hid and refreshes the
		// level's hint display.
		if(wndLevel.activeSelf)
		{
			wndMechanism.SetActive(true);
			wndLevel.GetComponent<Level>().ShowPrompt();
		}
	}
	
	void Update()
	{
		// The flag is cleared before the reward is granted, so each rewarded video adds exactly
		// one hint even though Update runs every frame.
		if(AdManager.Instance.isRewardedVideo)
		{
			AdManager.Instance.isRewardedVideo = false;
			int count = PlayerPrefs.GetInt("CountPrompt", 0);
			if (count != -1)
			{
				count++;
				PlayerPrefs.SetInt("CountPrompt", count);
				GameObject.Find("CountPromptShop").GetComponent<UILabel>().text = count.ToString();
				GA.SendPurchase("1 Hint", "whatch 1 video");
			}
		}
		
	}
	public void Prompt10()
	{
		GameObject.Find("GameController").GetComponent<Purchaser>().BuyPrompt10();
	}
	
	public void Prompt35()
	{
		GameObject.Find("GameController").GetComponent<Purchaser>().BuyPrompt35();
	}
	
	public void Prompt55()
	{
		GameObject.Find("GameController").GetComponent<Purchaser>().BuyPrompt55();
	}	
	
	public void PromptUnlim()
	{
		GameObject.Find("GameController").GetComponent<Purchaser>().BuyPromptUnlim();
	}	
	
	public void PromptShare()
	{
		var perms = new List<string>(){"publish_actions"};
		// A successful login leads to the feed share in AuthCallback, and the hint reward is then
		// handled in ShareCallback.
		FB.LogInWithPublishPermissions(perms, AuthCallback);	
	}	     
	
	public void SetStatusShareButton()
	{
		// The button stays disabled for 3600 units of GetCurrentDate after the last share. For
		// example, with now = 5000 and dateShare = 2000 the difference is 3000, so the button is
		// disabled. With no share stored (0), it is enabled once GetCurrentDate reaches 3600.
		if (AdManager.Instance.GetCurrentDate() - PlayerPrefs.GetInt("dateShare", 0) < 3600)
		{
			GameObject.Find("ButtonShare").GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			GameObject.Find("ButtonShare").GetComponent<UIButton>().isEnabled = true;
		}	
	}
	
	void AuthCallback(ILoginResult result) {
		// The login state is checked rather than the result, so a declined login simply shares
		// nothing.
		if (FB.IsLoggedIn) {
			GameController gc = GameObject.Find("GameController").GetComponent<GameController>();
			FB.FeedShare(string.Empty, new Uri(gc.url),gc.title, string.Empty, gc.description, new Uri(gc.imageUrl), string.Empty, ShareCallback);
		}
	}	
	
	void ShareCallback (IShareResult result) {
		// A cancel or an error grants no hints and sets no cooldown, so the user can try again at
		// once.
		if (result.Cancelled || !string.IsNullOrEmpty(result.Error)) {
		  Debug.Log ("ShareLink Error: " + result.Error);
		} else {
			int count = PlayerPrefs.GetInt("CountPrompt", 0);
			if (count != -1)
			{
				count += 2;
				PlayerPrefs.SetInt("CountPrompt", count);
				GameObject.Find("CountPromptShop").GetComponent<UILabel>().text = count.ToString();
			}
			// The share time is stored even when the count is -1, so the cooldown applies in that
			// case too.
			PlayerPrefs.SetInt("dateShare", AdManager.Instance.GetCurrentDate());	
			GameObject.Find("ButtonShare").GetComponent<UIButton>().isEnabled = false;
		}
	}	
	
	public void AdDelete()
	{
		GameObject.Find("GameController").GetComponent<Purchaser>().BuyAdDelete();
	}		
	
	
}
