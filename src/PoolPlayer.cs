using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps one list for each prefab in Pool and hands out inactive instances by prefab index; the
/// callers use 0 for enemies, 3 for army units and 5 for workers.
/// </summary>
public class PoolPlayer : MonoBehaviour {
	public static PoolPlayer current;
	int PoolCount; //so luong enemy tao ra
	public GameObject[] Pool;
	public List<GameObject>[] _poolPlayer;
	bool Willgrow = true; //tang so luong objec#


	void Awake()
	{
		current = this;
	}

	// Use this for initialization
	void Start () {
		_poolPlayer = new List<GameObject>[Pool.Length];
		for (int j = 0; j < Pool.Length; j++) {
			_poolPlayer [j] = new List<GameObject> ();
			// PoolCount is never assigned, so it stays 0 and no instances are made ahead of time;
			// every object is created on demand in GetPoolObject.
			for (int i = 0; i < PoolCount; i++) {
				GameObject g = Instantiate (Pool [j]);
				g.transform.position = new Vector3 (-100, 0, 0);
				g.name = g.name.Replace ("(Clone)", "");
				g.SetActive (false);
				_poolPlayer [j].Add (g);
			}
		}
	}

	public GameObject GetPoolObject(int index) {
		for (int i = 0; i < _poolPlayer [index].Count; i++) { //duyet qua cac thang trong pool, thang nao dang k su dung thi tra ve
			if (!_poolPlayer [index] [i].activeInHierarchy) {
				return _poolPlayer [index] [i];
			}
		}
		if (Willgrow) { //het thg` trong pool thi tao them cho sd
			// New instances come back inactive and off-list until the caller activates them, so
			// the caller must call SetActive(true) or the next request returns the same object.
			GameObject g = Instantiate(Pool[index]);
			g.name = g.name.Replace ("(Clone)", "");
			_poolPlayer [index].Add(g);
			g.SetActive(false);
			return g;
		}
		return null; //pool Object co so luong lowm
	}
	// Update is called once per frame
	void Update () {
		
	}
}
