using UnityEngine;

/// <summary>
/// Shared events: InitState tells every screen which state was entered, and _Load asks for the
/// saved game. _ListState holds the screen of each state, by state id.
/// </summary>
public class MyEvent : MonoBehaviour {
	public delegate void EventHandler();
	public delegate void EventHandler2(int state);

	public event EventHandler _Load;
	public event EventHandler2 InitState;

	public GameObject[] _ListState;

	public static MyEvent instance;

	public static MyEvent GetInstance() {
		if( instance == null ) {
			instance = FindObjectOfType( typeof( MyEvent ) ) as MyEvent;
		}
		return instance;
	}

	void Awake() {
		GetInstance ();
	}

	public void OnLoad() {
		if (_Load != null)
			_Load ();
	}

	/// <summary>
	/// Shows the screen of the new state and hides the others before the screens hear of it.
	/// </summary>
	public void OnChangeState(int state) {
		MainGame.instance._state = state;
		for (int i = 0; i < _ListState.Length; i++) {
			if (_ListState [i] != null)
				_ListState [i].SetActive (i == state);
		}
		if (InitState != null)
			InitState (state);
	}
}
