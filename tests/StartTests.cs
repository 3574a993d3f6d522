/*
 * Checks the start from the logo to level select, reading and writing saves, level-select paging,
 * the back key, and the double-stored integers that catch edited prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	static int State { get { return MainGame.instance._state; } }

	[Fact]
	public void AFirstRunPassesTheLogoToLevelSelectAndWritesTheStartValues()
	{
		Play.NewPlayer();
		Assert.Equal(MainGame._STATE_SELECTLEVEL, State);
		Assert.Equal(0, Game.instance._stepTuto);
		Assert.Equal(Define._DStartLevel, PlayerPrefs.GetInt("D1"));
		// Each saved int has a twin key ending in Ex that holds value + _Int.rad, the same pairing
		// Play.Save writes.
		Assert.Equal(Define._DStartLevel + _Int.rad, PlayerPrefs.GetInt("D1Ex"));
		Assert.False(PlayerPrefs.HasKey("cc14"));
		Assert.False(Play.Logged("ShowInterstitial"));
	}

	[Fact]
	public void AReturningPlayerGetsTheSavedValuesBack()
	{
		Play.Returning(maxLevel: 3, energy: 70, diamonds: 9);
		Assert.Equal(MainGame._STATE_SELECTLEVEL, State);
		Assert.Equal(100, Game.instance._stepTuto);
		Assert.Equal(70, Game._E.Get());
		Assert.Equal(9, Game._Diamond.Get());
		Assert.Equal(3, Game.instance._MaxLevel.Get());
		Assert.False(_Int.Hack);
	}

	[Fact]
	public void LevelSelectPagesLocksLevelsAndStartsAnUnlockedOne()
	{
		Play.Returning(maxLevel: 12);
		// maxLevel 12 unlocks indices 0 to 12. Page one has no L button and page two does; icon 2
		// on page two is index 12, shown as 13.
		Assert.Null(GameObject.Find("L"));
		Play.Do("tap R");
		Assert.NotNull(GameObject.Find("L"));
		Assert.Equal("13", GameObject.Find("2").transform.GetChild(0).GetComponent<tk2dTextMesh>().shownText);
		Play.Do("tap 3");
		Assert.Equal(MainGame._STATE_SELECTLEVEL, State);
		Play.Do("tap 2");
		Assert.Equal(MainGame._STATE_GAMEPLAY, State);
		Assert.Equal(12, Game.instance._currentLevel);
		Assert.True(Play.Logged("---CurentLevel / MaxLevel:12 / Level:12 "));
	}

	[Fact]
	public void TheLastPageShowsOnlyTheLevelsThatExist()
	{
		Play.Returning(maxLevel: DataGame._MAXLEVEL - 1);
		for (int page = 0; page < 4; page++)
			Play.Do("tap R");
		Assert.Null(GameObject.Find("R"));
		Transform icons = GameObject.Find("ListIcon").transform;
		Assert.Equal(DataGame._MAXLEVEL - 40, Enumerable.Range(0, icons.childCount).Count(i => icons.GetChild(i).gameObject.activeSelf));
		Play.Do("tap 6");
		Assert.Equal(DataGame._MAXLEVEL - 1, Game.instance._currentLevel);
	}

	[Fact]
	public void TheBackKeyShowsStartAppsAdFirstThenQuits()
	{
		Play.Returning();
		Play.Do("back");
		Assert.True(Play.Logged("StartApp interstitial shown"));
		Assert.False(Engine.QuitRequested);
		Play.Do("back");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void ATamperedSaveReadsMinusOneAndSetsHack()
	{
		Play.Returning(diamonds: 20);
		// Changing D1 without its Ex twin breaks the pair, so D1 reads -1 and the static Hack flag
		// is set. After that, other values read -1 too.
		PlayerPrefs.SetInt("D1", 999);
		Play.Run();
		Assert.Equal(-1, Game._Diamond.Get());
		Assert.True(_Int.Hack);
		Assert.Equal(-1, Game._E.Get());
	}

	[Fact]
	public void DoubleStoredIntegersKeepTheirOffsetAndCatchAMismatch()
	{
		Play.Returning();
		_Int value = Game._Coin;
		value.Set(5);
		// The arithmetic runs 5 × 3 = 15, then 15 / 2 = 7 by integer division, then 7 - 1 = 6, and
		// adding 3 gives 9.
		value.Mul(3);
		value.Div(2);
		value.Sub(1);
		Assert.Equal(6, value.Get());
		Assert.Equal(9, value + 3);
		value.myInt = 100;
		Assert.Equal(-1, value.Get());
		Assert.True(_Int.Hack);
		Assert.Equal(-1, Game._E.Get());
		// Once Hack is set, Set leaves the stored field at 100.
		value.Set(7);
		Assert.Equal(100, value.myInt);
	}
}
