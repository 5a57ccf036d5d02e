/*
 * Drives one row of a hero-stat upgrade list: it shows a stat's level, value and gold cost, and
 * for the two fairy-linked stats also the fairy in use and its five ability icons.
 * CharacterStatCellDataSet is the entry point; it stores the stat type and companion cell, reads
 * every figure from DataManager.instance, then calls UseFairyIconSetting and GoldCheckUpdate.
 * UpdateData lets the list owner refresh either just the gold-dependent tint or the whole row.
 * UpgradeButtonClick spends the level-up through DataManager, rebuilds this row, and pushes
 * refresh flags and effects out to the rest of the game. Apart from the cached cost, level and
 * strings, all state lives in DataManager.
 */
using System.Text;
using UnityEngine;

public class PetCellObject : CellBase
{
    public UILabel LevelLabel;
    public UILabel StatLabel;
    public UILabel CommentLabel;
    public UIButton UpgradeButton;
    public UILabel UpgradeButtonLabel;
    public UISprite EquipSprite;
    public UISprite ButtonSprite;
    /// <summary>
    /// Stat this row shows; set by CharacterStatCellDataSet and read by every later refresh,
    /// upgrade and popup call.
    /// </summary>
    public DefineEnum.HeroStatType StatType;
    public GameObject YesMoneyLabel;
    public UISprite PetSprite;
    public UILabel PetSkillLabel;
    public UIWidget PetBackgroundRect;
    /// <summary>
    /// Five ability icons and labels, written at indexes 0 to 4, and only for SwordAtt and Heal
    /// rows.
    /// </summary>
    public UISprite[] FairySkillSprite;
    public UILabel[] FairySkillLabel;
    //Label
    public UILabel StrongLabel;
    public UILabel GoldTextLabel;
    public UILabel SkinChangeLabel;
    public UISprite GoldSprite;

    /// <summary>
    /// Cost in gold of the next level as of the last data set or upgrade; GoldCheckUpdate compares
    /// current gold against this cached value rather than asking DataManager again.
    /// </summary>
    int UpgradeCost;
    /// <summary>
    /// Level of the shown stat captured when the row was last filled, so isChangeInfomation can
    /// tell whether DataManager has moved on since.
    /// </summary>
    int m_nLevel;
    /// <summary>
    /// Localized format strings for the SwordAtt and Heal stat lines; each is filled with the
    /// current level value and the upgrade value.
    /// </summary>
    private string swordString;
    private string healString;
    /// <summary>
    /// Companion cell passed in with the data; it is asked to UpdateCell after each upgrade and
    /// handed back unchanged on every rebuild.
    /// </summary>
    CharacerCellUpObject InfoObject;
    void Awake ()
    {
        // Forces the cell onto z = 0 while keeping its x and y, so a row placed at another depth
        // is flattened onto the panel plane.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);

        // Fixed texts and the two format strings are looked up once here; labels that get per-stat
        // text later only have their font set.
        GoldTextLabel.text = HDTextLanguage.TextManager.instance.GetText("Gold");
        SkinChangeLabel.text = HDTextLanguage.TextManager.instance.GetText("PetChangeButton");
        swordString = HDTextLanguage.TextManager.instance.GetText("CharacterCell_BlessText");
        healString = HDTextLanguage.TextManager.instance.GetText("CharacterCell_RecoveryText");
        StrongLabel.text = HDTextLanguage.TextManager.instance.GetText("PetCellStrongText");
        HDTextLanguage.TextManager.instance.SetFont(LevelLabel);
        HDTextLanguage.TextManager.instance.SetFont(StatLabel);
        HDTextLanguage.TextManager.instance.SetFont(CommentLabel);
        HDTextLanguage.TextManager.instance.SetFont(UpgradeButtonLabel);
        HDTextLanguage.TextManager.instance.SetFont(PetSkillLabel);
        HDTextLanguage.TextManager.instance.SetFont(StrongLabel);
        HDTextLanguage.TextManager.instance.SetFont(GoldTextLabel);
        HDTextLanguage.TextManager.instance.SetFont(SkinChangeLabel);
        HDTextLanguage.TextManager.instance.SetFont(PetSkillLabel);

        // Every fairy ability label gets the language font, however many the array holds;
        // CharacterStatCellDataSet later writes into the first five.
        for(int i = 0; i < FairySkillLabel.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(FairySkillLabel[i]);
        }


    }

