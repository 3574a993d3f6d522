/*
 * Holds the logo screen for six seconds of summed frame time and then requests the loading-logo
 * state. Unless SaveGame reports a first play, it requests an interstitial ad once at two seconds
 * and shows it when the screen ends.
 */
using UnityEngine;

public class StateLogo : MonoBehaviour {
	public static StateLogo instance;
	private float _time = 0;
	public int _state = MainGame._STATE_LOGO;
	float _MaxTime = 6f;
	void Awake(){
		instance = this;
		MyEvent.GetInstance ().InitState+=InitState;
	}
	void InitState (int state){
		if (_state == state) {
			
		}
	}
	void Start () {
	}
	bool CallRequestAds = true;
	void Update () {
		_time += Time.deltaTime;
		if (CallRequestAds && _time >= 2f) {
			if (!SaveGame.current.IsFirstPlayGame ()) {
				Ads.Instance.RequestInterstitial();
			}
			// Cleared after the first request, so the timer reset at six seconds does not request
			// again.
			CallRequestAds = false;
		}
		if (_time >= _MaxTime) {
			_time = 0;
			if (!SaveGame.current.IsFirstPlayGame ()) {
				Ads.Instance.ShowInterstitialNotLoadAgain();
			}
			MyEvent.GetInstance ().OnChangeState (MainGame._STATE_LOADINGLOGO);
			return;
		}
	}

}
