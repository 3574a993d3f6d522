/*
 * Exercises the upgrade screen, the coin, energy and diamond shops and the leaderboards. Upgrades
 * are paid with energy, packs exchange diamonds, and Info reads the value shown beside a named
 * stat.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	static int State { get { return MainGame.instance._state; } }

	static string Info(string stat)
	{
		return GameObject.Find(stat).transform.GetChild(0).GetComponent<tk2dTextMesh>().shownText;
	}

	[Fact]
	public void UpgradingSpendsEnergyAndStrengthensTheUnitsOnTheField()
	{
		Play.Level(0, energy: 1000);
		// Placing a style 2 unit first shows that an upgrade also changes units already on the
		// field.
		Play.Do("tap 2", "drag -5 -0.44 2 0", "tap IconUpdateSkill", "tap Kaka");
		Assert.Equal(MainGame._STATE_UPDATE_ITEM, State);
		Assert.EndsWith(": " + Define.PlayerSkill[2][0][0], Info("Att"));
		// This tap raises the level from 0 to 1. The energy price is the level 0 cost, and K2
		// saves the new level for skill 2.
		Play.Do("tap BGCoin");
		Assert.Equal(1, Game._levelSkill[2].Get());
		Assert.Equal(1000 - Define.PlayerSkill[0][0][Define._Cost], Game._E.Get());
		Assert.Equal(1, PlayerPrefs.GetInt("K2"));
		Assert.Equal(Define.PlayerSkill[2][1][0], AllGame.current._listPlayer[0]._dame);
		Assert.EndsWith(": " + Define.PlayerSkill[2][1][0], Info("Att"));
		Play.Do("tap IconCloseUpdateSkill");
		Assert.Equal(MainGame._STATE_GAMEPLAY, State);
	}

	[Fact]
	public void ChanceRowsOfferTheChanceOrTheSurePriceAndTheLastLevelIsMax()
	{
		Play.Level(0, energy: 1000);
		Game._levelSkill[0].Set(3);
		int cost = Define.PlayerSkill[0][3][Define._Cost];
		Play.Do("tap IconUpdateSkill");
		Assert.EndsWith(": " + Define.PlayerSkill[0][3][0], Info("Att"));
		// At level 3 the row is a chance upgrade. The popup shows its success percent and the sure
		// price, which is the cost times _CostPer100Update.
		Play.Do("tap BGCoin");
		Assert.Equal(Define.PlayerSkill[0][3][Define._PerUpdate] + "% Update success!", Play.Shown("TextUpdatePercent"));
		Assert.Equal("" + cost * Define._CostPer100Update, Play.Shown("TextCost100"));
		Play.Do("tap BGUpdate100");
		Assert.Equal(4, Game._levelSkill[0].Get());
		Assert.Equal(1000 - cost * Define._CostPer100Update, Game._E.Get());
		int energy = Game._E.Get();
		Play.Do("tap BGCoin");
		// Seed 12 makes the chance roll fail: the level stays at 4, but the cost is still taken.
		Random.InitState(12);
		Play.Do("tap BGUpdateX");
		Assert.Equal(4, Game._levelSkill[0].Get());
		Assert.Equal(energy - Define.PlayerSkill[0][4][Define._Cost], Game._E.Get());
		Game._levelSkill[0].Set(Define.PlayerSkill[0].Length - 1);
		// Switching to another skill and back redraws the panel after the level was set behind it.
		Play.Do("tap Fu", "tap Lina");
		Assert.Equal("MAX", GameObject.Find("BGCoin").transform.GetChild(0).GetComponent<tk2dTextMesh>().shownText);
		energy = Game._E.Get();
		Play.Do("tap BGCoin");
		Assert.Equal(energy, Game._E.Get());
		Assert.Null(GameObject.Find("PopUpUpdate"));
	}

	[Fact]
	public void TooLittleEnergyForAnUpgradeOpensTheShop()
	{
		Play.Level(0, energy: 5);
		Play.Do("tap IconUpdateSkill", "tap BGCoin");
		Assert.Equal(0, Game._levelSkill[0].Get());
		Assert.Null(GameObject.Find("UpdateSkill"));
		Assert.Equal(MainGame._STATE_SHOP, State);
		Assert.True(IAP_COIN1.instance.gameObject.activeSelf);
	}

	[Fact]
	public void TheDiamondShopIsRefusedAsUnpaid()
	{
		Play.Level(0);
		Play.Do("tap DIAMOND");
		Assert.Equal(MainGame._STATE_SHOP, State);
		Play.Do("tap PackCash3");
		Assert.True(Play.Logged("Billing: Diamond1500 not paid"));
		Assert.True(Play.Showing("Purchase failed!"));
		Assert.Equal(20, Game._Diamond.Get());
		Play.Do("tap IconCloseIAP");
		Assert.Equal(MainGame._STATE_GAMEPLAY, State);
	}

	[Fact]
	public void CoinAndEnergyPacksTurnDiamondsIntoCoinsOrEnergyWhileTheyLast()
	{
		// With 70 diamonds, PackCoin1 takes 50 for 5000 coins and PackEnergy0 takes 10 for 1000
		// energy. With 10 left, PackEnergy1 is refused and the diamond shop replaces the coin
		// shop.
		Play.Level(0, diamonds: 70);
		Play.Do("tap COIN", "tap PackCoin1");
		Assert.Equal(20, Game._Diamond.Get());
		Assert.Equal(Define._CointStartLevel + 5000, Game._Coin.Get());
		Assert.Equal(20, PlayerPrefs.GetInt("D1"));
		Play.Do("tap PackEnergy0");
		Assert.Equal(10, Game._Diamond.Get());
		Assert.Equal(50 + 1000, Game._E.Get());
		Play.Do("tap PackEnergy1");
		Assert.Equal(10, Game._Diamond.Get());
		Assert.True(Play.Showing("You don't have enough Diamond!"));
		Assert.False(IAP_COIN1.instance.gameObject.activeSelf);
		Assert.True(IAP.GetInstance().gameObject.activeSelf);
		Play.Do("tap IconCloseIAP");
		Assert.Equal(MainGame._STATE_GAMEPLAY, State);
	}

	[Fact]
	public void LeaderboardsSignInTakeTheScoresAndShowABoard()
	{
		Play.Returning();
		Play.Do("tap Leaderboard");
		Assert.True(Play.Logged("You've successfully logged in"));
		Assert.True(Play.Logged("leaderboard " + DataGame.LeaderboardID + ": best 0"));
		GooglePlay.PostScore(3);
		GooglePlay.PostCount(7);
		// Leaderboard1 shows the count board, and opening Leaderboard again shows the posted best
		// of 3.
		Play.Do("tap Leaderboard1", "tap Leaderboard");
		Assert.True(Play.Logged("leaderboard " + DataGame.LeaderboardCountID + ": best 7"));
		Assert.True(Play.Logged("leaderboard " + DataGame.LeaderboardID + ": best 3"));
	}
}
