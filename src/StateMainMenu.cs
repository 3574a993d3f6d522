/*
 * Drives the main menu. On the InitState broadcast for _state, it logs in to Google Play on a
 * first play and otherwise logs a screen view with DataGame.MyVersion. In both cases it then
 * requests the select-level state straight away. A left press on the object named Play requests
 * that state too.
 */
using System;
using UnityEngine;

public class StateMainMenu : MonoBehaviour {
	public static StateMainMenu instance;
	private GameObject selected;
	public int _state = MainGame._STATE_MAINMENU;
	private Collider2D[] hit = new Collider2D[1];
	void Awake(){
		instance = this;
		_state = MainGame._STATE_MAINMENU;
		MyEvent.GetInstance ().InitState+=InitState;
	}
	void InitState (int state){
		if (_state == state) {
			if(SaveGame.current.IsFirstPlayGame ()){
				GooglePlay.LoginGooglePlay ();
			}else{
				AllGame.current.googleAnalytics.LogScreen("Return Lan 2 :  "+DataGame.MyVersion);
			}
			MyEvent.GetInstance ().OnChangeState (MainGame._STATE_SELECTLEVEL);
		}
	}
	void Start () {
	}
	void Update () {
		CheckTouchDown ();
	}
	public void CheckTouchDown() {
		if (Input.GetMouseButtonDown(0)) {
			Vector2 vec = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// With no collider under the point, selected stays null, so checkGameObject returns at
			// once.
			selected =  Physics2D.OverlapPointNonAlloc(vec, hit)>=1 ? hit[0].gameObject : selected; 
			checkGameObject(selected);
			if (selected) {selected = null;}
		}
	}
	public void checkGameObject(GameObject selected){
		if(!selected)  return;
		if (selected.transform.name.CompareTo ("Play") == 0) {
			MyEvent.GetInstance ().OnChangeState (MainGame._STATE_SELECTLEVEL);
			return;
		}
	}

}
