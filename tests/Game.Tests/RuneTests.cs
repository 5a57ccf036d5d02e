using System.Linq;
using DefineEnum;
using Xunit;

public class RuneTests
{
	const string Popup = "PopupManager/RunePopup";

	// The hero stat a rune raises (Attack and Heal runes work on the fairies' strikes and heals).
	static float HeroStat(DataManager dm, RuneType type)
	{
		Status stat = dm.HeroManager[0].Stat;
		switch (type)
		{
		case RuneType.Speed: return -stat.CoolTime;
		case RuneType.Critical: return stat.CriticalPercent;
		case RuneType.Escape: return stat.Dex;
		}
		return dm.GetRuneAbillityValue(type);
	}

	[Fact]
	public void ADroppedRuneLevelsItsCardUpAndTheBonusReachesTheHero()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = DataManager.instance;
			// Monsters of the furthest wave's block drop runes; they are picked up.
			for (int i = 0; i < 600 && dm.m_vRuneInfoList.Values.All(r => r.nRuneValue == 0); i++) game.Wait(0.5f);
			RuneType type = dm.m_vRuneInfoList.First(p => p.Value.nRuneValue > 0).Key;
			RuneType none = dm.m_vRuneInfoList.First(p => p.Value.nRuneValue == 0).Key;
			int owned = dm.m_vRuneInfoList[type].nRuneValue;
			float stat = HeroStat(dm, type);

			game.Tap("Main/RuneButton");
			// The texts loaded before the rune table are still there.
			Assert.Contains("TitleLabel  \"Runes\"", game.Show(Popup));
			string card = Popup + "/CellPanel/CellObject(Clone)#" + (int)type;
			Assert.Equal("x" + owned, game.Find(Popup + "/Rune" + (int)type + "/Count").GetComponent<UILabel>().text);
			Assert.Contains("Lv.1", game.Show(card));
			game.Tap(card + "/UpgradeButtonObject/UpgradeButton");

			// Level 1 costs one rune and gives the level 2 bonus.
			Assert.Equal(1, dm.m_vRuneInfoList[type].nRuneLevel);
			Assert.Equal(owned - 1, dm.m_vRuneInfoList[type].nRuneValue);
			Assert.Equal("x" + (owned - 1), game.Find(Popup + "/Rune" + (int)type + "/Count").GetComponent<UILabel>().text);
			Assert.Contains("Lv.2", game.Show(card));
			Assert.Equal(stat + dm.GetRuneData(type, 1).fAbillity, HeroStat(dm, type), 3);

			// A rune with none owned stays where it is.
			game.Tap(Popup + "/CellPanel/CellObject(Clone)#" + (int)none + "/UpgradeButtonObject/UpgradeButton");
			Assert.Equal(0, dm.m_vRuneInfoList[none].nRuneLevel);
			Assert.Contains("Lv.1", game.Show(Popup + "/CellPanel/CellObject(Clone)#" + (int)none));
		}
	}
}
