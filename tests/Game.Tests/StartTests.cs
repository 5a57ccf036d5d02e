/*
 * Checks start-up: the value check behind the first call, and that the first 4 s reach the title
 * in the language saved in LanguageSave.Data or, when that file is absent, in the system language,
 * which is then written to the file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SecValuesKeepTheirValues()
	{
		EvriRen.SecValueTest.Test();
	}

	[Fact]
	public void StartReachesTitleInTheSavedLanguage()
	{
		// Writes the ES code as four bytes, the layout that the language change test reads back.
		using (Game game = new Game(dir => File.WriteAllBytes(Path.Combine(dir, "LanguageSave.Data"), System.BitConverter.GetBytes((int)DefineEnum.HDCountryCode.ES))))
		{
			game.Wait(4);
			Assert.NotNull(Object.FindObjectOfType<TitleManager>());
			Assert.Equal(DefineEnum.HDCountryCode.ES, DataManager.instance.m_eCountryCode);
			Assert.StartsWith("[ES]", HDTextLanguage.TextManager.instance.GetText("Common_Okay"));
		}
	}

	[Fact]
	public void StartWithoutSavedLanguageTakesTheSystemLanguage()
	{
		// Game calls the prepare callback before the scenes start, so the system language is
		// already French when start-up reads it.
		using (Game game = new Game(dir => Application.systemLanguage = SystemLanguage.French))
		{
			game.Wait(4);
			Assert.NotNull(Object.FindObjectOfType<TitleManager>());
			Assert.Equal("[FR] OK", HDTextLanguage.TextManager.instance.GetText("Common_Okay"));
			Assert.True(File.Exists(Path.Combine(game.Data, "LanguageSave.Data")));
		}
	}
}
