/*
 * Flies a missile that homes in on the ENERGY object. When it touches the IconE collider, it adds
 * _e to the energy counter and deactivates itself.
 */
using UnityEngine;

public class Missile : MonoBehaviour {

	Transform Target;
	float currenttime;
	public int _e;
	float MoveSpeed = 7f;
	float RotateSpeed = 5f;
	float Tracking = 0.2f;

	public Transform _transform;
	GameObject _gameObject;
	// Use this for initialization
	void Start () {
		Target = GameObject.Find ("ENERGY").transform;
	}

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector2.up * MoveSpeed * Time.deltaTime);
		currenttime += Time.deltaTime;
		// Steering starts after 0.2 seconds of flight and goes on each frame until the rotation
		// matches exactly.
		if(currenttime >= Tracking)
		{
			Vector2 dir = (Vector2)(Target.position - transform.position);
			// 90 degrees are subtracted because the missile moves along its local up axis, not its
			// right axis.
			float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 90;
			Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, RotateSpeed * Time.deltaTime);
			if (transform.rotation == rotation)
				currenttime = 0;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name.CompareTo ("IconE") == 0) {
			Game._E.Add (_e);
			Game.instance.UpdateTextE ();
			Sound.Instance.PlaySoundFXLoop (5);
			Destroy ();
		}
	}

	void Destroy()
	{
		currenttime = 0;
		gameObject.SetActive (false);
	}
	/// <summary>
	/// Each activation schedules its own deactivation after 10.5 seconds. OnDisable cancels that
	/// call so it cannot hit a reused missile.
	/// </summary>
	void OnEnable() {
		currenttime = 0;
		Invoke ("Destroy", 10.5f);	
	}

	void OnDisable() {	
		CancelInvoke ();
	}

	public new Transform transform
	{
		get
		{
			if(!_transform)
			{
				_transform = base.transform;
			}
			return _transform;
		}
	}

	public new GameObject gameObject
	{
		get
		{
			if(!_gameObject)
			{
				_gameObject = base.gameObject;
			}
			return _gameObject;
		}
	}
}
