/*
 * Start hides the prompt and Show brings it up at camera position 0. Update runs only while the
 * prompt is active, so only then is each mouse release tested. The object under the release is
 * matched by name: RateNow opens DataGame.linkGame, and both it and RateLater close the prompt and
 * switch the game to level select.
 */
using UnityEngine;

/// <summary>
/// Rating prompt shown once a session, after winning level 5 or 10. Either answer closes it and
/// goes on to level select.
/// </summary>
public class Rate : MonoBehaviour {
	public static bool _isRating = false;
	public static Rate instance;
	private GameObject selected;
	private Collider2D[] hit = new Collider2D[1];

	void Awake() {
		instance = this;
	}

	void Start () {
		gameObject.SetActive (false);
	}

	void Update () {
		CheckTouchDown ();
	}

	public void Show() {
		gameObject.SetActive (true);
		transform.position = Game.instance.GetCameraPosition (0);
	}

	public void CheckTouchDown() {
		if (Input.GetMouseButtonUp(0)) {
			Vector2 vec = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A miss keeps the previous selection, but the selection is reset to null after every
			// check, so a miss does nothing.
			selected =  Physics2D.OverlapPointNonAlloc(vec, hit)>=1 ? hit[0].gameObject : selected; 
			checkGameObject(selected);
			if (selected) {selected = null;}
		}
	}

	public void checkGameObject(GameObject selected){
		if(!selected)  return;
		if (selected.transform.name.CompareTo ("RateNow") == 0) {
			Application.OpenURL (DataGame.linkGame);
			Close ();
		} else if (selected.transform.name.CompareTo ("RateLater") == 0) {
			Close ();
		}
	}

	void Close() {
		gameObject.SetActive (false);
		MyEvent.GetInstance ().OnChangeState (MainGame._STATE_SELECTLEVEL);
	}
}
