/*
 * Drives the Achievement tab of the running game with taps and simulated time, then checks rows,
 * badges, the count label and the gold and magic stones paid. A test makes a row claimable in one
 * of two ways: it plays battles with PlayUntil until a DataManager counter reaches a mark, or it
 * buys five attack upgrades with TrainerClaimable, which needs no battle. Before paying out, a
 * test pauses the game with GamePause(true) so that coins picked up in battle cannot change the
 * gold being compared. Rows are read from the text that game.Show returns, and a missing object
 * shows up as game.Find throwing.
 */
using System.Collections.Generic;
using System.Linq;
using DefineEnum;
using DefineStruct;
using Xunit;

public class AchievementTests
{
	const string Tab = "Main/AchievementTab";
	const string Hunter = Tab + "/ScrollPanel/CellPanel/ScrollGrid/Cell1";
	const string Trainer = Tab + "/ScrollPanel/CellPanel/ScrollGrid/Cell2";

	// Plays (reading on through the story pages) until the condition holds.
	static void PlayUntil(Game game, System.Func<bool> done)
	{
		// The loop is bounded at 2000 steps of half a second, about 1000 seconds of game time; if
		// done() is still false by then, the Assert after the loop fails the test instead of
		// looping forever.
		for (int i = 0; i < 2000 && !done(); i++)
		{
			game.Wait(0.5f);
			// A story popup can hold up play until its page is turned, so its NextButton is tapped
			// whenever it shows anywhere on screen.
			if (game.Show().Contains("NextButton")) game.Tap("PopupManager/StoryPopup/NextButton");
		}
		Assert.True(done());
	}

	// Five attack upgrades make the Trainer row claimable; the Achievement tab is left open.
	static DataManager TrainerClaimable(Game game)
	{
		game.StartMain();
		DataManager dm = DataManager.instance;
		// Gold is added first so that the five upgrade taps below can be paid for.
		dm.StoreAndAchievAddGold(1000);
		game.Tap("Main/CharacterTabButton");
		for (int i = 0; i < 5; i++) game.Tap("Main/CharacterTab/CellPanel/Att/UpgradeButton");
		game.Tap("Main/AchievementTabButton");
		return dm;
	}

	[Fact]
	public void KillsMakeTheKillAchievementClaimableAndClaimingPaysAndShowsTheNextTier()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = DataManager.instance;
			game.Tap("Main/AchievementTabButton");
			// Before any kill, the first Hunter tier is listed with the ImpossibleButton rather
			// than a claim button.
			Assert.Contains("Hunter 1", game.Show(Hunter));
			Assert.Contains("ImpossibleButton", game.Show(Hunter));

			PlayUntil(game, () => dm.m_nMonsterKillCount >= 10);
			game.Wait(0.1f);
			Assert.Contains("GetAchievementButton", game.Show(Hunter));
			Assert.True(game.Find("Main/TabObject/NewButton4").activeSelf);

