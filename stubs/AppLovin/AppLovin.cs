// Stand-in for AppLovin: loads make the interstitial and rewarded interstitial ready (unless AdStandIn.NoFill); shows use them up.
using UnityEngine;

public static class AppLovin
{
	private static bool interstitialReady;
	private static bool rewardedReady;

	static AppLovin()
	{
		Engine.Unloaded += Reset;
	}

	private static void Reset()
	{
		interstitialReady = false;
		rewardedReady = false;
	}

	public static void InitializeSdk()
	{
	}

	/// <summary>
	/// The name is ignored, so no ad events ever reach that object, unlike the SDK, which messages
	/// it.
	/// </summary>
	public static void SetUnityAdListener(string gameObjectName)
	{
	}

	public static void PreloadInterstitial()
	{
		if (!AdStandIn.NoFill)
		{
			interstitialReady = true;
		}
	}

	public static bool HasPreloadedInterstitial()
	{
		return interstitialReady && !AdStandIn.NoFill;
	}

	public static void ShowInterstitial()
	{
		if (HasPreloadedInterstitial())
		{
			interstitialReady = false;
			Debug.Log("AppLovin interstitial shown");
		}
	}

	public static void LoadRewardedInterstitial()
	{
		if (!AdStandIn.NoFill)
		{
			rewardedReady = true;
		}
	}

	public static bool IsIncentInterstitialReady()
	{
		return rewardedReady && !AdStandIn.NoFill;
	}

	public static void ShowRewardedInterstitial()
	{
		if (IsIncentInterstitialReady())
		{
			rewardedReady = false;
			Debug.Log("AppLovin rewarded interstitial shown");
		}
	}
}
