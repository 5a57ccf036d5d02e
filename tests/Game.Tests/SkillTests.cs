/*
 * Tests the Skill tab: upgrade cost and hold-to-repeat up to the cap, the area attack's damage and
 * cool-down, skills that keep running or cooling across a save and reload, and the freeze skill's
 * log line and effect. Prepare gives gold and raises Att through the Character tab so that skills
 * 0 and 6 unlock. Spent measures what upgrades cost by adding back the gold picked up in the
 * meantime, read from m_nAccGold. Every test reaches Main before calling Prepare, because Prepare
 * taps Main's buttons.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SkillTests
{
	/// <summary>
	/// Upgrade button of skill 0's row. It is gone once the skill is maxed, which the first test
	/// checks by expecting Find to throw.
	/// </summary>
	const string Cell0 = "Main/SkillTab/ScrollPanel/Cell0/UpgradeButton";

	// Gold, and attack raised on the Character tab to level 7: AttackUp (0) and the area attack (6) unlock.
	static DataManager Prepare(Game game)
	{
		DataManager dm = DataManager.instance;
		dm.StoreAndAchievAddGold(100000);
		game.Tap("Main/CharacterTabButton");
		// Six Att upgrades, bringing Att to level 7, which passes AttackUp's level 2 threshold and
		// opens the area attack as well.
		for (int i = 0; i < 6; i++) game.Tap("Main/CharacterTab/CellPanel/Att/UpgradeButton");
		game.Tap("Main/CharacterTabButton");
		return dm;
	}

	// Gold spent since (gold, acc): what was taken, apart from the gold picked up meanwhile.
	static long Spent(DataManager dm, long gold, long acc) { return gold + dm.m_nAccGold - acc - dm.m_nGold; }

	[Fact]
	public void UpgradeSpendsItsCostAndHoldingRepeatsUpToTheCap()
	{
		using (Game game = new Game())
		{
			// A locked skill shows its unlock text until the attack raise opens it.
			game.StartMain();
			game.Tap("Main/SkillTabButton");
			Assert.Contains("Unlocks at Att level 2", game.Show("Main/SkillTab/ScrollPanel/Cell0"));
			DataManager dm = Prepare(game);
			Assert.DoesNotContain("Unlocks", game.Show("Main/SkillTab/ScrollPanel/Cell0"));
			Assert.Contains("Unlocks at Def level 2", game.Show("Main/SkillTab/ScrollPanel/Cell3"));
			long gold = dm.m_nGold, acc = dm.m_nAccGold;
			game.Tap(Cell0);
			Assert.Equal(1, dm.m_vHeroSkillData[0].nSkillLevel);
			Assert.Equal(20, Spent(dm, gold, acc));
			Assert.Equal("LV.2", game.Find("Main/SkillTab/ScrollPanel/Cell0/LevelLabel").GetComponent<UILabel>().text);

			// Holding the button for 4 s repeats the upgrade until the cap, which leaves the level
			// at SkillUpgradeMax[0] − 1.
			Commands.Run("hold " + Cell0 + " 4");
			Assert.Equal(dm.SkillUpgradeMax[0] - 1, dm.m_vHeroSkillData[0].nSkillLevel);
			// 900 = 20 × (1 + 2 + … + 9), which fits nine upgrades in total, the n-th costing 20 ×
			// n.
			Assert.Equal(20 * 9 * 10 / 2, Spent(dm, gold, acc));
			Assert.Contains("max", game.Show("Main/SkillTab/ScrollPanel/Cell0"));
			// At the cap the upgrade button is removed, so Find throws.
			Assert.Throws<System.Exception>(() => game.Find(Cell0));
		}
	}

	[Fact]
	public void AreaAttackHitsTheMonstersOnScreenAndStartsTheCoolDown()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = Prepare(game);
			game.Wait(2);
			// Only monsters on screen at this moment are checked. Their HP is snapshotted in the
			// same order so each one can be compared after the tap.
			MonsterObject[] onScreen = dm.MonsterManager.Where(m => Util.instance.isObjectInScreen(m.gameObject)).ToArray();
			long[] hp = onScreen.Select(m => m.Stat.HP).ToArray();
			Assert.NotEmpty(onScreen);

			game.Tap("Main/SkillButton6/SkillButtonSprite");
			for (int i = 0; i < onScreen.Length; i++) Assert.True(onScreen[i].Stat.HP < hp[i]);
			Assert.Equal(DefineEnum.SkillUseDataSaveState.CoolTimeWait, dm.vSkillUsedInfo[6].eNowUsedState);
			Assert.StartsWith("Cooldown 00:4", game.Find("Main/SkillButton6/SkillCoolTimeLabel").GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void SkillsSavedWhileRunningOrCoolingGoOnAfterALoad()
	{
		// A folder outside the Game's data folder, so the files can be copied out before the first
		// Game is disposed and copied into the second one.
		string save = Path.Combine(Path.GetTempPath(), "skill-save-" + System.Guid.NewGuid().ToString("N"));
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = Prepare(game);
			game.Tap("Main/SkillButton0/SkillButtonSprite");
			game.Tap("Main/SkillButton6/SkillButtonSprite");
			// At save time, 44 − 20 = 24 s of the area attack's cool-down remain, and 60 − 20 = 40
			// s of AttackUp's run.
			game.Wait(20);
			dm.SaveDataFile();
			Directory.CreateDirectory(save);
			foreach (string f in Directory.GetFiles(game.Data)) File.Copy(f, Path.Combine(save, Path.GetFileName(f)));
		}
		using (Game game = new Game(dir => { foreach (string f in Directory.GetFiles(save)) File.Copy(f, Path.Combine(dir, Path.GetFileName(f))); }))
		{
			game.StartMain();
			game.Wait(1);
			// The area attack (cool-down 44 s) still cools, with about 23 s left.
			Assert.Equal(DefineEnum.SkillUseDataSaveState.CoolTimeWait, DataManager.instance.vSkillUsedInfo[6].eNowUsedState);
			Assert.Contains("00:2", game.Find("Main/SkillButton6/SkillCoolTimeLabel").GetComponent<UILabel>().text);
			// AttackUp (60 s) still runs with about 39 s left, its fill a third down.
			SkillButton attackUp = game.Find("Main/SkillButton0").GetComponent<SkillButton>();
			Assert.Equal(DefineEnum.SkillUseDataSaveState.Using, DataManager.instance.vSkillUsedInfo[0].eNowUsedState);
			Assert.Contains("00:3", game.Find("Main/SkillButton0/SkillCoolTimeLabel").GetComponent<UILabel>().text);
			// About 39 of 60 s left gives 39 / 60 = 0.65, inside the 0.6–0.7 range.
			Assert.InRange(attackUp.SkillCoolTimeSprite.fillAmount, 0.6f, 0.7f);
		}
		// Removed only after the second Game is disposed, since its prepare callback copies from
		// this folder.
		Directory.Delete(save, true);
	}

	[Fact]
	public void AFrozenMonsterStillComesIntoReachWithTheWorld()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = Prepare(game);
			// Its upgrade is reported under the skill group, as every skill's is.
			game.Tap("Main/SkillTabButton");
			// Console.Error is redirected only around the upgrade tap and restored right after, so
			// the log holds just that tap's report and later output goes to the real stream.
			StringWriter log = new StringWriter();
			TextWriter err = System.Console.Error;
			System.Console.SetError(log);
			game.Tap("Main/SkillTab/ScrollPanel/Cell7/UpgradeButton");
			System.Console.SetError(err);
			Assert.Contains("[value] skill/skil_up_frz=1", log.ToString());
			game.Tap("Main/SkillTabButton");
			// Frozen while on screen and still walking toward the hero.
			System.Func<MonsterObject> walking = () => dm.MonsterManager.FirstOrDefault(m => Util.instance.isObjectInScreen(m.gameObject) && m.Stat.CharacterState == DefineEnum.CharacterState.MOVE);
			// Runs up to 900 single frames until an on-screen monster is walking.
			for (int i = 0; i < 900 && walking() == null; i++) Engine.Frame();
			int wave = dm.m_nNowWave;
			game.Tap("Main/SkillButton7/SkillButtonSprite");
			Assert.Equal(DefineEnum.SkillUseDataSaveState.CoolTimeWait, dm.vSkillUsedInfo[7].eNowUsedState);
			game.Wait(12);
			// Twelve seconds after the freeze the wave number has moved on, so the frozen monster
			// still came into reach and died.
			Assert.True(dm.m_nNowWave > wave);
		}
	}
}
