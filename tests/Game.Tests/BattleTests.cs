// The wave battle on "Main" (GameManager, HeroObject, MonsterObject, pickups, MonsterMissile).
using System;
using UnityEngine;
using Xunit;

public class BattleTests
{
	// Runs frames until done() or the time is up.
	static void WaitFor(Game game, Func<bool> done, float seconds)
	{
		for (float t = 0f; t < seconds && !done(); t += Engine.Step) game.Wait(Engine.Step);
	}

	[Fact]
	public void FreshGameClearsWaveOneWithItsGoldAndGoesToWaveTwo()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager DM = DataManager.instance;
			int goldMin = 0, goldMax = 0, monsters = 0;
			foreach (DefineStruct.WaveData w in DM.vWaveData)
				if (w.nWave == 1) { goldMin += DM.vMonsterStat[w.nMonsterIndex].nGoldMin; goldMax += DM.vMonsterStat[w.nMonsterIndex].nGoldMax; monsters++; }

			WaitFor(game, () => DM.m_nNowWave == 2, 60f);
			game.Wait(1.2f);	// the last coins are picked up; wave 2's first monster is still on its way

			Assert.Equal(2, DM.m_nNowWave);
			Assert.Equal(monsters, DM.m_nMonsterKillCount);
			Assert.InRange(DM.m_nGold, goldMin, goldMax);
			string screen = game.Show("Main");
			Assert.Contains("GoldLabel  \"" + DM.m_nGold + "\"", screen);
			Assert.Contains("WaveLabel  \"2\"", screen);
		}
	}

	[Fact]
	public void HeroAtZeroHpBringsContinuePopupAndContinueResumesTheWave()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager DM = DataManager.instance;
			HeroObject hero = DM.HeroManager[0];
			hero.Stat.HP = 1;
			hero.Stat.Recovery = 0;

			WaitFor(game, () => DM.m_bGamePause, 20f);
			Assert.Contains("ContinuePopup", game.Show("PopupManager"));
			Assert.Equal(DefineEnum.CharacterState.DIE, hero.Stat.CharacterState);

			game.Tap("PopupManager/ContinuePopup/ContinueLabel");
			game.Wait(0.5f);
			Assert.False(DM.m_bGamePause);
			Assert.DoesNotContain("ContinuePopup", game.Show());
			Assert.Equal(DefineEnum.GameState.PLAY, DM.m_eGameState);
			Assert.Equal(hero.Stat.HPMax, hero.Stat.HP);
			Assert.Equal(1, DM.m_nNowWave);
		}
	}

	[Fact]
	public void MonsterMissileThatReachesTheHeroHurtsItOnce()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager DM = DataManager.instance;
			// Wave 7 opens with Monster1, which shoots (make_tables: slot 1 is LongAttackStraight).
			DM.GoGameWave(7);
			game.Wait(0.1f);
			HeroObject hero = DM.HeroManager[0];
			hero.Stat.Recovery = 0;
			// A hero of two Hero-tagged colliders: the missile touches both at once.
			GameObject part = new GameObject("Part");
			part.tag = "Hero";
			part.transform.parent = hero.transform;
			part.transform.localPosition = Vector3.zero;
			part.AddComponent<BoxCollider2D>().size = hero.GetComponent<BoxCollider2D>().size;
			WaitFor(game, () => DM.m_vSwordObjectList.Count > 0, 10f);
			GameObject missile = DM.m_vSwordObjectList[0];
			long hp = hero.Stat.HP;

			WaitFor(game, () => missile == null, 3f);
			game.Wait(0.3f);

			float att = DM.vMonsterStat[1].nAtt, def = hero.Stat.Def;
			Assert.True(missile == null);
			Assert.Empty(DM.m_vSwordObjectList);
			Assert.Equal(hp - (long)(def < att ? att - def : 10f), hero.Stat.HP);
		}
	}

	// Hit points are held in SecValueInt64: it turns into a SecValueFloat, and an unset one compares as unset.
	[Fact]
	public void HitPointValueConvertsToFloatAndComparesWithAnUnsetOne()
	{
		EvriRen.SecValueInt64 hp = new EvriRen.SecValueInt64(1500L), unset = null;
		EvriRen.SecValueFloat f = hp;
		Assert.Equal(1500f, f.Value);
		Assert.False(hp == unset);
		Assert.True(hp != unset);
		Assert.True(unset == (EvriRen.SecValueInt64)null);
	}

	[Fact]
	public void GameAtWave2500BuildsLevelThreeMonstersAndClearsTheWave()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager DM = DataManager.instance;
			// As a save loaded at wave 2500: two monster blocks are added in one go.
			DM.m_nLastPlayWave = 2500;
			DM.GoGameWave(2500);
			game.Wait(0.1f);

			Assert.Equal(3 * 170, DM.vMonsterStat.Count);
			Assert.True(DM.vMonsterStat[340].nHp > DM.vMonsterStat[339].nHp);	// block 3 goes on from block 2
			int gold = 0;
			foreach (DefineStruct.WaveData w in DM.vGameWaveData) gold += DM.vMonsterStat[340 + w.nMonsterIndex].nGoldMax;
			Assert.Equal(gold, DM.m_nWaveInMaxGoldCount);

			HeroObject hero = DM.HeroManager[0];
			hero.Stat.Att = 1e12f;
			hero.Stat.HPMax = hero.Stat.HP = long.MaxValue / 2;
			WaitFor(game, () => DM.m_nNowWave == 2501, 60f);
			Assert.Equal(2501, DM.m_nNowWave);
			Assert.True(DM.m_nGold > 0);
		}
	}
}
