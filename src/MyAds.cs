/*
 * Downloads an ad list, builds one ClassMyAds per entry, fills the matching child row of _ListGame
 * and fetches each row's icon. Update asks for the list again every two seconds while no ads are
 * known, and re-requests icons until every slot has a sprite. Taps go through CheckTouchDown to
 * checkGameObject, which opens a row's link, pays a row's bonus through CheckAppInstall, shares,
 * or closes the panel. Row i, MyAdsClass[i] and _SpriteAdsGame[i] describe the same ad.
 */
using UnityEngine;
using System.Collections;

public class MyAds : MonoBehaviour {
	public string Parse;
	public string[] StringGame;
	/// <summary>
	/// Field positions inside one comma-separated entry; position 0 is never read, so each entry
	/// needs at least seven fields.
	/// </summary>
	public static int _DBNAME = 1;
	public static int _NAME = 2;
	public static int _LINK = 3;
	public static int _PACK = 4;
	public static int _BONUS = 5;
	public static int _LINKIMAGE = 6;

	public static MyAds instance;
	public int _numberAds = 0;
	public ClassMyAds[] MyAdsClass;
	public Sprite[] _SpriteAdsGame;
	public static float _timeRefesh = 0;
	public bool _IsIOS = false;
	public int _numAdsLoaded = 0;
	public GameObject _ListGame;
	public GameObject FBShare;
	public GameObject UnitAds;

	private GameObject selected;
	/// <summary>
	/// One-slot buffer, so OverlapPointNonAlloc reports at most one collider per tap without
	/// allocating.
	/// </summary>
	private Collider2D[] hit = new Collider2D[1];

	public string url = "https://cdn.example/myads/list.txt";

	public static MyAds GetInstance() {
		if( instance == null ) {
			instance = FindObjectOfType( typeof( MyAds ) ) as MyAds;
		}
		return instance;
	}

	void Awake() {
		GetInstance ();
	}
	void Start () {
		_timeRefesh = 0;
		_numAdsLoaded = 0;
		_IsIOS = false;
		if(_IsIOS)
			SetforIOS ();

		InitAds();
		FBShare.transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = "Free + " + DataGame.FBBonusShare;
		FBShare.transform.GetChild (0).GetComponent<tk2dTextMesh> ().Commit ();
		// When isFirstShare reports false, the share button is hidden and UnitAds is moved to x =
		// 0.
		if (!facebookAds.Instance.isFirstShare ()) {
			UpdatePositionFbAndUnityVideo ();	
		} 
	}
	void SetforIOS(){
		// CHECK MY ADS TEXT
		transform.Find ("Tile").GetComponent<tk2dTextMesh> ().text = "Let play more game!";
		// Each row under the first child gets a 15 by 1 collider and its first child hidden, with
		// its name label set to y 0 and Check placed at x 4.8.
		for (int i = 0; i < gameObject.transform.GetChild (0).transform.childCount; i++) {
			gameObject.transform.GetChild (0).transform.GetChild (i).GetComponent<BoxCollider2D> ().size = new Vector2 (15, 1);
			gameObject.transform.GetChild (0).transform.GetChild (i).GetChild (0).gameObject.SetActive (false);
			gameObject.transform.GetChild (0).transform.GetChild (i).transform.Find("name").localPosition = new Vector3(gameObject.transform.GetChild (0).transform.GetChild (i).transform.Find("name").localPosition.x, 0, gameObject.transform.GetChild (0).transform.GetChild (i).transform.Find("name").localPosition.z);
			gameObject.transform.GetChild (0).transform.GetChild (i).transform.Find("Check").localPosition = new Vector3(4.8f, 0, gameObject.transform.GetChild (0).transform.GetChild (i).transform.Find("Check").localPosition.z);
		}
	}
	public void UpdatePositionFbAndUnityVideo(){
		FBShare.SetActive (false);
		UnitAds.transform.localPosition = new Vector3 (0, UnitAds.transform.localPosition.y, UnitAds.transform.localPosition.z);
	}
	void Update () {
		// No ads yet: every two seconds the list is requested again, and the connection hint is
		// shown only while the ad screen is the active state.
		if (_numberAds == 0) {
			_timeRefesh += Time.deltaTime;
			if( _timeRefesh >= 2){
				if(MainGame.instance._state == MainGame._STATE_MYADS)
					TextDialog.instance._ShowMeesergerText("Connect Internet to get free diamond", Game.instance.GetCameraPosition (0), TextDialog._COLORRED, TextDialog._MOVE_UP, 1);
				InitAds();
				_timeRefesh = 0;
			}
		} else if (_numAdsLoaded != _numberAds) {
			_timeRefesh += Time.deltaTime;
			if( _timeRefesh >= 2){
				_timeRefesh = 0;
				for (int i=0; i<_numberAds; i++) {
					StartCoroutine (LoadIndexAdsAtFirstGame (i));
				}
				// Counts at once, so downloads just started are not included yet; a later pass
				// picks them up, and retries stop when the count equals _numberAds.
				checkAdsLoaded ();
			}
		}
		CheckTouchDown ();
	}

