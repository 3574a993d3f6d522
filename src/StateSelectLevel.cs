/*
 * Shows the paged level grid and starts a level. On its InitState broadcast, it copies Game's
 * highest level into DataGame.LevelMaxCurrent, draws the current page and hides MyAds. Mouse
 * releases on R or L change the page and redraw it. A release on an icon under ListIcon turns its
 * name and the page into a level index in _Level and, if that level is unlocked, requests
 * gameplay.
 */
using System;
using UnityEngine;

public class StateSelectLevel : MonoBehaviour {
	public static StateSelectLevel instance;
	public GameObject NextPage;
	public GameObject PrePage;
	/// <summary>
	/// Holds the number of icons per page. Start sets it to the child count of the first child, and
	/// SelectLevelScreen divides by it, so that child must already hold icons before a page is
	/// drawn.
	/// </summary>
	public int MAX_ICON_SELECT_LEVEL;

	public int _Level;
	public int _currentPageSelectLevel;
	private GameObject selected;
	public int _state = MainGame._STATE_SELECTLEVEL;
	private Collider2D[] hit = new Collider2D[1];
	void Awake(){
		instance = this;
		_state = MainGame._STATE_SELECTLEVEL;
		_currentPageSelectLevel = 0;
		MyEvent.GetInstance().InitState += InitState;
	}

	private void InitState (int state){
		if (_state == state) {
			DataGame.LevelMaxCurrent.Set (Game.instance._MaxLevel.Get ());
			SelectLevelScreen(_currentPageSelectLevel);
			MyAds.instance.Hide();
		}
	}

	void Start () {
		MAX_ICON_SELECT_LEVEL = this.gameObject.transform.GetChild (0).childCount;
	}

	void Update () {
		CheckTouchDown ();

	}

	public void CheckTouchDown() {
		if (Input.GetMouseButtonUp(0)) {
			Vector2 vec = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);

			selected =  Physics2D.OverlapPointNonAlloc(vec, hit)>=1 ? hit[0].gameObject : selected; 
			checkGameObject(selected);
			if (selected) {selected = null;}
		}
	}
	public void checkGameObject(GameObject selected){
		if(!selected)  return;
		if (selected.transform.name.CompareTo ("Play") == 0) {
			MyEvent.GetInstance().OnChangeState(MainGame._STATE_SELECTLEVEL);
			return;
		}
		if (selected.transform.name.CompareTo ("R") == 0) {
			_currentPageSelectLevel++;
			SelectLevelScreen(_currentPageSelectLevel);
			// This clears the parameter, which shadows the field of the same name. CheckTouchDown
			// clears the field itself.
			selected = null;
			return;
		}
		if (selected.transform.name.CompareTo ("L") == 0) {
			_currentPageSelectLevel--;
			SelectLevelScreen(_currentPageSelectLevel);
			selected = null;
			return;
		}
		int number;
		// GameObject.Find sees only active objects. With no active ListIcon, listIcon is null and
		// the loop throws.
		GameObject listIcon = GameObject.Find ("ListIcon");
		for (int i = 0; i < listIcon.transform.childCount; i++) {
			if(listIcon.transform.GetChild(i).gameObject == selected){
				if(int.TryParse(selected.transform.name, out number)) {
					// Icon names are zero-based slots. With 20 icons per page, icon "3" on page 1
					// gives _Level 3 + 1*20 = 23, which is labelled 24 and starts only if 23 is at
					// most LevelMaxCurrent.
					_Level = number + _currentPageSelectLevel*MAX_ICON_SELECT_LEVEL;
					if (_Level <= DataGame.LevelMaxCurrent.Get()) {
						MyEvent.GetInstance().OnChangeState(MainGame._STATE_GAMEPLAY);
						if (!SaveGame.current.IsFirstPlayGame())
						{
							GooglePlay.LoginGooglePlay();
						}
					}
				}
			}
		}
		selected = null;
	}
	private void SelectLevelScreen(int page){
		if (page <= 0) {
			PrePage.SetActive(false);
		}else{
			PrePage.SetActive(true);	
		}
		// The last page is (_MAXLEVEL-1)/MAX_ICON_SELECT_LEVEL in integer division. For example,
		// 50 levels and 20 icons give 49/20 = 2, so pages 0 to 2 exist.
		if (page >= (DataGame._MAXLEVEL-1) / MAX_ICON_SELECT_LEVEL) {
			NextPage.SetActive(false);
		}else{
			NextPage.SetActive(true);	
		}
		// levelmax is the last slot that exists on this page, and levelcurrent is the last
		// unlocked slot. On page 2 with 50 levels and 20 icons, levelmax = 50 - 40 - 1 = 9, so
		// slots 10 to 19 are hidden.
		int levelmax = DataGame._MAXLEVEL - MAX_ICON_SELECT_LEVEL * page -1;
		int levelcurrent = DataGame.LevelMaxCurrent.Get () - MAX_ICON_SELECT_LEVEL * page;
		int j = 0;
		foreach (Transform t in transform.GetChild(0).transform) {
			if (j>levelmax) {
				t.gameObject.SetActive(false);
			}else{
				t.gameObject.SetActive(true);
				// Showing and unlocking use the sibling order j, while the label uses the icon's
				// name. Each draw also overwrites _Level, leaving the last drawn icon's index in
				// it.
				if(j <= levelcurrent){
					t.GetComponent<SpriteRenderer>().color = Color.white;
					t.GetComponent<BoxCollider2D>().enabled = true;
					_Level = int.Parse(t.transform.name) + _currentPageSelectLevel*MAX_ICON_SELECT_LEVEL;
	                t.transform.GetChild(0).GetComponent<tk2dTextMesh>().color = Color.green;
	                t.transform.GetChild(0).GetComponent<tk2dTextMesh>().color2=Color.yellow;
					t.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "" + (_Level+1);
					t.transform.GetChild(0).GetComponent<tk2dTextMesh>().Commit ();
				}else{
					t.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.black, Color.yellow, 0.3f);
					t.GetComponent<BoxCollider2D>().enabled = false;
					t.transform.GetChild(0).GetComponent<tk2dTextMesh>().color = Color.red;
					t.transform.GetChild(0).GetComponent<tk2dTextMesh>().color2=Color.red;
					_Level = int.Parse(t.transform.name) + _currentPageSelectLevel*MAX_ICON_SELECT_LEVEL;
					t.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "" + (_Level+1);
					t.transform.GetChild(0).GetComponent<tk2dTextMesh>().Commit ();
				}
			}
			j++;
		}
	}

}
