/*
 * Keeps one ad manager alive across scenes, and other scripts reach it through Ads.Instance. Awake
 * activates the Play Games platform and starts loading a rewarded video, and Start initializes
 * AppLovin. Interstitials come from the first ready network in a fixed order: AdMob, then
 * Facebook, then AppLovin, with Unity Ads as the last resort only in the variants that do not
 * reload. Before a rewarded video is shown, a state number is stored, and the single reward
 * handler uses it to pick whether VideoGold or AdsVideo grants the bonus.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class Ads : MonoBehaviour
{
    public BannerView bannerView;
    public InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Assigned in Awake, so the most recently awakened Ads object wins; AdsVideo calls through
    /// this field.
    /// </summary>
    public static Ads Instance;
    /// <summary>
    /// RequestRewardBasedVideo runs many times (AdsVideo calls it every refresh while no video is
    /// loaded), and the ad object is a shared singleton; without this flag each call would add
    /// another subscription and one completed video would grant the reward several times.
    /// </summary>
    private bool rewardBasedEventHandlersSet = false;
    void Awake()
    {
        // Survives scene loads so Instance and the loaded ads stay valid after the menu or level
        // changes.
        DontDestroyOnLoad(transform.gameObject);
        Instance = this;
        GooglePlayGames.PlayGamesPlatform.Activate();
        // Loading here, in Awake, creates rewardBasedVideo before the Start of scripts in the same
        // scene, such as AdsVideo.Start, calls CheckVideoAVailable.
        RequestRewardBasedVideo();
    }

    void Start()
    {
        AppLovin.InitializeSdk();
        AppLovin.SetUnityAdListener("Applogin");
    }
    public void RequestBanner()
    {
        string adUnitId = DataGame.AdmobBannerAndorid;
        // A custom 250 by 40 size docked at the bottom of the screen, requested with the shared
        // targeting request.
        AdSize mSize = new AdSize(250, 40);
        bannerView = new BannerView(adUnitId, mSize, AdPosition.Bottom);
        // Called when an ad request has successfully loaded.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        // Called when an ad request failed to load.
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        // Called when an ad is clicked.
        this.bannerView.OnAdOpening += this.HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

        // Load a banner ad.
        bannerView.LoadAd(createAdRequest());
    }

    public void RequestInterstitial()
    {      
        // Starts the Facebook interstitial alongside AdMob, so the fallback branch in the show
        // methods has something to use if AdMob fails.
        if (!facebookAds.Instance.isLoaded)
        {
            facebookAds.Instance.LoadInterstitial();
        }
        string adUnitId = DataGame.AdmobInerstitialAndorid;
        // Destroying the previous interstitial before replacing it frees the old ad and drops its
        // handlers; otherwise each request would leave one behind.
        if (this.interstitial != null)
            this.interstitial.Destroy();
        this.interstitial = new InterstitialAd(adUnitId);
        // Called when an ad request has successfully loaded.
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
        // Called when the ad is closed.
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
        // Preloads the third fallback network as well.
        AppLovin.PreloadInterstitial();
       

    }

    /// <summary>
    /// Builds the targeting request that both banner and interstitial use; the rewarded video loads
    /// with an empty request instead.
    /// </summary>
    public AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
       .AddTestDevice("SIMULATOR")
       .AddKeyword("game")
       .SetGender(Gender.Male)
       .SetBirthday(new DateTime(1985, 1, 1))
       .TagForChildDirectedTreatment(false)
       .AddExtra("color_bg", "9B30FF")
       .Build();
    }

    /// <summary>
    /// Tries each network in order and shows only the first one that is ready. When none is ready,
    /// it requests a new batch and calls ShowInt once after a delay; ShowInt does not request
    /// again, so there is at most one retry.
    /// </summary>
    public void ShowInterstitial()
    {
        AllGame.current.googleAnalytics.LogScreen("ShowInterstitial Call");
        if (interstitial.IsLoaded())
        {
            AllGame.current.googleAnalytics.LogScreen("ShowInterstitial Adsmod");
            interstitial.Show();
        }
        else if (facebookAds.Instance.isLoaded)
        {
            AllGame.current.googleAnalytics.LogScreen("ShowInterstitial Facebook");
            facebookAds.Instance.ShowInterstitial();
        }
        else if(AppLovin.HasPreloadedInterstitial())
        {
            AllGame.current.googleAnalytics.LogScreen("ShowInterstitial AppLovin ");
            AppLovin.ShowInterstitial();
        }
        else
        {
            RequestInterstitial();
            // Invoke counts scaled time, so multiplying by timeScale keeps the wait near three
            // real seconds: at timeScale 2 it waits 6 scaled seconds, which pass in 3 real ones.
            Invoke("ShowInt", 3 * Time.timeScale);
            
            print("Interstitial is not ready yet.");
     
        }
    }
    /// <summary>
    /// Same order as ShowInterstitial, but it never requests new ads; when all three networks are
    /// empty it shows a Unity Ads default ad if one is ready, and otherwise only logs.
    /// </summary>
    public void ShowInterstitialNotLoadAgain()
    {
        if (interstitial.IsLoaded())
        {
            AllGame.current.googleAnalytics.LogScreen("ShowInterstitial Adsmod 2");
            interstitial.Show();
        }
        else if (facebookAds.Instance.isLoaded)
        {
            AllGame.current.googleAnalytics.LogScreen("ShowInterstitial Facebook 2 ");
            facebookAds.Instance.ShowInterstitial();
        }
        else if (AppLovin.HasPreloadedInterstitial())
        {
            AllGame.current.googleAnalytics.LogScreen("ShowInterstitial AppLovin 2 ");
            AppLovin.ShowInterstitial();
        }
        else
        {
            if (!Advertisement.IsReady())
            {
                AllGame.current.googleAnalytics.LogScreen("ShowInterstitial Notads 2");
            }
            else
            {
                AllGame.current.googleAnalytics.LogScreen("ShowInterstitial UnityAds 2");
                Advertisement.Show();
            }
        }
    }
    /// <summary>
    /// Target of the delayed Invoke from ShowInterstitial, and its behaviour matches
    /// ShowInterstitialNotLoadAgain apart from the log labels.
    /// </summary>
    private void ShowInt()
    {
        if (interstitial.IsLoaded())
        {
            AllGame.current.googleAnalytics.LogScreen("ShowInterstitial Adsmod");
            interstitial.Show();
        }
        else if (facebookAds.Instance.isLoaded)
        {
            AllGame.current.googleAnalytics.LogScreen("ShowInterstitial Facebook");
            facebookAds.Instance.ShowInterstitial();
        }
        else if (AppLovin.HasPreloadedInterstitial())
        {
            AllGame.current.googleAnalytics.LogScreen("ShowInterstitial AppLovin");
            AppLovin.ShowInterstitial();
        }
        else
        {
            if (!Advertisement.IsReady())
            {
                AllGame.current.googleAnalytics.LogScreen("ShowInterstitial Not ads");
            }
            else
            {
                AllGame.current.googleAnalytics.LogScreen("ShowInterstitial UnityAds");
                Advertisement.Show();
            }
        }
        
    }

    /// <summary>
    /// Requires RequestInterstitial to have run; interstitial is null until then.
    /// </summary>
    public void DestroyInterstitial()
    {
        interstitial.Destroy();
    }

    /// <summary>
    /// These banner methods need RequestBanner first, because bannerView is only created there.
    /// </summary>
    public void ShowBaner()
    {
        bannerView.Show();
    }

    public void HideBaner()
    {
        bannerView.Hide();
    }
    public void DestroyBanner()
    {
        bannerView.Hide();
        bannerView.Destroy();
    }

    /// <summary>
    /// RewardBasedVideoAd.Instance is one shared object, so each call reloads that same ad rather
    /// than creating a new one.
    /// </summary>
    public void RequestRewardBasedVideo()
    {
        string adUnitId = DataGame.AdmobReWardD;
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(request, adUnitId);

        if (!rewardBasedEventHandlersSet)
        {
            this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            rewardBasedEventHandlersSet = true;
        }
    }
    /// <summary>
    /// _state holds the value from the last ShowVideoAdmob call: 0 gives the reward to VideoGold,
    /// and any other value, such as the 1 that AdsVideo passes, gives it to AdsVideo.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        if (_state == 0)
        {
            VideoGold.instace.BonusVideo();
        }
        else
        {
            AdsVideo.instace.BonusVideo();
        }
    }
    public bool CheckVideoAVailable()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            return true;
        }
        return false;
    }
    public int _state;
    /// <summary>
    /// Stores state even when no video is loaded and nothing is shown, so the next reward uses the
    /// latest caller's value.
    /// </summary>
    public void ShowVideoAdmob(int state)
    {
        _state = state;
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }

    /// <summary>
    /// The banner and interstitial handlers below only print, and they have no effect on ad flow.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
}
