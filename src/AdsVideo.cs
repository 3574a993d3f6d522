/*
 * Drives a tappable sprite that offers a rewarded video. Update re-checks availability every two
 * seconds: the sprite is fully opaque when a Unity Ads rewarded zone or an AdMob rewarded video is
 * ready, and faded otherwise. When no AdMob video is loaded, a new one is requested. A click on
 * the collider named AdsVideo plays Unity Ads first and AdMob otherwise, and both paths end in
 * BonusVideo.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsVideo : MonoBehaviour
{
    public static AdsVideo instace;
    private const string RewardedZoneId = "rewardedVideo";
    public GameObject Video;
    // Use this for initialization
    void Awake()
    {
        instace = this;
        spr = GetComponent<SpriteRenderer>();
    }

    void Start()
    {
        _CurentTimeToUpdate = 0;
        SetActiveVideoGameObject();
    }

    // Update is called once per frame
    void Update()
    {
        // Accumulates frame time until it exceeds 2 seconds, then resets and refreshes, so the
        // check runs roughly every two seconds plus one frame.
        if (_CurentTimeToUpdate <= _TimeMaxToUpdate)
        {
            _CurentTimeToUpdate += Time.deltaTime;
        }
        else if (_CurentTimeToUpdate > _TimeMaxToUpdate)
        {
            _CurentTimeToUpdate = 0;
            SetActiveVideoGameObject();
        }

        if (Input.GetMouseButtonDown(0))
        {
            checkTouch(Input.mousePosition);
        }
    }
    public void ShowRewardedAd()
    {
        if (!Advertisement.IsReady(RewardedZoneId))
        {
            if (Ads.Instance.CheckVideoAVailable())
            {
                // Passing 1 makes Ads.HandleRewardBasedVideoRewarded route the reward back to this
                // class's BonusVideo.
                Ads.Instance.ShowVideoAdmob(1);
            }
            else
            { 
                Debug.Log(string.Format("Ads not ready for zone '{0}'", RewardedZoneId));
                return;
            }
        }
        else
        {
            // Unity Ads reports the outcome through HandleShowResult, and only a finished view
            // grants the bonus.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(RewardedZoneId, options);        
        }               
    }

    /// <summary>
    /// Reached from both networks. It adds 2 diamonds, saves before updating the text and sprite,
    /// and then refreshes the sprite so it fades if no further video is ready.
    /// </summary>
    public void BonusVideo()
    {
        AllGame.current.googleAnalytics.LogScreen("ShowVideo Ads");
        Game._Diamond.Add(2);
        AllGame.current.googleAnalytics.LogEvent("---VideoAdsEnergy", "Diamond:" + Game._Diamond.Get(), "Enegy:" + Game._E.Get(), 1);
        SaveGame.current.SaveAll();
        TextDialog.instance._ShowMeesergerText("Get free 2 Diamond!", transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 4);
        Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
        Game.instance.UpdateTextDiamond();
        SetActiveVideoGameObject();
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                BonusVideo();              
                break;
            case ShowResult.Skipped:                
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    public SpriteRenderer spr;
    public string gameId;
    private float _TimeMaxToShow = 20f;

    public void SetActiveVideoGameObject()
    {
        if (Ads.Instance.CheckVideoAVailable())
        {
            spr.color = new Color32(255, 255, 255, 255);          
        }
        else
        {
            Ads.Instance.RequestRewardBasedVideo(); // Khoi tao video admob
            if (!Advertisement.IsReady(RewardedZoneId))
            {               
                // Alpha 100 of 255 leaves the sprite at about 39 percent opacity to show that no
                // video is available.
                spr.color = new Color32(255, 255, 255, 100);
            }
            else
            {               
                spr.color = new Color32(255, 255, 255, 255);
            }
        }
    }
    public GameObject checkTouch(Vector3 pos)
    {
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        // Tests only the topmost 2D collider at the click's world point; any other object there
        // means no ad is shown, and the method returns null.
        Collider2D hit = Physics2D.OverlapPoint(touchPos);
        if (hit)
        {
            if (hit.gameObject.name.CompareTo("AdsVideo") == 0)
            {
                ShowRewardedAd();
                return hit.gameObject;
            }
        }
        return null;
    }

    private float _CurentTimeToUpdate;
    private float _TimeMaxToUpdate = 2f;
}
