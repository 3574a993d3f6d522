/*
 * Runs one combat unit on either side. _isPlayer is +1 for a player unit and -1 for an enemy. It
 * flips movement direction and picks which shared AllGame list holds targets. The SetUp methods
 * fill stats from the Define tables. Update then runs a run → attack → idle → attack cycle, which
 * the StartAtt, EndAtt and EndDie flags advance. Dead units leave their list, and a dead enemy
 * spawns a pooled missile carrying its energy. An enemy reaching x -7 triggers a loss, and a boss
 * deactivating during gameplay triggers a win.
 */
using UnityEngine;
using System.Collections.Generic;

public class cActor : MonoBehaviour {

	/// <summary>
	/// SetEffect compares these ids by equality, not as bit flags.
	/// </summary>
	public static int _EFFECT_NONE=0;
	public static int _EFFECT_FIRE=1;
	public static int _EFFECT_POISON=2;
	public static int _EFFECT_WIND=4;
	public static int _EFFECT_ICE=8;
	
	
//========================== Enemy ====================
	
	public static int _DAME=0;
	public static int _ATTSPEED=1;
	public static int _RANGEATT=2;
	public static int _RANGESEE=3;
	public static int _BLOOD=4;
	public static int _MOVESPEED=5;
	public static int _ANIM=6;
	
//=============================================
	
	
	
//========================== Player ====================	
	public static int _E=7;
	
	/// <summary>
	/// Indexes into Define.PlayerSkill[type][level].
	/// </summary>
	public static int _PLAYER_DAME=0;
	public static int _PLAYER_ATTSPEED=1;
	public static int _PLAYER_RANGEATT=2;
	public static int _PLAYER_BLOOD=3;
	public static int _PLAYER_ARMOR=4;
	public static int _PLAYER_XXXX=5;
	public static int _PLAYER_MOVESKILL=6;
	public static int _PLAYER_ANIM=7;
	public static int _PLAYER_ANIMEFFECT=8;
	public static int _PLAYER_COST=9;
//=============================================	
	
	
	
	
	
	
	public Animator _ani;
	public SpriteRenderer _spr;
	
	public bool _isBoss=false;
	public int _state=0;
	/// <summary>
	/// +1 player side, -1 enemy side. It is used as a sign in movement and facing.
	/// </summary>
	public int _isPlayer=1;
	public int _type=0;
	/// <summary>
	/// Both ranges are compared against squared distances, because Distance returns sqrMagnitude.
	/// </summary>
	public float _rangeSee;
	public float _rangeAtt;
	public int _dame=10;
	public int _blood=100;
	public int _Maxblood=100;
	public int _armor=0;
	public float _speed;
	public float _speedMax;
	
	
	public int _enegy;
	
	public float _timeEffectFreeze=0;
	public float _timeEffectFire=0;
	public float _timeEffectWind=0;
	public float _timeEffectPoison=0;
	
	/// <summary>
	/// These values are also written to the animator's "state" integer, so they must match its
	/// transitions.
	/// </summary>
	public int _STATE_IDLE=2;
	public int _STATE_RUN=0;
	public int _STATE_ATT=1;
	public int _STATE_DIE=3;
	
	_2dxFX_IcedFX _classIce;
	_2dxFX_StoneFX _classStone;
	
	
	
	public int _scale=1;
	public int _defautlDir=1;
	
	public cActor _target;
	public float _timeUpdateIdle=0.3f;
	public float _timeCountUpdateIdle=0;
	public int _id;
	/// <summary>
	/// The id taken from this counter staggers target searches in FindClosestActor.
	/// </summary>
	public static int IdGenaral=0;
	
