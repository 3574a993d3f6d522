/*
 * Saves and restores progress in PlayerPrefs: four skill levels, the max level and the E and
 * Diamond values, each as an _Int stored under its key plus a companion key with an Ex suffix.
 * Awake hooks LoadGameAtLogoLoading onto the MyEvent _Load event; a first run writes the current
 * values, and later runs read them back and refresh the text displays.
 */
using UnityEngine;

public class SaveGame : MonoBehaviour
{
	public static SaveGame current;

	public int _count;

	private string _dbCount = "cc14";

	public string _dbMaxLevel = "M1";

	public string _dbE = "C1";

	public string _dbD = "D1";

	public string _dbSkill0 = "K0";

	public string _dbSkill1 = "K1";

	public string _dbSkill2 = "K2";

	public string _dbSkill3 = "K3";

	private void Awake()
	{
		current = this;
		MyEvent.GetInstance()._Load += LoadGameAtLogoLoading;
	}

	public void SaveLevelSkill()
	{
		Savedata(Game._levelSkill[0], _dbSkill0);
		Savedata(Game._levelSkill[1], _dbSkill1);
		Savedata(Game._levelSkill[2], _dbSkill2);
		Savedata(Game._levelSkill[3], _dbSkill3);
	}

	public void LoadLevelSkill()
	{
		Game._levelSkill[0] = Loaddata(_dbSkill0);
		Game._levelSkill[1] = Loaddata(_dbSkill1);
		Game._levelSkill[2] = Loaddata(_dbSkill2);
		Game._levelSkill[3] = Loaddata(_dbSkill3);
	}

	public void SaveMaxLevel()
	{
		Savedata(Game.instance._MaxLevel, _dbMaxLevel);
	}

	public void LoadMaxLevel()
	{
		Game.instance._MaxLevel = Loaddata(_dbMaxLevel);
	}

	public void SaveE()
	{
		Savedata(Game._E, _dbE);
	}

	public void LoadE()
	{
		Game._E = Loaddata(_dbE);
	}

	public void SaveD()
	{
		Savedata(Game._Diamond, _dbD);
	}

	public void LoadD()
	{
		Game._Diamond = Loaddata(_dbD);
	}

	public void LoadGameAtLogoLoading()
	{
		if (!current.IsFirstPlayGame())
		{
			Game.instance._stepTuto = 100;
			// Must run before the other loads, since Loaddata accepts any stored value while
			// _count is 0.
			LoadCount();
			LoadLevelSkill();
			LoadMaxLevel();
			LoadE();
			LoadD();
			Game.instance.UpdateTextDiamond();
			Game.instance.UpdateTextE();
			TextDialog.instance.gameObject.transform.GetChild(0).transform.localScale = new Vector3(4f, 1f, 1f);
			Destroy(Game.instance._Tay);
		}
		else
		{
			Game.instance._stepTuto = 0;
			SaveAll();
		}
	}

	public void SaveAll()
	{
		SaveLevelSkill();
		SaveE();
		SaveD();
		SaveMaxLevel();
	}

	public bool IsFirstPlayGame()
	{
		// A first run is recognised only by the count key being absent; SaveAll does not write it,
		// SaveCount does.
		if (!PlayerPrefs.HasKey(current._dbCount))
		{
			return true;
		}
		return false;
	}

	public void SaveItemInt(int value, string db)
	{
		PlayerPrefs.SetInt(db, value);
	}

	public int LoadItemInt(string db)
	{
		return PlayerPrefs.GetInt(db);
	}

	public void SaveCount()
	{
		PlayerPrefs.SetInt(_dbCount, _count);
	}

	public int LoadCount()
	{
		_count = PlayerPrefs.GetInt(_dbCount);
		return _count;
	}

	public void Savedata(_Int data, string name)
	{
		PlayerPrefs.SetInt(name, data.Get());
		PlayerPrefs.SetInt(name + "Ex", data.GetNativeEx());
	}

	public _Int Loaddata(string name)
	{
		int value = PlayerPrefs.GetInt(name);
		int valueEx = PlayerPrefs.GetInt(name + "Ex");
		_Int data = gameObject.AddComponent<_Int>();
		data.Set(0);
		// A value passes if it equals its Ex copy minus _Int.rad, if _count is 0, or if it is 0
		// itself; anything else becomes -1 and raises the static _Int.Hack flag. Each call adds
		// another _Int component to this GameObject.
		if (value == valueEx - _Int.rad || _count == 0 || value == 0)
		{
			data.Set(value);
		}
		else
		{
			data.Set(-1);
			_Int.Hack = true;
		}
		return data;
	}
}
