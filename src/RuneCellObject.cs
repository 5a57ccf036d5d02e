/*
 * A single upgrade cell for one rune type inside a rune popup, with all figures read from
 * DataManager's shared state keyed by that type. DataSetting must run first: it binds the type,
 * index and parent popup, picks the icon and title, and shows the ability value, cost and level.
 * Each frame, Update swaps the upgrade button skin according to whether a level-up is possible,
 * until the completed marker is shown. ButtonClick performs the level-up, rewrites the same
 * labels, asks the parent popup to refresh, and plays an effect and a sound.
 */
using DefineEnum;
using DefineStruct;
using UnityEngine;

public class RuneCellObject : MonoBehaviour
{
    public UISprite RuneSprite;
    public UILabel RuneTitleLabel;
    public UILabel RuneTextLabel;
    public UILabel RuneBuyLabel;
    public UILabel RuneLevelLabel;

    public GameObject UpgradeButtonObject;
    public GameObject CompleteObject;

    public UIButton UpgradeButton;
    public UISprite UpgradeButtonSprite;

    /// <summary>
    /// Set only by DataSetting; Update and ButtonClick read it, so before DataSetting runs they act
    /// on the enum's default value.
    /// </summary>
    private DefineEnum.RuneType                 eType;
    private DefineStruct.FairyInfo              m_FairyInfo;
    private RunePopup                           m_Parent;

    public int                                  m_nIndex;

