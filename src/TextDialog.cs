/*
 * Shows a short floating message on a tk2dTextMesh. _ShowMeesergerText restarts the object, and
 * SetUp places the text, sets its colours and schedules Destroy, which deactivates it after the
 * given seconds. Update animates by Typemove: stand still, blink, or rise while ActiveMove is
 * true. OnEnable turns ActiveMove on 0.2 s after enabling and off at 0.5 s. Disabling cancels
 * every pending Invoke.
 */
using UnityEngine;

public class TextDialog : MonoBehaviour {
	public static int _COLOR_RED_YE = 0;
	public static int _COLORGREEN_YE = 1;
	public static int _COLORGREY_YE = 2;
	public static int _COLORBLUE_CYAN = 3;
	public static int _COLORWHITE_BLACK = 4;
	public static int _COLORRED = 5;

	
	public static int _MOVE_STAND = 0;
	public static int _MOVE_UP = 1;
	public static int _MOVE_BLIND = 2;
	
	public static TextDialog instance;
	public bool ActiveMove;
	private tk2dTextMesh textMesh;
	public int Typemove;
	public float timeblind;
	public TextDialog _bonus;
	public Transform _transform;
	private float _Time =4;
	
	void Awake()
	{
		instance = this;
		this.textMesh = GetComponent<tk2dTextMesh>();
		// _bonus is this same component, so _bonus.SetUp acts on this object.
		this._bonus = gameObject.GetComponent<TextDialog>();
	}
	
	void Start(){
		// The message starts hidden until it is shown.
		gameObject.SetActive (false);
	}
	
	void Update()
	{
		if (this.Typemove == _MOVE_STAND)
		{
		}
		else
		{
			if (this.Typemove == _MOVE_BLIND)
			{
				this.timeblind += Time.deltaTime;
				// timeblind counts up from 0 after SetUp. The text is visible up to 1 s and hidden
				// from 1 to 1.3 s, then the counter resets to 0 and the text shows again, giving a
				// 1.3 s cycle.
				if (this.timeblind >= 1f && this.timeblind <= 1.3f)
				{
					GetComponent<MeshRenderer>().enabled = false;
				}
				else
				{
					if (timeblind >= 1.3f)
					{
						this.timeblind = 0f;
						GetComponent<MeshRenderer>().enabled = true;
					}
				}
			}
			else
			{
				if (this.Typemove == _MOVE_UP&& ActiveMove)
				{
					// Rising 1.5 units per second for the 0.3 s that ActiveMove is on gives about
					// 0.45 units of lift. The z position is forced to 1.
					this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 1.5f * Time.deltaTime, 1f);
				}
			}
		}
	}
	
	public void SetUp(Vector3 pos, string s, int typecolor, int typemove = 0, float time = 1)
	{
		GetComponent<MeshRenderer>().enabled = true;
		this.Typemove = typemove;
		_Time = time;
		// The call is made by name. When Destroy fires it deactivates the object, and OnDisable
		// then cancels any calls still pending.
		this.Invoke("Destroy", _Time);
		this.timeblind = 0f;
		GetComponent<MeshRenderer>().enabled = true;
		this.transform.position = pos;
		this.textMesh.text = s;
        // A typecolor other than the _COLOR constants leaves the previous colours in place.
        if (typecolor == _COLOR_RED_YE) {
    		this.textMesh.color = Color.red;
	    	this.textMesh.color2 = Color.yellow;
        } else if (typecolor == _COLORGREEN_YE) {
        	this.textMesh.color = Color.green;
	    	this.textMesh.color2 = Color.yellow;
        } else if (typecolor == _COLORGREY_YE) {
        	this.textMesh.color = Color.grey;
	    	this.textMesh.color2 = Color.yellow;
        } else if (typecolor == _COLORBLUE_CYAN) {
        	this.textMesh.color = Color.blue;
	    	this.textMesh.color2 = Color.cyan;
        } else if (typecolor == _COLORWHITE_BLACK) {
        	this.textMesh.color = Color.white;
	    	this.textMesh.color2 = Color.black;
        } else if (typecolor == _COLORRED) {
        	this.textMesh.color = Color.red;
	    	this.textMesh.color2 = Color.red;
        }
		this.textMesh.Commit();
	}

	public void _ShowMeesergerText(string text, Vector3 pos,int color, int typemove, float time = 1)
	{
		// The object is deactivated and activated first, so a shown message's pending calls are
		// cancelled, OnEnable runs and its 0.2 and 0.5 second timers are set before SetUp.
		gameObject.SetActive (false);
		gameObject.SetActive (true);
		_bonus.SetUp(pos, text, color,typemove, time);
	}

	public void SetActiveMove(){
		// Reads Typemove as SetUp set it, because this runs 0.2 s after enabling.
		if (this.Typemove == _MOVE_UP) {
			this.ActiveMove = true;
		}
	}
	public void SetDisActiveMove(){
		this.ActiveMove = false;
	}
	void OnEnable () {
		ActiveMove = false;
		// When the message is shown through _ShowMeesergerText, SetUp's position replaces this
		// 1-unit lift.
		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 1f, 1f);
        Invoke("SetActiveMove", 0.2f);
        Invoke("SetDisActiveMove", 0.5f);
    }
    
	public void Destroy()
	{
		gameObject.SetActive (false);
	}
	void OnDisable()
	{
		CancelInvoke();
	}
	
	public Transform transform
	{
		get
		{
			// Caches the Transform on first use. base.transform is used so the lookup does not
			// recurse into this property.
			if (!this._transform)
			{
				this._transform = base.transform;
			}
			return this._transform;
		}
	}
}
