// Stand-in for AdMob's shared reward video: a load makes it ready (unless AdStandIn.NoFill); a show pays and uses it up.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd
	{
		private static RewardBasedVideoAd instance;
		public event EventHandler<Reward> OnAdRewarded;
		private bool ready;

		static RewardBasedVideoAd()
		{
			Engine.Unloaded += Reset;
		}

		private static void Reset()
		{
			instance = null;
		}

		public static RewardBasedVideoAd Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new RewardBasedVideoAd();
				}
				return instance;
			}
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			ready = !AdStandIn.NoFill;
		}

		public bool IsLoaded()
		{
			return ready && !AdStandIn.NoFill;
		}

		public void Show()
		{
			if (!IsLoaded())
			{
				return;
			}
			ready = false;
			Debug.Log("AdMob reward video shown");
			if (OnAdRewarded != null)
			{
				OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
			}
		}
	}
}