			// The battle stands still meanwhile, so no coin is picked up with the reward.
			dm.GamePause(true);
			long gold = dm.m_nGold;
			game.Tap(Hunter + "/GetAchievementButton");
			// Claiming the first Hunter tier pays exactly 200 gold; with the game paused, nothing
			// else changes m_nGold in between.
			Assert.Equal(gold + 200, dm.m_nGold);
			string row = game.Show(Hunter);
			Assert.Contains("Hunter 2", row);
			Assert.Contains("Defeat 100 monsters", row);
			Assert.DoesNotContain("GetAchievementButton", row);
			// The label reads completed claims over the need of the current title, so one claim
			// gives 1/3 here.
			Assert.Equal("1/3", game.Find(Tab + "/AchievementCountBackgroundSprite/AchievementCountLabel").GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void ClaimAllPaysTheSumOfEveryClaimableReward()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = DataManager.instance;
			game.Tap("Main/AchievementTabButton");
			// The claim-all button unlocks at wave 21.
			PlayUntil(game, () => dm.m_nLastPlayWave >= 21);
			game.Wait(0.1f);
			// Find throws when the path is missing, so this proves the lock cover is gone.
			Assert.Throws<System.Exception>(() => game.Find(Tab + "/AchievementAutoUpgradeButtonLock"));

			dm.GamePause(true);
			// Each achievement's tier and completed flag are recorded before claiming, so the
			// expected rewards can be worked out from the table afterwards.
			Dictionary<AchievementConditionType, (int order, bool done)> before = dm.m_vAchievementData.ToDictionary(p => p.Key, p => (p.Value.nOrder, p.Value.bCompleteFlag));
			long gold = dm.m_nGold, stones = dm.m_nMagicStone;
			game.Tap(Tab + "/AutoAchievementObject");

			// Every tier passed since, with its reward from the table.
			List<AchievementInfo> claimed = new List<AchievementInfo>();
			foreach (var p in before)
			{
				AchievementInfo now = dm.m_vAchievementData[p.Key];
				// The last claimed tier is the current one when it is marked complete, else the
				// one before; e.g. an achievement at order 1 that now sits at order 3, not
				// complete, had tiers 1 and 2 claimed.
				int last = now.bCompleteFlag ? now.nOrder : now.nOrder - 1;
				// An achievement that was already complete before the tap adds nothing, because
				// the last condition drops all of its tiers.
				claimed.AddRange(dm.vAchievementInfo.Where(a => a.nIndex == (int)p.Key && a.nOrder >= p.Value.order && a.nOrder <= last && !p.Value.done));
			}
			List<AchievementInfo> goldTiers = claimed.Where(a => a.eRewardType == AchievementRewardType.GOLD).ToList();
			// At least two gold tiers must have been claimed, so the sum checks more than a single
			// reward.
			Assert.True(goldTiers.Count >= 2);
			Assert.Equal(gold + goldTiers.Sum(a => a.nRewardCount), dm.m_nGold);
			Assert.Equal(stones + claimed.Where(a => a.eRewardType == AchievementRewardType.MAGICSTONE).Sum(a => a.nRewardCount), dm.m_nMagicStone);
			game.Wait(0.1f);
			Assert.DoesNotContain("GetAchievementButton", game.Show(Tab));
			// The first number on the count label must equal the number of tiers claimed by the
			// one tap.
			Assert.StartsWith(claimed.Count + "/", game.Find(Tab + "/AchievementCountBackgroundSprite/AchievementCountLabel").GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void TheLastTitleStaysOnceItsNeedIsReached()
	{
		using (Game game = new Game())
		{
			DataManager dm = TrainerClaimable(game);
			// One claim short of the last title's need.
			AchievementTitleInfo last = dm.vAchievementTitleInfo.Last();
			// Setting the count by hand makes the Trainer claim below the one that reaches the
			// last title; e.g. a need of 10 starts the count at 9, and the claim makes the label
			// read 10/10.
			dm.m_nAchievementCompleteCount = last.nNeedAchievementCount - 1;
			game.Tap(Trainer + "/GetAchievementButton");
			Assert.Equal(last.nNeedAchievementCount + "/" + last.nNeedAchievementCount, game.Find(Tab + "/AchievementCountBackgroundSprite/AchievementCountLabel").GetComponent<UILabel>().text);
			// The last title's text, looked up through the TextManager, must still show on the tab
			// once its need is met.
			Assert.Contains(HDTextLanguage.TextManager.instance.GetText(last.strText), game.Show(Tab));
		}
	}

	[Fact]
	public void TheDeveloperPanelsAutoClaimRedrawsTheOpenTab()
	{
		using (Game game = new Game())
		{
			TrainerClaimable(game);
			Assert.Contains("GetAchievementButton", game.Show(Trainer));

			game.Tap("Main/Menu/Cheat");
			game.Tap("PopupManager/CheetPopup/AutoAI");
			game.Tap("PopupManager/CheetPopup/ClosePopup");
			// The wait is one AIAutoAchievementTime interval plus a tenth of a second, so the
			// automatic claim gets at least one chance to run.
			game.Wait(CommonHeader.GetInstance().AIAutoAchievementTime + 0.1f);
			Assert.Contains("Trainer 2", game.Show(Trainer));
			Assert.DoesNotContain("GetAchievementButton", game.Show(Trainer));
		}
	}
}
