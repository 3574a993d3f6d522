/*
 * Drives one skill hit: InitSkill aims it from _style, _Lv and _moveSkill, Update moves it during
 * play, and OnTriggerEnter2D turns contact with the opposing side into damage and an effect.
 * Damage starts at _damge, may be raised by a per-style roll scaled by the saved skill level, then
 * gets an elemental bonus or penalty and a floor of 1. OnEnable arms a timer that deactivates
 * rather than destroys the object.
 */
using UnityEngine;

public class Skill : MonoBehaviour
{
	/// <summary>
	/// Mode 0 (_MOVE_AND_DESTROY) moves until its first hit, mode 1 keeps moving through hits, and
	/// mode 2, a bare literal, sits on the target without moving.
	/// </summary>
	public static int _STATE_MOVE;

	public static int _STATE_DESTROY = 1;

	public static int _MOVE_AND_DESTROY;

	public static int _MOVE_AND_MOVE = 1;

	protected float _speed = 8f;

	private float offX;

	public Animator _ani;

	public Vector3 _positionTarget;

	public Vector3 targetDirection;

	public Vector3 _positionEndSkill;

	public float TimeEffect = 0.5f;

	public int stateSkill;

	public int _moveSkill;

	public int _style;

	public int _Lv;

	public int _Anim;

	public int _damge;

	public int _isPlayer;

	public float _timeToDestroy;

	private bool _isBoss;

	public cActor cActorTarget;

	private int bonusdame;

	private Vector3 Pos;

	public Transform _transform;

	private GameObject _gameObject;

	private void Awake()
	{
		_ani = gameObject.GetComponent<Animator>();
	}

	private void Start()
	{
	}

	private void Update()
	{
		// Movement pauses outside play, but the Invoke lifetime timer keeps running.
		if (MainGame.instance._state != MainGame._STATE_GAMEPLAY)
		{
			return;
		}
		if (_moveSkill == _MOVE_AND_DESTROY)
		{
			if (stateSkill == _STATE_MOVE)
			{
				MoveTarget();
			}
			else if (stateSkill == _STATE_DESTROY)
			{
				Destroy();
			}
		}
		else if (_moveSkill == _MOVE_AND_MOVE)
		{
			MoveTarget();
		}
	}

