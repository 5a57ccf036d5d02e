// Issue 13: coupons, the cloud save, the language change (through the Main scene's menu).
using System.IO;
using System.Linq;
using DefineEnum;
using HDTextLanguage;
using UnityEngine;
using Xunit;

/// <summary>
/// Coupon, cloud save and language tests, each driven through the buttons of Main's menu.
/// </summary>
public class MiscTests
{
	/// <summary>
	/// Types the code into the coupon popup and submits it. It then polls for up to 5 s (50 × 0.1
	/// s) while the Indicator flag is set, captures the popup tree as text, and closes every popup
	/// so the next call starts clean. It returns the captured text.
	/// </summary>
	static string Redeem(Game game, string code)
	{
		game.Tap("Main/Menu/Coupon");
		game.Find("PopupManager/CouponPopup/CouponLabel").GetComponent<UIInput>().value = code;
		game.Tap("PopupManager/CouponPopup/OkLabel");
		// The server answers in real time: wait for the reply (the Indicator goes off with it).
		for (int i = 0; i < 50 && Indicator.instance.m_bIndicatorFlag; i++) game.Wait(0.1f);
		string screen = game.Show("PopupManager");
		HDPopup.PopupManager.instance.CloseAllPopup();
		// If the reply took longer than the 5 s the flag is still set and this fails, rather than
		// returning a screen that lacks the reply.
		Assert.False(Indicator.instance.m_bIndicatorFlag);
		return screen;
	}

	[Fact]
	public void CouponPaysOnceEvenAfterAReload()
	{
		string saved;
		using (Game game = new Game())
		{
			game.StartMain();
			long gold = DataManager.instance.m_nGold;
			Assert.Contains(TextManager.instance.GetText("Popup_Coupon_SuccessText"), Redeem(game, "herogold"));
			Assert.Equal(gold + 5000, DataManager.instance.m_nGold);
			// The upper-case form of the code counts as the same coupon: it reports used and the
			// gold stays at gold + 5000.
			Assert.Contains(TextManager.instance.GetText("Popup_Coupon_UsedText"), Redeem(game, "HEROGOLD"));
			Assert.Contains(TextManager.instance.GetText("Popup_Coupon_WrongText"), Redeem(game, "NOSUCHCODE"));
			Assert.Equal(gold + 5000, DataManager.instance.m_nGold);
			saved = game.Data;
		}
		// The second game's data folder gets only the save file, so the used-coupon record must
		// come from that file.
		using (Game game = new Game(dir => File.Copy(Path.Combine(saved, "SuperSaveData.Data"), Path.Combine(dir, "SuperSaveData.Data"))))
		{
			game.StartMain();
			long gold = DataManager.instance.m_nGold;
			// At least the 5000 paid in the first run, carried over by the save.
			Assert.True(gold >= 5000);
			Assert.Contains(TextManager.instance.GetText("Popup_Coupon_UsedText"), Redeem(game, "HEROGOLD"));
			Assert.Equal(gold, DataManager.instance.m_nGold);
		}
	}

	[Fact]
	public void CloudRestoreBringsBackTheSavedGold()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager.instance.m_nGold = 777;
			// Saved first, so the cloud upload sends a save holding 777.
			DataManager.instance.SaveDataFile();
			game.Tap("Main/Menu/CloudSave");
			game.Tap("PopupManager/SaveDataPopup/OkLabel");
			game.Wait(0.2f);
			// Exactly one .dat file in SavedGames after the upload.
			Assert.Single(Directory.GetFiles(Path.Combine(game.Data, "SavedGames"), "*.dat"));
			Assert.False(DataManager.instance.NotSaveFlag);
			HDPopup.PopupManager.instance.CloseAllPopup();

			DataManager.instance.m_nGold = 5;
			// The local save now holds 5, so 777 after the restore can only come from the cloud
			// copy.
			DataManager.instance.SaveDataFile();
			game.Tap("Main/Menu/CloudLoad");
			Assert.Contains(TextManager.instance.GetText("LoadSafeDataText"), game.Show("PopupManager"));
			// After the load text, the game goes back to the logo scene; StartMain then runs from
			// the logo to Main again.
			game.Wait(2);
			Assert.NotNull(Object.FindObjectOfType<LogoManager>());
			game.StartMain();
			Assert.Equal(777, DataManager.instance.m_nGold);
		}
	}

	[Fact]
	public void LanguageChangeRestartsInThatLanguage()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			game.Tap("Main/Menu/Language");
			LanguageCellObject[] cells = game.Find("PopupManager/LanguagePopup").GetComponentsInChildren<LanguageCellObject>();
			// The popup lists seven language cells.
			Assert.Equal(7, cells.Length);
			Commands.Tap(cells.Single(c => c.CountryCode == HDCountryCode.ES).Button.gameObject);
			game.Wait(4);
			Assert.Equal(HDCountryCode.ES, DataManager.instance.m_eCountryCode);
			Assert.Equal("[ES] Touch to start", game.Find("Title/TouchLabel").GetComponent<UILabel>().text);
			// LanguageSave.Data holds the country code as a 4-byte int at offset 0, as
			// BitConverter writes it.
			Assert.Equal((int)HDCountryCode.ES, System.BitConverter.ToInt32(File.ReadAllBytes(Path.Combine(game.Data, "LanguageSave.Data")), 0));
		}
	}
}