	void Awake()
	{
		_spr = gameObject.GetComponent<SpriteRenderer>();
		if(gameObject.name.CompareTo("Enemy")==0)
		{
			
		}
		_ani=gameObject.GetComponent<Animator>();
		_classIce = GetComponent<_2dxFX_IcedFX>();
		_classStone = GetComponent<_2dxFX_StoneFX>();
	}
	// Use this for initialization
	void Start () {
		_id=IdGenaral++;
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
		if(MainGame.instance._state!=MainGame._STATE_GAMEPLAY)
		{
			if(Game.instance.StateReset())
			{
				if(_isPlayer==-1)
				{
					AllGame.current._listEnemy.Remove(this);
				}
				else
				{
					AllGame.current._listPlayer.Remove(this);
				}
				Destroy();
			}
			return ;
		}
		// This branch repeats every frame until _endDie is set. Removing an actor that is already
		// gone from a List has no effect.
		if(_blood<=0)
		{
			_ani.speed = 1f;
			Sound.Instance.PlaySoundFXLoop(6);
			SetAnimaton(_STATE_DIE);
			
			if(_isPlayer==-1)
			{
				AllGame.current._listEnemy.Remove(this);
			}
			else
			{
				AllGame.current._listPlayer.Remove(this);
			}
			if(_endDie)
			{
				if(_isPlayer==-1)
				{
					// Pool slot 2 yields the missile that carries this enemy's energy away.
					GameObject goMissile = PoolPlayer.current.GetPoolObject(2);
					goMissile.transform.position = transform.position;
					Missile missile = goMissile.GetComponent<Missile>();
					missile._e=_enegy;
					goMissile.SetActive(true);
					Sound.Instance.PlaySoundFXLoop(4);
				}
				Destroy();
			}
			return ;
		}
		if(_isPlayer==-1)
		{
			// An enemy that walks past x -7 ends the round as a loss.
			if(transform.position.x<=-7)
			{
				Game.instance.SetWinLose(false);
		     	StateWinLose.instance._isWin=false;
				StateWinLose.instance.InitState(MainGame._STATE_WIN_LOSE);
			}
		}
		if( _timeEffectFreeze>0)
		{
			_timeEffectFreeze-=Time.deltaTime;
		}
		if( _timeEffectWind>0)
		{
			_timeEffectWind-=Time.deltaTime;
		}
		
		// While wind is active the unit is frozen in place and skips all other logic this frame.
		if(_timeEffectWind>0)
		{
			_ani.speed  = 0f;
			SetEffect(cActor._EFFECT_WIND);
			return ;
		}
		else
		{
			_ani.speed  = 1f;
		}
		// The stone shader is turned off every frame past the wind check, so it shows only while
		// wind lasts.
		_classStone.enabled = false;
		if(_timeEffectFreeze>0)
		{
			// Ice slows movement and animation to a quarter. Example: _speedMax 0.8 gives 0.2.
			_speed=_speedMax/4;
			_ani.speed  = 0.25f;
			SetEffect(cActor._EFFECT_ICE);
		}
		else
		{
			_speed=_speedMax;
			_ani.speed  = 1f;
			_classIce.enabled = false;
		}
		
		
		if(_state==_STATE_IDLE)
		{
			UpdateIdleAfterAtt();
		}
		else if(_state==_STATE_RUN)
		{
			UpdateRun();
		}
		else if(_state==_STATE_ATT)
		{
			UpdateAtt();
		}
		else if(_state==_STATE_DIE)
		{
			UpdateDie();
		}
	}
	
