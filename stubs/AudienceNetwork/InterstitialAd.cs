// Stand-in for Facebook Audience Network's interstitial: a load makes it ready (unless AdStandIn.NoFill); a show uses it up.
using System;
using UnityEngine;

namespace AudienceNetwork
{
	public class InterstitialAd
	{
		public Action InterstitialAdDidLoad;
		public Action<string> InterstitialAdDidFailWithError;
		public Action InterstitialAdDidClose;
		private bool ready;

		public InterstitialAd(string placementId)
		{
		}

		public void LoadAd()
		{
			if (AdStandIn.NoFill)
			{
				ready = false;
				if (InterstitialAdDidFailWithError != null)
				{
					InterstitialAdDidFailWithError("No fill");
				}
				return;
			}
			ready = true;
			if (InterstitialAdDidLoad != null)
			{
				InterstitialAdDidLoad();
			}
		}

		public bool IsValid()
		{
			return ready && !AdStandIn.NoFill;
		}

		public bool Show()
		{
			if (!IsValid())
			{
				return false;
			}
			ready = false;
			Debug.Log("Facebook interstitial shown");
			// Close fires at once here; the real ad closes only when the user dismisses it.
			if (InterstitialAdDidClose != null)
			{
				InterstitialAdDidClose();
			}
			return true;
		}
	}
}
