using UnityEngine;

/// <summary>
/// Back key: StartApp may show an ad first, and the app quits only if it did not handle the press.
/// </summary>
public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		StartApp.StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)){
			if(!StartApp.StartAppWrapper.onBackPressed(gameObject.name)){
				exit();
			}
		}
	}
	
	void exit(){
		Application.Quit();
	}
}
