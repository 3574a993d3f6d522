// Stand-in for AdMob's interstitial: a load makes it ready (unless AdStandIn.NoFill); a show uses it up.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;
		private bool ready;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			if (AdStandIn.NoFill)
			{
				ready = false;
				if (OnAdFailedToLoad != null)
				{
					OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
				}
				return;
			}
			ready = true;
			if (OnAdLoaded != null)
			{
				OnAdLoaded(this, EventArgs.Empty);
			}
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
			Debug.Log("AdMob interstitial shown");
			if (OnAdOpening != null)
			{
				OnAdOpening(this, EventArgs.Empty);
			}
			// Closed follows Opening at once here; AdMob raises it only when the user dismisses
			// the ad.
			if (OnAdClosed != null)
			{
				OnAdClosed(this, EventArgs.Empty);
			}
		}

		public void Destroy()
		{
			ready = false;
		}
	}
}
