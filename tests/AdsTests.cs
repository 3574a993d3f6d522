/*
 * Checks the free-diamond screen, the reward videos, interstitial fallbacks, the banner and the
 * partner-app check by driving commands through Play and then reading the log, the prefs and the
 * committed text meshes. Each test builds a fresh scene with Play.Level or Play.Returning, and
 * Play.Do fails the test on any logged exception.
 */
using UnityEngine;
using Xunit;

public class AdsTests
{
	static Transform Row(int i)
	{
		return MyAds.instance._ListGame.transform.GetChild(i);
	}

	[Fact]
	public void ThePartnerListIsShownAndItsInstallBonusIsPaidOnce()
	{
		Play.Level(0);
		Engine.InstalledPackages.Add("com.example.partnergame");
		Play.Do("tap FreeDiamonNew");
		Assert.Equal("Partner Game", Row(0).GetChild(2).GetComponent<tk2dTextMesh>().shownText);
		Assert.Equal("+ 3 Diamond", Row(1).GetChild(0).GetChild(0).GetComponent<tk2dTextMesh>().shownText);
		Assert.False(Row(2).gameObject.activeSelf);
		Play.Do("tap Game0");
		Assert.True(Play.Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.partnergame"));
		// The second Install tap must not pay again: diamonds stay at 25, which is the default 20
		// from Play.Returning plus one bonus, the pg_ pref records the payout and the repeat
		// message shows.
		Play.Do("tap Install", "tap Install");
		Assert.True(Play.Logged("startActivity com.example.partnergame"));
		Assert.Equal(25, Game._Diamond.Get());
		Assert.Equal(1, PlayerPrefs.GetInt("pg_partner"));
		Assert.True(Play.Showing("Thank you, but I got it before!"));
		// Row 1 is tapped by its world position. Its game is not installed, so the tap pays
		// nothing.
		Vector2 other = Row(1).GetChild(0).position;
		Play.Do("tap " + other.x + " " + other.y);
		Assert.True(Play.Showing("You must installed this game!"));
		Assert.Equal(25, Game._Diamond.Get());
	}

	[Fact]
	public void OfflineThePartnerRowsAreHiddenWithAMessage()
	{
		Play.Level(0, myAds: "file:///nonexistent/list.txt");
		Play.Do("tap FreeDiamonNew");
		bool warned = false;
		// The failure shows only after loading, so frames are stepped one at a time, up to 70,
		// until the warning appears.
		for (int frame = 0; frame < 70 && !warned; frame++)
		{
			Engine.Frame();
			warned = Play.Showing("Connect Internet to get free diamond");
		}
		Assert.True(warned);
		// GameObject.Find skips inactive objects, so null means no partner row is showing.
		Assert.Null(GameObject.Find("Game0"));
	}

	[Fact]
	public void TheFirstFacebookSharePaysOnceAndHidesTheButton()
	{
		Play.Level(0);
		Play.Do("tap FreeDiamonNew", "tap FBShare");
		Assert.Equal(20 + DataGame.FBBonusShare, Game._Diamond.Get());
		Assert.Null(GameObject.Find("FBShare"));
		// Play.Run restarts with the prefs kept, so the button staying hidden shows that the share
		// is remembered across runs.
		Play.Run();
		Play.Do("tap 0", "tap FreeDiamonNew");
		Assert.Null(GameObject.Find("FBShare"));
	}

	[Fact]
	public void AFinishedRewardVideoGivesTwoDiamonds()
	{
		Play.Level(0);
		Play.Do("tap FreeDiamonNew", "tap AdsVideo");
		Assert.Equal(22, Game._Diamond.Get());
		Assert.Equal(22, PlayerPrefs.GetInt("D1"));
		Assert.True(Play.Showing("Get free 2 Diamond!"));
	}

	static void ReachWave5()
	{
		Play.Level(0);
		Game.instance._currentWave = 3;
		// From wave 3, 31 seconds spans two 15-second wave gaps, which brings wave 5, where the
		// gold video button appears.
		Play.Do("wait 31");
	}

	[Fact]
	public void TheGoldVideoAppearsAtWave5AndPays500()
	{
		ReachWave5();
		Play.Do("tap VideoAdsGold");
		Assert.Equal(Define._CointStartLevel + 500, Game._Coin.Get());
		Assert.Null(GameObject.Find("VideoAdsGold"));
	}

	[Fact]
	public void WithNoAdToBeHadTheGoldVideoSaysNetworkTimeout()
	{
		ReachWave5();
		AdStandIn.NoFill = true;
		Play.Do("tap VideoAdsGold");
		Assert.True(Play.Showing("Network timeout !"));
		Assert.Equal(Define._CointStartLevel, Game._Coin.Get());
	}

	[Fact]
	public void InterstitialsShowAtTheLogoAndFallBackInOrder()
	{
		Play.Returning();
		Assert.True(Play.Logged("AdMob interstitial shown"));
		Ads.Instance.ShowInterstitial();
		Assert.True(Play.Logged("Facebook interstitial shown"));
		Ads.Instance.ShowInterstitial();
		Assert.True(Play.Logged("AppLovin interstitial shown"));
		AdStandIn.NoFill = true;
		Ads.Instance.ShowInterstitial();
		Play.Do("wait 3.1");
		Assert.True(Play.Logged("ShowInterstitial Not ads"));
	}

	[Fact]
	public void TheBannerLoadsShowsAndGoes()
	{
		Play.Returning();
		Ads.Instance.RequestBanner();
		Assert.True(Play.Logged("HandleAdLoaded event received."));
		Ads.Instance.ShowBaner();
		Assert.True(Play.Logged("AdMob banner shown"));
		Ads.Instance.DestroyBanner();
		Assert.True(Play.Logged("AdMob banner hidden"));
	}

	[Fact]
	public void CheckAppInstallOpensThePartnerAppOrItsFallback()
	{
		Play.Returning();
		Game.instance.CheckAppInstall();
		Assert.True(Play.Logged("OpenURL https://google.com"));
		Engine.InstalledPackages.Add("com.example.partnergame");
		Game.instance.CheckAppInstall();
		Assert.True(Play.Logged("startActivity com.example.partnergame"));
	}
}