    /// <summary>
    /// Fills the whole row for one stat type and remembers type and companion cell for later
    /// refreshes and upgrades. Each case writes the comment, the 'LV. n' text, the cached level and
    /// the stat value; at Heal level 12, for instance, the level label becomes 'LV. 12' and
    /// healString is formatted with the level value and the upgrade value. Types not listed leave
    /// these labels untouched but still get a cost and a gold tint.
    /// </summary>
    public void CharacterStatCellDataSet(DefineEnum.HeroStatType type, CharacerCellUpObject Info)
    {
        // The strings are re-read when empty so a call that arrives before Awake has loaded them
        // still formats the stat line.
        if (string.IsNullOrEmpty(swordString))
        {
            swordString = HDTextLanguage.TextManager.instance.GetText("CharacterCell_BlessText");
        }

        if (string.IsNullOrEmpty(healString))
        {
            healString = HDTextLanguage.TextManager.instance.GetText("CharacterCell_RecoveryText");
        }

        // The same builder serves the level text and, after being emptied, the fairy skill text.
        StringBuilder sb = new StringBuilder();
        StatType = type;
        InfoObject = Info;

        switch (StatType)
        {
            case DefineEnum.HeroStatType.Att:
                CommentLabel.text = "공격력";
                sb.Append("LV. ");
                sb.Append(DataManager.instance.m_nHeroAttLevel);
                LevelLabel.text = sb.ToString();
                m_nLevel = DataManager.instance.m_nHeroAttLevel;
                // Plain stat types show the upgrade value alone, while Heal and SwordAtt go
                // through a format string.
                StatLabel.text = "" + DataManager.instance.GetHeroStatToUpgradeData(StatType);
                break;

            case DefineEnum.HeroStatType.Hp:
                CommentLabel.text = "체력";
                sb.Append("LV. ");
                sb.Append(DataManager.instance.m_nHeroHpLevel);
                LevelLabel.text = sb.ToString();
                m_nLevel = DataManager.instance.m_nHeroHpLevel;
                StatLabel.text = "" + DataManager.instance.GetHeroStatToUpgradeData(StatType);
                break;

            case DefineEnum.HeroStatType.Def:
                CommentLabel.text = "방어력";
                sb.Append("LV. ");
                sb.Append(DataManager.instance.m_nHeroDefLevel);
                LevelLabel.text = sb.ToString();
                m_nLevel = DataManager.instance.m_nHeroDefLevel;
                StatLabel.text = "" + DataManager.instance.GetHeroStatToUpgradeData(StatType);
                break;

            case DefineEnum.HeroStatType.CtPower:
                CommentLabel.text = "치명타";
                sb.Append("LV. ");
                sb.Append(DataManager.instance.m_nHeroCriticalLevel);
                LevelLabel.text = sb.ToString();
                m_nLevel = DataManager.instance.m_nHeroCriticalLevel;
                StatLabel.text = "" + DataManager.instance.GetHeroStatToUpgradeData(StatType);
                break;

            case DefineEnum.HeroStatType.Heal:
                CommentLabel.text = HDTextLanguage.TextManager.instance.GetText("Character_Comment6");
                sb.Append("LV. ");
                sb.Append(DataManager.instance.m_nHeroRecoveryLevel);
                LevelLabel.text = sb.ToString();
                m_nLevel = DataManager.instance.m_nHeroRecoveryLevel;
                // Heal and SwordAtt are the only cases that touch the fairy arrays, so those
                // arrays must hold at least five entries for rows of these two types.
                StatLabel.text = string.Format(healString, DataManager.instance.GetHeroStatToLevel(StatType), DataManager.instance.GetHeroStatToUpgradeData(StatType));
                // All five ability icons start in their grey variant; UseFairyIconSetting below
                // switches unlocked ones to the coloured names, so the greys must be written
                // first.
                EquipSprite.spriteName = "characterupgrade_5";
                FairySkillSprite[0].spriteName = "fairyhealupgrade_1_gray";
                FairySkillSprite[1].spriteName = "fairyhealupgrade_1_gray";
                FairySkillSprite[2].spriteName = "fairyhealupgrade_1_gray";
                FairySkillSprite[3].spriteName = "fairyhealupgrade_2_gray";
                FairySkillSprite[4].spriteName = "fairyhealupgrade_3_gray";
                FairySkillLabel[0].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle4");
                FairySkillLabel[1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle4");
                FairySkillLabel[2].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle4");
                FairySkillLabel[3].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle5");
                FairySkillLabel[4].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle6");
                break;

            case DefineEnum.HeroStatType.SwordAtt:
                CommentLabel.text = CommentLabel.text = HDTextLanguage.TextManager.instance.GetText("Character_Comment2");
                sb.Append("LV. ");
                sb.Append(DataManager.instance.m_nHeroSwordLevel);
                LevelLabel.text = sb.ToString();
                m_nLevel = DataManager.instance.m_nHeroSwordLevel;
                StatLabel.text = string.Format(swordString, DataManager.instance.GetHeroStatToLevel(StatType), DataManager.instance.GetHeroStatToUpgradeData(StatType));
                EquipSprite.spriteName = "characterupgrade_6";
                FairySkillSprite[0].spriteName = "fairyattackupgrade_1_gray";
                FairySkillSprite[1].spriteName = "fairyattackupgrade_1_gray";
                FairySkillSprite[2].spriteName = "fairyattackupgrade_1_gray";
                FairySkillSprite[3].spriteName = "fairyattackupgrade_2_gray";
                FairySkillSprite[4].spriteName = "fairyattackupgrade_3_gray";
                FairySkillLabel[0].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle1");
                FairySkillLabel[1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle1");
                FairySkillLabel[2].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle1");
                FairySkillLabel[3].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle2");
                FairySkillLabel[4].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle3");
                break;
        }
        // The cost is taken after the level has been read, so it matches the level just shown, and
        // it is cached for GoldCheckUpdate.
        UpgradeCost = DataManager.instance.GetHeroStatToUpgradeCostData(StatType, 0);
        UpgradeButtonLabel.text = string.Format(CommonHeader.GetInstance().GoldFormat, UpgradeCost);

        // Empties the builder so the fairy text does not start with the level string.
        sb.Remove(0, sb.Length);

        // Runs for every type but only changes sprites for SwordAtt and Heal.
        UseFairyIconSetting();
        switch (StatType)
        {
            case DefineEnum.HeroStatType.SwordAtt:
                // Shows only the first fairy whose state is Use; the break stops the scan there.
                // If none is in use, PetSkillLabel and PetSprite keep whatever they showed before.
                for (int i = 0; i < DataManager.instance.vAttackerFairyInfo.Count; i++)
                {
                    if (DataManager.instance.vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        sb.Append(HDTextLanguage.TextManager.instance.GetText(DataManager.instance.vAttackerFairyInfo[i].strName));
                        sb.Append(" : ");
                        sb.Append(HDTextLanguage.TextManager.instance.GetText(DataManager.instance.vAttackerFairyInfo[i].strSkillComment));

                        PetSkillLabel.text = sb.ToString();
                        // Sprite names are numbered from 1, so list entry i maps to the sprite
                        // with suffix i + 1.
                        PetSprite.spriteName = "fairyattack" + (i + 1);
                        // MakePixelPerfect resets the sprite to its native size, then both sides
                        // are scaled by the same ratio so its width matches the background: a 100
                        // by 80 sprite in a 200-wide background gets ratio 2 and becomes 200 by
                        // 160. The int casts drop any fraction.
                        PetSprite.MakePixelPerfect();
                        float ratio = (float)PetBackgroundRect.width / (float)PetSprite.width;
                        PetSprite.width = (int)((float)PetSprite.width * ratio);
                        PetSprite.height = (int)((float)PetSprite.height * ratio);
                        break;
                    }
                }
                break;
            case DefineEnum.HeroStatType.Heal:
                // Same rule as the attacker branch: the first fairy in Use wins, shown with the
                // heal sprite names.
                for (int i = 0; i < DataManager.instance.vHealerFairyInfo.Count; i++)
                {
                    if (DataManager.instance.vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        sb.Append(HDTextLanguage.TextManager.instance.GetText(DataManager.instance.vHealerFairyInfo[i].strName));
                        sb.Append(" : ");
                        sb.Append(HDTextLanguage.TextManager.instance.GetText(DataManager.instance.vHealerFairyInfo[i].strSkillComment));

                        PetSkillLabel.text = sb.ToString();
                        PetSprite.spriteName = "fairyheal" + (i + 1);
                        PetSprite.MakePixelPerfect();
                        float ratio = (float)PetBackgroundRect.width / (float)PetSprite.width;
                        PetSprite.width = (int)((float)PetSprite.width * ratio);
                        PetSprite.height = (int)((float)PetSprite.height * ratio);
                        break;
                    }
                }
                break;
        }

        // Tints the button last, once UpgradeCost holds the cost for the level now shown.
        GoldCheckUpdate();
    }

    /// <summary>
    /// Colours the ability icons for SwordAtt and Heal from the fairy list: an entry whose state is
    /// Open or Use gets the coloured sprite, any other state the grey one. List index i writes icon
    /// slot i - 1, so entries 1 to 3 set icons 0 to 2 with the first tier, entry 4 sets icon 3 with
    /// the second and entry 5 sets icon 4 with the third; entry 0 and any index above 5 match no
    /// case and change nothing.
    /// </summary>
    public void UseFairyIconSetting()
    {
        switch (StatType)
        {
            case DefineEnum.HeroStatType.SwordAtt:
                for (int i = 0; i < DataManager.instance.vAttackerFairyInfo.Count; i++)
                {
                    if (DataManager.instance.vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Open || DataManager.instance.vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        switch (i)
                        {
                            case 1:
                            case 2:
                            case 3:
                                FairySkillSprite[i - 1].spriteName = "fairyattackupgrade_1";
                                break;
                            case 4:
                                FairySkillSprite[i - 1].spriteName = "fairyattackupgrade_2";
                                break;
                            case 5:
                                FairySkillSprite[i - 1].spriteName = "fairyattackupgrade_3";
                                break;
                        }
                    }
                    else
                    {
                        switch (i)
                        {
                            case 1:
                            case 2:
                            case 3:
                                FairySkillSprite[i - 1].spriteName = "fairyattackupgrade_1_gray";
                                break;
                            case 4:
                                FairySkillSprite[i - 1].spriteName = "fairyattackupgrade_2_gray";
                                break;
                            case 5:
                                FairySkillSprite[i - 1].spriteName = "fairyattackupgrade_3_gray";
                                break;
                        }
                    }
                }
                break;
            case DefineEnum.HeroStatType.Heal:
                for (int i = 0; i < DataManager.instance.vHealerFairyInfo.Count; i++)
                {
                    if (DataManager.instance.vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Open || DataManager.instance.vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        switch (i)
                        {
                            case 1:
                            case 2:
                            case 3:
                                FairySkillSprite[i - 1].spriteName = "fairyhealupgrade_1";
                                break;
                            case 4:
                                FairySkillSprite[i - 1].spriteName = "fairyhealupgrade_2";
                                break;
                            case 5:
                                FairySkillSprite[i - 1].spriteName = "fairyhealupgrade_3";
                                break;
                        }
                    }
                    else
                    {
                        switch (i)
                        {
                            case 1:
                            case 2:
                            case 3:
                                FairySkillSprite[i - 1].spriteName = "fairyhealupgrade_1_gray";
                                break;
                            case 4:
                                FairySkillSprite[i - 1].spriteName = "fairyhealupgrade_2_gray";
                                break;
                            case 5:
                                FairySkillSprite[i - 1].spriteName = "fairyhealupgrade_3_gray";
                                break;
                        }
                    }
                }
                break;
        }
    }


    void LateUpdate()
    {

    }

    /// <summary>
    /// Returns true when the level cached by the last data set differs from DataManager's current
    /// level for this stat type; equal levels or types not listed give false.
    /// </summary>
    bool isChangeInfomation()
    {
        switch (StatType)
        {
            case DefineEnum.HeroStatType.Att:
                if (m_nLevel != DataManager.instance.m_nHeroAttLevel)
                {
                    return true;
                }
                break;
            case DefineEnum.HeroStatType.SwordAtt:
                if (m_nLevel != DataManager.instance.m_nHeroSwordLevel)
                {
                    return true;
                }
                break;
            case DefineEnum.HeroStatType.Hp:
                if (m_nLevel != DataManager.instance.m_nHeroHpLevel)
                {
                    return true;
                }
                break;
            case DefineEnum.HeroStatType.Def:
                if (m_nLevel != DataManager.instance.m_nHeroDefLevel)
                {
                    return true;
                }
                break;
            case DefineEnum.HeroStatType.CtPower:
                if (m_nLevel != DataManager.instance.m_nHeroCriticalLevel)
                {
                    return true;
                }
                break;
            case DefineEnum.HeroStatType.Heal:
                if (m_nLevel != DataManager.instance.m_nHeroRecoveryLevel)
                {
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Does nothing unless current gold covers the next level's cost, with equal gold counting as
    /// enough. CharacterStatLevelUp runs before the row is rebuilt so the rebuild reads the new
    /// level, and the two refresh flags are raised for other views that read them.
    /// </summary>
    public void UpgradeButtonClick()
    {
        if (DataManager.instance.m_nGold >= DataManager.instance.GetHeroStatToUpgradeCostData(StatType, 0))
        {
            DataManager.instance.CharacterStatLevelUp(StatType);
            CharacterStatCellDataSet(StatType, InfoObject);
            DataManager.instance.m_bChangeCharacterStatRefreshFlag = true;
            DataManager.instance.m_bEquipCharacterStatRefreshFlag = true;

            UpgradeCost = DataManager.instance.GetHeroStatToUpgradeCostData(StatType, 0);
            UpgradeButtonLabel.text = string.Format(CommonHeader.GetInstance().GoldFormat, UpgradeCost);

            // Hero data is re-initialised after the level-up, then the companion cell and every
            // list cell of the SkillUnlockCheck view are refreshed.
            DataManager.instance.UpAddAchievementCount(DefineEnum.AchievementConditionType.CharacterUpgrade);
            DataManager.instance.GameHeroDataInit(true);
            InfoObject.UpdateCell();

            ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillUnlockCheck);

            // While the player's last wave is below 6, an upgrade also ends the Part6 tutorial.
            if (DataManager.instance.m_nLastPlayWave < 6)
            {
                TutorialManager.instance.TutorialEnd(DefineEnum.TutorialType.Part6);
            }

            EffectManager.instance.UIEffect(DefineEnum.EffectType.CharacterUpgradeEffect, EquipSprite.transform);
            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Button_Press, false, 0.6f, 1f);
            // The level-up effect is placed at the first entry of HeroManager, once in the world
            // and once as a HUD effect.
            EffectManager.instance.PlayEffect(DefineEnum.EffectType.LevelUpEffect, DataManager.instance.HeroManager[0].transform.localPosition);
            EffectManager.instance.HudEffect(DefineEnum.EffectType.LevelUpEffect, DataManager.instance.HeroManager[0].transform);
            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Recovery_02, false, 0.6f, 1);

            // 로그-강화
            switch (StatType)
            {
                // Each log call reads the level after the upgrade, so the logged value is the new
                // level.
                case DefineEnum.HeroStatType.Att:
                    HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_ATTACK, DataManager.instance.m_nHeroAttLevel);
                    break;
                case DefineEnum.HeroStatType.Def:
                    HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_DEFENCE, DataManager.instance.m_nHeroDefLevel);
                    break;
                case DefineEnum.HeroStatType.Hp:
                    HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_HP, DataManager.instance.m_nHeroHpLevel);
                    break;
                case DefineEnum.HeroStatType.Heal:
                    HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_HEAL, DataManager.instance.m_nHeroRecoveryLevel);
                    break;
                case DefineEnum.HeroStatType.SwordAtt:
                    HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_BREATH, DataManager.instance.m_nHeroSwordLevel);
                    break;
                case DefineEnum.HeroStatType.CtPower:
                    HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_CRITICAL, DataManager.instance.m_nHeroCriticalLevel);
                    break;
            }
        }
    }

    /// <summary>
    /// Opens the fairy change popup on top of current popups and sets it to attacker or healer
    /// fairies by stat type; for other types the popup opens without DataSetting being called.
    /// </summary>
    public void FairyChangePopupClick()
    {
        var fairyChangePopupObject = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.FairyChangePopup, DefineEnum.PopupAddType.Overlap);

        switch (StatType)
        {
            case DefineEnum.HeroStatType.SwordAtt:
                fairyChangePopupObject.GetComponent<FairyChangePopup>().DataSetting(DefineEnum.FairyType.Attaker);
                break;
            case DefineEnum.HeroStatType.Heal:
                fairyChangePopupObject.GetComponent<FairyChangePopup>().DataSetting(DefineEnum.FairyType.Healer);
                break;
        }
    }

    /// <summary>
    /// refreshType 0 only retints for the current gold, 1 rebuilds the whole row from DataManager,
    /// and any other value does nothing.
    /// </summary>
    public override void UpdateData(int refreshType)
    {
        switch (refreshType)
        {
            case 0:
                GoldCheckUpdate();
                break;
            case 1:
                CharacterStatCellDataSet(StatType, InfoObject);
                break;
        }
    }

    /// <summary>
    /// Tints the button and gold icon white when gold is at least UpgradeCost and one uniform grey
    /// otherwise. Default, hover and pressed colours are all set to the same value so pointer
    /// states on the button do not bring back the other tint.
    /// </summary>
    public void GoldCheckUpdate()
    {
        // 여기는 골드만 갱신
        if (DataManager.instance.m_nGold >= UpgradeCost)
        {
            ButtonSprite.color = new Color(1.0f, 1.0f, 1.0f);
            UpgradeButton.defaultColor = new Color(1f, 1f, 1f);
            UpgradeButton.hover = new Color(1f, 1f, 1f);
            UpgradeButton.pressed = new Color(1f, 1f, 1f);

            GoldSprite.color = new Color(1f, 1f, 1f);
        }
        else
        {
            ButtonSprite.color = new Color(0.3176f, 0.3176f, 0.3176f);
            UpgradeButton.defaultColor = new Color(0.3176f, 0.3176f, 0.3176f);
            UpgradeButton.hover = new Color(0.3176f, 0.3176f, 0.3176f);
            UpgradeButton.pressed = new Color(0.3176f, 0.3176f, 0.3176f);

            GoldSprite.color = new Color(0.3176f, 0.3176f, 0.3176f);
        }
    }
}