	public void checkGameObject(GameObject selected){
		if (!selected)
			return;
		// Row i maps to MyAdsClass[i]: tapping the row opens its link, while tapping the row's
		// first child (the bonus button) tries to launch the installed app.
		for (int i=0; i<_ListGame.transform.childCount; i++) {
			if (selected == _ListGame.transform.GetChild (i).gameObject) {
				Application.OpenURL(MyAdsClass[i]._link);
				break;
			} else if (selected == _ListGame.transform.GetChild (i).GetChild (0).gameObject) {
				CheckAppInstall (i);
				break;
			}
		}
		if(selected.transform.name.CompareTo("FBShare") == 0)
			facebookAds.Instance.Share ();
		else if (selected.transform.name.CompareTo ("IconCloseMyAds") == 0) {
			// The close icon works only at tutorial step 11 or 100. At 11 it also finishes the
			// tutorial, sets step 100 and destroys _Tay, so later closes skip that block.
			if (Game.instance._stepTuto == 11 || Game.instance._stepTuto == 100) {
				if (Game.instance._stepTuto == 11) {
					TextDialog.instance._ShowMeesergerText ("Let Go!", Game.instance.GetCameraPosition (0), TextNew._COLORGREEN_YE, TextNew._MOVE_BLIND, 3);
					TextDialog.instance.gameObject.transform.GetChild(0).transform.localScale = new Vector3 (4, 1, 1);
					GameObject.Find ("FreeDiamonNew").GetComponent<SpriteRenderer> ().sortingOrder = 2;
					Game.instance._Tay.transform.position = GameObject.Find ("IconCloseMyAds").transform.position;
					Game.instance._stepTuto = 100;
					Destroy (Game.instance._Tay);
					if (SaveGame.current._count == 0) {
						SaveGame.current._count = 1;
						SaveGame.current.SaveCount ();
						AllGame.current.googleAnalytics.LogScreen ("Finish Tutorial: " + DataGame.MyVersion);
					}
				}
				gameObject.SetActive (false);
				Game.instance.ChangeStateToGamePlayFromSubState ();
			}
		}
	}
	public void CheckTouchDown(){
		if (Input.GetMouseButtonUp (0)) {
			Vector2 mousePosition = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);              
			// If nothing is under the pointer, selected keeps its previous value, which the reset
			// below leaves null after every handled release.
			selected = Physics2D.OverlapPointNonAlloc(mousePosition, hit) >= 1 ? hit[0].gameObject : selected;     
			checkGameObject (selected);
			if (selected)
				selected = null;
		}
	}
	public void checkAdsLoaded(){
		_numAdsLoaded = 0;
		for (int i=0; i<_numberAds; i++) {
			if (_SpriteAdsGame [i] != null)
				_numAdsLoaded++;
		}
	}
	public void InitAds(){
		StartCoroutine(LoadAds());
	}
	IEnumerator LoadAds(){
		// Cleared first, so Update treats the panel as empty while this download runs or after it
		// fails, and asks again.
		_numberAds = 0;
		WWW www = new WWW (url);
		yield return www;
		if (www.error == null) {
			Parse = www.text;
			Debug.Log ("LOAD MY ADS: =" + StringGame);
			// Text before the first '*' is discarded. For example, "h*a,...*b,..." splits into 3
			// parts, giving 2 ads from parts 1 and 2, while text with no '*' gives 0 ads.
			StringGame = Parse.Split (new char[] { '*' });
			_numberAds = StringGame.Length - 1;
			MyAdsClass = new ClassMyAds[_numberAds];
			_SpriteAdsGame = new Sprite[_numberAds];
			for (int i = 0; i < _numberAds; i++) {
				// Assumes _ListGame has at least _numberAds children; child 2 holds the name label
				// and child 0's child the bonus text.
				_ListGame.transform.GetChild (i).gameObject.SetActive (true);
				MyAdsClass [i] = new ClassMyAds ();
				string[] temp = StringGame [i + 1].Split (new char[]{ ',' });

				MyAdsClass [i]._dbName = temp [_DBNAME];
				MyAdsClass [i]._Name = temp [_NAME];
				MyAdsClass [i]._link = temp [_LINK];
				MyAdsClass [i]._PackName = temp [_PACK];
				MyAdsClass [i].Bonus = int.Parse (temp [_BONUS]);
				_ListGame.transform.GetChild (i).GetChild (2).GetComponent<tk2dTextMesh> ().text = MyAdsClass [i]._Name;
				_ListGame.transform.GetChild (i).GetChild (2).GetComponent<tk2dTextMesh> ().Commit ();
				_ListGame.transform.GetChild (i).GetChild (0).GetChild (0).GetComponent<tk2dTextMesh> ().text = "+ " + MyAdsClass [i].Bonus + " Diamond";
				_ListGame.transform.GetChild (i).GetChild (0).GetChild (0).GetComponent<tk2dTextMesh> ().Commit ();
				MyAdsClass [i]._LinkImage = temp [_LINKIMAGE].Trim ();
				StartCoroutine (LoadIndexAdsAtFirstGame (i));
				LoadRecord (i);
			}

			for (int i = _numberAds; i < _ListGame.transform.childCount; i++) {
				_ListGame.transform.GetChild (i).gameObject.SetActive (false);
			}
		} else {
			Debug.Log ("LOAD MY ADS FAIL: ");
			for (int i = _numberAds; i < _ListGame.transform.childCount; i++) {
				_ListGame.transform.GetChild (i).gameObject.SetActive (false);
			}
		}
	}


	public IEnumerator LoadIndexAdsAtFirstGame(int index){
		// A cached sprite is only reassigned to its row. Otherwise the image is downloaded and cut
		// to a 72x72 region from the texture's bottom-left corner, with the pivot at the centre
		// and 100 pixels per unit.
		if (_SpriteAdsGame[index] == null) {
			WWW wwwTexture = new WWW (MyAdsClass [index]._LinkImage);
			yield return wwwTexture;
			_SpriteAdsGame [index] = new Sprite ();
			_SpriteAdsGame [index] = Sprite.Create (wwwTexture.texture , new Rect (0, 0, 72, 72), new Vector2(0.5f, 0.5f), 100.0f);
			_ListGame.transform.GetChild (index).GetComponent <SpriteRenderer> ().sprite = _SpriteAdsGame [index];
		} else {
			_ListGame.transform.GetChild (index).GetComponent <SpriteRenderer> ().sprite = _SpriteAdsGame [index];
		}
	}

	/////////////////////////////////////
	/// LOAD DATA
	////////////////////////////////////
	public void LoadRecord(int index){
		// GetInt returns 0 for a missing key, so an ad never claimed reads as 0; CheckAppInstall
		// stores 1 once the bonus is paid.
		MyAdsClass [index]._StateSave =  PlayerPrefs.GetInt (MyAdsClass [index]._dbName);
	}
	public void SaveRecord(int index){
		PlayerPrefs.SetInt (MyAdsClass [index]._dbName, MyAdsClass [index]._StateSave);
	}
	/////////////////////////////Show and hide my ads
	public void Show(){
		// Setting this state lets Update show its connection hint; the panel is then placed at the
		// camera's x and y with z = 1.
		MainGame.instance._state = MainGame._STATE_MYADS;
		gameObject.SetActive (true);
		gameObject.transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, 1);
	}
	public void Hide(){
		gameObject.SetActive (false);
	}

	public void CheckAppInstall (int id)
	{
		bool reFlag = false;
		string package = MyAdsClass [id]._PackName;
		
		// Get the Unity Player Activity.
		AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = up.GetStatic<AndroidJavaObject> ("currentActivity");
		
		// Get the package manager.
		AndroidJavaObject pm = activity.Call<AndroidJavaObject> ("getPackageManager");
		
		AndroidJavaObject launchIntent = null;

		try {   
			// Try to get an intent to launch the other app.
			launchIntent = pm.Call<AndroidJavaObject> ("getLaunchIntentForPackage", package);
			
		} catch (System.Exception) {        
			reFlag = true;
		}
		
		if (reFlag || launchIntent == null) {   
			TextDialog.instance._ShowMeesergerText ("You must installed this game!", transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_BLIND, 4);
		} else {
			// Start the other app.
			activity.Call ("startActivity", launchIntent);
			
			// _StateSave 0 means unclaimed: the bonus is logged, marked 1, saved to PlayerPrefs
			// and added to the diamonds, then the game is saved, so later launches only show the
			// thanks message.
			if (MyAdsClass [id]._StateSave == 0) {
				AllGame.current.googleAnalytics.LogScreen("StateMyAdsBonus" + MyAdsClass [id]._Name);
				MyAdsClass [id]._StateSave = 1;
				SaveRecord (id);
				Game._Diamond.Add (MyAdsClass [id].Bonus);
				Game.instance.UpdateTextDiamond ();
				SaveGame.current.SaveAll ();
				TextDialog.instance._ShowMeesergerText ("Got free" + MyAdsClass [id].Bonus, transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 4);
				Sound.Instance.PlaySoundFXDelayTime (6, 0.5f);
			} else {
				TextDialog.instance._ShowMeesergerText ("Thank you, but I got it before!", transform.position, TextDialog._COLORRED, TextDialog._MOVE_BLIND, 6);
			}
		}
		// Releases the Java references created above; launchIntent is null when the app was
		// missing.
		up.Dispose ();
		activity.Dispose ();
		pm.Dispose ();
		if (launchIntent != null)
			launchIntent.Dispose ();
	}
}