	/// <summary>
	/// After an attack, the unit waits _timeUpdateIdle seconds and then swings again. If the target
	/// is lost, it restores its facing and goes back to running.
	/// </summary>
	public void UpdateIdleAfterAtt()
	{
		if(TarGetIsNull())
		{
			transform.localScale = new Vector3(_scale,_scale,1);
			SetStateAndAnimaton(_STATE_RUN);
			
			return ;
		}
		_timeCountUpdateIdle+=Time.deltaTime;
		if(_timeCountUpdateIdle>=_timeUpdateIdle)
		{
			_timeCountUpdateIdle=0;
			SetStateAndAnimaton(_STATE_ATT);
		}
	}
	public void UpdateRun()
	{
		if(TarGetIsNull())
		{
			// FindClosestActor returns null on most frames. Until it finds a target, the unit
			// keeps walking forward via Move.
			_target = FindClosestActor();
			if(!TarGetIsNull())
			{
				// The sign of dx times _isPlayer decides facing. Example: an enemy (-1) with a
				// target 3 units to its left gets -3 × -1 = 3 > 0, so it keeps its default
				// direction.
				if((_target.transform.position.x - transform.position.x)*_isPlayer >0)
				{
					
					transform.localScale = new Vector3(_scale*_defautlDir,_scale,1);
				}
				else
				{
					transform.localScale = new Vector3(-1*_scale*_defautlDir,_scale,1);
				}
			}
			else
			{
				transform.localScale = new Vector3(_scale*_defautlDir,_scale,1);
			}
			Move();
			return ;
		}
		// Player units have _speed 0, so they never close in and wait for targets to enter range.
		if(_speed!=0)
			transform.position = Vector3.MoveTowards(transform.position, _target.transform.position,  _speed*Time.deltaTime);
		
		float distance = Distance(_target.gameObject.transform.position);
		
		if(distance<=_rangeAtt)
		{
			SetStateAndAnimaton(_STATE_ATT);
		}
	}
	
	
	public void UpdateAtt()
	{
		
		if(TarGetIsNull())
		{
			SetStateAndAnimaton(_STATE_IDLE);
		}
		else
		{
			// _startAtt is raised by StartAtt and cleared here, so each raise yields at most one
			// hit.
			if(_startAtt)
			{
				_startAtt=false;
				// _rangeAtt is squared, so values under 4 mean a reach under 2 units and deal
				// damage directly. Larger ranges launch a pooled skill.
				if(_rangeAtt<4)
				{
					cActor act = _target.GetComponent<cActor>();
					act.DamgeBlood(_dame);
				}
				else
				{
					GameObject goSkill = PoolSkill.current.GetPoolObject(_type);
					Skill skill = goSkill.GetComponent<Skill>();
					skill.transform.position =transform.position;
					skill._positionTarget=_target.transform.position;
					skill._isPlayer=_isPlayer;
					skill._style=_type;
					skill._Lv=Game._levelSkill[_type].Get();
					skill._moveSkill=GetInforPlayer(_type,Game._levelSkill[_type].Get(),cActor._PLAYER_MOVESKILL);
					// Example: a range entry of 3 gives (3 + 2) / 10 = 0.5 seconds of skill
					// lifetime.
					skill._timeToDestroy=(GetInforPlayer(_type,Game._levelSkill[_type].Get(),cActor._PLAYER_RANGEATT)+2)/10f;
					if(_isPlayer==1)
					{
						skill._damge=GetInforPlayer(_type,Game._levelSkill[_type].Get(),cActor._PLAYER_DAME);
					}
					else
					{
						// An enemy's skill uses its own damage and always the _MOVE_AND_MOVE
						// pattern.
						skill._damge=_dame;
						skill._moveSkill=Skill._MOVE_AND_MOVE;
					}
					goSkill.SetActive(true);
					skill.InitSkill();
				}
			}
		}
	}
	
	public void DamgeBlood(int damge)
	{
		if(_isPlayer==1)
		{
			// Player damage is cut by (level of skill 3 + 1) / 25 in integer math. Example: 50
			// damage at level 4 loses 50 × 5 / 25 = 10, leaving 40. It is never below 1.
			damge-=damge*(Game._levelSkill[3].Get()+1)/25;
			if(damge<1)
				damge=1;
		}
		_blood-=damge;
		UpdateBarBlood();
	}
	
	public void UpdateDie()
	{
		if(_endDie)
			{
				Destroy();
			}
	}
	
	Vector3 Pos;
	
