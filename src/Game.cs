/*
 * Runs one tower-defence level: it holds the coin, energy and diamond counters as _Int components,
 * routes taps on named sprites to purchases, menus and speed changes, lets the player drag a ghost
 * unit onto the field, and spawns enemy waves and a final boss from Define tables. InitGame and
 * every counter update rely on the text meshes and _Int objects that Awake creates. In gameplay,
 * UpdateGame calls CheckTouchDown before MovePlayerTemp each frame, so the tap that picks a unit
 * only readies the ghost, and the next press starts the drag. _stepTuto carries the tutorial, and
 * most buttons respond only once it reaches 100.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Facebook.Unity;


public class Game : MonoBehaviour
{
	/// <summary>
	/// Cached singleton. GetInstance fills it lazily, and other classes such as Missile read it
	/// directly.
	/// </summary>
	public static Game instance;
	/// <summary>
	/// Chosen speed level of 1, 2 or 3. It is kept apart from Time.timeScale so a popup can drop to
	/// normal speed and SetCurrentSpeedGame can later restore the chosen level.
	/// </summary>
	public static int _SpeedGame = 1;
	/// <summary>
	/// One skill-level counter per skill style, rebuilt in Awake with one entry per row of
	/// Define.PlayerSkill.
	/// </summary>
	public static _Int[] _levelSkill;
	public int _NumberStyleSKill = 0;
	public int _NumberSKillEachStyle;
	/// <summary>
	/// Levels per skill are the row length of Define.PlayerSkill[0] divided by five skills per
	/// style. A row of 25 entries gives 5, and integer division drops any remainder.
	/// </summary>
	public int _NumberLevelSKillEachStyle;

	public static _Int _Coin;
	public static _Int _E;
	public static _Int _Diamond;

	tk2dTextMesh _textMeshCoin;
	tk2dTextMesh _textMeshE;
	tk2dTextMesh _textMeshDiamon;

	public tk2dTextMesh _textMeshCostDan;
	public tk2dTextMesh _textMeshCostPlayer;
	/// <summary>
	/// Price shown for the next unit. It is recomputed from _CountPlayerCurrent, which counts the
	/// units placed this level.
	/// </summary>
	public int _costPlayerCurrent;
	public int _CountPlayerCurrent;

	tk2dTextMesh _textMeshWave;
	tk2dTextMesh _textMeshNextTime;
	tk2dTextMesh _textMeshSpeedGame;

	public int _currentLevel = 0;
	public _Int _MaxLevel;
	float _currentTimeCreateEnemy;

	public int _currentWave = 0;

	/// <summary>
	/// Unit style shown by the ghost, used as an index into PlayerTemp.spr; -1 when none is picked.
	/// </summary>
	public static int _stylePlayerTemp = -1;
	/// <summary>
	/// Ghost state: -1 hidden, 1 shown after a unit is picked but before any press, 2 being
	/// dragged.
	/// </summary>
	public static int _statePlayerTemp = -1;

	public GameObject _PlayerTemp;
	public GameObject _IconLinh;
	public GameObject _StateUpdateSkill;
	public GameObject _StateWinLose;
	public GameObject _VideoGold;


	/// <summary>
	/// Pointer sprite that the tutorial moves onto the next thing to tap. It is destroyed when a
	/// level starts with the tutorial already begun.
	/// </summary>
	public GameObject _Tay;
	/// <summary>
	/// Tutorial step. 0 means not started and 100 means finished; the values in between mark which
	/// guided tap is expected next.
	/// </summary>
	public int _stepTuto = 0;

	void Awake()
	{
		Game.GetInstance();
		_NumberSKillEachStyle = 5;
		_NumberLevelSKillEachStyle = Define.PlayerSkill[0].Length / _NumberSKillEachStyle;
		_NumberStyleSKill = Define.PlayerSkill.Length;
		_levelSkill = new _Int[_NumberStyleSKill];
		for (int i = 0; i < _NumberStyleSKill; i++)
		{
			// Each counter is an _Int component added to this GameObject, so it lives as long as
			// this object does.
			_InitInt(ref _levelSkill[i], 0, "_levelSkill " + i);
		}


		// InitGame resets only coins for each level, so energy and diamonds carry over between
		// levels for as long as this object lives.
		_InitInt(ref _Coin, Define._CointStartLevel);
		_InitInt(ref _E, Define._EStartLevel);
		_InitInt(ref _Diamond, Define._DStartLevel);

		_InitInt(ref _MaxLevel);
		_CountPlayerCurrent = 0;
		// These objects must be active in the scene when Awake runs. Find returns null otherwise,
		// and the GetComponent call on it throws.
		_textMeshCoin = GameObject.Find("TextCoin").GetComponent<tk2dTextMesh>();
		_textMeshE = GameObject.Find("TextE").GetComponent<tk2dTextMesh>();
		_textMeshDiamon = GameObject.Find("TextDiamond").GetComponent<tk2dTextMesh>();

		_textMeshCostDan = GameObject.Find("TextCostDan").GetComponent<tk2dTextMesh>();
		_textMeshCostPlayer = GameObject.Find("TextCostPlayer").GetComponent<tk2dTextMesh>();

		_textMeshCostDan.text = "" + Define._CostWorker; _textMeshCostDan.Commit();
		_costPlayerCurrent = Define._CostPlayer;
		_textMeshCostPlayer.text = "" + Define._CostPlayer; _textMeshCostPlayer.Commit();

		_textMeshNextTime = GameObject.Find("TextTimeNextLV").GetComponent<tk2dTextMesh>();
		_textMeshNextTime.text = ""; _textMeshNextTime.Commit();

		_textMeshSpeedGame = GameObject.Find("TextSpeedGame").GetComponent<tk2dTextMesh>();
		_textMeshSpeedGame.text = "X" + _SpeedGame; _textMeshSpeedGame.Commit();

		UpdateTextCoin();
		UpdateTextDiamond();
		UpdateTextE();
	}

	void Start()
	{
		// Only on the first play are the freshly initialised values written out once through
		// SaveGame.
		if (SaveGame.current.IsFirstPlayGame()) {
			SaveGame.current.SaveAll ();
		}

		_StateUpdateSkill.SetActive(false);
		_StateWinLose.SetActive(false);
		_VideoGold.SetActive(false);

	}

	public static Game GetInstance()
	{
		// The scene is searched only when nothing is cached, so this works even before this
		// object's own Awake has run.
		if (instance == null) instance = FindObjectOfType<Game>();
		return instance;
	}

	public void InitGame()
	{
		_VideoGold.SetActive (false);
		// session counts InitGame calls on this object and is sent with the analytics event.
		session++;
		_currentLevel = StateSelectLevel.instance._Level;
		AllGame.current.googleAnalytics.LogEvent ("---CurentLevel", "MaxLevel:" + Game.instance._MaxLevel.Get(), "Level:" + Game.instance._currentLevel + "  Session=" + session,1);



		Camera.main.transform.position = new Vector3(-2.5f, 0, -10);
		// Coins go back to the level's start amount, while energy, diamonds and skill levels are
		// left as they are.
		_Coin.Set(Define._CointStartLevel);

		UpdateTextCoin();
		_stylePlayerTemp = -1;
		_statePlayerTemp = -1;
		// With _CountPlayerCurrent back at zero, the next unit costs exactly Define._CostPlayer.
		_costPlayerCurrent = Define._CostPlayer;
		_CountPlayerCurrent = 0;
		UpdateTextCostPlayerCurrent();
		_currentWave = 0;
		_currentTimeCreateEnemy = 0;
		_IconLinh.SetActive(true);

		Sound.Instance.PlaySoundBG(0);

		// When the tutorial has not started, the first hint is shown and the step moves to 1.
		// Otherwise the pointer is no longer needed and is destroyed.
		if (_stepTuto == 0) {
			TextDialog.instance._ShowMeesergerText ("Click here to buy Worker to get Coin! ",GetCameraPosition(2), TextNew._COLORGREEN_YE, TextNew._MOVE_BLIND, 100);
			// A sorting order of 100 draws the highlighted button above the other sprites while
			// its hint is shown.
			GameObject.Find ("IconBuyDan").GetComponent<SpriteRenderer> ().sortingOrder = 100;
			_Tay.transform.position = GameObject.Find ("IconBuyDan").transform.position;
			_stepTuto = 1;

		} else {
			if (_Tay != null) {
				Destroy (_Tay);
			}
		}


	}

	public static int _framecount = 0;
	public void UpdateGame()
	{
		if (MainGame.instance._state == MainGame._STATE_GAMEPLAY)
		{
			_framecount++;
			// _framecount cycles 0 to 4, advancing one step per gameplay frame.
			if (_framecount >= 5)
			{
				_framecount = 0;
			}

			if (_stepTuto == 100) {
				// A new CreateEnemy coroutine starts every frame. Each one adds that frame's time
				// to the wave timer before its first yield, so the timer grows once per frame, and
				// only the call that crosses the limit goes on to spawn across later frames.
				StartCoroutine (CreateEnemy (_currentLevel));
			}
			CheckTouchDown();
			MovePlayerTemp();
		}

	}

	int session = 0;
	GameObject selected;
	public void CheckTouchDown()
	{
		if (Input.GetMouseButtonUp(0))
		{
			Vector2 cueMouse = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// hit holds a single collider, so only the first overlap found is used. With no
			// overlap, selected keeps its earlier value, which is null because it is cleared after
			// each handled tap.
			selected = Physics2D.OverlapPointNonAlloc(cueMouse, hit) >= 1 ? hit[0].gameObject : selected;
			checkGameObject(selected);
			if (selected)
			{
				selected = null;
			}

		}
	}

	public void checkGameObject(GameObject selected)
	{
		// Buttons are matched by GameObject name, so renaming a scene object silently removes its
		// action.
		if (!selected || MainGame.instance._state != MainGame._STATE_GAMEPLAY)
			return;

		// Names "0" to "3" pick a unit style. Only the coin check runs here; the price is charged
		// when the ghost is dropped in MovePlayerTemp.
		if (selected.transform.name.CompareTo("0") == 0)
		{
			if (_stepTuto == 2 || _stepTuto == 100) {

				// The price rises linearly. With a base of 100, a step of 20 and three units
				// placed, the check needs 100 + 3 * 20 = 160 coins.
				if (_Coin.Get () >= Define._CostPlayer + _CountPlayerCurrent * Define._CostIncreasePlayerTime) {
					_stylePlayerTemp = 0;
					CreatePlayerTemp ();
				} else {
					TextDialog.instance._ShowMeesergerText ("You don't have enough Coin! ",GetCameraPosition(), TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP);
					IAP_COIN1.instance.ShowIAP ();
				}
				// At step 2 the tutorial moves on to step 3 even when coins were short.
				if (_stepTuto == 2) {
					TextDialog.instance._ShowMeesergerText ("Click here to put Army to defense your castle! ",GetCameraPosition (2), TextNew._COLORGREEN_YE, TextNew._MOVE_BLIND, 100);
					GameObject.Find ("0").GetComponent<SpriteRenderer> ().sortingOrder = 3;
					_Tay.transform.position = new Vector3 (0, 0, 1);
					_stepTuto = 3;
				}
			}
		}
		else if (selected.transform.name.CompareTo("1") == 0)
		{
			if (_stepTuto == 100) {
				if (_Coin.Get () >= Define._CostPlayer + _CountPlayerCurrent * Define._CostIncreasePlayerTime) {
					_stylePlayerTemp = 1;
					CreatePlayerTemp ();
				} else {
					TextDialog.instance._ShowMeesergerText ("You don't have enough Coin! ",GetCameraPosition(), TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP);
					IAP_COIN1.instance.ShowIAP ();
				}
			}
		}
		else if (selected.transform.name.CompareTo("2") == 0)
		{

			if (_stepTuto == 100) {
				if (_Coin.Get () >= Define._CostPlayer + _CountPlayerCurrent * Define._CostIncreasePlayerTime) {
					_stylePlayerTemp = 2;
					CreatePlayerTemp ();
				} else {
					TextDialog.instance._ShowMeesergerText ("You don't have enough Coin! ",GetCameraPosition(), TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP);
					IAP_COIN1.instance.ShowIAP ();
				}
			}
		}
		else if (selected.transform.name.CompareTo("3") == 0)
		{
			if (_stepTuto == 100) {
				if (_Coin.Get () >= Define._CostPlayer + _CountPlayerCurrent * Define._CostIncreasePlayerTime) {
					_stylePlayerTemp = 3;
					CreatePlayerTemp ();
				} else {
					TextDialog.instance._ShowMeesergerText ("You don't have enough Coin! ",GetCameraPosition(), TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP);
					IAP_COIN1.instance.ShowIAP ();
				}
			}
		}
		else if (selected.transform.name.CompareTo("IconUpdateSkill") == 0)
		{
			if (_stepTuto == 4 || _stepTuto == 100) {
				
				MainGame.instance._state = MainGame._STATE_UPDATE_ITEM;
				StateUpdateSkill.instance.InitState (MainGame._STATE_UPDATE_ITEM);
				if (_stepTuto == 4) {
					TextDialog.instance._ShowMeesergerText ("Information Army!", GetCameraPosition(-1.25f), TextNew._COLORGREEN_YE, TextNew._MOVE_BLIND, 100);
					GameObject.Find ("IconUpdateSkill").GetComponent<SpriteRenderer> ().sortingOrder = 3;
					GameObject.Find ("Lina").GetComponent<SpriteRenderer> ().sortingOrder = 101;
					_Tay.transform.position = GameObject.Find ("Lina").transform.position;
					_stepTuto = 5;	
				}
			}
		}
		else if (selected.transform.name.CompareTo("IconBuyDan") == 0)
		{
			if (_stepTuto == 1 || _stepTuto == 100) {
				if (_stepTuto == 1) {
					TextDialog.instance._ShowMeesergerText ("Click here to buy Army to defense your castle! ",GetCameraPosition(2), TextNew._COLORGREEN_YE, TextNew._MOVE_BLIND, 100);
					GameObject.Find ("IconBuyDan").GetComponent<SpriteRenderer> ().sortingOrder = 2;
					GameObject.Find ("0").GetComponent<SpriteRenderer> ().sortingOrder = 100;
					_Tay.transform.position = GameObject.Find ("0").transform.position;
					_stepTuto = 2;
				}
				// Unlike a unit, a worker is charged at once and taken from pool slot 5. The CD
				// coroutine then greys out and disables this button for Define._TimeCD seconds.
				if (_Coin.Get () >= Define._CostWorker)
				{
					_Coin.Add (-1 * Define._CostWorker);
					UpdateTextCoin ();									
					GameObject g = PoolPlayer.current.GetPoolObject (5);
					g.SetActive (true);
					AllGame.current._listWorker.Add (g.GetComponent<Worker> ());
					StartCoroutine (CD (selected, Define._TimeCD));
					Sound.Instance.PlaySoundFX (4);
				} 
				else 
				{
					TextDialog.instance._ShowMeesergerText ("You don't have enough Coin! ",GetCameraPosition(), TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP);
					IAP_COIN1.instance.ShowIAP ();
				}
			}
		}
		else if (selected.transform.name.CompareTo("DIAMOND") == 0 ) {
			if (_stepTuto == 100) {
				IAP.GetInstance ().ShowIAP ();
				// Shop and pause popups set Time.timeScale to 1 but keep _SpeedGame, so returning
				// through ChangeStateToGamePlayFromSubState restores the chosen speed.
				SetTemplateNormalSpeedGame ();
			}
		}
		else if (selected.transform.name.CompareTo("COIN") == 0 ) {
			if (_stepTuto == 100) {
				IAP_COIN1.instance.ShowIAP ();
				SetTemplateNormalSpeedGame ();
			}
		}
		else if (selected.transform.name.CompareTo("ENERGY") == 0 ) {
			if (_stepTuto == 100) {
				IAP_COIN1.instance.ShowIAP ();
				SetTemplateNormalSpeedGame ();
			}
		}
		else if (selected.transform.name.CompareTo("X") == 0)
		{
			if (_stepTuto == 100) {
				UpdateSpeedGame ();
			}
		}
		else if (selected.transform.name.CompareTo("IconPause") == 0)
		{
			if (_stepTuto == 100) {
				StatePauGame.instance.InitState ();
				SetTemplateNormalSpeedGame ();
			}
		}
		else if (selected.transform.name.CompareTo("FreeDiamonNew") == 0)
		{
			if (instance._stepTuto == 10 || instance._stepTuto == 100) {
				SetTemplateNormalSpeedGame();
				MyAds.instance.Show();
				// During step 10 the tap also moves the tutorial to step 11 and points at the
				// close button of the ads panel.
				if (instance._stepTuto != 100) {
					GameObject.Find("FreeDiamonNew").GetComponent<SpriteRenderer>().sortingOrder = 2;
					instance._Tay.transform.position = GameObject.Find ("IconCloseMyAds").transform.position;
					instance._stepTuto = 11;
				}
			}
		} 
		else if (selected.transform.name.CompareTo("VideoAdsGold") == 0)
		{
			if (_stepTuto == 100) {
				VideoGold.instace.ShowVideo ();
			}
		}
	}




	/// <summary>
	/// Return path from popups and sub-states: it sets the gameplay state and reapplies the chosen
	/// speed.
	/// </summary>
	public void ChangeStateToGamePlayFromSubState()
	{
		MainGame.instance._state = MainGame._STATE_GAMEPLAY;
		SetCurrentSpeedGame ();
	}



	Collider2D[] hit = new Collider2D[1];



	/// <summary>
	/// Cycles 1 → 2 → 3 → 1 and maps these to time scales 1, 1.5 and 2. A _SpeedGame outside 1 to 3
	/// is left as is, and the time scale is not touched.
	/// </summary>
	public void UpdateSpeedGame()
	{
		if (_SpeedGame == 1) {
			_SpeedGame = 2;
		} else if (_SpeedGame == 2) {
			_SpeedGame = 3;
		} else if (_SpeedGame == 3) {
			_SpeedGame = 1;
		}
		if (_SpeedGame == 1)
			Time.timeScale = _SpeedGame;
		else if (_SpeedGame == 2)
			Time.timeScale = 1.5f;
		else if (_SpeedGame == 3)
			Time.timeScale = 2;
		_textMeshSpeedGame.text = "X" + _SpeedGame; _textMeshSpeedGame.Commit();
	}
	public void SetNormalSpeedGame()
	{
		_SpeedGame = 1;
		Time.timeScale = _SpeedGame;
		_textMeshSpeedGame.text = "X" + _SpeedGame; _textMeshSpeedGame.Commit();
	}
	/// <summary>
	/// Changes only Time.timeScale, leaving _SpeedGame and its label as they were.
	/// </summary>
	public void SetTemplateNormalSpeedGame()
	{
		Time.timeScale = 1;
	}
	public void SetCurrentSpeedGame()
	{
		// Same mapping as UpdateSpeedGame; any value other than 2 or 3 gives a time scale of 1.
		Time.timeScale = _SpeedGame == 2 ? 1.5f : _SpeedGame == 3 ? 2 : 1;
		_textMeshSpeedGame.text = "X" + _SpeedGame; _textMeshSpeedGame.Commit();
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so at speed 3 (time scale 2) a 4-second cooldown lasts 2
	/// real seconds.
	/// </summary>
	IEnumerator CD(GameObject g, float time)
	{
		g.GetComponent<SpriteRenderer> ().color = new Color32 (255, 255, 255, 120);
		g.GetComponent<BoxCollider2D> ().enabled = false;
		yield return new WaitForSeconds(time);
		g.GetComponent<SpriteRenderer> ().color = Color.white;
		g.GetComponent<BoxCollider2D> ().enabled = true;
	}


	public void CreatePlayerTemp()
	{
		_PlayerTemp.GetComponent<SpriteRenderer>().sprite = _PlayerTemp.GetComponent<PlayerTemp>().spr[_stylePlayerTemp];
		_PlayerTemp.transform.position = new Vector3(-5, -0.44f, 1);
		// State 1 makes MovePlayerTemp wait for the next press before the ghost follows the
		// pointer.
		_statePlayerTemp = 1;

	}

	/// <summary>
	/// Drop area in world units: x from -4 up to but not including 10, and y from -2.5 to 1.7.
	/// Enemies spawn with y in the same range.
	/// </summary>
	float MAX_MAPY = 1.7f;
	float MIN_MAPY = -2.5f;
	float MIN_MAPX = -4;
	float MAX_MAPX = 10;
	public void MovePlayerTemp()
	{
		if (_statePlayerTemp == -1) {
			return;
		}
		// Any press while the ghost is shown starts dragging, wherever on screen the press lands.
		if (Input.GetMouseButtonDown(0))
		{
			_statePlayerTemp = 2;
		}
		if (_statePlayerTemp == 2 && Input.GetMouseButton (0)) {
			
			if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x < MAX_MAPX) {
				if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x >= MIN_MAPX) {
					if (Camera.main.ScreenToWorldPoint (Input.mousePosition).y <= MAX_MAPY) {
						if (Camera.main.ScreenToWorldPoint (Input.mousePosition).y >= MIN_MAPY) {
							// Only the first child of the ghost is tinted, because the loop breaks
							// after one child. It turns white inside the drop area and red
							// outside.
							foreach (Transform t in _PlayerTemp.transform) {
								t.gameObject.GetComponent<SpriteRenderer> ().color = Color.white;
								break;
							}
						} else {
							foreach (Transform t in _PlayerTemp.transform) {
								t.gameObject.GetComponent<SpriteRenderer> ().color = Color.red;
								break;
							}
						}
					} else {
						foreach (Transform t in _PlayerTemp.transform) {
							t.gameObject.GetComponent<SpriteRenderer> ().color = Color.red;
							break;
						}
					}
				} else {
					foreach (Transform t in _PlayerTemp.transform) {
						t.gameObject.GetComponent<SpriteRenderer> ().color = Color.red;
						break;
					}
				}
			} else {
				foreach (Transform t in _PlayerTemp.transform) {
					t.gameObject.GetComponent<SpriteRenderer> ().color = Color.red;
					break;
				}
			}


			_PlayerTemp.transform.position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// z follows y, as it does for spawned enemies, which gives a depth order by height.
			_PlayerTemp.transform.position = new Vector3 (_PlayerTemp.transform.position.x, _PlayerTemp.transform.position.y, _PlayerTemp.transform.position.y);
		} else if (_statePlayerTemp == 2 && Input.GetMouseButtonUp (0)) {
			// Releasing outside the area, or with too few coins for the price, keeps the ghost in
			// state 2, so the next press can drag it again; there is no refund because nothing was
			// charged yet.
			if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x < MAX_MAPX) {
				if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x >= MIN_MAPX) {
					if (Camera.main.ScreenToWorldPoint (Input.mousePosition).y <= MAX_MAPY) {
						// Coins are checked again because they may have changed since the unit was
						// picked.
						if (Camera.main.ScreenToWorldPoint (Input.mousePosition).y >= MIN_MAPY && _Coin.Get () >= Define._CostPlayer + _CountPlayerCurrent * Define._CostIncreasePlayerTime) {
							if (_stepTuto == 3) {
								TextDialog.instance._ShowMeesergerText ("Click here to Update Army to stronger! ",GetCameraPosition(2), TextNew._COLORGREEN_YE, TextNew._MOVE_BLIND, 100);
								GameObject.Find ("IconUpdateSkill").GetComponent<SpriteRenderer> ().sortingOrder = 100;
								_Tay.transform.position = GameObject.Find ("IconUpdateSkill").transform.position;
								_stepTuto = 4;
							}

							// The price for the current count is charged before the count is
							// incremented, so the next unit costs one step more.
							_Coin.Add (-1 * (Define._CostPlayer + _CountPlayerCurrent * Define._CostIncreasePlayerTime));
							_CountPlayerCurrent++;
							UpdateTextCoin ();
							UpdateTextCostPlayerCurrent ();

							// Pool slot 3 holds the units. The actor is set up with the ghost's
							// style and added to AllGame's player list.
							GameObject g = PoolPlayer.current.GetPoolObject (3);
							g.transform.position = _PlayerTemp.transform.position;
							g.SetActive (true);
							cActor actor = g.GetComponent<cActor> ();
							actor.SetUpPlayer (_stylePlayerTemp);
							AllGame.current._listPlayer.Add (actor);

							Sound.Instance.PlaySoundFX (_stylePlayerTemp);

							HideTempPlayer ();
						}
					}
				}
			}
		}
	}

	public void HideTempPlayer()
	{
		_statePlayerTemp = -1;
		// Parks the ghost far outside the visible field instead of deactivating it.
		_PlayerTemp.transform.position = new Vector3(-100, -100, 1);
	}

	///tao boss cuoi wave
	public IEnumerator CreateEnemy(int level)
	{
		_currentTimeCreateEnemy += Time.deltaTime;
		// The countdown shows while waves remain or the boss is pending. For example, it reads
		// "Next wave(2/15) : 12s" when the table has 15 waves.
		if (_currentWave <= Define._EnemyWaveLevel [0].Length) {
			UpdateText(ref _textMeshNextTime , "Next wave"+
				"(" + (_currentWave) + "/" + Define._EnemyWaveLevel [0].Length + ")" +
				" : " +((int)( Define._MAX_TIME_NEXT_WAVE - _currentTimeCreateEnemy)) + "s");			
		}


		if (_currentTimeCreateEnemy >= Define._MAX_TIME_NEXT_WAVE)
		{
			
			_currentTimeCreateEnemy = 0;
			// Every level reads row 0 of Define._EnemyWaveLevel, and the level number only raises
			// enemy strength. Each group is a pair of count and base level, so a group {3, 2} at
			// level 4 spawns three level-6 enemies, 0.3 seconds apart.
			if (_currentWave < Define._EnemyWaveLevel [0].Length) {
				
				for (int i = 0; i < Define._EnemyWaveLevel [0] [_currentWave].Length; i++) {
					CreateOneEachWave (Define._EnemyWaveLevel [0] [_currentWave][i][0], Define._EnemyWaveLevel [0] [_currentWave][i][1] + level );
					yield return new WaitForSeconds(0.3f);
				}

				// The wave counter advances only after all of a wave's groups have spawned, so the
				// label keeps the old number in the meantime.
				_currentWave++;

				// The reward video is loaded after waves 4 and 12 and offered one wave later,
				// after waves 5 and 13.
				if (_currentWave == 4 || _currentWave == 12) {
					VideoGold.instace.LoadVideoAds ();
				}
				if (_currentWave == 5 || _currentWave == 13) {
					VideoGold.instace.CheckAppear ();
				}
			} else {
				// After the last wave, the boss spawns once at the next timer expiry. _currentWave
				// then passes the wave count, so neither the label nor spawning runs again.
				if (_currentWave == Define._EnemyWaveLevel [0].Length) {
					CreateBoss(level);
					_currentWave++;
				}
			}

		}
	}

	/// <summary>
	/// Spawns num enemies from pool slot 0 just right of the field, with x from 11.1 to 13.1, at
	/// random heights within the drop area's y range.
	/// </summary>
	void CreateOneEachWave(int num, int lv)
	{
		for (int i = 0; i < num; i++) {
			GameObject g = PoolPlayer.current.GetPoolObject (0);
			g.SetActive (true);
			float y = Random.Range(MIN_MAPY, MAX_MAPY);
			g.transform.position = new Vector3 (Random.Range (11.1f, 13.1f), y, y);
			cActor actor = g.GetComponent<cActor> ();
			actor.SetUpEnemy(lv);
			AllGame.current._listEnemy.Add(actor);
		}
	}

	/// <summary>
	/// Uses the same pool slot and placement as CreateOneEachWave, but sets the actor up through
	/// SetUpBoss.
	/// </summary>
	public void CreateBoss(int lv)
	{
		GameObject g = PoolPlayer.current.GetPoolObject (0);
		g.SetActive (true);
		float y = Random.Range(MIN_MAPY, MAX_MAPY);
		g.transform.position = new Vector3 (Random.Range (11.1f, 13.1f), y, y);
		cActor actor = g.GetComponent<cActor> ();
		actor.SetUpBoss(lv);
		AllGame.current._listEnemy.Add(actor);
	}

	public void SetWinLose(bool isWin)
	{
		MainGame.instance._state = MainGame._STATE_WIN_LOSE;
		_StateWinLose.SetActive (true);
		_StateWinLose.transform.position = new Vector3(0, 0, 0);
	}

	/// <summary>
	/// tk2d text meshes need Commit after a text change before the new text is drawn.
	/// </summary>
	public void UpdateText(ref tk2dTextMesh g, int value)
	{
		g.text = "" + value;
		g.Commit ();
	}
	public void UpdateText(ref tk2dTextMesh g, string  value)
	{
		g.text = value;
		g.Commit ();		
	}

	public void UpdateTextWave()
	{

	}

	public void UpdateTextCoin()
	{
		_textMeshCoin.text = "" + _Coin.Get ();
		_textMeshCoin.Commit ();
	}
	public void UpdateTextE()
	{
		_textMeshE.text = "" + _E.Get();
		_textMeshE.Commit ();
	}
	public void UpdateTextDiamond()
	{
		_textMeshDiamon.text = "" + _Diamond.Get();
		_textMeshDiamon.Commit ();
	}

	public void UpdateTextCostPlayerCurrent()
	{
		// Same formula as the purchase check. With base 100, step 20 and two units placed, the
		// label shows 140.
		_costPlayerCurrent = Define._CostPlayer + _CountPlayerCurrent * Define._CostIncreasePlayerTime;
		_textMeshCostPlayer.text = "" + _costPlayerCurrent;
		_textMeshCostPlayer.Commit ();
	}

	/// <summary>
	/// ref lets the caller's field, whether static or an array slot, receive the new component.
	/// </summary>
	void _InitInt(ref _Int obj, int value = 0, string name = "")
	{		
		obj = gameObject.AddComponent<_Int>();
		obj.Set(value);
		obj.name = name;
	}

	/// <summary>
	/// True only in the main menu or level select states.
	/// </summary>
	public bool StateReset()
	{
		if (MainGame.instance._state == MainGame._STATE_MAINMENU || MainGame.instance._state == MainGame._STATE_SELECTLEVEL)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// On Android, launches another app by package name through JNI. getLaunchIntentForPackage
	/// gives null when the app is absent; that case, or an exception, opens a web page instead. All
	/// Java proxies are disposed at the end.
	/// </summary>
	public void CheckAppInstall()
	{
		string appPkg = "com.example.partnergame";
		bool gotoGoogle = false;
		AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");

		AndroidJavaObject LaunchIntent = null;
		try {
			LaunchIntent = packageManager.Call<AndroidJavaObject> ("getLaunchIntentForPackage", appPkg);
		} catch (System.Exception) {
			gotoGoogle = true;
		}
		if (gotoGoogle || LaunchIntent == null) {
			Application.OpenURL ("https://google.com");
		} else {
			currentActivity.Call ("startActivity", LaunchIntent);
		}
		UnityPlayer.Dispose ();
		currentActivity.Dispose ();
		packageManager.Dispose ();
		if (LaunchIntent != null) {
			LaunchIntent.Dispose ();
		}
	}

	/// <summary>
	/// Returns the camera's x and y, with y shifted by the offset and z set to 1, so dialogs follow
	/// the camera as it moves.
	/// </summary>
	public Vector3 GetCameraPosition(float y = 0){
		return  new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y + y, 1);
	}
}
