// Stand-in for AdMob's ad request and its builder: the request carries nothing the stand-in uses.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId)
			{
				return this;
			}

			public Builder AddKeyword(string keyword)
			{
				return this;
			}

			public Builder SetGender(Gender gender)
			{
				return this;
			}

			public Builder SetBirthday(DateTime birthday)
			{
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool tag)
			{
				return this;
			}

			public Builder AddExtra(string key, string value)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}
}