	public void Move()
	{
		if(_speed!=0)
		{
			Pos.x = transform.position.x + _isPlayer*_speed*Time.deltaTime;
			Pos.y = Pos.z = transform.position.y;
			transform.position = Pos;
		}
	}
	
	
	public GameObject ShadowsEnemy;
	/// <summary>
	/// A boss is a doubled-size enemy with triple damage, ranges +5, 200× blood and 15× energy.
	/// </summary>
	public void SetUpBoss(int level)
	{
		_isBoss=true;
		_scale=2;
		transform.localScale = new Vector3(_scale,_scale,1);
		SetUpEnemy(
		GetInforEnemy(level,cActor._DAME)*3,
		GetInforEnemy(level,cActor._ATTSPEED),
		GetInforEnemy(level,cActor._RANGEATT)+5,
		GetInforEnemy(level,cActor._RANGESEE)+5,
		GetInforEnemy(level,cActor._BLOOD)*200,
		0,
		GetInforEnemy(level,cActor._MOVESPEED),
		GetInforEnemy(level,cActor._ANIM),
		GetInforEnemy(level,cActor._E)*15);
	}
	public void SetUpEnemy(int level)
	{
		_isBoss=false;
		_scale=1;
		transform.localScale = new Vector3(_scale,_scale,1);
		SetUpEnemy(
		GetInforEnemy(level,cActor._DAME),
		GetInforEnemy(level,cActor._ATTSPEED),
		GetInforEnemy(level,cActor._RANGEATT),
		GetInforEnemy(level,cActor._RANGESEE),
		GetInforEnemy(level,cActor._BLOOD),
		0,
		GetInforEnemy(level,cActor._MOVESPEED),
		GetInforEnemy(level,cActor._ANIM),
		GetInforEnemy(level,cActor._E));
	}
	public void SetUpEnemy(int dame,
	int attspeed,
	int rangeAtt,
	int rangesee,
	int blood,
	int armor,
	int moveSpeed,
	int anim,
	int enegy)
	{
		// Animation ids of 100 or more show the shadow object.
		if(anim>=100)
		{
			ShadowsEnemy.SetActive(true);
		}
		else
		{
			ShadowsEnemy.SetActive(false);
		}
		_defautlDir=1;
		// The int overload of Random.Range excludes its upper bound, so the element is 0–3 and
		// indexes _Element.
		_type=Random.Range(0,4);
		_sprElement.sprite=_Element[_type];
		SetEffect(cActor._EFFECT_NONE);
		_isPlayer=-1;
		_dame=dame;
		// Table values are tenths. Example: attspeed 8 gives 0.8 s between swings, and moveSpeed 6
		// gives 0.6 units/s.
		_timeUpdateIdle=attspeed/10f;
		_rangeSee=rangesee;
		_rangeAtt=rangeAtt;
		_blood=blood;
		_Maxblood=_blood;
		_armor=armor;
		_speed=moveSpeed/10f;
		_speedMax=_speed;
		_enegy=enegy;
		UpdateBarBlood();
		LoadAni(anim);
	}
	
