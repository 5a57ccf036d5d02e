/*
 * Shows one drawn equipment piece and either offers to equip it or breaks it down into a permanent
 * stat raise. InitializePopup draws the slot type into eType. The opener then reads eType and
 * writes the drawn table index into m_nEquipIndex. StartPopup uses both to load GambleData and
 * compares its ability with the piece now worn in that slot. A better piece gets an equip offer
 * handled by useEquip; any other piece goes straight to wasteEquip, which applies the raise
 * through SetDeactivateMode and Deactivate and leaves only the confirm button that leads to
 * WasteOkButton.
 */
using UnityEngine;

public class EquipGamblePopup : HDPopup.PopupBase
{
    public UILabel EquipName;
    public UILabel UseButtonLabel;
    public UILabel WasteButtonLabel;
    public UILabel MentLabel;
    public GameObject WasteOkButtonObject;
    public GameObject WasteButtonObject;
    public GameObject UseButtonObject;
    /// <summary>
    /// Filled in StartPopup and read afterwards by SetDeactivateMode and Deactivate, so those two
    /// depend on StartPopup having run first.
    /// </summary>
    DefineStruct.EquipmentData GambleData;

    public DefineEnum.EquipmentType eType;
    /// <summary>
    /// Stays 0 unless the opener assigns it between creating the popup and StartPopup.
    /// </summary>
    public int m_nEquipIndex = 0;
    protected override void InitializePopup ()
    {
        m_MeObject = this.gameObject;
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);
        HDTextLanguage.TextManager.instance.SetFont(EquipName);
        HDTextLanguage.TextManager.instance.SetFont(UseButtonLabel);
        HDTextLanguage.TextManager.instance.SetFont(WasteButtonLabel);
        HDTextLanguage.TextManager.instance.SetFont(MentLabel);
        // Random.Range with ints excludes the upper bound, so all four EquipmentType values
        // (0 to 3) are drawn. The opener reads eType to pick m_nEquipIndex before Start.
        eType = (DefineEnum.EquipmentType)UnityEngine.Random.Range(0, (int)DefineEnum.EquipmentType.MAX);
    }

    protected override void StartPopup ()
    {
        // The lookup needs eType from InitializePopup and m_nEquipIndex from the opener, which is
        // why it runs in StartPopup and not in InitializePopup.
        GambleData = DataManager.instance.GetEquipLocalData(eType, m_nEquipIndex);
        EquipName.text = GambleData.strName;
        // The comparison is strictly greater-than, so a drawn piece equal to the worn one goes to
        // break-down. For example, drawn 30 against worn 30 breaks down, and drawn 31 against worn
        // 30 is offered for equipping.
        if( GambleData.nAbilityValue > DataManager.instance.GetEquipToIndex((int)eType).nAbilityValue )
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("축하합니다.\n\n");
            str.Append(GambleData.strName);
            str.Append("를 획득 하였습니다. \n 착용하시겠습니까? \n\n ");

            // Every type case builds the same current-versus-after layout; only the stat word
            // differs.
            switch (eType)
            {
                case DefineEnum.EquipmentType.Weapon:
                    str.Append("현재 : 공격력 + ");
                    str.Append(DataManager.instance.GetEquipAbility((int)eType));
                    // The [ff0000] and [-] tags are NGUI color markup, so only the new value shows
                    // in red.
                    str.Append("\n착용후 : 공격력 + [ff0000]");
                    str.Append(GambleData.nAbilityValue);
                    str.Append("[-]");
                    break;
                case DefineEnum.EquipmentType.Armor:
                    str.Append("현재 : 체력 + ");
                    str.Append(DataManager.instance.GetEquipAbility((int)eType));
                    str.Append("\n착용후 : 체력 + [ff0000]");
                    str.Append(GambleData.nAbilityValue);
                    str.Append("[-]");
                    break;
                case DefineEnum.EquipmentType.Shield:
                    str.Append("현재 : 방어력 + ");
                    str.Append(DataManager.instance.GetEquipAbility((int)eType));
                    str.Append("\n착용후 : 방어력 + [ff0000]");
                    str.Append(GambleData.nAbilityValue);
                    str.Append("[-]");
                    break;
				case DefineEnum.EquipmentType.Helmet:
					str.Append("현재 : 치명타 + ");
					str.Append(DataManager.instance.GetEquipAbility((int)eType));
					str.Append("\n착용후 : 치명타 + [ff0000]");
					str.Append(GambleData.nAbilityValue);
					str.Append("[-]");
					break;
            }
            
            MentLabel.text = str.ToString();
        }
        else
        {
            // On this path the stat is raised at once, inside SetDeactivateMode, before the player
            // sees any button.
            wasteEquip();
        }
    }

    protected override void EnablePopup()
    {
        
    }

    protected override void DisablePopup()
    {
    }

    protected override void UpdatePopup ()
    {
    }

    protected override void LateUpdatePopup ()
    {
    }

    /// <summary>
    /// Builds the break-down message for the current eType. The stat is raised between the
    /// "before" and "now" lines, which use the same getters.
    /// </summary>
    void SetDeactivateMode()
    {
        System.Text.StringBuilder str = new System.Text.StringBuilder();
        str.Append("멋져요!\n\n");
        str.Append(GambleData.strName);
        switch (eType)
        {
            case DefineEnum.EquipmentType.Weapon:
                str.Append("를 분해하여 공격력이 영구적으로 상승했습니다.\n\n");
                str.Append("분해 전 : 기본 공격력 ");
                str.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Att));
                str.Append(" + 장비 공격력 ");
                str.Append(DataManager.instance.GetEquipAbility((int)eType));
                // The "before" values are appended first, then Deactivate raises the level, and
                // the same getters are read again for the "now" line. Moving this call earlier
                // would make both lines show the raised value.
                Deactivate(DefineEnum.HeroStatType.Att);
                str.Append("\n현재 : 기본 공격력 + [ff0000]");
                str.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Att));
                str.Append("[-]");
                str.Append(" + 장비 공격력 ");
                str.Append(DataManager.instance.GetEquipAbility((int)eType));
                break;
            case DefineEnum.EquipmentType.Armor:
                str.Append("를 분해하여 체력이 영구적으로 상승했습니다.\n\n");
                str.Append("분해 전 : 기본 체력 ");
                str.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Hp));
                str.Append(" + 장비 체력 ");
                str.Append(DataManager.instance.GetEquipAbility((int)eType));
                Deactivate(DefineEnum.HeroStatType.Hp);
                str.Append("\n현재 : 기본 체력 + [ff0000]");
                str.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Hp));
                str.Append("[-]");
                str.Append(" + 장비 체력 ");
                str.Append(DataManager.instance.GetEquipAbility((int)eType));
                break;
            case DefineEnum.EquipmentType.Shield:
                str.Append("를 분해하여 방어력이 영구적으로 상승했습니다.\n\n");
                str.Append("분해 전 : 기본 방어력 ");
                str.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Def));
                str.Append(" + 장비 방어력 ");
                str.Append(DataManager.instance.GetEquipAbility((int)eType));
                Deactivate(DefineEnum.HeroStatType.Def);
                str.Append("\n현재 : 기본 방어력 + [ff0000]");
                str.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Def));
                str.Append("[-]");
                str.Append(" + 장비 방어력 ");
                str.Append(DataManager.instance.GetEquipAbility((int)eType));
                break;
            case DefineEnum.EquipmentType.Helmet:
                str.Append("를 분해하여 치명타이 영구적으로 상승했습니다.\n\n");
                str.Append("분해 전 : 기본 치명타 + ");
                // The helmet lines read the parameterless GetHeroStatToLevel overload, while the
                // raise below goes to CtPower.
                str.Append(DataManager.instance.GetHeroStatToLevel());
                str.Append(" + 장비 치명타 ");
                str.Append(DataManager.instance.GetEquipAbility((int)eType));
                Deactivate(DefineEnum.HeroStatType.CtPower);
                str.Append("\n현재 : 기본 치명타 + [ff0000]");
                str.Append(DataManager.instance.GetHeroStatToLevel());
                str.Append("[-]");
                str.Append(" + 장비 치명타 ");
                str.Append(DataManager.instance.GetEquipAbility((int)eType));
                break;
        }

        MentLabel.text = str.ToString();

    }

    /// <summary>
    /// Breaking down raises the slot's stat for good by the nPlusValue levels that
    /// EquipmentDeactivateData gives for its type and the piece's grade (nOrder).
    /// </summary>
    void Deactivate(DefineEnum.HeroStatType statType)
    {
        // Every row whose type and order match applies its own level-up, so two matching rows
        // would raise the stat twice. If no row matches, the stat level stays the same.
        foreach (DefineStruct.EquipmentDeactivateData data in DataManager.instance.vEquipmentDeactivateData)
        {
            // nOrder is compared with the piece's nGrade, which uses the same 0-4 table grades
            // that EquipBuyPopup draws.
            if (data.nType == (int)eType && data.nOrder == GambleData.nGrade)
                DataManager.instance.CharacterStatLevelUp(statType, data.nPlusValue);
        }
        // This runs once, after all matching rows have been applied.
        DataManager.instance.GameHeroDataInit(true);
    }

    /// <summary>
    /// Equips the drawn index into the eType slot, redraws the hero and the Equipment tab, then closes the popup.
    /// </summary>
    public void useEquip()
    {
        // SetEquip comes before the rebuild and the flag, so both happen with the new index
        // already in the slot.
        DataManager.instance.SetEquip(eType, m_nEquipIndex);
        DataManager.instance.GameHeroDataInit(true);
        // Only the equipment flag is raised here; the character-stat flag is raised only on the
        // break-down path in WasteOkButton.
        DataManager.instance.m_bEquipStatRefreshFlag = true;
        ClosePopup();
    }

    /// <summary>
    /// Switches the button set to a single confirm button. It is called from StartPopup, so
    /// the three button objects must already be assigned by then.
    /// </summary>
    public void wasteEquip()
    {
        // The break-down and its stat raise happen in SetDeactivateMode, so WasteOkButton only has
        // to save, raise the flags and close.
        SetDeactivateMode();
        // Turning off the use and waste buttons leaves the confirm button as the only way on from
        // this state.
        WasteOkButtonObject.SetActive(true);
        WasteButtonObject.SetActive(false);
        UseButtonObject.SetActive(false);
    }

    /// <summary>
    /// Saves before raising the refresh flags, so listeners that react to the flags see the saved
    /// state; the flags are never cleared in this class.
    /// </summary>
    public void WasteOkButton()
    {
        DataManager.instance.SaveDataFile();
        DataManager.instance.m_bEquipStatRefreshFlag = true;
        DataManager.instance.m_bChangeCharacterStatRefreshFlag = true;
        ClosePopup();
    }
}
