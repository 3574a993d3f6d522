/*
 * Moves a gold carrier up and down in a loop while the game is in its gameplay state. It walks up
 * from y -1 to 2, switches to its carrying animation, walks back down to -2, and adds 30 coins
 * there. On a game reset it removes itself from AllGame.current._listWorker and deactivates.
 * OnEnable resets it for reuse and shows its child highlights briefly.
 */
using UnityEngine;

public class Worker : MonoBehaviour {
	bool _haveGold;
	protected Animator _ani;
	Vector3 Pos;
	public Transform _transform;
	GameObject _gameObject;
	/// <summary>
	/// The 0.7 start value is replaced by 0.8 in OnEnable before the first Update runs.
	/// </summary>
	float _Speed=0.7f;
	
	void Awake()
	{
		_ani=gameObject.GetComponent<Animator>();
	}
	// Use this for initialization
	void Start()
	{
		transform.position = new Vector3(-9.5f,-1,1);
	}
	
	// Update is called once per frame
	void Update () {
		// Outside gameplay the worker freezes. It leaves the shared list only when Game reports a
		// reset.
		if(MainGame.instance._state!=MainGame._STATE_GAMEPLAY)
		{
			if(Game.instance.StateReset())
			{
				AllGame.current._listWorker.Remove(this);
				Destroy();
			}
			return ;
		}
		if(_haveGold)
		{
			Pos.x = transform.position.x;
			Pos.y = transform.position.y - _Speed*Time.deltaTime;
			// z is kept equal to y.
			Pos.z = Pos.y;
			transform.position = Pos;
			// Example: carrying at 0.4 units/s from y 2, it reaches -2 after about 10 s. It is
			// then paid and climbs back at 0.8.
			if(transform.position.y<=-2)
			{
				Game._Coin.Add(30);
				Game.instance.UpdateTextCoin();
				_haveGold=false;
				_ani.SetInteger("state",0);
				_Speed=0.8f;
				
			}
		}
		else
		{
			Pos.x = transform.position.x;
			Pos.y = transform.position.y + _Speed*Time.deltaTime;
			Pos.z = Pos.y;
			transform.position = Pos;
			if(transform.position.y>=2)
			{
				_haveGold=true;
				_ani.SetInteger("state",1);
				_Speed=0.4f;
			}
		}
	}
	void Destroy()
	{
		gameObject.SetActive(false);
	}
	
	void OnEnable(){
		_haveGold=false;
		_Speed=0.8f;
		transform.position = new Vector3(-9.5f,-1,1);
		foreach(Transform child in transform)
		{
			child.gameObject.SetActive(true);
			Invoke("DisableHighlight", 1.5f*Time.timeScale);
		}
	}
	
	void OnDisable(){
		CancelInvoke();
	}
	
	void DisableHighlight()
	{
		foreach(Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Caches base.transform on first access and returns the cached value after that.
	/// </summary>
	public Transform transform
	{
		get {
			if(!_transform) {
				_transform = base.transform; 
			}
			return _transform;
		}
	}
	public GameObject gameObject
	{
		get {
			if(!_gameObject) {
				_gameObject = base.gameObject; 
			}
			return _gameObject;
		}
	}
}