	public void SetUpPlayer(int style)
	{
		_defautlDir=1;
			SetEffect(cActor._EFFECT_NONE);
			_isPlayer=1;
		int level = Game._levelSkill[style].Get();
			_dame=GetInforPlayer(style,level,cActor._PLAYER_DAME);
			_timeUpdateIdle=GetInforPlayer(style,level,cActor._PLAYER_ATTSPEED)/10f;
			// The range entry is squared to match Distance. Example: 3 gives 9, a 3-unit reach.
			_rangeSee=GetInforPlayer(style,level,cActor._PLAYER_RANGEATT)*GetInforPlayer(style,level,cActor._PLAYER_RANGEATT);
			_rangeAtt=GetInforPlayer(style,level,cActor._PLAYER_RANGEATT)*GetInforPlayer(style,level,cActor._PLAYER_RANGEATT);
			_blood=GetInforPlayer(style,level,cActor._PLAYER_BLOOD);
			_Maxblood=_blood;
			_armor=GetInforPlayer(style,level,cActor._PLAYER_ARMOR);
			// Player units stand still.
			_speed=0;
			_speedMax=_speed;
			_type=style;
			UpdateBarBlood();
			LoadAniPlayer(style);
	}
	/// <summary>
	/// Builds an enemy from player skill data. It faces the other way, is tagged "Enemy", and gets
	/// 100× blood.
	/// </summary>
	public void SetUpEnemyPlayer(int style)
	{
		gameObject.tag = "Enemy";
		_defautlDir=-1;
			SetEffect(cActor._EFFECT_NONE);
			_isPlayer=-1;
		int level = Game._levelSkill[style].Get();
			_dame=GetInforPlayer(style,level,cActor._PLAYER_DAME);
			_timeUpdateIdle=GetInforPlayer(style,level,cActor._PLAYER_ATTSPEED)/10f;
			_rangeSee=GetInforPlayer(style,level,cActor._PLAYER_RANGEATT)*GetInforPlayer(style,level,cActor._PLAYER_RANGEATT);
			_rangeAtt=GetInforPlayer(style,level,cActor._PLAYER_RANGEATT)*GetInforPlayer(style,level,cActor._PLAYER_RANGEATT);
			_blood=GetInforPlayer(style,level,cActor._PLAYER_BLOOD)*100;
			_Maxblood=_blood;
			_armor=GetInforPlayer(style,level,cActor._PLAYER_ARMOR);
			_speed=0;
			_speedMax=_speed;
			_type=style;
			UpdateBarBlood();
			LoadAniPlayer(style);
	}
	
	
	
	
	
	/// <summary>
	/// Reads straight from the jagged tables. An out-of-range level or column throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int GetInforEnemy(int level,int type)
	{
		return Define.DataEnemy[level][type];
	}
	
	public int GetInforPlayer(int type,int level,int info)
	{
		return Define.PlayerSkill[type][level][info];
	}
	
	
	/// <summary>
	/// Pooled units are deactivated rather than destroyed, so an inactive target counts as gone and
	/// the reference is cleared.
	/// </summary>
	public bool TarGetIsNull()
	{
		if(_target==null || _target.gameObject.activeInHierarchy==false)
		{
			_target=null;
			return true;
		}
		return false;
	}
	
	public cActor FindClosestActor()
	{
		// Searches only when _id % 5 equals Game._framecount. Example: _id 7 searches only when it
		// is 2.
		if(_id%5!=Game._framecount)
			return null;
		return _isPlayer==1?FindClosestEnemy():FindClosestPlayer();
	}
	
	public cActor FindClosestEnemy()
	{
		// Starting at _rangeSee means only units strictly inside the squared sight range qualify.
		// On ties the earlier list entry wins, and an empty list returns null. The local _target
		// shadows the field.
		float distance = _rangeSee;
		cActor _target=null;
		for(int i=0; i< AllGame.current._listEnemy.Count; i++)
		{
			float distancek = Distance(AllGame.current._listEnemy[i].gameObject.transform.position);
			if(distancek<distance)
			{
				distance=distancek;
				_target = AllGame.current._listEnemy[i];
			}
		}
		return _target;
	}
	public cActor FindClosestPlayer()
	{
		float distance = _rangeSee;
		cActor _target=null;
		for(int i=0; i< AllGame.current._listPlayer.Count; i++)
		{
			float distancek = Distance(AllGame.current._listPlayer[i].gameObject.transform.position);
			if(distancek<distance)
			{
				distance=distancek;
				_target = AllGame.current._listPlayer[i];
			}
		}
		return _target;
	}
	//return distance between 2 obj with sqr;
	public float Distance(Vector3 posTarget)
	{
		// z is zeroed so only the x/y plane counts.
		Vector3 posAct = transform.position;
		posAct.z=0;
		posTarget.z=0;
		float distance = (posTarget - posAct).sqrMagnitude;
		return distance;
	}
	
	
	public void SetStateAndAnimaton(int state)
	{
		_state=state;
		_ani.SetInteger("state",state);
	}
	