	public void InitSkill()
	{
		_Anim = Define.PlayerSkill[_style][_Lv][Define._AnimSkill];
		_ani.SetInteger("LV", _Anim);
		if (_moveSkill == _MOVE_AND_MOVE || _moveSkill == _MOVE_AND_DESTROY)
		{
			stateSkill = _STATE_MOVE;
			gameObject.GetComponent<Collider2D>().enabled = true;
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
			targetDirection = (_positionTarget - transform.position).normalized;
			if (_style != 2)
			{
				Vector3 direction = _positionTarget - transform.position;
				// Atan2 gives radians and Mathf.Rad2Deg converts them to degrees, so the sprite
				// faces its path.
				float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
				transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			}
			else
			{
				transform.rotation = Quaternion.AngleAxis(0f, Vector3.forward);
			}
		}
		else if (_moveSkill == 2)
		{
			gameObject.GetComponent<Collider2D>().enabled = true;
			transform.position = _positionTarget;
			transform.rotation = Quaternion.AngleAxis(0f, Vector3.forward);
		}
		Sound.Instance.PlaySoundFXLoop(_style);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if ((_isPlayer == 1 && other.gameObject.tag.CompareTo("Enemy") == 0) || (_isPlayer == -1 && other.gameObject.tag.CompareTo("Player") == 0))
		{
			if (_moveSkill == _MOVE_AND_DESTROY)
			{
				stateSkill = _STATE_DESTROY;
				// Turning the collider off stops a mode 0 skill hitting twice before the next
				// Update hides it.
				gameObject.GetComponent<Collider2D>().enabled = false;
			}
			cActorTarget = other.gameObject.GetComponent<cActor>();
			int damage = _damge;
			int levelSkill = Game._levelSkill[_style].Get();
			// Set before any SetEffectforSkill call, which scales the effect from it.
			_isBoss = cActorTarget._isBoss;
			if (_style == 0)
			{
				// With L the saved level, Random.Range excludes its upper bound, so the chance is
				// (L+6)/(150+L), 4% at level 0; the integer multiplier is x2 at level 0 and x3 at
				// level 4.
				if (Random.Range(0, 150 + levelSkill) <= levelSkill + 5)
				{
					damage = _damge * ((levelSkill + 4) / 4 + 1);
					TextNew._ShowMeesergerText("Critical X" + ((levelSkill + 4) / 4 + 1), other.transform.position, TextNew._COLOR_RED_YE, TextNew._MOVE_UP, 1f);
					SetEffectforSkill(other.transform.position, _style, 1);
					cActorTarget._timeEffectFire = 1f;
				}
				else
				{
					SetEffectforSkill(other.transform.position, _style, Define.PlayerSkill[_style][_Lv][Define._Efect]);
				}
			}
			else if (_style == 1)
			{
				if (Random.Range(0, 170 + levelSkill) <= levelSkill + 5)
				{
					// The bonus truncates _blood/100 first: 250 blood at level 0 adds 2.
					damage = _damge + cActorTarget._blood / 100 * (levelSkill + 1);
					TextNew._ShowMeesergerText("-" + (levelSkill + 1) + "%HP", other.transform.position, TextNew._COLORGREEN_YE, TextNew._MOVE_UP, 1f);
					SetEffectforSkill(other.transform.position, _style, 1);
				}
				else
				{
					SetEffectforSkill(other.transform.position, _style, Define.PlayerSkill[_style][_Lv][Define._Efect]);
				}
				// In mode 2 only style 1 turns its collider off after the first hit.
				if (_moveSkill == 2)
				{
					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			else if (_style == 2)
			{
				if (Random.Range(0, 120 + levelSkill) <= levelSkill + 5)
				{
					if (cActorTarget._isBoss)
					{
						cActorTarget._timeEffectWind = 1f;
					}
					else
					{
						cActorTarget._timeEffectWind = 2f;
					}
					SetEffectforSkill(other.transform.position, _style, 1);
				}
				else
				{
					SetEffectforSkill(other.transform.position, _style, Define.PlayerSkill[_style][_Lv][Define._Efect]);
				}
			}
			else if (_style == 3)
			{
				cActorTarget._timeEffectFreeze = 2f;
				SetEffectforSkill(other.transform.position, _style, Define.PlayerSkill[_style][_Lv][Define._Efect]);
			}
			if (_isPlayer == 1)
			{
				// With N styles a skill beats the type just after it and loses to the one just
				// before: for N 4 and target type 0, style 3 gains and style 1 loses, by
				// damage*(_Lv+1)*_Percent5Hanh/100, at least 1.
				if (_style == (cActorTarget._type + Game.instance._NumberStyleSKill - 1) % Game.instance._NumberStyleSKill)
				{
					bonusdame = damage * (_Lv + 1) * Define._Percent5Hanh / 100;
					if (bonusdame <= 0)
					{
						bonusdame = 1;
					}
					damage += bonusdame;
				}
				else if (cActorTarget._type == (_style + Game.instance._NumberStyleSKill - 1) % Game.instance._NumberStyleSKill)
				{
					bonusdame = damage * (_Lv + 1) * Define._Percent5Hanh / 100;
					if (bonusdame <= 0)
					{
						bonusdame = 1;
					}
					damage -= bonusdame;
				}
			}
			if (damage <= 0)
			{
				damage = 1;
			}
			cActorTarget.DamgeBlood(damage);
		}
	}

	public void SetEffectforSkill(Vector3 target, int style, int IndexAnimEffect)
	{
		// The gate reads the entry for the skill's own level, not IndexAnimEffect, so -1 there
		// suppresses proc effects as well.
		if (Define.PlayerSkill[style][_Lv][Define._Efect] != -1)
		{
			GameObject poolObject = PoolPlayer.current.GetPoolObject(4);
			Effect effect = poolObject.GetComponent<Effect>();
			effect.transform.position = target;
			effect.LoadAni(style);
			if (_isBoss)
			{
				poolObject.transform.localScale = new Vector3(2f, 2f, 1f);
			}
			else
			{
				poolObject.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			poolObject.SetActive(true);
			effect.LoadAniIndex(IndexAnimEffect);
			if (style == 0 && IndexAnimEffect == 1)
			{
				effect.SetOrderLayer(1);
			}
		}
	}

	private void MoveTarget()
	{
		// z is flattened to 0, then the skill steps _speed units per second along the fixed
		// targetDirection: about 0.13 per frame at speed 8 and 60 frames per second.
		Pos.x = transform.position.x;
		Pos.y = transform.position.y;
		Pos.z = 0f;
		transform.position = Pos;
		transform.position += targetDirection * _speed * Time.deltaTime;
	}

	public void LoadAni(int style)
	{
	}

	private void Destroy()
	{
		// Resetting stateSkill lets a pooled instance start moving when enabled again.
		stateSkill = _STATE_MOVE;
		gameObject.SetActive(false);
	}

	private void OnEnable()
	{
		// _timeToDestroy is read at activation, so it must be set first; Invoke finds Destroy by
		// name, so renaming it breaks the timer.
		Invoke("Destroy", _timeToDestroy);
	}

	private void OnDisable()
	{
		// Stops a leftover timer from hiding the object after reuse.
		CancelInvoke();
	}

	/// <summary>
	/// Hides Component.transform with a cached lookup, refetched if Unity's null check reports it
	/// missing.
	/// </summary>
	public Transform transform
	{
		get
		{
			if (!_transform)
			{
				_transform = base.transform;
			}
			return _transform;
		}
	}

	public GameObject gameObject
	{
		get
		{
			if (!_gameObject)
			{
				_gameObject = base.gameObject;
			}
			return _gameObject;
		}
	}
}
