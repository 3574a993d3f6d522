/*
 * Runs the skill upgrade screen. When a broadcast state equals _state, it centres itself on the
 * camera. Each frame it turns a released click into the collider under the pointer and acts on
 * that object's name: picking one of four styles, stepping the tutorial from _stepTuto 5 to 10, or
 * buying a level. Purchases read cost and chance from Define.PlayerSkill[0] at the current level,
 * then change Game._levelSkill and Game._E, rebuild players of that type and save. _substate is 0
 * on the main panel and 1 while PopUpUpdate is open, and decides which names respond.
 */
using UnityEngine;

public class StateUpdateSkill : MonoBehaviour {

	/// <summary>
	/// Set to the most recent object to run Awake; other code reaches the screen through it.
	/// </summary>
	public static StateUpdateSkill instance;

	/// <summary>
	/// Index of the selected style, used as the first index into Game._levelSkill and
	/// Define.PlayerSkill and to choose sprites; checkGameObject sets it to 0 through 3.
	/// </summary>
	public int _CurrentStyleUpdate;

	/// <summary>
	/// Replaced in Awake by every sprite loaded from Sprite/Menu/Fire, so any Inspector value is
	/// discarded.
	/// </summary>
	public Sprite[] skillSprites;	//	array of skill sprites

	/// <summary>
	/// InformationSkill, BGCoin and IconSkill are reassigned in Awake by name lookup; PopUpUpdate
	/// is not looked up and must already be assigned when Awake hides it.
	/// </summary>
	public GameObject IconSkill,InformationSkill,BGCoin,PopUpUpdate;
	public tk2dTextMesh textMesh;

	/// <summary>
	/// Only slots 0 and 1 are written, by the loop at the end of UpdateInformationSkill;
	/// _Bonusdame5Hanh is indexed by style there.
	/// </summary>
	public GameObject[] _GO5Hanh;

	public Sprite[] _Bonusdame5Hanh;

	/// <summary>
	/// Only a broadcast equal to this value opens the screen.
	/// </summary>
	public int _state = MainGame._STATE_UPDATE_ITEM;

	/// <summary>
	/// Single-slot buffer for OverlapPointNonAlloc: no array is allocated per click, and only one
	/// overlapping collider is kept.
	/// </summary>
	Collider2D[] hit = new Collider2D[1];

	public tk2dTextMesh textUpdatePercent;

	public tk2dTextMesh textCostePercent;

	public tk2dTextMesh textCost100;

	public GameObject PopUpUpdateIcon;
	/// <summary>
	/// 0 while the main panel is active, 1 while PopUpUpdate is open; set to 1 only in
	/// checkIncreaseLevelSkill and back to 0 by the close branches.
	/// </summary>
	public int _substate = 0;

	GameObject selected;

	string ms = string.Empty;

	void Awake() {
		instance = this;
		// Every state broadcast reaches InitState, which filters by _state.
		MyEvent.GetInstance().InitState += InitState;

		skillSprites = Resources.LoadAll<Sprite>("Sprite/Menu/Fire");

		InformationSkill = GameObject.Find ("InfomationSkill");
		BGCoin = GameObject.Find ("BGCoin");
		// The first child of BGCoin holds the cost label that UpdateInformationSkill writes.
		textMesh = BGCoin.transform.GetChild (0).gameObject.GetComponent <tk2dTextMesh>();

		IconSkill = GameObject.Find ("IconSkill");

		// The popup starts hidden so that _substate 0 matches what is on screen.
		PopUpUpdate.SetActive (false);
	}

	// Use this for initialization
	void Start () {
		// Draws the panel for the initial style, 0 unless set in the Inspector.
		changeIconSkillWhenChangePlayer ();
	}
	
	// Update is called once per frame
	void Update () {
		CheckTouchDown ();
	}

