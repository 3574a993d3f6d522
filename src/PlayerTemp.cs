using UnityEngine;

public class PlayerTemp : MonoBehaviour {

	public Sprite[] spr;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
