/*
 * Wraps Facebook's interstitial and link sharing. LoadInterstitial creates and requests a new ad
 * object, and ShowInterstitial shows it only once it is valid. Share posts the game link; on the
 * first success, its callback marks the pref, adds the diamonds, saves, refreshes the diamond text
 * and calls MyAds.UpdatePositionFbAndUnityVideo.
 */
using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Facebook interstitial and share. The first successful share pays DataGame.FBBonusShare
/// diamonds once; the key _dbShare remembers it.
/// </summary>
public class facebookAds : MonoBehaviour {
	public static facebookAds Instance;
	AudienceNetwork.InterstitialAd interstitialAd;
	string _dbShare = "FBShare";

	void Awake() {
		Instance = this;
		// The Facebook SDK must be initialized before Share can post, so Init runs as soon as the
		// object wakes.
		FB.Init ();
	}

	public bool isLoaded {
		get { return interstitialAd != null && interstitialAd.IsValid (); }
	}

	public void LoadInterstitial() {
		interstitialAd = new AudienceNetwork.InterstitialAd (DataGame.FacebookInterAndorid);
		interstitialAd.InterstitialAdDidFailWithError = (string error) => {
			Debug.Log ("Facebook interstitial failed: " + error);
		};
		interstitialAd.LoadAd ();
	}

	public void ShowInterstitial() {
		if (isLoaded)
			interstitialAd.Show ();
	}

	public bool isFirstShare() {
		// A key that was never set reads as 0, so the bonus stays due until the callback writes 1.
		return PlayerPrefs.GetInt (_dbShare) == 0;
	}

	public void Share() {
		FB.ShareLink (new System.Uri (DataGame.FBShareLink), DataGame.FBShareTitle, DataGame.FBShareCaption, new System.Uri (DataGame.FBShareImage), ShareCallback);
	}

	void ShareCallback(IShareResult result) {
		// A cancel or any error text counts as failure, and nothing is paid.
		if (result.Cancelled || !string.IsNullOrEmpty (result.Error)) {
			TextDialog.instance._ShowMeesergerText ("Share failed!", Game.instance.GetCameraPosition (0), TextDialog._COLORRED, TextDialog._MOVE_UP, 4);
			return;
		}
		if (isFirstShare ()) {
			PlayerPrefs.SetInt (_dbShare, 1);
			Game._Diamond.Add (DataGame.FBBonusShare);
			Game.instance.UpdateTextDiamond ();
			SaveGame.current.SaveAll ();
			MyAds.instance.UpdatePositionFbAndUnityVideo ();
			TextDialog.instance._ShowMeesergerText ("Got free " + DataGame.FBBonusShare + " Diamond!", Game.instance.GetCameraPosition (0), TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 4);
			Sound.Instance.PlaySoundFXDelayTime (6, 0.5f);
		}
	}
}