	//delegate state
	public void InitState(int state){
		// On a matching state this sets the game's normal speed, shows the object and redraws it
		// for the current style.
		if (this._state == state) {
			Game.instance.SetTemplateNormalSpeedGame ();
			this.gameObject.SetActive (true);
			// Follows the camera's x and y with z fixed at 1.
			this.transform.position = new Vector3 ( Camera.main.transform.position.x,Camera.main.transform.position.y,1);
			changeIconSkillWhenChangePlayer ();
		}
	}

	public void CheckTouchDown() {
		if (Input.GetMouseButtonUp (0)) {
			Vector2 touchPosition =	(Vector2) Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A miss leaves selected at its previous value, which the step below has already
			// cleared to null, so empty clicks do nothing.
			selected = Physics2D.OverlapPointNonAlloc(touchPosition, hit) >0 ? hit[0].gameObject: selected ;
			checkGameObject (selected);
			if (selected) {
				selected = null;
			}
		}
	}

	/// <summary>
	/// Only the first branch whose name matches runs. All but the two close icons also require a
	/// specific _substate, so popup buttons and panel buttons never act at the same time.
	/// </summary>
	public void checkGameObject(GameObject selected) {
		if (!selected) {
			return;
		}

		if (selected.transform.name.CompareTo ("Lina") == 0 && this._substate == 0) {
			// _stepTuto 100 lets any style be picked. During the tutorial only one name answers:
			// Lina at 5, Fu at 6, Kaka at 7, Rylai at 8. Each advances the step, moves _Tay to the
			// next target and swaps sortingOrder between 101 and 6.
			if (Game.instance._stepTuto == 5 || Game.instance._stepTuto == 100) {
				this._CurrentStyleUpdate = 0;
				changeIconSkillWhenChangePlayer ();
				if (Game.instance._stepTuto == 5) {
					//Tut

					TextDialog.instance._ShowMeesergerText ("Army Fire! Very Strong Damge", Game.instance.GetCameraPosition (-1.25f), TextNew._COLOR_RED_YE, TextNew._MOVE_BLIND, 100f);
					// 101 draws the current target above the rest; the next step returns it to 6.
					GameObject.Find ("Lina").GetComponent <SpriteRenderer>().sortingOrder = 101;
					Game.instance._Tay.transform.position = GameObject.Find ("Fu").transform.position;
					Game.instance._stepTuto = 6;
				
				}
			}
		} else if (selected.transform.name.CompareTo ("Fu") == 0 && this._substate == 0) {
			if (Game.instance._stepTuto == 6 || Game.instance._stepTuto == 100) {
				this._CurrentStyleUpdate = 1;
				changeIconSkillWhenChangePlayer ();
				if (Game.instance._stepTuto == 6) {
					//Tut
					TextDialog.instance._ShowMeesergerText ("Army Poison! Very Strong Kill Boss", Game.instance.GetCameraPosition (-1.25f), TextNew._COLORGREEN_YE, TextNew._MOVE_BLIND, 100f);
					GameObject.Find ("Lina").GetComponent <SpriteRenderer>().sortingOrder = 6;
					GameObject.Find ("Fu").GetComponent <SpriteRenderer>().sortingOrder = 101;
					Game.instance._Tay.transform.position = GameObject.Find ("Kaka").transform.position;
					Game.instance._stepTuto = 7;
				}
			}
		} else if (selected.transform.name.CompareTo ("Kaka") == 0 && this._substate == 0) {
			if (Game.instance._stepTuto == 7 || Game.instance._stepTuto == 100) {
				this._CurrentStyleUpdate = 2;
				changeIconSkillWhenChangePlayer ();
				if (Game.instance._stepTuto == 7) {
					//Tut
					TextDialog.instance._ShowMeesergerText ("Army Wind! Very Strong Kill Multi Enemy", Game.instance.GetCameraPosition (-1.25f), TextNew._COLORGREY_YE, TextNew._MOVE_BLIND, 100f);
					GameObject.Find ("Fu").GetComponent <SpriteRenderer>().sortingOrder = 6;
					GameObject.Find ("Kaka").GetComponent <SpriteRenderer>().sortingOrder = 101;
					Game.instance._Tay.transform.position = GameObject.Find ("Rylai").transform.position;
					Game.instance._stepTuto = 8;
				}
			}
		} else if (selected.transform.name.CompareTo ("Rylai") == 0 && this._substate == 0) {
			if (Game.instance._stepTuto == 8 || Game.instance._stepTuto == 100) {
				this._CurrentStyleUpdate = 3;
				this.changeIconSkillWhenChangePlayer ();
				if (Game.instance._stepTuto == 8) {
					//Tut
					TextDialog.instance._ShowMeesergerText ("Army Ice! Increase Armor and Slow Enemy", Game.instance.GetCameraPosition (-1.25f), TextNew._COLORBLUE_CYAN, TextNew._MOVE_BLIND, 100f);
					GameObject.Find ("Kaka").GetComponent <SpriteRenderer>().sortingOrder = 6;
					GameObject.Find ("Rylai").GetComponent <SpriteRenderer>().sortingOrder = 101;
					GameObject.Find ("IconCloseUpdateSkill").GetComponent <SpriteRenderer>().sortingOrder = 101;
					// At step 8 the next target is the close icon, which the step-9 branch below
					// handles.
					Game.instance._Tay.transform.position = GameObject.Find ("IconCloseUpdateSkill").transform.position;
					Game.instance._stepTuto = 9;
				}
			}
		} else if (selected.transform.name.CompareTo ("BGCoin") == 0 && this._substate == 0) {
			// Coin taps buy levels only after the tutorial (step 100).
			if (Game.instance._stepTuto == 100) {
				checkIncreaseLevelSkill ();
				UpdateInformationSkill ();
			}
		} else if (selected.transform.name.CompareTo ("IconCloseUpdateSkill") == 0) {
			// Closing works in any substate. At step 9 or 100 the screen also hides and play
			// resumes; at step 9 the style resets to 0 and the tutorial points at FreeDiamonNew
			// and moves to step 10. At other steps only the popup closes.
			this._substate = 0;
			PopUpUpdate.SetActive (false);
			if (Game.instance._stepTuto == 9	|| Game.instance._stepTuto == 100) {
				if (Game.instance._stepTuto == 9) {
					this._CurrentStyleUpdate = 0;
					changeIconSkillWhenChangePlayer ();
				}
				Game.instance.ChangeStateToGamePlayFromSubState ();
				this.gameObject.SetActive (false);
				if (Game.instance._stepTuto == 9) {
					//Tut
					TextDialog.instance._ShowMeesergerText ("Click here to get Free Diamond", Game.instance.GetCameraPosition (0f), TextNew._COLORGREEN_YE, TextNew._MOVE_BLIND, 100f);
					GameObject.Find ("FreeDiamonNew").GetComponent <SpriteRenderer>().sortingOrder = 101;
					Game.instance._Tay.transform.position = GameObject.Find ("FreeDiamonNew").transform.position;
					Game.instance._stepTuto = 10;
				}
			}
		} else if (selected.transform.name.CompareTo ("IconClosePopUpSkill") == 0) {
			this._substate = 0;
			PopUpUpdate.SetActive (false);
		} else if (selected.transform.name.CompareTo ("BGUpdateX") == 0 && this._substate == 1) {
			if (Game.instance._stepTuto == 100) {
				checkIncreaseLevelSkillXPer ();
				UpdateInformationSkill ();
			}
		} else if (selected.transform.name.CompareTo ("BGUpdate100") == 0 && this._substate == 1) {
			if (Game.instance._stepTuto == 100) {
				checkIncreaseLevelSkill100 ();
				UpdateInformationSkill ();
			}
		}
		// This clears the parameter, not the field; CheckTouchDown clears the field.
		selected = null;
	}

