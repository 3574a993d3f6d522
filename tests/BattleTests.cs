/*
 * Plays levels forward in game time and checks waves, fighting, damage rules and the win and lose
 * paths through the game state, the actor lists, the prefs and the log. FirstHit and KillTheBoss
 * are shared setups, and FirstHit reseeds Random every frame so that the chance rolls on the
 * hitting frame repeat.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	static int State { get { return MainGame.instance._state; } }

	[Fact]
	public void WavesComeOnTimeAndTheBossFollowsTheLastWave()
	{
		Play.Level(0);
		// The first wave is due at 15 seconds: there are none at 14.5, two enemies at 15.5, and
		// the counter reads out of 13 waves.
		Play.Do("wait 14.5");
		Assert.Empty(AllGame.current._listEnemy);
		Assert.Contains("(0/13)", Play.Shown("TextTimeNextLV"));
		Play.Do("wait 1");
		Assert.Equal(2, AllGame.current._listEnemy.Count);
		Assert.Contains("(1/13)", Play.Shown("TextTimeNextLV"));
		Game.instance._currentWave = 12;
		Play.Do("wait 15");
		// After a jump to wave 12 the next wave is the thirteenth. It adds 12 enemies and no boss;
		// the boss comes one gap later with 200 times the first enemy's blood.
		Assert.Equal(2 + 12, AllGame.current._listEnemy.Count);
		Assert.DoesNotContain(AllGame.current._listEnemy, e => e._isBoss);
		Play.Do("wait 15");
		cActor boss = Assert.Single(AllGame.current._listEnemy, e => e._isBoss);
		Assert.Equal(Define.DataEnemy[0][cActor._BLOOD] * 200, boss._Maxblood);
	}

	[Fact]
	public void UnitsKillEnemiesInRangeAndTheirEnergyFliesToTheCounter()
	{
		Play.Level(0);
		Play.Do("tap 0", "drag -5 -0.44 4 0", "wait 28");
		Assert.Empty(AllGame.current._listEnemy);
		// 50 is the default energy from Play.Returning, and each of the two first-wave enemies
		// adds its _E value.
		Assert.Equal(50 + 2 * Define.DataEnemy[0][cActor._E], Game._E.Get());
		Assert.Equal("" + Game._E.Get(), Play.Shown("TextE"));
	}

	[Fact]
	public void EnemiesThatReachAUnitHitItUntilItFalls()
	{
		Play.Level(0);
		Play.Do("tap 2", "drag -5 -0.44 4 0", "wait 15.5");
		cActor unit = AllGame.current._listPlayer[0];
		cActor[] wave = AllGame.current._listEnemy.ToArray();
		foreach (cActor enemy in wave)
			enemy._blood = enemy._Maxblood = 100000;
		Play.Do("wait 20");
		Assert.True(unit._blood < unit._Maxblood);
		Assert.Equal(0, (unit._Maxblood - unit._blood) % Define.DataEnemy[0][cActor._DAME]);
		Assert.All(wave, e => Assert.True(e._blood < e._Maxblood));
		Play.Do("wait 30");
		Assert.Empty(AllGame.current._listPlayer);
	}

	/// <summary>Blood the boss loses to the first shot of a unit of this style, with the chance rolls seeded.</summary>
	static int FirstHit(int style, int bossType, int seed, out cActor boss)
	{
		Play.Level(0);
		// The unit is dropped at the origin and the boss is moved to x = 3, within its reach.
		Play.Do("tap " + style, "drag -5 -0.44 0 0");
		Game.instance.CreateBoss(0);
		boss = AllGame.current._listEnemy[0];
		boss._type = bossType;
		boss.transform.position = new Vector3(3, 0, 0);
		int blood = boss._blood;
		// Reseeding before every frame makes the frame that lands the shot roll the same numbers,
		// whatever frames came before. The loop ends on the first frame in which the boss loses
		// blood.
		while (boss._blood == blood)
		{
			Random.InitState(seed);
			Engine.Frame();
		}
		return blood - boss._blood;
	}

	[Fact]
	public void SkillsGainOnTheNextElementLoseOnThePreviousAndFireCanCrit()
	{
		cActor boss;
		int ice = Define.PlayerSkill[3][0][0];
		// Against boss type 0, ice gains 1; against type 2 it loses 1; against type 1 it deals its
		// plain value.
		Assert.Equal(ice + 1, FirstHit(3, 0, 0, out boss));
		Assert.Equal(ice - 1, FirstHit(3, 2, 0, out boss));
		Assert.Equal(ice, FirstHit(3, 1, 0, out boss));
		int fire = Define.PlayerSkill[0][0][0];
		Assert.Equal(fire, FirstHit(0, 2, 0, out boss));
		// Seed 35 makes fire's roll a crit that doubles the damage; seed 0 does not.
		Assert.Equal(2 * fire, FirstHit(0, 2, 35, out boss));
	}

	[Fact]
	public void IceSlowsAndWindStopsWhatTheyHit()
	{
		cActor boss;
		FirstHit(3, 1, 0, out boss);
		Engine.Frame();
		Assert.Equal(boss._speedMax / 4, boss._speed);
		FirstHit(2, 1, 35, out boss);
		Vector3 at = boss.transform.position;
		Play.Do("wait 0.5");
		Assert.Equal(at, boss.transform.position);
		Assert.True(boss._timeEffectWind > 0);
	}

	[Fact]
	public void IceLevelsArmourTheDefendersButEveryHitTakesOne()
	{
		Play.Level(0);
		Play.Do("tap 0", "drag -5 -0.44 0 0");
		cActor unit = AllGame.current._listPlayer[0];
		Game._levelSkill[3].Set(4);
		unit.DamgeBlood(100);
		// At ice skill level 4 a 100-point hit costs 80, and even a 0-point hit costs 1.
		Assert.Equal(unit._Maxblood - 80, unit._blood);
		unit.DamgeBlood(0);
		Assert.Equal(unit._Maxblood - 81, unit._blood);
	}

	static void KillTheBoss()
	{
		Game.instance.CreateBoss(Game.instance._currentLevel);
		cActor boss = AllGame.current._listEnemy.Single(e => e._isBoss);
		boss.DamgeBlood(boss._blood);
		Play.Do("wait 1");
	}

	[Fact]
	public void KillingTheBossWinsUnlocksTheNextLevelAndPostsTheScore()
	{
		Play.Level(3);
		KillTheBoss();
		Assert.Equal(MainGame._STATE_WIN_LOSE, State);
		Assert.True(StateWinLose.instance._isWin);
		// A tap right after the win is ignored. After a 4-second wait, a tap leads back to level
		// select.
		Play.Do("tap 0 0");
		Assert.Equal(MainGame._STATE_WIN_LOSE, State);
		Play.Do("wait 4", "tap 0 0");
		Assert.Equal(MainGame._STATE_SELECTLEVEL, State);
		// Winning level index 3 saves 4 as the highest unlocked index. The leaderboard then shows
		// 4 as the best, and tap 4 can start that level.
		Assert.Equal(4, PlayerPrefs.GetInt("M1"));
		Assert.True(Play.Logged("ShowInterstitial Adsmod"));
		Play.Do("tap Leaderboard");
		Assert.True(Play.Logged("leaderboard " + DataGame.LeaderboardID + ": best 4"));
		Play.Do("tap 4");
		Assert.Equal(MainGame._STATE_GAMEPLAY, State);
	}

	[Fact]
	public void AnEnemyReachingTheCastleLosesTheLevel()
	{
		Play.Level(0);
		Play.Do("wait 60");
		Assert.Equal(MainGame._STATE_WIN_LOSE, State);
		Assert.False(StateWinLose.instance._isWin);
		Play.Do("wait 4", "tap 0 0");
		Assert.Equal(MainGame._STATE_SELECTLEVEL, State);
		Assert.Equal(0, PlayerPrefs.GetInt("M1"));
		Assert.Empty(AllGame.current._listEnemy);
	}

	[Fact]
	public void WinningLevel6AsksForARatingInsteadOfAnAd()
	{
		Play.Level(5);
		KillTheBoss();
		Play.Do("wait 4", "tap 0 0");
		Assert.True(Rate.instance.gameObject.activeSelf);
		// The second win, in the same run, gets the interstitial instead of another rating
		// request.
		Assert.False(Play.Logged("ShowInterstitial Call"));
		Play.Do("tap RateNow");
		Assert.True(Play.Logged("OpenURL " + DataGame.linkGame));
		Assert.Equal(MainGame._STATE_SELECTLEVEL, State);
		Play.Do("tap 6");
		KillTheBoss();
		Play.Do("wait 4", "tap 0 0");
		Assert.True(Play.Logged("ShowInterstitial Call"));
	}
}