    /// <summary>
    /// Speed uses the plain two-decimal format and every other type the percent one, so 1.5 shows
    /// as "1.50" or "1.50%".
    /// </summary>
    private string                              format = "{0:0.00}";
    private string                              formatPer = "{0:0.00}%";
	// Use this for initialization
	void Awake ()
    {
        // Keeps the cell's x and y but forces its local z to zero.
        this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 0f);
        // Title and body text are overwritten by DataSetting; the buy label only gets its font
        // here.
        RuneTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("RunePopupTitleText");
        RuneTextLabel.text = HDTextLanguage.TextManager.instance.GetText("RunePopupLittleText");
        HDTextLanguage.TextManager.instance.SetFont(RuneTitleLabel);
        HDTextLanguage.TextManager.instance.SetFont(RuneTextLabel);
        HDTextLanguage.TextManager.instance.SetFont(RuneBuyLabel);
    }

    public void DataSetting(DefineEnum.RuneType type, int index, RunePopup parent)
    {
        m_nIndex = index;
        eType = type;
        m_Parent = parent;
        // GetDefaultValue reads eType, so this call has to follow the assignment above.
        float defaultValue = GetDefaultValue();
        string formatType = string.Empty;

        // A type with no case keeps the previous sprite and title and leaves formatType empty, so
        // the value text below formats to nothing.
        switch (type)
        {
            case DefineEnum.RuneType.Speed:
                RuneSprite.spriteName = "ui_runic_1";
                RuneTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("RunePopup_AttackSpeed");
                formatType = format;
                break;

            case DefineEnum.RuneType.Critical:
                RuneSprite.spriteName = "ui_runic_5";
                RuneTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("RunePopup_Critical");
                formatType = formatPer;
                break;

            case DefineEnum.RuneType.Escape:
                RuneSprite.spriteName = "ui_runic_2";
                RuneTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("RunePopup_Dex");
                formatType = formatPer;
                break;

            case DefineEnum.RuneType.Attack:
                RuneSprite.spriteName = "ui_runic_3";
                RuneTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("RunePopup_FairyAttack");
                formatType = formatPer;
                break;

            case DefineEnum.RuneType.Heal:
                RuneSprite.spriteName = "ui_runic_4";
                RuneTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("RunePopup_FairyHeal");
                formatType = formatPer;
                break;
        }

        bool isComplete = DataManager.instance.isCompleteRuneLevelUp(eType);

        if (!isComplete)
        {
            // Shows two values joined by an arrow, for ability arguments 0 and 1, each added to
            // the hero base stat; for example a base of 10 with 2 and 3 gives "12.00% -> 13.00%".
            RuneTextLabel.text = string.Format(formatType,(defaultValue + DataManager.instance.GetRuneAbillityValue(type, 0))) + " -> " + string.Format(formatType, (defaultValue + DataManager.instance.GetRuneAbillityValue(type, 1)));
            // The cost is read at the currently stored rune level and followed by localized text.
            RuneBuyLabel.text = DataManager.instance.GetRuneData(eType, DataManager.instance.m_vRuneInfoList[eType].nRuneLevel).nCost + HDTextLanguage.TextManager.instance.GetText("RunePopupTitleText");
            UpgradeButton.normalSprite = "ui_skinbt_01";
            UpgradeButtonSprite.spriteName = "ui_skinbt_01";
        }
        else
        {
            // At the final level only one value is shown, and the button is swapped for the
            // completed marker.
            RuneTextLabel.text = string.Format(formatType, (defaultValue + DataManager.instance.GetRuneAbillityValue(eType, 0)));
            UpgradeButtonObject.SetActive(false);
            CompleteObject.SetActive(true);
        }

        // The stored level is shown plus one, so a stored 0 reads "Lv.1".
        RuneLevelLabel.text = "Lv." + (DataManager.instance.m_vRuneInfoList[eType].nRuneLevel + 1);
    }

    private void Update()
    {
        // Once the completed marker is active, the button skin is no longer changed.
        if (!CompleteObject.activeSelf)
        {
            if (DataManager.instance.isPossibleRuneLevelup(eType))
            {
                UpgradeButton.normalSprite = "ui_skinbt_01";
                UpgradeButtonSprite.spriteName = "ui_skinbt_01";
            }
            else
            {
                UpgradeButton.normalSprite = "ui_skill_19";
                UpgradeButtonSprite.spriteName = "ui_skill_19";
            }
        }
    }

    /// <summary>
    /// Attack and Heal have no case and return 0, so their shown value is the rune ability value
    /// alone.
    /// </summary>
    private float GetDefaultValue()
    {
        float value = 0f;

        switch (eType)
        {
            case DefineEnum.RuneType.Speed:
                value = DataManager.instance.GetHeroAttTimeToLevel(HeroStatType.AttCoolTime);
                break;

            case DefineEnum.RuneType.Critical:
                value = DataManager.instance.GetHeroStatToLevel(HeroStatType.CtPercent);
                break;

            case DefineEnum.RuneType.Escape:
                value = DataManager.instance.GetHeroStatToLevel(HeroStatType.Dex);
                break;
        }

        return value;
    }

    public void ButtonClick()
    {
        // A click does nothing when DataManager reports that a level-up is not possible.
        if (DataManager.instance.isPossibleRuneLevelup(eType))
        {
            DataManager.instance.RuneLevelup(eType);
            // Checked after the level-up so that reaching the final level hides the button at
            // once.
            bool isComplte = DataManager.instance.isCompleteRuneLevelUp(eType);
            string formatType = string.Empty;

            // The format is chosen again here with the same Speed or percent split as DataSetting.
            if (eType == DefineEnum.RuneType.Speed)
            {
                formatType = format;
            }
            else
            {
                formatType = formatPer;
            }

            if (!isComplte)
            {
                RuneTextLabel.text = string.Format(formatType, (GetDefaultValue() + DataManager.instance.GetRuneAbillityValue(eType, 0))) + " -> " + string.Format(formatType, (GetDefaultValue() + DataManager.instance.GetRuneAbillityValue(eType, 1)));
                RuneBuyLabel.text = DataManager.instance.GetRuneData(eType, DataManager.instance.m_vRuneInfoList[eType].nRuneLevel).nCost + HDTextLanguage.TextManager.instance.GetText("RunePopupTitleText");
            }
            else
            {
                RuneTextLabel.text = string.Format(formatType, (GetDefaultValue() + DataManager.instance.GetRuneAbillityValue(eType, 0)));
                UpgradeButtonObject.SetActive(false);
                CompleteObject.SetActive(true);
            }

            // The parent popup is refreshed after the level-up has changed the shared data.
            m_Parent.DataUpdate();
            RuneLevelLabel.text = "Lv." + (DataManager.instance.m_vRuneInfoList[eType].nRuneLevel + 1);
            EffectManager.instance.UIEffect(EffectType.CharacterUpgradeEffect, RuneSprite.transform);
            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Button_Press, false, 0.6f, 1f);
        }
    }

    public void CellUpdate()
    {
       
    }
}
