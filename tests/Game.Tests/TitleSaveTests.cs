// Issue 3: the tables, the version check on the title, the save and its backup.
using System.IO;
using System.Linq;
using DefineEnum;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests table loading, save and reload, recovery from the backup, and the version check on the
/// title.
/// </summary>
public class TitleSaveTests
{
	[Fact]
	public void TablesLoadWithTheCountsTheCodeAssumes()
	{
		using (Game game = new Game())
		{
			// Only 4 s, enough to reach the title; the tables are checked there without entering
			// Main.
			game.Wait(4);
			DataManager dm = DataManager.instance;
			Assert.Equal(170, dm.vMonsterStat.Count);
			// Every wave from 1 to 1000 must have a row, and each row's monster index must lie in
			// 0..169, the 170 stat rows.
			for (int wave = 1; wave <= 1000; wave++)
				Assert.Contains(dm.vWaveData, w => w.nWave == wave);
			Assert.All(dm.vWaveData, w => Assert.InRange(w.nMonsterIndex, 0, 169));
			Assert.True(dm.vFairyTipInfo.Count >= 30);
			Assert.True(dm.vGPAchievementInfo.Count >= 45);
			// The condition enum values cast from 0 to 15 must all be keys.
			for (int i = 0; i < 16; i++)
				Assert.True(dm.m_vAchievementData.ContainsKey((AchievementConditionType)i));
			Assert.Equal(100, dm.vStoryInfo.Count);
			Assert.Equal(Enumerable.Range(0, 10), dm.vHeroSkillInfo.Select(s => s.nSkillIndex));
			Assert.Equal(4, dm.vDropItemInfo.Count);
			Assert.Equal(6, dm.vAttackerFairyInfo.Count);
			Assert.Equal(6, dm.vHealerFairyInfo.Count);
			for (int type = 0; type < 4; type++)
				Assert.Contains(dm.vEquipmentData, e => e.nType == type && e.nTypeIndex == 0);
			// Each rune table's keys must be exactly 0..Count − 1, with no gaps.
			foreach (var runes in new[] { dm.m_vRuneSpeedDataList, dm.m_vRuneCriticalDataList, dm.m_vRuneEscapeDataList, dm.m_vRuneAttackDataList, dm.m_vRuneHealDataList })
				Assert.Equal(Enumerable.Range(0, runes.Count), runes.Keys.OrderBy(k => k));
			// The keys the tables name have a text.
			var keys = dm.vFairyTipInfo.Select(t => t.strTextCode)
				.Concat(dm.vAchievementInfo.SelectMany(a => new[] { a.strName, a.strText }))
				.Concat(dm.vHeroSkillInfo.SelectMany(s => new[] { s.strSkillName, s.strSkillText }))
				.Concat(dm.vDropItemInfo.Select(d => d.strItemName));
			Assert.All(keys, key => Assert.NotEqual("", HDTextLanguage.TextManager.instance.GetText(key)));
		}
	}

