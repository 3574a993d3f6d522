/*
 * Holds static configuration: ad unit IDs, Play Games leaderboard IDs, in-app purchase packs,
 * share texts and the highest level number. Only LevelMaxCurrent is set at runtime. Start adds an
 * _Int component to this GameObject and stores it in that static field, so the field is null until
 * some DataGame's Start has run, and a later DataGame replaces it.
 */
using UnityEngine;

public class DataGame : MonoBehaviour
{

    public static readonly string MyVersion = "49";
    //---Ads-----------------------------------------------------
    public static readonly string AdmobBannerAndorid = "ADMOB_BANNER_ANDROID_ID";
    public static readonly string AdmobBannerIOS = "ADMOB_BANNER_IOS_ID";
    public static readonly string AdmobInerstitialAndorid = "ADMOB_INTERSTITIAL_ANDROID_ID";
    public static readonly string AdmobInerstitialIOS = "ADMOB_INTERSTITIAL_IOS_ID";
    /// <summary>
    /// Ads.RequestRewardBasedVideo loads its rewarded video with this unit ID.
    /// </summary>
    public static readonly string AdmobReWardD = "ADMOB_REWARDED_D_ID";
    public static readonly string AdmobReWardG = "ADMOB_REWARDED_G_ID";


    public static readonly string FacebookInterAndorid = "FACEBOOK_INTERSTITIAL_ANDROID_ID";
    public static readonly string FacebookInterIOS = "FACEBOOK_INTERSTITIAL_IOS_ID";
    //---GooglePlay---------------------------------------------
    public static readonly string LeaderboardID = "LEADERBOARD_ID";
    public static readonly string LeaderboardCountID = "LEADERBOARD_COUNT_ID";
    ///---IAP--------------------------------------------------
    public static readonly string IAP_NAME_ITEM = "Diamond";
    public static readonly string IAP_API = "IAP_PUBLIC_KEY"; // Thong tin Key tai khoan
    // Item Diamond
    public static readonly string[][] IAP_PACK_CASH = new string[][]{
        new string[]{"0,9$","30"},
        new string[]{"4,9$","150"},
        new string[]{"9,9$","300"},
        new string[]{"39,9$","1500"}
    };
    // Item Coint
    public static readonly string IAP_NAME_ITEM_COIN1 = "Coin";
    /// <summary>
    /// Each row is a pair of integers, and in every row the second value is 100 times the first.
    /// </summary>
    public static readonly int[][] IAP_PACK_COIN1 = new int[][]{
        new int[]{10,1000},
        new int[]{50,5000},
        new int[]{10,1000},
        new int[]{100,10000}
    };
    // Item Energy
    public static readonly string IAP_NAME_ITEM_COIN2 = "E";
    /// <summary>
    /// Same layout as the coin packs but stored as strings; here too the second value of each row
    /// is 100 times the first.
    /// </summary>
    public static readonly string[][] IAP_PACK_COIN2 = new string[][]{
        new string[]{"10","1000"},
        new string[]{"50","5000"},
        new string[]{"100","10000"},
        new string[]{"300","30000"}
    };
    //---FacebookShare---------------------------------------------
    public static readonly string FBInviteLink = " https://invite.example/empiredefence";
    public static readonly string FBShareLink = "https://play.google.com/store/apps/details?id=com.example.empiredefence";
    public static readonly string FBShareImage = "https://images.example/empiredefence.png";
    public static readonly string FBShareTitle = "Empire defense";
    public static readonly string FBShareLetPlay = "Let Play this game";
    public static readonly string FBShareCaption = "The empires of magic elements to defense your tower. Create legend for kingdom.You will join into the world of monsters, funny heroes and a lot of magic skill. The elements you choose determine the heroes that you can build. Countless combinations offer more strategies to discover.";
    /// <summary>
    /// An integer bonus count kept with the share settings.
    /// </summary>
    public static readonly int FBBonusShare = 15;

    public static readonly string linkGame = "https://play.google.com/store/apps/details?id=com.example.empiredefence";

    void Start()
    {
        _InitInt(ref LevelMaxCurrent, 0);
    }
    #region DataSave

    public static _Int LevelMaxCurrent;

    /// <summary>
    /// Passed by ref so it can assign the static field directly; Set is called on the new component
    /// with the given start value, 0 by default.
    /// </summary>
    private void _InitInt(ref _Int obj, int value = 0)
    {
        obj = gameObject.AddComponent<_Int>();
        obj.Set(value);
    }
    #endregion
    /// <summary>
    /// The highest level number, 47.
    /// </summary>
    public static readonly int _MAXLEVEL = 47;
}