	//Click icon 5 skill
	public void changeIconSkillWhenChangePlayer(){
		// Style buttons under child 0 are matched by sibling order: white for _CurrentStyleUpdate,
		// grey otherwise. Icons under child 1 take the block starting at style ×
		// _NumberSKillEachStyle; with 5 per style, style 2 uses sprites 10 to 14.
		int i = 0;
		foreach (Transform child in transform.GetChild(0)) {
			if (i == this._CurrentStyleUpdate) {
				child.GetComponent<SpriteRenderer> ().color = Color.white;
			} else {
				child.GetComponent<SpriteRenderer> ().color = Color.grey;
			}
			i ++;
		}

		int j = 0;
		foreach (Transform child in transform.GetChild(1)) {
			child.gameObject.GetComponent<SpriteRenderer>().sprite = skillSprites [this._CurrentStyleUpdate * Game.instance._NumberSKillEachStyle + j];

			j ++;
		}

		// The special sprites follow every style block; with 4 styles of 5, style 2 uses sprite
		// 4×5+2 = 22.
		GameObject.Find ("Special").GetComponent<SpriteRenderer>().sprite = skillSprites [Game.instance._NumberStyleSKill * Game.instance._NumberSKillEachStyle + this._CurrentStyleUpdate];

		UpdateInformationSkill ();
	}

