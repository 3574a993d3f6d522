/*
 * Runs the loading-logo screen: when MyEvent broadcasts a state equal to _state, it calls OnLoad
 * and at once requests the main-menu state. A left press on the object named BGLoadingLogo does
 * the same. Each press is hit-tested in 2D world space, and the hit object goes to
 * checkGameObject.
 */
using System;
using UnityEngine;

public class StateLoadingLogo : MonoBehaviour {
	public static StateLoadingLogo instance;
	private GameObject selected;
	public int _state = MainGame._STATE_LOADINGLOGO;
	private Collider2D[] hit = new Collider2D[1];
	void Awake(){
		instance = this;
		_state = MainGame._STATE_LOADINGLOGO;
		MyEvent.GetInstance ().InitState+=InitState;
	}
	void Start () {
		Debug.Log ("Start LoadingLogo");
	}
	void Update () {
		CheckTouchDown ();
	}
	public void InitState(int state){
		if (_state == state) {
			MyEvent.GetInstance ().OnLoad ();
			MyEvent.GetInstance ().OnChangeState (MainGame._STATE_MAINMENU);
		}
	}
	public void CheckTouchDown() {
		if (Input.GetMouseButtonDown(0)) {
			Vector2 vec = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// OverlapPointNonAlloc writes at most one collider into the one-slot hit array. On a
			// miss, selected keeps its previous value, which is null because it is cleared after
			// every check.
			selected =  Physics2D.OverlapPointNonAlloc(vec, hit)>=1 ? hit[0].gameObject : selected; 
			checkGameObject(selected);
			if (selected) {selected = null;}
		}
	}
	public void checkGameObject(GameObject selected){
		if(!selected)  return;
		if (selected.transform.name.CompareTo ("BGLoadingLogo") == 0) {
			MyEvent.GetInstance ().OnLoad ();
			MyEvent.GetInstance ().OnChangeState (MainGame._STATE_MAINMENU);
			return;
		}
	}

}
