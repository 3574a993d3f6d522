using UnityEngine;

/// <summary>
/// Pooled hit effect: the animator plays the style's effect, and the object hides itself after
/// _Time seconds.
/// </summary>
public class Effect : MonoBehaviour {
	Animator _ani;
	SpriteRenderer _spr;
	public float _Time = 0.5f;

	void Awake() {
		_ani = GetComponent<Animator> ();
		_spr = GetComponent<SpriteRenderer> ();
	}

	public void LoadAni(int style) {
		_ani.SetInteger ("style", style);
		SetOrderLayer (0);
	}

	public void LoadAniIndex(int index) {
		_ani.SetInteger ("index", index);
	}

	public void SetOrderLayer(int order) {
		_spr.sortingOrder = order;
	}

	void OnEnable() {
		Invoke ("Destroy", _Time);
	}

	void Destroy() {
		gameObject.SetActive (false);
	}

	void OnDisable() {
		CancelInvoke ();
	}
}