	/// <summary>
	/// Resetting _substate makes the main-panel names respond again.
	/// </summary>
	public void ClosePopUp(){
		this._substate = 0;
		PopUpUpdate.SetActive (false);
	}

	//Check if Update succsess
	public void checkIncreaseLevelSkillXPer(){
		// Cost and percent are read at the level before any change, so the charge is for the level
		// attempted. Random.Range(0,100) gives 0 to 99, so a percent of 60 succeeds on 60 of 100
		// draws. Success raises the level and rebuilds every player whose _type matches.
		ClosePopUp ();
		int cost = Define.PlayerSkill[0][Game._levelSkill[_CurrentStyleUpdate].Get()][Define._Cost];		
		//Update Success
		if (Random.Range (0, 100) < Define.PlayerSkill[0][Game._levelSkill[_CurrentStyleUpdate].Get()][Define._PerUpdate]) {
			Game._levelSkill[_CurrentStyleUpdate].Add(1);

			//Analytics
			AllGame.current.googleAnalytics.LogEvent("---UpdateSuccessXPer",
				"type:" + _CurrentStyleUpdate ,
				"Level:" + Game._levelSkill[_CurrentStyleUpdate].Get(),
				1);

			//set skill each type of 
			for (int i = 0; i < AllGame.current._listPlayer.Count; i ++) {
				if (AllGame.current._listPlayer [i]._type == this._CurrentStyleUpdate) {
					AllGame.current._listPlayer [i].SetUpPlayer (this._CurrentStyleUpdate);
				}
			}

			Sound.Instance.PlaySoundFX (6);
			TextNew._ShowMeesergerText("Level Up!" ,BGCoin.transform.position, TextNew._COLOR_RED_YE, TextNew._MOVE_UP, 1);
		} else {
			//Analytics
			AllGame.current.googleAnalytics.LogEvent("---UpdateFailXPer",
				"type:" + _CurrentStyleUpdate ,
				"Level:" + Game._levelSkill[_CurrentStyleUpdate].Get(),
				1);
			Sound.Instance.PlaySoundFX (7);
			TextNew._ShowMeesergerText("Update Fail!" ,BGCoin.transform.position, TextNew._COLORWHITE_BLACK, TextNew._MOVE_UP, 1);
		}	
		// This deduction runs after both outcomes, so a failed roll costs the same as a success.
		Game._E.Add (-1 * cost);
		Game.instance.UpdateTextE ();
		SaveGame.current.SaveAll ();
	}

