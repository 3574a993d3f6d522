using UnityEngine;

/// <summary>
/// Coin and energy shop paid in diamonds. Row i of _ListCoin sells pack i of
/// DataGame.IAP_PACK_COIN1 and row i of _ListEnergy pack i of IAP_PACK_COIN2; child 0 of a row
/// shows what it gives and child 1 its price. The game waits while it is open.
/// </summary>
public class IAP_COIN1 : MonoBehaviour {
	public static IAP_COIN1 instance;
	public GameObject _ListCoin;
	public GameObject _ListEnergy;
	private GameObject selected;
	private Collider2D[] hit = new Collider2D[1];

	void Awake() {
		instance = this;
		for (int i = 0; i < _ListCoin.transform.childCount; i++) {
			IAP.SetText (_ListCoin.transform.GetChild (i).GetChild (0), "+" + DataGame.IAP_PACK_COIN1 [i] [1] + " " + DataGame.IAP_NAME_ITEM_COIN1);
			IAP.SetText (_ListCoin.transform.GetChild (i).GetChild (1), DataGame.IAP_PACK_COIN1 [i] [0] + " " + DataGame.IAP_NAME_ITEM);
		}
		for (int i = 0; i < _ListEnergy.transform.childCount; i++) {
			IAP.SetText (_ListEnergy.transform.GetChild (i).GetChild (0), "+" + DataGame.IAP_PACK_COIN2 [i] [1] + " " + DataGame.IAP_NAME_ITEM_COIN2);
			IAP.SetText (_ListEnergy.transform.GetChild (i).GetChild (1), DataGame.IAP_PACK_COIN2 [i] [0] + " " + DataGame.IAP_NAME_ITEM);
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
			selected =  Physics2D.OverlapPointNonAlloc(vec, hit)>=1 ? hit[0].gameObject : selected; 
			checkGameObject(selected);
			if (selected) {selected = null;}
		}
	}

	public void checkGameObject(GameObject selected){
		if(!selected)  return;
		for (int i = 0; i < _ListCoin.transform.childCount; i++) {
			if (selected == _ListCoin.transform.GetChild (i).gameObject) {
				Buy (DataGame.IAP_PACK_COIN1 [i] [0], Game._Coin, DataGame.IAP_PACK_COIN1 [i] [1], DataGame.IAP_NAME_ITEM_COIN1);
				return;
			}
			if (selected == _ListEnergy.transform.GetChild (i).gameObject) {
				Buy (int.Parse (DataGame.IAP_PACK_COIN2 [i] [0]), Game._E, int.Parse (DataGame.IAP_PACK_COIN2 [i] [1]), DataGame.IAP_NAME_ITEM_COIN2);
				return;
			}
		}
		if (selected.transform.name.CompareTo ("IconCloseIAPCoin") == 0) {
			gameObject.SetActive (false);
			Game.instance.ChangeStateToGamePlayFromSubState ();
		}
	}

	/// <summary>
	/// Spends the pack's diamonds on it; with too few diamonds the diamond shop opens instead.
	/// </summary>
	void Buy(int diamond, _Int item, int amount, string itemName) {
		if (Game._Diamond.Get () < diamond) {
			TextDialog.instance._ShowMeesergerText ("You don't have enough Diamond!", Game.instance.GetCameraPosition (0), TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP);
			gameObject.SetActive (false);
			IAP.GetInstance ().ShowIAP ();
			return;
		}
		Game._Diamond.Add (-diamond);
		item.Add (amount);
		Game.instance.UpdateTextCoin ();
		Game.instance.UpdateTextE ();
		Game.instance.UpdateTextDiamond ();
		SaveGame.current.SaveAll ();
		TextDialog.instance._ShowMeesergerText ("+" + amount + " " + itemName, Game.instance.GetCameraPosition (0), TextDialog._COLORGREEN_YE, TextDialog._MOVE_UP, 4);
		Sound.Instance.PlaySoundFX (6);
	}
}
