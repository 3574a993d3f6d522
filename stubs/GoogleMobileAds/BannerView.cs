// Stand-in for AdMob's banner: a load makes it ready (unless AdStandIn.NoFill); Show and Hide log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;
		private bool ready;
		private bool shown;

		/// <summary>
		/// Id, size and position are ignored and nothing is drawn, unlike AdMob, which places the
		/// banner.
		/// </summary>
		public BannerView(string adUnitId, AdSize size, AdPosition position)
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

		public void Show()
		{
			if (ready && !AdStandIn.NoFill)
			{
				shown = true;
				Debug.Log("AdMob banner shown");
			}
		}

		public void Hide()
		{
			if (shown)
			{
				shown = false;
				Debug.Log("AdMob banner hidden");
			}
		}

		public void Destroy()
		{
			ready = false;
			shown = false;
		}
	}
}
