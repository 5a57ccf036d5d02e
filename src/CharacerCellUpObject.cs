/*
 * Fills the character tab header with the hero's name and its attack, hp and defense values, read
 * from DataManager and formatted with CommonHeader's gold format. It draws once in Start and again
 * whenever ListManager sends refresh code 1.
 */
using UnityEngine;

/// <summary>
/// Header of the character tab: the hero's name and current stats.
/// </summary>
public class CharacerCellUpObject : CellBase
{
	public UILabel NameLabel;
	public UILabel AttackLabel;
	public UILabel HpLabel;
	public UILabel DefLabel;

	void Start()
	{
		UpdateCell();
	}

	// 1 (rebind) redraws; the gold check changes nothing here.
	public override void UpdateData(int refreshType)
	{
		// Any other refresh code leaves the labels as they are.
		if (refreshType == 1)
			UpdateCell();
	}

	public void UpdateCell()
	{
		string format = CommonHeader.GetInstance().GoldFormat;
		NameLabel.text = HDTextLanguage.TextManager.instance.GetText("CharacterInfo_Name");
		// Each stat line is the localized stat word, a space, then the stat value formatted with
		// the shared gold format, so the same number style appears here as for gold.
		AttackLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_CharacterStat_Att") + " " + string.Format(format, DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Att));
		HpLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_CharacterStat_Hp") + " " + string.Format(format, DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Hp));
		DefLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_CharacterStat_Def") + " " + string.Format(format, DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Def));
		// Fonts are set after the texts are written, once for each of the four labels.
		HDTextLanguage.TextManager.instance.SetFont(NameLabel);
		HDTextLanguage.TextManager.instance.SetFont(AttackLabel);
		HDTextLanguage.TextManager.instance.SetFont(HpLabel);
		HDTextLanguage.TextManager.instance.SetFont(DefLabel);
	}
}
