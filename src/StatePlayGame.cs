/*
 * Runs the gameplay state. On the InitState broadcast for _state, it calls Game's InitGame. While
 * MainGame's state is gameplay, each frame first checks left presses and then advances the game by
 * one UpdateGame call.
 */
using System;
using UnityEngine;

public class StatePlayGame : MonoBehaviour {
	public static StatePlayGame instance;
	private GameObject selected;
	public int _state = MainGame._STATE_GAMEPLAY;
	private Collider2D[] hit = new Collider2D[1];
	void Awake(){
		instance = this;
		MyEvent.GetInstance ().InitState+=InitState;
	}
	void Start () {
		Debug.Log ("Start _STATE_GAMEPLAY");
	}
	void Update () {
		// Any other state, such as pause, skips both input and the game step for that frame.
		if (MainGame.instance._state == MainGame._STATE_GAMEPLAY) {
			CheckTouchDown ();

			Game.GetInstance ().UpdateGame ();
		}
		return;
	}

	public void InitState(int state){
		if (_state == state) {
			Debug.Log("INIT _STATE_GAMEPLAY");
			Game.GetInstance().InitGame();
		}
	}
	public void CheckTouchDown() {
		if (Input.GetMouseButtonDown(0)) {
			Vector2 vec = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			selected =  Physics2D.OverlapPointNonAlloc(vec, hit)>=1 ? hit[0].gameObject : selected; 
			checkGameObject(selected);
			if (selected) {selected = null;}
		}
	}
	public void checkGameObject(GameObject selected){
		if(!selected)  return;
		if (selected.transform.name.CompareTo ("IconPause") == 0) {
			return;
		}
		if (selected.transform.name.CompareTo ("IconBack") == 0) {
			return;
		}
	}
}
