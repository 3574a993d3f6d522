/*
 * Keeps a list of reusable instances per prefab in Pool, reached through the static current set in
 * Awake; Start fills each list with PoolCount inactive copies parked at x -100.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PoolSkill : MonoBehaviour
{
	public static PoolSkill current;

	private int PoolCount;

	public GameObject[] Pool;

	public List<GameObject>[] _poolPlayer;

	private bool Willgrow = true;

	private void Awake()
	{
		current = this;
	}

	private void Start()
	{
		_poolPlayer = new List<GameObject>[Pool.Length];
		for (int i = 0; i < Pool.Length; i++)
		{
			_poolPlayer[i] = new List<GameObject>();
			for (int j = 0; j < PoolCount; j++)
			{
				GameObject g = Instantiate(Pool[i]);
				g.transform.position = new Vector3(-100f, 0f, 0f);
				g.name = g.name.Replace("(Clone)", string.Empty);
				g.SetActive(false);
				_poolPlayer[i].Add(g);
			}
		}
	}

	public GameObject GetPoolObject(int index)
	{
		for (int i = 0; i < _poolPlayer[index].Count; i++)
		{
			if (!_poolPlayer[index][i].activeInHierarchy)
			{
				return _poolPlayer[index][i];
			}
		}
		// With no inactive copy, a new one is added and returned still inactive, so a second call
		// before the caller activates it returns the same object.
		if (Willgrow)
		{
			GameObject g = Instantiate(Pool[index]);
			g.name = g.name.Replace("(Clone)", string.Empty);
			_poolPlayer[index].Add(g);
			g.SetActive(false);
			return g;
		}
		return null;
	}

	private void Update()
	{
	}
}