	public void SetAnimaton(int state)
	{
		_ani.SetInteger("state",state);
	}
	
	public void SetEffect(int id)
	{
		if(id==cActor._EFFECT_NONE)
		{
			_classIce.enabled=false;
			_classStone.enabled=false;
			return ;
		}
		// Fire and ice both enable the ice shader. Poison matches no branch and leaves both
		// shaders as they were.
		if(id==cActor._EFFECT_FIRE)
		{
			_classStone.enabled=false;
			_classIce.enabled=true;
		}
		else if(id==cActor._EFFECT_ICE)
		{
			_classStone.enabled=false;
			_classIce.enabled=true;
		}
		else if(id==cActor._EFFECT_WIND)
		{
			_classIce.enabled=false;
			_classStone.enabled=true;
		}
	}
	public Transform _transform;
	public Transform transform
	{
		get {
			if(!_transform) {
				_transform = base.transform; 
			}
			return _transform;
		}
	}
	GameObject _gameObject;
	public GameObject gameObject
	{
		get {
			if(!_gameObject) {
				_gameObject = base.gameObject; 
			}
			return _gameObject;
		}
	}
	
	string _PlayerString;
	public void LoadAni(int id)
	{
		_PlayerString = string.Empty+id;
		string link = "Sprite/Enemy/"+_PlayerString+"/"+"Enemy";
		_ani.runtimeAnimatorController=Resources.Load(link) as RuntimeAnimatorController;
	}
	
	/// <summary>
	/// Style 3 uses the controller folder of style 4.
	/// </summary>
	public void LoadAniPlayer(int id)
	{
		if(id==3)
			id=4;
		string link = "Sprite/Player/Z"+id+"/"+"Cung";
		_ani.runtimeAnimatorController=Resources.Load(link) as RuntimeAnimatorController;
	}
	
	public bool _startAtt=false;
	public bool _endAtt=false;
	public bool _endDie=false;
	
	public GameObject BarHealth;
	
	
	public Sprite[] _Element;
	public SpriteRenderer _sprElement;
	
	public void StartAtt()
	{
		_startAtt=true;
	}
	public void EndAtt()
	{
		_startAtt=false;
		SetStateAndAnimaton(_STATE_IDLE);
	}
	public void EndDie()
	{
		_endDie=true;
	}
	public void UpdateBarBlood()
	{
		// The bar scales with remaining blood, clamped to 0–1. Example: 30 of 120 gives 0.25.
		BarHealth.transform.localScale=new Vector3(Mathf.Clamp((_blood*1f/_Maxblood),0,1),1,1);
	}
	int DDAME=0;
	
	void OnEnable(){
	}
	
	void OnDisable(){
		CancelInvoke();
	}
	
	/// <summary>
	/// Resets every per-life field so the pooled object can be reused, then deactivates it. The win
	/// check requires gameplay, so deactivation during a reset does not count as a boss win.
	/// </summary>
	void Destroy()
	{
		SetEffect(cActor._EFFECT_NONE);
		_timeEffectFreeze=0;
		_timeEffectFire=0;
		_timeEffectWind=0;
		_timeEffectPoison=0;
		_startAtt=false;
		_endAtt=false;
		_endDie=false;
		_target=null;
		SetStateAndAnimaton(_STATE_IDLE);
		gameObject.SetActive(false);
		if(_isBoss && MainGame.instance._state==MainGame._STATE_GAMEPLAY)
		{
			Game.instance.SetWinLose(true);
			StateWinLose.instance._isWin=true;
			StateWinLose.instance.InitState(MainGame._STATE_WIN_LOSE);
		}
	}
}
