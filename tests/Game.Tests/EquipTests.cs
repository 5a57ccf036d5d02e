// Issue 7: the Equipment tab (material and stone upgrades), the equipment gamble and its break-down.
using System.Linq;
using DefineEnum;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its own Game, so gold, stones, material counts and equipment slots start from a
/// new data folder, and the tests run one at a time under the assembly attribute in Game.cs.
/// </summary>
public class EquipTests
{
	/// <summary>
	/// Scene path prefix of the Equipment tab's rows. Rows are named after EquipmentType values,
	/// which lets the gamble test build paths by concatenating eType.
	/// </summary>
	const string Cells = "Main/EquipTab/CellPanel/";

	/// <summary>
	/// Goes from the logo through the title to Main, opens the tab, and returns the DataManager
	/// instance as it stands once Main is running.
	/// </summary>
	static DataManager OpenTab(Game game)
	{
		game.StartMain();
		game.Tap("Main/EquipTabButton");
		return DataManager.instance;
	}

	[Fact]
	public void UpgradeWithEnoughMaterialsUsesThemAndRaisesTheSlot()
	{
		using (Game game = new Game())
		{
			DataManager dm = OpenTab(game);
			// Three weapon materials are added. The level 0 upgrade leaves one, as asserted below,
			// so it used two (3 − 2 = 1).
			dm.AddDropItem((int)EquipmentType.Weapon, 3);
			game.Tap(Cells + "Weapon/MakeButton");
			Assert.Equal(1, dm.m_vEquipStorage[EquipmentType.Weapon]);
			Assert.Equal(1, dm.GetDroptItemCount((int)EquipmentType.Weapon));
			Assert.Equal("Weapon +1", game.Find(Cells + "Weapon/EquipNameLabel").GetComponent<UILabel>().text);
			Assert.Equal("weapon_2", game.Find("Main/CharacterParent/Hero/Weapon").GetComponent<UISprite>().spriteName);

			// Level 1 needs 3: one is not enough, and too few stones open the store popup instead.
			game.Tap(Cells + "Weapon/MakeButton");
			// No magic stones are held. The stone button opens the store popup instead of
			// upgrading, and the slot and the material count stay at 1.
			game.Tap(Cells + "Weapon/MagicStoneMakeButton");
			Assert.Equal(1, dm.m_vEquipStorage[EquipmentType.Weapon]);
			Assert.Equal(1, dm.GetDroptItemCount((int)EquipmentType.Weapon));
			Assert.NotNull(Object.FindObjectOfType<GotoStorePopup>());
		}
	}

	[Fact]
	public void GamblePieceBetterThanTheWornOneCanBeEquipped()
	{
		using (Game game = new Game())
		{
			DataManager dm = OpenTab(game);
			// Gold is set to exactly the cost, so the 0 asserted after the purchase shows that the
			// full cost was charged.
			dm.m_nGold = dm.m_nBuyEquipCost;
			game.Tap(Cells + "EquipWindow/GoldBuyButton");
			game.Tap("PopupManager/EquipBuyPopup/OKButton");
			Assert.Equal(0, dm.m_nGold);
			EquipGamblePopup gamble = Object.FindObjectOfType<EquipGamblePopup>();
			int index = gamble.m_nEquipIndex;
			// A fresh game's slots are at 0, so a drawn index above 0 beats the piece being worn.
			Assert.True(index > 0);
			game.Tap("PopupManager/EquipGamblePopup/UseButtonObject");
			// Using the piece writes its index into the drawn type's storage slot, sets the hero
			// sprite for that type to the index's sprite name, and closes the popup.
			Assert.Equal(index, dm.m_vEquipStorage[gamble.eType]);
			Assert.Equal(dm.GetEquipDataSpriteName(gamble.eType, index), game.Find("Main/CharacterParent/Hero/" + gamble.eType).GetComponent<UISprite>().spriteName);
			Assert.Null(Object.FindObjectOfType<EquipGamblePopup>());
			// The tab's row shows the new piece from the next frame on.
			game.Wait(0.1f);
			Assert.Equal(dm.GetEquipDataSpriteName(gamble.eType, index), game.Find(Cells + gamble.eType).GetComponent<EquipCellScript>().Equip2DSprite.sprite2D.name);
			Assert.Equal(gamble.eType + " +" + index, game.Find(Cells + gamble.eType + "/EquipNameLabel").GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void GambleDrawsEveryTypeAndBreakingDownAPieceRaisesItsStat()
	{
		using (Game game = new Game())
		{
			DataManager dm = OpenTab(game);
			var drawn = new System.Collections.Generic.HashSet<EquipmentType>();
			// Twenty magic-stone draws. The engine is seeded to 1 in Game, so the same draws
			// repeat, and all four types are expected among them.
			for (int i = 0; i < 20; i++)
			{
				// Sum of the four hero stat levels before the draw. The check compares sums, so it
				// does not need to know which stat a type feeds.
				int levels = dm.m_nHeroAttLevel + dm.m_nHeroHpLevel + dm.m_nHeroDefLevel + dm.m_nHeroCriticalLevel;
				// Stones are set to exactly the price each round, so the 0 after the purchase also
				// shows that nothing carried over from the previous round.
				dm.m_nMagicStone = CommonHeader.GetInstance().BuyEquipCostToMagicStone;
				game.Tap(Cells + "EquipWindow/MagicStoneBuyButton");
				game.Tap("PopupManager/EquipBuyPopup/OKButton");
				Assert.Equal(0, dm.m_nMagicStone);
				EquipGamblePopup gamble = Object.FindObjectOfType<EquipGamblePopup>();
				drawn.Add(gamble.eType);
				game.Tap("PopupManager/EquipGamblePopup/WasteButtonObject");
				// The slot's stat rises by the table's levels for the piece's type and grade.
				int grade = dm.GetEquipLocalData(gamble.eType, gamble.m_nEquipIndex).nGrade;
				Assert.True(grade > 0);
				// Single requires exactly one break-down row for the type and grade; a missing or
				// duplicate row fails here.
				int plus = dm.vEquipmentDeactivateData.Single(d => d.nType == (int)gamble.eType && d.nOrder == grade).nPlusValue;
				Assert.Equal(levels + plus, dm.m_nHeroAttLevel + dm.m_nHeroHpLevel + dm.m_nHeroDefLevel + dm.m_nHeroCriticalLevel);
				// The break-down is confirmed first; then the buy popup still open over the tab is
				// cancelled so the next round starts from the tab.
				game.Tap("PopupManager/EquipGamblePopup/WasteOkButtonObject");
				game.Tap("PopupManager/EquipBuyPopup/CancelButton");
			}
			Assert.Equal(4, drawn.Count);
			// Breaking down never equips anything: after all 20 rounds every slot is still at 0.
			Assert.All(dm.m_vEquipStorage.Values, level => Assert.Equal(0, level));
		}
	}
}
