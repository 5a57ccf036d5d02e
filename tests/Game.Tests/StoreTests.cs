using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests
{
	// Store rows: gem packs GEM20..GEM2800 (Cell0-5), ad buffs (Cell6-10), magic stone buffs (Cell11-15).
	const string Grid = "Main/StoreScrollView/StoreGrid/";

	[Fact]
	public void BuyingGemsAnswersUnpaidAndGrantsNothing()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			game.Tap("Main/StoreTabButton");
			game.Tap(Grid + "Cell0/BuyButton");
			Assert.Contains("The purchase failed", game.Show("PopupManager/TextPopup"));
			Assert.Equal(0, DataManager.instance.m_nMagicStone);
			Assert.Equal("0", game.Find("Main/MagicStoneLabel").GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void ABuffPaidWithPurchasedGemsRunsDownAndEnds()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = DataManager.instance;
			game.Tap("Main/StoreTabButton");
			StoreService.TestNextPurchasePaid = true;
			game.Tap(Grid + "Cell0/BuyButton");
			Assert.Equal(20, dm.m_nMagicStone);

			// The 20-stone game speed buff: 30 minutes at double speed, shown on its buff button.
			game.Tap(Grid + "Cell14/BuyButton");
			Assert.Equal(0, dm.m_nMagicStone);
			Assert.Equal(2f, dm.GameSpeed);
			UILabel time = game.Find("Main/BuffButton3/BuffTime3").GetComponent<UILabel>();
			Assert.Equal("29:59", time.text);
			game.Wait(2);
			Assert.Equal("29:57", time.text);

			// Its last second runs out: the buff is off.
			dm.m_vStoreBuffData[(int)DefineEnum.StoreBuffType.GameSpeed].fTime = 1f;
			game.Wait(1.5f);
			Assert.Equal("OFF", time.text);
			Assert.False(dm.m_vStoreBuffData[(int)DefineEnum.StoreBuffType.GameSpeed].bUseFlag);
			Assert.Equal(1f, dm.GameSpeed);
		}
	}

	[Fact]
	public void AnAdBuffPaysAdBuffTimeAndItsNextAdWaitsFiveMinutes()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			game.Tap("Main/StoreTabButton");
			game.Tap(Grid + "Cell8/BuyButton");
			Assert.Contains("No ad is available", game.Show("PopupManager/TextPopup"));
			Assert.Equal("OFF", game.Find("Main/BuffButton2/BuffTime2").GetComponent<UILabel>().text);

			// The test's own ad plays to the end: the auto heal buff runs for AdBuffTime (5 minutes).
			UnityEngine.Advertisements.Advertisement.TestNextAdAvailable = true;
			game.Tap(Grid + "Cell8/BuyButton");
			game.Wait(0.1f);
			Assert.Equal("04:59", game.Find("Main/BuffButton2/BuffTime2").GetComponent<UILabel>().text);
			game.Tap(Grid + "Cell8/BuyButton");
			Assert.Contains("Next ad in 05:00", game.Show("PopupManager"));
			Assert.Contains("05:00", game.Show(Grid + "Cell8/BuyButton/PriceLabel"));
		}
	}

	[Fact]
	public void TheChestsPlainRewardPaysTheWavesGold()
	{
		CommonHeader ch = CommonHeader.GetInstance();
		int percent = ch.TreasureMakePercent;
		try
		{
			using (Game game = new Game())
			{
				ch.TreasureMakePercent = 100;
				game.StartMain();
				DataManager dm = DataManager.instance;
				for (int i = 0; i < 900 && GameObject.Find("TreasureObject(Clone)") == null; i++) Engine.Frame();
				// The last wave's coins are picked up first.
				game.Wait(1.2f);
				game.Tap("Main/TreasureObject(Clone)");
				Assert.True(dm.m_bGamePause);
				long gold = dm.m_nGold;
				int waveGold = dm.m_nWaveInMaxGoldCount;
				Assert.Contains(waveGold.ToString(), game.Show("PopupManager/TreasurePopup/GoldGoldLabel"));

				// Too few stones for the magic stone chest: Get and Ad only.
				game.Tap("PopupManager/TreasurePopup/GetButton2");
				Assert.False(dm.m_bGamePause);
				game.Wait(1.1f);
				Assert.Equal(gold + waveGold, dm.m_nGold);
				Assert.Null(GameObject.Find("TreasurePopup"));
			}
		}
		finally
		{
			ch.TreasureMakePercent = percent;
		}
	}

	[Fact]
	public void ThePackageIsOfferedOnceAnHourOfPlayAndBuyingItAnswersUnpaid()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = DataManager.instance;
			// The first package asks for equipment level 7; the next wave offers it and pauses the game.
			dm.m_vEquipStorage[DefineEnum.EquipmentType.Weapon] = 7;
			for (int i = 0; i < 900 && GameObject.Find("PackagePopup") == null; i++) Engine.Frame();
			Assert.Contains("Starter pack", game.Show("PopupManager/PackagePopup"));
			Assert.True(dm.m_bGamePause);

			game.Tap("PopupManager/PackagePopup/BuyButton");
			Assert.Contains("The purchase failed", game.Show("PopupManager/TextPopup"));
			Assert.Equal(0, dm.m_nMagicStone);
			Assert.False(dm.vPackageProductData[0].bPackageBuyFlag);
			game.Tap("PopupManager/PackagePopup/ExitButton");
			Assert.False(dm.m_bGamePause);

			// Not offered again within the hour; offered once the hour of play has passed.
			int wave = dm.m_nNowWave;
			for (int i = 0; i < 900 && dm.m_nNowWave == wave; i++) Engine.Frame();
			game.Wait(0.1f);
			Assert.NotEqual(wave, dm.m_nNowWave);
			Assert.Null(GameObject.Find("PackagePopup"));
			dm.TotalPlayTime += 3600;
			for (int i = 0; i < 900 && GameObject.Find("PackagePopup") == null; i++) Engine.Frame();
			Assert.NotNull(GameObject.Find("PackagePopup"));
		}
	}
}
