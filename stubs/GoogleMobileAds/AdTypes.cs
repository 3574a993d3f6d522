// Stand-in for AdMob's small types: gender, ad size, ad position and the event arguments.
using System;

namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}

	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdSize
	{
		public int width;
		public int height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}
}
