/*
 * Covers the tutorial, buying workers and units, where units may be dropped, the speed button and
 * the pause menu. Each test issues Play commands and then checks the game state, coins, prefs and
 * shown text. A tap names a scene object or a number, and a drag goes from a start point to a drop
 * point in world units.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FieldTests
{
	static int State { get { return MainGame.instance._state; } }

	[Fact]
	public void TheHandLeadsThroughTheTutorialToStep100WhichIsSaved()
	{
		Play.NewPlayer();
		Play.Do("tap 0");
		Assert.Equal(1, Game.instance._stepTuto);
		Assert.Equal(GameObject.Find("IconBuyDan").transform.position, Game.instance._Tay.transform.position);
		// A tap off the tutorial's path does nothing, so the upgrade screen stays shut.
		Play.Do("tap IconUpdateSkill");
		Assert.Equal(MainGame._STATE_GAMEPLAY, State);
		string[] steps = { "tap IconBuyDan", "tap 0", "drag -5 -0.44 0 0", "tap IconUpdateSkill", "tap Lina", "tap Fu", "tap Kaka", "tap Rylai", "tap IconCloseUpdateSkill", "tap FreeDiamonNew" };
		// Each listed action advances the step by one, so action i leaves step i + 2, ending at
		// 11.
		for (int i = 0; i < steps.Length; i++)
		{
			Play.Do(steps[i]);
			Assert.Equal(i + 2, Game.instance._stepTuto);
		}
		Play.Do("tap IconCloseMyAds");
		// Closing the partner list ends the tutorial at 100. The cc14 pref marks it as done, the
		// same key Play.Returning sets.
		Assert.Equal(100, Game.instance._stepTuto);
		// Unity's == reports a destroyed object as null, which Assert.Null would not see.
		Assert.True(Game.instance._Tay == null);
		Assert.Equal(1, PlayerPrefs.GetInt("cc14"));
		Assert.Equal(MainGame._STATE_GAMEPLAY, State);
	}

	[Fact]
	public void AWorkerCostsCoinsCoolsDownAndMines30GoldATrip()
	{
		Play.Level(0);
		Play.Do("tap IconBuyDan");
		int coins = Define._CointStartLevel - Define._CostWorker;
		Assert.Equal(coins, Game._Coin.Get());
		Assert.Single(AllGame.current._listWorker);
		BoxCollider2D button = GameObject.Find("IconBuyDan").GetComponent<BoxCollider2D>();
		Assert.False(button.enabled);
		// The button is off during the cooldown and comes back just after _TimeCD.
		Play.Do("wait " + (Define._TimeCD + 0.1f));
		Assert.True(button.enabled);
		// Eleven more seconds let the worker finish one trip and hand in 30 coins.
		Play.Do("wait 11");
		Assert.Equal(coins + 30, Game._Coin.Get());
		Assert.Equal("" + (coins + 30), Play.Shown("TextCoin"));
	}

	[Fact]
	public void TooFewCoinsShowAMessageAndTheCoinShop()
	{
		Play.Level(0);
		Game._Coin.Set(Define._CostWorker - 1);
		Play.Do("tap IconBuyDan");
		Assert.Empty(AllGame.current._listWorker);
		Assert.True(Play.Showing("You don't have enough Coin!"));
		Assert.Equal(MainGame._STATE_SHOP, State);
		Assert.True(IAP_COIN1.instance.gameObject.activeSelf);
	}

	[Fact]
	public void AUnitDroppedInsideTheFieldIsPlacedAndThePriceRises()
	{
		Play.Level(0);
		Play.Do("tap 1", "drag -5 -0.44 2 1");
		cActor unit = Assert.Single(AllGame.current._listPlayer);
		Assert.Equal(1, unit._type);
		Assert.Equal(new Vector2(2, 1), (Vector2)unit.transform.position);
		Assert.Equal(Define._CointStartLevel - Define._CostPlayer, Game._Coin.Get());
		Assert.Equal("" + (Define._CostPlayer + Define._CostIncreasePlayerTime), Play.Shown("TextCostPlayer"));
		// A drop at x = -6, outside the field, is refused. The next drag starts from that point
		// and places the unit at 3 -1, which raises the price a second time.
		Play.Do("tap 2", "drag -5 -0.44 -6 0");
		Assert.Single(AllGame.current._listPlayer);
		Play.Do("drag -6 0 3 -1");
		Assert.Equal(2, AllGame.current._listPlayer.Count);
		Assert.Equal("" + (Define._CostPlayer + 2 * Define._CostIncreasePlayerTime), Play.Shown("TextCostPlayer"));
	}

	[Fact]
	public void OnlyTheFieldTakesUnitsAndTheRisenPriceMustBeAffordable()
	{
		Play.Level(0);
		Game._Coin.Set(10000);
		// Each pair brackets a field edge: the left edge lies between x -4.05 and -3.95, the top
		// between y 1.65 and 1.75, and the bottom between -2.55 and -2.45.
		string[] inside = { "-3.95 0", "0 1.65", "0 -2.45" };
		string[] outside = { "-4.05 0", "0 1.75", "0 -2.55" };
		foreach (string point in outside)
			Play.Do("tap 0", "drag -5 -0.44 " + point);
		Assert.Empty(AllGame.current._listPlayer);
		foreach (string point in inside)
			Play.Do("tap 0", "drag -5 -0.44 " + point);
		Assert.Equal(3, AllGame.current._listPlayer.Count);
		int price = Define._CostPlayer + 3 * Define._CostIncreasePlayerTime;
		Game._Coin.Set(price - 1);
		Play.Do("tap 3");
		Assert.Equal(MainGame._STATE_SHOP, State);
		Play.Do("tap IconCloseIAPCoin");
		Game._Coin.Set(price);
		Play.Do("tap 3", "drag -5 -0.44 1 0");
		Assert.Equal(0, Game._Coin.Get());
		price += Define._CostIncreasePlayerTime;
		Game._Coin.Set(price);
		// The worker is paid for first, which leaves less than the unit price, so the drop places
		// nothing.
		Play.Do("tap 0", "tap IconBuyDan", "drag -5 -0.44 1 0");
		Assert.Equal(4, AllGame.current._listPlayer.Count);
		Assert.Equal(price - Define._CostWorker, Game._Coin.Get());
	}

	[Fact]
	public void SpeedCyclesX1X2X3AndComesBackAfterAPause()
	{
		Play.Level(0);
		Play.Do("tap X");
		// The first X tap gives 1.5 speed, labelled X2. Pause runs at 1, and closing the pause
		// restores 1.5.
		Assert.Equal(1.5f, Time.timeScale);
		Assert.Equal("X2", Play.Shown("TextSpeedGame"));
		Play.Do("tap IconPause");
		Assert.Equal(1f, Time.timeScale);
		Play.Do("tap IconClose");
		Assert.Equal(1.5f, Time.timeScale);
		Play.Do("tap X");
		Assert.Equal(2f, Time.timeScale);
		Play.Do("tap X");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("X1", Play.Shown("TextSpeedGame"));
	}

	[Fact]
	public void PauseTogglesSoundOpensLinksWaitsAndExits()
	{
		Play.Level(0);
		Play.Do("tap IconPause");
		Assert.Equal(MainGame._STATE_PAUSEGAME, State);
		Assert.Equal("Sfx    : On", GameObject.Find("IconSfx").transform.GetChild(0).GetComponent<tk2dTextMesh>().shownText);
		Play.Do("tap IconMusic", "tap IconSfx");
		Assert.Equal("Music : Off", GameObject.Find("IconMusic").transform.GetChild(0).GetComponent<tk2dTextMesh>().shownText);
		Assert.True(Sound.Instance._Music.mute && Sound.Instance._Sfx.mute);
		Play.Do("tap IconMusic");
		Assert.False(Sound.Instance._Music.mute);
		Play.Do("tap Rating", "tap Leader");
		Assert.True(Play.Logged("OpenURL " + DataGame.linkGame));
		Assert.True(Play.Logged("leaderboard " + DataGame.LeaderboardID));
		// The first wave is due at 15 seconds, so no enemies after 20 paused seconds shows that
		// time is stopped.
		Play.Do("wait 20");
		Assert.Empty(AllGame.current._listEnemy);
		Play.Do("tap IconClose");
		Assert.Equal(MainGame._STATE_GAMEPLAY, State);
		Play.Do("tap IconPause", "tap Exit");
		Assert.True(Engine.QuitRequested);
	}
}
