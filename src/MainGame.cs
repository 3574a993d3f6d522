using UnityEngine;

/// <summary>
/// Holds the current state of the game; every screen compares its own _state with it. The game
/// starts at the logo.
/// </summary>
public class MainGame : MonoBehaviour {
	public static MainGame instance;

	public static int _STATE_LOGO = 0;
	public static int _STATE_LOADINGLOGO = 1;
	public static int _STATE_MAINMENU = 2;
	public static int _STATE_SELECTLEVEL = 3;
	public static int _STATE_GAMEPLAY = 4;
	public static int _STATE_UPDATE_ITEM = 5;
	public static int _STATE_WIN_LOSE = 6;
	public static int _STATE_PAUSEGAME = 7;
	public static int _STATE_MYADS = 8;
	public static int _STATE_SHOP = 9;

	public int _state = _STATE_LOGO;

	void Awake() {
		instance = this;
	}

	void Start () {
		MyEvent.GetInstance ().OnChangeState (_STATE_LOGO);
	}
}
