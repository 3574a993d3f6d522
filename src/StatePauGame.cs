/*
 * Runs the pause overlay. It is not subscribed to MyEvent: InitState is called directly, sets
 * MainGame's state to pause, shows the overlay and places it at Game's camera position 0. While
 * the overlay is active, each mouse release is hit-tested, and the hit object's name picks one
 * action. The actions are: toggle music or sound effects and restyle that icon, close the overlay
 * and return to play, open DataGame.linkGame, show the leaderboard, or quit.
 */
using System;
using UnityEngine;

public class StatePauGame : MonoBehaviour {
	public static StatePauGame instance;
	public Sprite[] SoundOnOFF;
	private GameObject selected;
	public int _state = MainGame._STATE_PAUSEGAME;
	private Collider2D[] hit = new Collider2D[1];
	void Awake(){
		instance = this;
	}
	void Start () {
		Debug.Log ("Start _STATE_PAUSEGAME");
	}
	void Update () {
		CheckTouchDown ();
	}
	public void InitState(){
		// StatePlayGame.Update runs input and game steps only while MainGame's state is
		// _STATE_GAMEPLAY, so this switch halts gameplay until IconClose hands control back.
		MainGame.instance._state = MainGame._STATE_PAUSEGAME;
		this.gameObject.SetActive (true);
		this.gameObject.transform.position = Game.instance.GetCameraPosition(0);
		Debug.Log ("INIT _STATE_PAUSEGAME");
	}

	public void CheckTouchDown() {
		// Acts on release rather than on press, unlike the logo, menu and gameplay screens.
		if (Input.GetMouseButtonUp(0)) {
			Vector2 vec = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			selected =  Physics2D.OverlapPointNonAlloc(vec, hit)>=1 ? hit[0].gameObject : selected; 
			checkGameObject(selected);
			if (selected) {selected = null;}
		}
	}
	public void checkGameObject(GameObject selected){
		if(!selected)  return;
		if (selected.transform.name.CompareTo ("IconMusic") == 0) {
			// The flag is flipped first, and its new value picks the look. On gives SoundOnOFF[0]
			// with yellow and green text; off gives SoundOnOFF[1] with white and grey text.
			// SoundOnOFF therefore needs at least two sprites, and the icon's first child must
			// carry a tk2dTextMesh.
			Sound.Instance.SoundMusic =!Sound.Instance.SoundMusic;
			if(Sound.Instance.SoundMusic){
				selected.GetComponent<SpriteRenderer>().sprite =SoundOnOFF[0];
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Music : On";
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().Commit ();
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().color = Color.yellow;
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().color2= Color.green;
			}else{
				selected.GetComponent<SpriteRenderer>().sprite =SoundOnOFF[1];
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Music : Off";
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().Commit ();
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().color =Color.white;
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().color2 = Color.grey;
			}
			return;
		}
		if (selected.transform.name.CompareTo ("IconSfx") == 0) {
			// Same toggle and styling as the music icon, applied to the sound-effects flag.
			Sound.Instance.SoundSfx= !Sound.Instance.SoundSfx;
			if(Sound.Instance.SoundSfx){
				selected.GetComponent<SpriteRenderer>().sprite =SoundOnOFF[0];
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Sfx    : On";
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().Commit ();
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().color = Color.yellow;
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().color2= Color.green;
			}else{
				selected.GetComponent<SpriteRenderer>().sprite =SoundOnOFF[1];
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Sfx    : Off";
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().Commit ();
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().color =Color.white;
				selected.transform.GetChild(0).GetComponent<tk2dTextMesh>().color2 = Color.grey;
			}
			return;
		}
		if (selected.transform.name.CompareTo ("IconClose") == 0) {
			// The overlay is hidden before Game switches back to gameplay.
			this.gameObject.SetActive (false);
			Game.instance.ChangeStateToGamePlayFromSubState ();
			return;
		}
		if (selected.transform.name.CompareTo ("Rating") == 0) {
			Application.OpenURL (DataGame.linkGame);
			return;
		}
		if (selected.transform.name.CompareTo ("Leader") == 0) {
			GooglePlay.ShowLeaderboar();
			return;
		}
		if (selected.transform.name.CompareTo ("Exit") == 0) {
			Application.Quit();
			return;
		}
	}

}