	[Fact]
	public void SaveAndLoadRestoresTheProgress()
	{
		string saved;
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = DataManager.instance;
			// Fields from several areas are changed before one save, so the second game shows what
			// the file carries.
			dm.m_nGold = 123456;
			dm.m_nMagicStone = 77;
			dm.m_nNowWave = 5;
			dm.m_nLastPlayWave = 6;
			dm.m_nHeroAttLevel = 9;
			dm.m_nHeroHpLevel = 4;
			dm.m_vEquipStorage[EquipmentType.Shield] = 2;
			dm.vHealerFairyInfo[1].ePurchaseState = FairyState.Open;
			// The healer is opened and then levelled; after the reload, the upgrade price of 20 is
			// checked as the sign of that level.
			dm.LevelupFairy(FairyType.Healer, 1);
			dm.m_vHeroSkillData[0].nSkillLevel = 3;
			dm.m_vRuneInfoList[RuneType.Attack].nRuneLevel = 2;
			dm.SaveDataFile();
			saved = game.Data;
		}
		// Only the save file is copied into the new data folder.
		using (Game game = new Game(dir => File.Copy(Path.Combine(saved, "SuperSaveData.Data"), Path.Combine(dir, "SuperSaveData.Data"))))
		{
			game.Wait(4);
			game.Tap("Title/TouchArea");
			game.Wait(0.2f);
			DataManager dm = DataManager.instance;
			// A set GM means the title touch reached Main from the loaded save.
			Assert.NotNull(dm.GM);
			Assert.Equal(123456, dm.m_nGold);
			Assert.Equal(77, dm.m_nMagicStone);
			Assert.Equal(5, dm.m_nNowWave);
			Assert.Equal(6, dm.m_nLastPlayWave);
			Assert.Equal(9, dm.m_nHeroAttLevel);
			Assert.Equal(4, dm.m_nHeroHpLevel);
			Assert.Equal(2, dm.m_vEquipStorage[EquipmentType.Shield]);
			Assert.Equal(FairyState.Open, dm.vHealerFairyInfo[1].ePurchaseState);
			Assert.Equal(20, dm.GetFairyUpgradePrice(FairyType.Healer, 1));
			Assert.Equal(3, dm.m_vHeroSkillData[0].nSkillLevel);
			Assert.Equal(2, dm.m_vRuneInfoList[RuneType.Attack].nRuneLevel);
		}
	}

	[Fact]
	public void DamagedSaveIsRecoveredFromItsBackup()
	{
		string saved;
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager.instance.m_nGold = 4321;
			// The first backup comes with the 6th save of a session.
			for (int i = 0; i < 6; i++)
				DataManager.instance.SaveDataFile();
			saved = game.Data;
		}
		Assert.True(File.Exists(Path.Combine(saved, "SuperSaveData.Back")));
		using (Game game = new Game(dir =>
		{
			File.Copy(Path.Combine(saved, "SuperSaveData.Back"), Path.Combine(dir, "SuperSaveData.Back"));
			// The backup is copied in and the main save is overwritten with 2704 copies of one
			// byte value; start-up then offers the backup popup.
			File.WriteAllBytes(Path.Combine(dir, "SuperSaveData.Data"), Enumerable.Repeat((byte)7, 2704).ToArray());
		}))
		{
			game.Wait(4);
			game.Tap("PopupManager/BackupLoadPopup/OkButtonLabel");
			game.Wait(0.2f);
			Assert.NotNull(DataManager.instance.GM);
			Assert.Equal(4321, DataManager.instance.m_nGold);
			// After the backup load and the move to Main, the flag is down again.
			Assert.False(DataManager.instance.m_bBackupFileLoadFlag);
		}
	}

	[Fact]
	public void OldVersionAsksForTheUpdate()
	{
		// A server minimum one above the game's version forces the update popup; the market
		// address set here is what OK must open.
		using (Game game = new Game(dir => { GameServer.MinVersion = CommonHeader.GetInstance().GameVersion + 1; GameServer.MarketURL = "market://details?id=hero"; }))
		{
			game.Wait(4);
			game.Tap("Title/TouchArea");
			game.Wait(1);
			// GM stays null: Main is not entered while the version is too old.
			Assert.Null(DataManager.instance.GM);
			game.Tap("PopupManager/AppUpdatePopup/OkLabel");
			Assert.Equal(new[] { "market://details?id=hero" }, Engine.OpenedUrls);
			// OK opens exactly that one address and requests a quit.
			Assert.True(Engine.QuitRequested);
		}
		// Dispose reset the minimum version, so it is raised again. Here Cancel closes the popup
		// and the game still reaches Main.
		using (Game game = new Game(dir => GameServer.MinVersion = CommonHeader.GetInstance().GameVersion + 1))
		{
			game.Wait(4);
			game.Tap("PopupManager/AppUpdatePopup/CancelLabel");
			Assert.DoesNotContain("AppUpdatePopup", game.Show());
			Assert.NotNull(game.StartMain());
		}
	}
}
