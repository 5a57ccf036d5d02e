/*
 * Checks two kinds of wave play that end in rewards: the hurdle reward paid after wave 100, and a
 * boss stage entered from the BossButton. Each test jumps or plays to a wave, then runs game time
 * in whole seconds with WaitFor until DataManager reports the next wave or step. Popups are
 * checked through the text that game.Show returns.
 */
using UnityEngine;
using Xunit;

public class BossTests
{
	static void WaitFor(Game game, System.Func<bool> done, int seconds)
	{
		// Each step runs one second of game time, so the bound is counted in seconds; the final
		// Assert fails the test if done() never held.
		for (int i = 0; i < seconds && !done(); i++)
			game.Wait(1);
		Assert.True(done());
	}

	[Fact]
	public void ClearingWave100PaysTheHurdleRewardOnce()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = DataManager.instance;
			// The developer panel's jump (GoGameWave) to the hurdle wave.
			dm.GoGameWave(100);
			long gold = dm.m_nGold;
			int stone = dm.m_nMagicStone, weapon = dm.GetDroptItemCount(0), helmet = dm.GetDroptItemCount(3);
			WaitFor(game, () => dm.m_nNowWave == 101, 120);
			Assert.Contains("HudleRewardPopup", game.Show("PopupManager"));
			// The hurdle pays two million gold; the extra 1000 allowed here is the same margin the
			// repeat clear below allows for the wave's own coins.
			Assert.InRange(dm.m_nGold - gold, 2000000, 2001000);
			Assert.Equal(stone + 10, dm.m_nMagicStone);
			Assert.InRange(dm.GetDroptItemCount(0) - weapon, 30, 31);
			Assert.InRange(dm.GetDroptItemCount(3) - helmet, 30, 31);
			game.Tap("PopupManager/HudleRewardPopup/CloseButton");

			// The same wave cleared again pays nothing more.
			dm.GoGameWave(100);
			gold = dm.m_nGold;
			WaitFor(game, () => dm.m_nNowWave == 101, 120);
			Assert.Null(Object.FindObjectOfType<HudleRewardPopup>());
			Assert.InRange(dm.m_nGold - gold, 0, 1000);
		}
	}

	[Fact]
	public void EnteringAndLeavingABossStageReturnsToTheSingleGameAtTheSameWave()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = DataManager.instance;
			WaitFor(game, () => dm.m_nNowWave == 3, 60);
			game.Tap("Main/BossButton");
			// Waves up to 100 list stage 2 (the next, marked) above stage 1.
			string list = game.Show("PopupManager/BossStagePopup");
			Assert.Contains("StageLabel  \"2\"\n      NowMark", list);
			Assert.Contains("BossTicketLabel  \": 0\"", list);
			Transform cells = game.Find("PopupManager/BossStagePopup/CellPanel").transform;
			Assert.Equal(2, cells.childCount);
			// Child 1 is the lower cell, stage 1, since stage 2 is listed above it.
			Commands.Tap(cells.GetChild(1).gameObject);
			Assert.Equal(DefineEnum.GameMode.Boss, dm.eGameMode);
			game.Wait(1);
			Assert.Equal(100, dm.vGameWaveData[0].nWave);

			// A cleared step pays stage x step magic stones and leaves the single game's wave alone.
			int stone = dm.m_nMagicStone;
			WaitFor(game, () => dm.m_nBossStep == 2, 120);
			// Stage 1 times step 1 pays exactly one magic stone.
			Assert.Equal(stone + 1, dm.m_nMagicStone);
			Assert.Contains("BossToastPopup", game.Show("PopupManager"));
			Assert.Equal(3, dm.m_nNowWave);

			game.Tap("PopupManager/BossStagePopup/CloseButton");
			Assert.Equal(DefineEnum.GameMode.Single, dm.eGameMode);
			game.Wait(1);
			Assert.Equal(3, dm.m_nNowWave);
			Assert.Equal(3, dm.vGameWaveData[0].nWave);
		}
	}
}
