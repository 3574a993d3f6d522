/*
 * Sells diamond packs through BillingService. On waking it labels each row of _ListPack from the
 * pack table, then Start hides the panel until ShowIAP switches to the shop state and moves the
 * panel to the camera. While active, Update checks each mouse release, buys the pack whose row was
 * hit, or closes on IconCloseIAP and hands control back to Game.
 */
using UnityEngine;

/// <summary>
/// Diamond shop. Row i of _ListPack sells pack i of DataGame.IAP_PACK_CASH through the store;
/// child 0 of a row shows the diamonds and child 1 the price. The game waits while it is open.
/// </summary>
public class IAP : MonoBehaviour {
	public static IAP instance;
	public GameObject _ListPack;
	private GameObject selected;
	/// <summary>
	/// This one-slot buffer means OverlapPointNonAlloc stores at most one collider, so with
	/// overlapping colliders only one of them is checked.
	/// </summary>
	private Collider2D[] hit = new Collider2D[1];

	public static IAP GetInstance() {
		if( instance == null ) {
			// FindObjectOfType skips inactive objects, so once Start hides the panel, only the
			// reference cached in Awake keeps this lookup working.
			instance = FindObjectOfType( typeof( IAP ) ) as IAP;
		}
		return instance;
	}

	void Awake() {
		GetInstance ();
		BillingService.Init (DataGame.IAP_API);
		// The row count comes from _ListPack, so it must not exceed the number of entries in
		// IAP_PACK_CASH.
		for (int i = 0; i < _ListPack.transform.childCount; i++) {
			SetText (_ListPack.transform.GetChild (i).GetChild (0), "+" + DataGame.IAP_PACK_CASH [i] [1] + " " + DataGame.IAP_NAME_ITEM);
			SetText (_ListPack.transform.GetChild (i).GetChild (1), DataGame.IAP_PACK_CASH [i] [0]);
		}
	}

	void Start () {
		gameObject.SetActive (false);
	}

	void Update () {
		CheckTouchDown ();
	}

	public void ShowIAP() {
		MainGame.instance._state = MainGame._STATE_SHOP;
		gameObject.SetActive (true);
		transform.position = Game.instance.GetCameraPosition (0);
	}

	public void CheckTouchDown() {
		if (Input.GetMouseButtonUp(0)) {
			Vector2 vec = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// With no hit, selected keeps its value, which is null after every check, so nothing
			// happens.
			selected =  Physics2D.OverlapPointNonAlloc(vec, hit)>=1 ? hit[0].gameObject : selected; 
			checkGameObject(selected);
			if (selected) {selected = null;}
		}
	}

	public void checkGameObject(GameObject selected){
		if(!selected)  return;
		for (int i = 0; i < _ListPack.transform.childCount; i++) {
			if (selected == _ListPack.transform.GetChild (i).gameObject) {
				Buy (i);
				return;
			}
		}
		if (selected.transform.name.CompareTo ("IconCloseIAP") == 0) {
			gameObject.SetActive (false);
			Game.instance.ChangeStateToGamePlayFromSubState ();
		}
	}

	void Buy(int pack) {
		// Column 1 is parsed as the diamond count, and the product id is IAP_NAME_ITEM with that
		// count appended. The callback adds the diamonds, refreshes the text and saves only when
		// paid.
		int diamond = int.Parse (DataGame.IAP_PACK_CASH [pack] [1]);
		BillingService.Purchase (DataGame.IAP_NAME_ITEM + diamond, (bool paid) => {
			if (paid) {
				Game._Diamond.Add (diamond);
				Game.instance.UpdateTextDiamond ();
				SaveGame.current.SaveAll ();
				TextDialog.instance._ShowMeesergerText ("Got " + diamond + " Diamond!", Game.instance.GetCameraPosition (0), TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 4);
			} else {
				TextDialog.instance._ShowMeesergerText ("Purchase failed!", Game.instance.GetCameraPosition (0), TextDialog._COLORRED, TextDialog._MOVE_UP, 4);
			}
		});
	}

	public static void SetText(Transform t, string text) {
		// Commit follows the text assignment so the mesh shows it.
		t.GetComponent<tk2dTextMesh> ().text = text;
		t.GetComponent<tk2dTextMesh> ().Commit ();
	}
}