	//Update 100% chances
	public void checkIncreaseLevelSkill100(){
		// The guaranteed price is the base cost times _CostPer100Update; a base of 200 with a
		// multiplier of 3 gives 600. If Game._E is too low, the popup and screen close and
		// IAP_COIN1 opens instead.
		int cost = Define.PlayerSkill[0][Game._levelSkill[_CurrentStyleUpdate].Get()][Define._Cost]*Define._CostPer100Update;		
		//Update Success
		if (Game._E.Get () >= cost) {
			ClosePopUp ();
			Game._levelSkill[_CurrentStyleUpdate].Add(1);

			//Analytics
			AllGame.current.googleAnalytics.LogEvent("---UpdateSuccess100Per",
				"type:" + _CurrentStyleUpdate ,
				"Level:" + Game._levelSkill[_CurrentStyleUpdate].Get(),
				1);

			//set skill each type of 
			for (int i = 0; i < AllGame.current._listPlayer.Count; i ++) {
				if (AllGame.current._listPlayer [i]._type == this._CurrentStyleUpdate) {
					AllGame.current._listPlayer [i].SetUpPlayer (this._CurrentStyleUpdate);
				}
			}

			Sound.Instance.PlaySoundFX (6);
			TextNew._ShowMeesergerText("Level Up!" ,BGCoin.transform.position, TextNew._COLOR_RED_YE, TextNew._MOVE_UP, 1);		
			Game._E.Add (-1 * cost);
			Game.instance.UpdateTextE ();
			SaveGame.current.SaveAll ();
		} else {
			ClosePopUp ();
			this.gameObject.SetActive (false);
			IAP_COIN1.instance.ShowIAP ();
		}
	}

	//Click Level 
	public void checkIncreaseLevelSkill(){
		// Handles a coin tap. At the cap nothing happens. Without enough Game._E the screen hides
		// and IAP_COIN1 opens. At 100 percent the level is bought directly. Otherwise nothing is
		// spent here: the popup opens with _substate 1 and leaves the choice to BGUpdateX or
		// BGUpdate100.
		int cost = Define.PlayerSkill[0][Game._levelSkill[_CurrentStyleUpdate].Get()][Define._Cost];		

		// The cap is the last index of this style's table: a table of length 20 allows levels up
		// to 19, and UpdateInformationSkill shows MAX there by the same test.
		if (Game._levelSkill [_CurrentStyleUpdate].Get () < (Define.PlayerSkill[_CurrentStyleUpdate].Length-1)) {
			if (Game._E.Get () >= cost) {
				if (Define.PlayerSkill[0][Game._levelSkill[_CurrentStyleUpdate].Get()][Define._PerUpdate] == 100) {

					//With 100% Update Success
					Game._levelSkill [_CurrentStyleUpdate].Add (1);

					//set skill each type of 
					for (int i = 0; i < AllGame.current._listPlayer.Count; i ++) {
						if (AllGame.current._listPlayer [i]._type == this._CurrentStyleUpdate) {
							AllGame.current._listPlayer [i].SetUpPlayer (this._CurrentStyleUpdate);
						}
					}

					Sound.Instance.PlaySoundFX (6);
					TextNew._ShowMeesergerText ("Level Up!", BGCoin.transform.position, TextNew._COLOR_RED_YE, TextNew._MOVE_UP, 1);		
					Game._E.Add (-1 * cost);
					Game.instance.UpdateTextE ();
					SaveGame.current.SaveAll ();
				} else {
					//With < 100% Update Success

					_substate = 1;
					PopUpUpdate.SetActive (true);
					EffectObject.Instance.EffectZoom(PopUpUpdate);
					// Each label is set and then committed so the new text is drawn. The popup
					// shows the chance, the single-try cost and the guaranteed cost, the last
					// using the same product as checkIncreaseLevelSkill100.
					textUpdatePercent.text = Define.PlayerSkill [0] [Game._levelSkill [_CurrentStyleUpdate].Get ()] [Define._PerUpdate] + "% Update success!";
					textUpdatePercent.Commit ();
					textCostePercent.text = "" + Define.PlayerSkill [0] [Game._levelSkill [_CurrentStyleUpdate].Get ()][Define._Cost];
					textCostePercent.Commit ();
					textCost100.text = "" + Define.PlayerSkill [0] [Game._levelSkill [_CurrentStyleUpdate].Get ()][Define._Cost]*Define._CostPer100Update;
					textCost100.Commit ();
				}
			} else {
				this.gameObject.SetActive (false);
				IAP_COIN1.instance.ShowIAP ();
			}
		}
	}


