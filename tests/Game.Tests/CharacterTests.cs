/*
 * Exercises the Character tab and the fairy popups through taps, checking DataManager levels, gold
 * and magic stones along with the labels and sprites shown. Each test opens the tab with Open,
 * then sets gold or stones to exact amounts so that a purchase is either just affordable or not
 * affordable at all. The developer panel, reached through Main/Menu/Cheat, is used to reset the
 * game and to switch on automatic stat upgrades.
 */
using UnityEngine;
using Xunit;

public class CharacterTests
{
	const string Rows = "Main/CharacterTab/CellPanel/";
	const string Cards = "PopupManager/FairyChangePopup/CellPanel/";

	static DataManager Open(Game game)
	{
		game.StartMain();
		game.Tap("Main/CharacterTabButton");
		return DataManager.instance;
	}

	[Fact]
	public void UpgradeTakesItsCostAndRaisesTheLevelOnlyWhenGoldAllows()
	{
		using (Game game = new Game())
		{
			DataManager dm = Open(game);
			// From wave 3 on, the tab's NEW badge shows while an upgrade is affordable.
			dm.m_nLastPlayWave = 3;
			// Adding the cost minus the current gold leaves exactly the price of the first attack
			// upgrade; e.g. holding 7 gold with a cost of 10 adds 3.
			dm.StoreAndAchievAddGold(dm.GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Att, 0) - dm.m_nGold);
			Assert.Contains("NewButton1  [ui_new]", game.Show("Main/TabObject"));
			game.Tap(Rows + "Att/UpgradeButton");
			Assert.Equal(2, dm.m_nHeroAttLevel);
			// The upgrade took all the gold, so the second tap below must leave both the level and
			// the gold unchanged.
			Assert.Equal(0, dm.m_nGold);
			Assert.DoesNotContain("NewButton1", game.Show("Main/TabObject"));
			Assert.Equal("LV. 2", game.Find(Rows + "Att/LevelLabel").GetComponent<UILabel>().text);
			// The info text shows the attack bonus computed for the new level.
			Assert.Contains("Attack + " + dm.GetHeroStatToLevel(DefineEnum.HeroStatType.Att), game.Show(Rows + "Info"));

			game.Tap(Rows + "Att/UpgradeButton");
			Assert.Equal(2, dm.m_nHeroAttLevel);
			Assert.Equal(0, dm.m_nGold);
		}
	}

	[Fact]
	public void TheDeveloperPanelsResetBringsMainUpAsANewGame()
	{
		using (Game game = new Game())
		{
			DataManager dm = Open(game);
			dm.StoreAndAchievAddGold(1000);
			game.Tap(Rows + "Att/UpgradeButton");
			Assert.Equal("LV. 2", game.Find(Rows + "Att/LevelLabel").GetComponent<UILabel>().text);

			game.Tap("Main/Menu/Cheat");
			game.Tap("PopupManager/CheetPopup/GameReset");
			game.Wait(0.1f);
			// The reset puts the attack level back to 1 on the same DataManager instance, and the
			// tab is tapped again before its label is read.
			Assert.Equal(1, dm.m_nHeroAttLevel);
			game.Tap("Main/CharacterTabButton");
			Assert.Equal("LV. 1", game.Find(Rows + "Att/LevelLabel").GetComponent<UILabel>().text);
			Assert.Contains("Attack + " + dm.GetHeroStatToLevel(DefineEnum.HeroStatType.Att), game.Show(Rows + "Info"));
		}
	}

	// The cheapest stat is bought while any is affordable, critical and heal included, never past the gold.
	[Fact]
	public void AutoUpgradeBuysTheCheapestStatsWithinTheGold()
	{
		using (Game game = new Game())
		{
			DataManager dm = Open(game);
			foreach (DefineEnum.HeroStatType type in new[] { DefineEnum.HeroStatType.Att, DefineEnum.HeroStatType.SwordAtt, DefineEnum.HeroStatType.Hp, DefineEnum.HeroStatType.Def })
				dm.CharacterStatLevelUp(type, 5);
			dm.StoreAndAchievAddGold(40 - dm.m_nGold);
			// Switched on from the developer panel.
			game.Tap("Main/Menu/Cheat");
			game.Tap("PopupManager/CheetPopup/AutoStatUpgrade");
			// With exactly 40 gold, the expected result below is one level each of critical and
			// heal, 20 gold spent, and 20 left that buys nothing more.
			game.Wait(CommonHeader.GetInstance().AIAutoStatUpgradeTime + 0.1f);
			Assert.Equal(2, dm.m_nHeroCriticalLevel);
			Assert.Equal(2, dm.m_nHeroRecoveryLevel);
			// Attack stays at 6, so none of the raised stats was bought.
			Assert.Equal(6, dm.m_nHeroAttLevel);
			Assert.Equal(20, dm.m_nGold);
			// The rows show the new levels.
			Assert.Equal("LV. 2", game.Find(Rows + "CtPower/LevelLabel").GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void BuyingAFairyNeedsItsStonesThenOwnsAndEquipsIt()
	{
		using (Game game = new Game())
		{
			DataManager dm = Open(game);
			game.Tap(Rows + "SwordAtt/PetSprite");
			// With no magic stones, tapping an unowned fairy opens the store popup instead of
			// buying it.
			game.Tap(Cards + "Fairy1/FairyButton");
			Assert.NotNull(game.Find("PopupManager/GotoStorePopup"));
			Assert.Equal(DefineEnum.FairyState.Purchase, dm.vAttackerFairyInfo[1].ePurchaseState);
			Assert.Equal("fairyattackupgrade_1_gray", game.Find("PopupManager/FairyChangePopup/Skill0").GetComponent<UISprite>().spriteName);

			// Exactly the fairy's price is added, so buying it leaves zero stones.
			dm.AddMagicStone(dm.vAttackerFairyInfo[1].nFairyPrice);
			game.Tap(Cards + "Fairy1/FairyButton");
			Assert.Equal(0, dm.m_nMagicStone);
			Assert.Equal(DefineEnum.FairyState.Use, dm.vAttackerFairyInfo[1].ePurchaseState);
			// The fairy that was equipped before stays owned but is no longer in use.
			Assert.Equal(DefineEnum.FairyState.Open, dm.vAttackerFairyInfo[0].ePurchaseState);
			// After the purchase, Skill0 switches from its _gray sprite name to the plain one,
			// while Skill1 keeps the gray one.
			Assert.Equal("fairyattackupgrade_1", game.Find("PopupManager/FairyChangePopup/Skill0").GetComponent<UISprite>().spriteName);
			Assert.Equal("fairyattackupgrade_1_gray", game.Find("PopupManager/FairyChangePopup/Skill1").GetComponent<UISprite>().spriteName);
			Assert.NotNull(game.Find(Cards + "Fairy1/FairyUseButtonLabel"));
			// The row's pet sprite changes to the sprite of the fairy just bought.
			Assert.Equal("fairyattack2", game.Find(Rows + "SwordAtt/PetSprite").GetComponent<UISprite>().spriteName);

			// Equipping the owned one back moves the mark.
			game.Tap(Cards + "Fairy0/FairyButton");
			Assert.Equal(DefineEnum.FairyState.Use, dm.vAttackerFairyInfo[0].ePurchaseState);
			Assert.NotNull(game.Find(Cards + "Fairy0/FairyUseButtonLabel"));
			// Fairy1 shows a FairyButton again once it is no longer in use.
			Assert.NotNull(game.Find(Cards + "Fairy1/FairyButton"));
		}
	}

	[Fact]
	public void FairyLevelUpNeedsItsStones()
	{
		using (Game game = new Game())
		{
			DataManager dm = Open(game);
			game.Tap(Rows + "SwordAtt/PetSprite");
			// Only an owned fairy has the level-up button.
			Assert.DoesNotContain("UpgradeButton", game.Show(Cards + "Fairy1"));
			game.Tap(Cards + "Fairy0/FairyUseButtonLabel/UpgradeButton");
			// The price is read before the failed attempt, so an unchanged price afterwards shows
			// that the attempt did not raise the level.
			int price = dm.GetFairyUpgradePrice(DefineEnum.FairyType.Attaker, 0);
			game.Tap("PopupManager/FairyUpgradePopup/UpgradeButton");
			// With too few stones, the attempt only shows a toast.
			Assert.NotNull(game.Find("PopupManager/ToastPopup"));
			Assert.Equal(price, dm.GetFairyUpgradePrice(DefineEnum.FairyType.Attaker, 0));

			dm.AddMagicStone(price);
			game.Tap("PopupManager/FairyUpgradePopup/UpgradeButton");
			Assert.Equal(0, dm.m_nMagicStone);
			// After one level-up, the first ability equals twice FairyAddAttack, compared to three
			// decimal places.
			Assert.Equal(2 * CommonHeader.GetInstance().FairyAddAttack, dm.GetFairyLevelAbility(DefineEnum.FairyType.Attaker, 0, 0), 3);
			// Find throws for a missing path, so this shows the upgrade popup closed after the
			// purchase.
			Assert.Throws<System.Exception>(() => game.Find("PopupManager/FairyUpgradePopup"));
		}
	}
}
