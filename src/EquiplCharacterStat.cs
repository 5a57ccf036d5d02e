/*
 * Fills a hero stat panel with each stat at the hero's current level, plus a bonus value from
 * equipment or fairies beside it, using localized format strings. Start caches those strings, runs
 * CellUpdate once, and then sets the fixed headings and the fonts. UpdateData reruns CellUpdate
 * only for the Tap refresh type. StatLabelList needs at least twelve labels, paired as a base
 * value followed by its bonus.
 */
using UnityEngine;
using HDTextLanguage;


public class EquiplCharacterStat : CellBase {

	public UILabel[] StatLabelList;
	DataManager DM;

    public UILabel StoryCompleteAccPercentLabel;
    public UILabel NameLabel;
    public UILabel StoryCompleteRewardTextLabel;
    public UILabel AttackTextLabel;
    public UILabel DefTextLabel;

	string att;
	string swordatt;
	string cri;
	string hp;
	string def;
	string heal;
	string equipmentString;
    string criString;
    string accString;


    /// <summary>
    /// Groups thousands and drops decimals, so a bonus of 1234.6 is shown as "1,235%".
    /// </summary>
    string StoryCompleteString = "{0:#,##0}%";



	// Use this for initialization
	void Start () {

		DM = DataManager.instance;

		// Each text is later passed to string.Format with a single argument, so these must be
		// loaded before CellUpdate runs.
		att = TextManager.instance.GetText("CharacterInfo_AttackAbility");
		swordatt = TextManager.instance.GetText("CharacterInfo_BlessAbility");
		cri = TextManager.instance.GetText("CharacterInfo_CriticalAbility");
		hp = TextManager.instance.GetText("CharacterInfo_HpAbility");
		def = TextManager.instance.GetText("CharacterInfo_DefAbility");
		heal = TextManager.instance.GetText("CharacterInfo_RecoveryAbility");
        equipmentString = TextManager.instance.GetText("CharacterInfo_Equip");
        criString = TextManager.instance.GetText("CharacterInfo_CriticalEquip");
        accString = TextManager.instance.GetText("CharacterInfo_Acc");		

		// Has to come after the text lookups above, because string.Format throws on a null format
		// string.
		CellUpdate ();

        NameLabel.text = TextManager.instance.GetText("CharacterInfo_Name");
        StoryCompleteRewardTextLabel.text = TextManager.instance.GetText("CharacterInfo_MapRewardMent");

        AttackTextLabel.text = TextManager.instance.GetText("CharacterInfo_AttackText");
        DefTextLabel.text = TextManager.instance.GetText("CharacterInfo_DefText");

        TextManager.instance.SetFont(StoryCompleteAccPercentLabel);
        TextManager.instance.SetFont(NameLabel);
        TextManager.instance.SetFont(StoryCompleteRewardTextLabel);
        TextManager.instance.SetFont(AttackTextLabel);
        TextManager.instance.SetFont(DefTextLabel);





		for(int i = 0; i < StatLabelList.Length; i++){
			TextManager.instance.SetFont(StatLabelList[i]);
		}

	}
	
	/// <summary>
	/// Only Tap redraws the stats. Gold matches a case but does nothing, and any other value falls
	/// through without effect.
	/// </summary>
	public override void UpdateData (int refreshType){
		switch (refreshType) {
		case ((int)DefineEnum.UpgradeType.Tap):
			CellUpdate ();
			break;
		case((int)DefineEnum.UpgradeType.Gold):
			break;
		}
	}

	public void CellUpdate(){

		// UpdateData can reach this method before Start has cached the manager, so the instance is
		// fetched here when it is missing.
		if (DM == null) {
			DM = DataManager.instance;
		}

		StatLabelList [0].text = string.Format (att, DM.GetHeroStatToLevel (DefineEnum.HeroStatType.Att));
		// The bonus is the base stat times the equipment factor, and the cast to long drops any
		// fraction, so a product of 37.5 is shown as 37.
		StatLabelList [1].text = string.Format (equipmentString, (long)(DM.GetHeroStatToLevel (DefineEnum.HeroStatType.Att) * DM.GetEquipAbility (0)));

		StatLabelList [2].text = string.Format (swordatt, DM.GetHeroStatToLevel (DefineEnum.HeroStatType.SwordAtt));
		// There is no long cast here, so the product goes to the format string unrounded.
		StatLabelList [3].text = string.Format (accString, (DM.GetHeroStatToLevel (DefineEnum.HeroStatType.SwordAtt) * DM.GetFairyAbility (DefineEnum.FairyType.Attaker, DefineEnum.FairyAbilityType.AddHeal10Percent)));

		// Critical uses the overload of GetHeroStatToLevel that takes no argument.
		StatLabelList [4].text = string.Format (cri, DM.GetHeroStatToLevel ());
		// Shows equipment ability 3 as it is, without multiplying it by a base stat.
		StatLabelList [5].text = string.Format (criString, DM.GetEquipAbility (3));

		StatLabelList [6].text = string.Format (hp, DM.GetHeroStatToLevel (DefineEnum.HeroStatType.Hp));
		StatLabelList [7].text = string.Format (equipmentString, (long)(DM.GetHeroStatToLevel (DefineEnum.HeroStatType.Hp) * DM.GetEquipAbility (1)));

		StatLabelList [8].text = string.Format (def, DM.GetHeroStatToLevel (DefineEnum.HeroStatType.Def));
		StatLabelList [9].text = string.Format (equipmentString, (long)(DM.GetHeroStatToLevel (DefineEnum.HeroStatType.Def) * DM.GetEquipAbility (2)));

		StatLabelList [10].text = string.Format (heal, DM.GetHeroStatToLevel (DefineEnum.HeroStatType.Heal));
		StatLabelList [11].text = string.Format (accString, DM.GetHeroStatToLevel (DefineEnum.HeroStatType.Heal) * DM.GetFairyAbility (DefineEnum.FairyType.Healer, DefineEnum.FairyAbilityType.AddHeal10Percent));

        this.StoryCompleteAccPercentLabel.text =  string.Format(StoryCompleteString, DataManager.instance.StoryGoldBonus());

	}

}
