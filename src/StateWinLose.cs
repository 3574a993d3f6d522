/*
 * Shows the end-of-level result when the broadcast state equals _STATE_WIN_LOSE; _isWin, which
 * this class only reads, picks the sprite, sound and analytics event. Update counts time since
 * then, and after 4 seconds a prompt appears. The next released click advances: winning the
 * highest unlocked level unlocks another, the score is posted, and then either the rating dialog
 * opens or an interstitial shows and the state changes to level select.
 */
using UnityEngine;

public class StateWinLose : MonoBehaviour
{
	public static StateWinLose instance;
	public Sprite[] _spr ; 
	public bool _isWin = false;
	public float _currentTime = 0;

	private bool _isOk = false;

	public int _state = MainGame._STATE_WIN_LOSE;
	
	void Awake ()
	{
		instance = this;
		this._state = MainGame._STATE_WIN_LOSE;
		MyEvent.GetInstance().InitState += InitState;
	}
	// Use this for initialization
	void Start ()
	{
	}

	//delegate state
	public void InitState (int state)
	{
		if (this._state == state) {
			this._isOk = false;
			_currentTime = 0;
			Game.instance.SetNormalSpeedGame();
			Camera.main.transform.position = new Vector3(0, 0, -10);
			if (_isWin) {
				//Analytics
				AllGame.current.googleAnalytics.LogEvent("---LevelWIN",
					"MaxLevel:" + Game.instance._MaxLevel.Get(),
					"Level:" + Game.instance._currentLevel,
					1);
				Sound.Instance.PlaySoundFX (8);
				transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = this._spr [0];
				// No interstitial is requested when the rating dialog will open on continue; the
				// condition matches the one in Update.
				if (Rate._isRating == false && (Game.instance._currentLevel == 5 || Game.instance._currentLevel == 10)) {
				} else {
					Ads.Instance.RequestInterstitial();
				}
			} else {
				//Analytics
				AllGame.current.googleAnalytics.LogEvent("---LevelLose",
					"MaxLevel:" + Game.instance._MaxLevel.Get(),
					"Level:" + Game.instance._currentLevel,
					1);
				Sound.Instance.PlaySoundFX (9);
				transform.GetChild(0).GetComponent<SpriteRenderer> ().sprite = this._spr [1];
				Ads.Instance.RequestInterstitial();
			}
			SaveGame.current.SaveAll ();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		_currentTime += Time.deltaTime;
		// _isOk gates input, so taps during the first 4 seconds are ignored.
		if (_currentTime >= 4 && this._isOk == false) {
			this._isOk = true;
			TextDialog.instance._ShowMeesergerText ("Tap screen to Continue!", transform.position, TextDialog._COLORGREEN_YE, TextDialog._MOVE_BLIND, 6);
		}

		if (Input.GetMouseButtonUp (0) && this._isOk == true) {
			this._isOk = false;
			_currentTime = 0;
			// Only a win on the level equal to _MaxLevel raises it, so replaying earlier levels
			// unlocks nothing.
			if (this._isWin && Game.instance._currentLevel == Game.instance._MaxLevel.Get()) {
				Game.instance._MaxLevel.Add (1);
				SaveGame.current.SaveMaxLevel ();
				//Analytics
				AllGame.current.googleAnalytics.LogEvent("---MaxLevel",
					"MaxLevel:" + Game.instance._MaxLevel.Get(),
					"Level:" + Game.instance._currentLevel,
					1);
			}
			GooglePlay.PostScore (Game.instance._MaxLevel.Get ());
			bool showRate = false;
			if (this._isWin) {
				if (Rate._isRating == false) {
					if (Game.instance._currentLevel == 5 || Game.instance._currentLevel == 10) {
						Rate._isRating = true;
						Rate.instance.Show();
						this.gameObject.SetActive(false);
						showRate = true;
					}
				}
			}
			if (!showRate) {
				Ads.Instance.ShowInterstitial ();
				MyEvent.GetInstance ().OnChangeState (MainGame._STATE_SELECTLEVEL);   	
				this.gameObject.SetActive (false);
				TextDialog.instance.Destroy();
			}
			TextDialog.instance.Destroy();
		}
	}
}