	//Update Data Information
	public void UpdateInformationSkill(){
		// Moves BGCoin over the icon for the next level. With 5 levels per icon, level 3 gives
		// (3+1)/5 = 0 and level 4 gives 5/5 = 1, so the coin moves on once an icon's last level is
		// reached. The clamp keeps it on the last icon.
		int levelUpdate = Game._levelSkill [_CurrentStyleUpdate].Get ();

		int iconIndex = ((levelUpdate + 1) / Game.instance._NumberLevelSKillEachStyle);
		if (iconIndex >= Game.instance._NumberSKillEachStyle) {
			iconIndex = Game.instance._NumberSKillEachStyle - 1;
		}

		float IconPosx = IconSkill.transform.GetChild (iconIndex).transform.position.x;

		BGCoin.transform.position = new Vector3 (IconPosx, BGCoin.transform.position.y, BGCoin.transform.position.z);

		//Set coin 
		textMesh.text = "" + Define.PlayerSkill [0] [levelUpdate] [Define._Cost];
		// Shows MAX at the same cap that checkIncreaseLevelSkill tests.
		if (levelUpdate >= Define.PlayerSkill[_CurrentStyleUpdate].Length-1) {
			textMesh.text = "MAX";
		}
		textMesh.Commit ();

		//each player	--> UI 5/15
		for (int i = 0; i < IconSkill.transform.childCount; i ++) {
			// Icons before level/N read N/N, the icon at level/N reads level%N+1 of N, and the
			// rest read 0/N; with N 5 and level 7 that is 5/5, 3/5, then 0/5.
			if (i < levelUpdate / Game.instance._NumberLevelSKillEachStyle) {
				IconSkill.transform.GetChild (i).transform.GetChild (0).GetChild (0).GetComponent <tk2dTextMesh>().text = "" + Game.instance._NumberLevelSKillEachStyle 
				+ "/" + Game.instance._NumberLevelSKillEachStyle;
			} else if (i == levelUpdate / Game.instance._NumberLevelSKillEachStyle) {
				IconSkill.transform.GetChild (i).transform.GetChild (0).GetChild (0).GetComponent <tk2dTextMesh>().text = "" + (levelUpdate%(Game.instance._NumberLevelSKillEachStyle) + 1)
					+ "/" + Game.instance._NumberLevelSKillEachStyle;
			} else {
				IconSkill.transform.GetChild (i).transform.GetChild (0).GetChild (0).GetComponent <tk2dTextMesh>().text = "0/" + Game.instance._NumberLevelSKillEachStyle;
			}
			IconSkill.transform.GetChild (i).transform.GetChild (0).GetChild (0).GetComponent <tk2dTextMesh>().Commit ();
		}

		// Stats rows are found by child name, so renaming a row in the scene stops it updating;
		// values come from Define.PlayerSkill[style][level] with cActor column indices.
		for (int i = 0; i < InformationSkill.transform.childCount; i ++) {
			if (InformationSkill.transform.GetChild (i).name == "Att") {
				InformationSkill.transform.GetChild (i).GetChild (0).GetComponent <tk2dTextMesh>().text = "DAMGE          : " 

					+ Define.PlayerSkill[this._CurrentStyleUpdate][Game._levelSkill[_CurrentStyleUpdate].Get()][cActor._PLAYER_DAME];
					
			} else if (InformationSkill.transform.GetChild (i).name == "Speed") {
				int speed =Define.PlayerSkill[this._CurrentStyleUpdate][Game._levelSkill[_CurrentStyleUpdate].Get()][cActor._PLAYER_ATTSPEED];
				// A larger value means slower attacks: 12 falls in [10,15) and reads FAST, and
				// values under 5 show the raw number.
				if (speed >= 30) {
					ms = "ATTSPEED  : " + "VERY SLOW";
				} else if (speed >= 20) {
					ms = "ATTSPEED  : " + "SLOW";
				} else if (speed >= 15) {
					ms = "ATTSPEED  : " + "NORMAL";
				} else if (speed >= 10) {
					ms = "ATTSPEED  : " + "FAST";
				} else if (speed >= 5) {
					ms = "ATTSPEED  : " + "VERY FAST";
				} else {
					ms = "ATTSPEED" + speed;
				}
				InformationSkill.transform.GetChild (i).GetChild (0).GetComponent <tk2dTextMesh>().text = ms;
			} else if (InformationSkill.transform.GetChild (i).name == "Range") {
				ms = "RANGE          : " + Define.PlayerSkill[this._CurrentStyleUpdate][Game._levelSkill[_CurrentStyleUpdate].Get()][cActor._PLAYER_RANGEATT];
				InformationSkill.transform.GetChild (i).GetChild (0).GetComponent <tk2dTextMesh>().text = ms;
			} else if (InformationSkill.transform.GetChild (i).name == "Blood") {
				ms = "BLOOD           : " + Define.PlayerSkill[this._CurrentStyleUpdate][Game._levelSkill[_CurrentStyleUpdate].Get()][cActor._PLAYER_BLOOD];
				InformationSkill.transform.GetChild (i).GetChild (0).GetComponent <tk2dTextMesh>().text = ms;
			} else if (InformationSkill.transform.GetChild (i).name == "Special") {
				//Damge
				int level = Game._levelSkill[_CurrentStyleUpdate].Get ();
				// Style 0 at level 3 gives "8%" and x((3+4)/4+1) = x2; style 3 at level 3 gives
				// +(3+1)×4 = 16% armor.
				if (this._CurrentStyleUpdate == 0) {
					ms = "" + (level + 5) + "%\nx" + ((level+4)/4+1) + " damge";
				} else if (this._CurrentStyleUpdate == 1) {
					ms = "" + (level + 5) + "%\n-" + (level+1) + "% blood enemy";
				} else if (this._CurrentStyleUpdate == 2) {
					ms = "" + (level + 5) + "%\nStun enemy 1s";
				} else if (this._CurrentStyleUpdate == 3) {
					ms = "Slow enemy in 4s\n+" + (level+1)*4 + "% armor all hero";
				}
				InformationSkill.transform.GetChild (i).GetChild (0).GetComponent <tk2dTextMesh>().text = ms;
			}
			InformationSkill.transform.GetChild (i).GetChild (0).GetComponent <tk2dTextMesh>().Commit ();
		}

		//5hanh
		for (int i = 0; i < Game.instance._NumberStyleSKill; i ++) {
			// With n styles, slot 0 takes the style after the current one, (style+1)%n, and slot 1
			// the one before, (style+n-1)%n; with n 4 and style 2 they are 3 and 1. The bonus is
			// (level+1)×_Percent5Hanh.
			if (this._CurrentStyleUpdate == (i + Game.instance._NumberStyleSKill - 1) % Game.instance._NumberStyleSKill) {
				this._GO5Hanh [0].GetComponent <SpriteRenderer> ().sprite = this._Bonusdame5Hanh [i];
				this._GO5Hanh [0].transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = "+ " + (
					Game._levelSkill[_CurrentStyleUpdate].Get () + 1) * Define._Percent5Hanh + " %Damge with enemy";
			} else if (i == (this._CurrentStyleUpdate + Game.instance._NumberStyleSKill - 1) % Game.instance._NumberStyleSKill) {
				this._GO5Hanh [1].GetComponent <SpriteRenderer> ().sprite = this._Bonusdame5Hanh [i];
				this._GO5Hanh [1].transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = "- " + (
					Game._levelSkill[_CurrentStyleUpdate].Get () + 1) * Define._Percent5Hanh + " %Damge with enemy";
			}
		}
	}
}
