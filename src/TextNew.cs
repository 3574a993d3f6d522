/*
 * Floating text reused through a pool. _ShowMeesergerText takes an object from PoolPlayer pool 1
 * and calls SetUp for text, position, colours and motion, then activates it. OnEnable then lifts
 * it one unit, schedules a short rise window and hides it after _Time seconds. SetUp must run
 * before SetActive(true), because OnEnable reads _Time and the position SetUp sets.
 */
using UnityEngine;

public class TextNew : MonoBehaviour {

	/// <summary>
	/// These constants name the branches in SetUp and Update.
	/// </summary>
	public static int _COLOR_RED_YE = 0;
	public static int _COLORGREEN_YE = 1;
	public static int _COLORGREY_YE = 2;
	public static int _COLORBLUE_CYAN = 3;
	public static int _COLORWHITE_BLACK = 4;
	public static int _COLORRED = 5;
	public static int _MOVE_UP = 1;
	public static int _MOVE_STAND = 0;
	public static int _MOVE_BLIND = 2;

	public bool ActiveMove;

	public Transform _transform;
	public float _Time = 1f;
	private tk2dTextMesh textMesh;
	public int Typemove = 0;
	public float timeblind = 0f;

	void Awake(){
		textMesh = GetComponent<tk2dTextMesh> ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Typemove == _MOVE_STAND) {
		} else if (Typemove == _MOVE_BLIND) {
			timeblind += Time.deltaTime;
			// Blink cycle: visible for 1 second, hidden until 1.3, then reset; at 1.1 the text is
			// hidden, and at 1.35 it resets and shows.
			if (timeblind >= 1 && timeblind <= 1.3f) {
				GetComponent <MeshRenderer> ().enabled = false;
			} else if (timeblind >= 1.3f) {
				timeblind = 0f;
				GetComponent <MeshRenderer> ().enabled = true;
			}
		} else if (Typemove == _MOVE_UP) {
			if (ActiveMove) {
				// Rises 1.5 units per second with z forced to 1, only while ActiveMove is on
				// (about 0.2 to 0.5 seconds after enabling), so about 0.45 units in all.
				transform.position = new Vector3 (transform.position.x, transform.position.y + (1.5f) * Time.deltaTime, 1);
			}
		}
	}

	public void SetUp(Vector3 pos, string s, int typecolor, int typemove = 0, float time = 1f){
		GetComponent <MeshRenderer> ().enabled = true;
		this.Typemove = typemove;
		this._Time = time;
		transform.position = pos;
		textMesh.text = s;
		// An unlisted typecolor keeps the colours from this pooled object's previous use.
		if (typecolor == _COLOR_RED_YE) {
			textMesh.color = Color.red;
			textMesh.color2 = Color.yellow;
		} else if (typecolor == _COLORGREEN_YE) {
			textMesh.color = Color.green;
			textMesh.color2 = Color.yellow;
		} else if (typecolor == _COLORGREY_YE) {
			textMesh.color = Color.grey;
			textMesh.color2 = Color.yellow;
		} else if (typecolor == _COLORBLUE_CYAN) {
			textMesh.color = Color.blue;
			textMesh.color2 = Color.cyan;
		} else if (typecolor == _COLORWHITE_BLACK) {
			textMesh.color = Color.white;
			textMesh.color2 = Color.black;
		} else if (typecolor == _COLORRED) {
			textMesh.color = Color.red;
			textMesh.color2 = Color.red;
		}
		textMesh.Commit ();
	}

	public static void _ShowMeesergerText(string text, Vector3 pos, int color,int typemove, float time){
		GameObject temp = PoolPlayer.current.GetPoolObject(1);
		TextNew t = temp.GetComponent <TextNew>();
		t.SetUp(pos, text, color, typemove, time);
		temp.SetActive(true);
	}

	public void SetActiveMove(){
		if (this.Typemove == _MOVE_UP) {
			this.ActiveMove = true;
		}
	}

	public void SetDisActiveMove(){
		this.ActiveMove = false;
	}

	void OnEnable(){
		ActiveMove = false;
		transform.position = new Vector3 (transform.position.x, transform.position.y + 1, 1);

		Invoke ("SetActiveMove", 0.2f);

		Invoke ("SetDisActiveMove", 0.5f);

		Invoke ("Destroy", _Time);
	}

	void Destroy(){
		this.gameObject.SetActive (false);
	}

	void OnDisable(){
		// Cancels pending calls from this activation so they cannot act on the object after it is
		// reused.
		CancelInvoke ();
	}

	/// <summary>
	/// Hides Component.transform inside this class and caches base.transform on first access.
	/// </summary>
	public Transform transform {
		get {
			if (_transform == null) {
				_transform = base.transform;
			}
			return _transform;
		}
	}
}
