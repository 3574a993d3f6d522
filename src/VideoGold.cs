/*
 * Offers a rewarded video that grants 500 gold, trying Unity Ads first, then the Ads singleton,
 * then AppLovin. checkAvailable decides whether the button is shown, LoadVideoAds requests any
 * network that is not ready, and ShowVideo plays from the first ready network. The Unity Ads path
 * pays out through HandleShowResult and BonusVideo.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;

public class VideoGold : MonoBehaviour {
	private const string RewardedZoneId = "rewardedVideo";
	/// <summary>
	/// Static handle assigned in Awake, so it points at whichever VideoGold awoke last.
	/// </summary>
	public static VideoGold instace;
	void Awake()
	{
		instace=this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Returns true as soon as any of the three networks is ready. When none is ready, it starts an
	/// AppLovin load and logs the miss before returning false.
	/// </summary>
	public bool checkAvailable()
	{
		
		if(!Advertisement.IsReady(RewardedZoneId)){
			if(Ads.Instance.CheckVideoAVailable())
			{
				
			}
			else
			{
				if(AppLovin.IsIncentInterstitialReady())
				{
					
				}
				else
				{
					AppLovin.LoadRewardedInterstitial();
					AllGame.current.googleAnalytics.LogScreen("ShowVideo Ads Gold No ads");
					return false;
				}
			}
		}
		return true;
	}
	public void LoadVideoAds()
	{
		if(!Advertisement.IsReady(RewardedZoneId))
		{
			if(!Ads.Instance.CheckVideoAVailable())
			{
				Ads.Instance.RequestRewardBasedVideo();
			}
			if(!AppLovin.IsIncentInterstitialReady())
			{
				AppLovin.LoadRewardedInterstitial();
			}
		}
	}
	/// <summary>
	/// Shows the button with a zoom effect only while checkAvailable reports a ready video, and
	/// hides it otherwise.
	/// </summary>
	public void CheckAppear()
	{
		if(checkAvailable())
		{
			gameObject.SetActive(true);
			EffectObject.Instance.EffectZoom(gameObject);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
	public void ShowVideo()
	{
		if(!Advertisement.IsReady(RewardedZoneId)){
			if(Ads.Instance.CheckVideoAVailable())
			{
				Ads.Instance.ShowVideoAdmob(0);
				return ;
			}
			else
			{
				if(AppLovin.IsIncentInterstitialReady())
				{
					AppLovin.ShowRewardedInterstitial();
				}
				else
				{
					Debug.Log(String.Format("Ads not ready for zone '{0}'", RewardedZoneId));
					TextDialog.instance._ShowMeesergerText("Network timeout !",Game.instance.GetCameraPosition(0f),TextDialog._COLORRED,TextDialog._MOVE_UP,4);
					return ;
				}
			}
		}
		var options = new ShowOptions { resultCallback = HandleShowResult };
		Advertisement.Show(RewardedZoneId,options);
	}
	/// <summary>
	/// Only a finished view pays out. A skipped or failed view only logs.
	/// </summary>
	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			BonusVideo();
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
	/// <summary>
	/// The coin total is logged after the 500 is added. The button is then hidden, so the reward
	/// cannot be claimed again until CheckAppear shows it.
	/// </summary>
	public void BonusVideo()
	{
		AllGame.current.googleAnalytics.LogScreen("ShowVideo Ads Gold");
		Game._Coin.Add(500);
		AllGame.current.googleAnalytics.LogEvent("---VideoAdsGold","Diamond:"+Game._Diamond.Get(),"Gold:"+Game._Coin.Get(),1);
		TextDialog.instance._ShowMeesergerText("Get free 500 Gold!",Game.instance.GetCameraPosition(0f),TextDialog._COLOR_RED_YE,TextDialog._MOVE_UP,4);
		Sound.Instance.PlaySoundFXDelayTime(6,0.5f);
		Game.instance.UpdateTextCoin();
		gameObject.SetActive(false);
	}
}
