/*
 * Shows a scrollable list of attacker or healer fairies along with a row of skill icons.
 * DataSetting picks the kind, builds one cell for each entry in the matching DataManager list,
 * stacks the cells with CellRePosition and registers them with ListManager. DisablePopup removes
 * that registration, and both methods derive the list key from eFairyType in the same way. Skill
 * icons come from list indexes 1 to 5: the entry's purchase state picks a coloured or grey sprite,
 * and its skill type decides whether the slot is touched at all. DataUpdate repeats only the
 * sprite choice and leaves cells and labels as they are.
 */
using UnityEngine;
using System.Collections.Generic;

public class FairyChangePopup : HDPopup.PopupBase {
    public UILabel TitleLabel;
    public UILabel TextLabel;
    public UILabel AbilityLabel;

    public UIPanel CellPanel;
    public GameObject CellObject;
    /// <summary>
    /// Holds the cells built by the latest DataSetting, in list order; CellRePosition and
    /// ListManager both rely on that order.
    /// </summary>
    private List<GameObject> CellObjectList;
    /// <summary>
    /// Set by DataSetting and read by DataUpdate and DisablePopup, so it must be assigned before
    /// either of them runs.
    /// </summary>
    public DefineEnum.FairyType eFairyType;

    /// <summary>
    /// Slot i-1 shows the skill of list entry i, for i from 1 to 5; entry 0 has no slot.
    /// </summary>
    public UISprite[] SkillSprite;
    public UILabel[] SkillLabel;

    public UILabel AbilityCommentLabel;
    public UILabel AbilityOnLabel;

    /// <summary>
    /// Sets the slide-in direction and applies the current language font to every fixed label,
    /// including each skill label.
    /// </summary>
    protected override void InitializePopup()
    {
        m_MeObject = this.gameObject;
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Left);

        HDTextLanguage.TextManager.instance.SetFont(TitleLabel);
        HDTextLanguage.TextManager.instance.SetFont(TextLabel);

        HDTextLanguage.TextManager.instance.SetFont(AbilityLabel);
        HDTextLanguage.TextManager.instance.SetFont(AbilityCommentLabel);
        HDTextLanguage.TextManager.instance.SetFont(AbilityOnLabel);

        for (int i = 0; i < SkillLabel.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i]);
        }
    }

    protected override void CreateInit()
    {
        // Puts the cells one depth above the popup's own panel so they draw over its widgets;
        // their render queue likewise starts 20 past the popup's.
        CellPanel.depth = this.GetComponent<UIPanel>().depth + 1;
        CellPanel.startingRenderQueue = this.GetComponent<UIPanel>().startingRenderQueue + 20;

        // Keeps the current x and places the popup at a fixed y of -287 in its parent's space.
        this.transform.localPosition = new Vector3(transform.localPosition.x, -287f, 0f);

        // Both ability labels get their localized text here, and the font is applied again after
        // each text change.
        AbilityOnLabel.text = HDTextLanguage.TextManager.instance.GetText("PetChangePopup_UseAbility");
        HDTextLanguage.TextManager.instance.SetFont(AbilityOnLabel);

        AbilityCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PetChangePopup_Comment");
        HDTextLanguage.TextManager.instance.SetFont(AbilityCommentLabel);
    }

    protected override void StartPopup()
    {

    }

    protected override void EnablePopup()
    {

    }

    protected override void DisablePopup()
    {
        // Removes the list registered at the end of DataSetting. Any type other than Attaker maps
        // to FairyHealer, which is the same mapping used when the list was added.
        ListManager.GetInstance().deleteList((eFairyType == DefineEnum.FairyType.Attaker) ? DefineEnum.ListViewType.FairyAttacker : DefineEnum.ListViewType.FairyHealer);
    }

    protected override void UpdatePopup()
    {

    }
    protected override void LateUpdatePopup()
    {

    }

    /// <summary>
    /// Must run before DataUpdate or DisablePopup, because it sets the eFairyType those methods
    /// read.
    /// </summary>
    public void DataSetting(DefineEnum.FairyType type)
    {
        eFairyType = type;

        // Only Attaker and Healer build cells.
        switch (eFairyType)
        {
            case DefineEnum.FairyType.Attaker:
                TitleLabel.text = HDTextLanguage.TextManager.instance.GetText("PetChangePopup_Title1");
                HDTextLanguage.TextManager.instance.SetFont(TitleLabel);

                CellObjectList = new List<GameObject>();

                for (int i = 0; i < DataManager.instance.vAttackerFairyInfo.Count; i++)
                {
                    // Each cell is a copy of the CellObject template and receives the type, its
                    // index in vAttackerFairyInfo and this popup.
                    GameObject Obj = Instantiate(CellObject);
                    Obj.GetComponent<FairyCellObject>().DataSetting(this.eFairyType, i, this);
                    Obj.SetActive(true);
                    // Parenting under CellPanel places the cell inside the scroll view. Scale is
                    // then reset to one and position to zero, and CellRePosition later moves every
                    // cell except the first.
                    Obj.transform.parent = CellPanel.transform;
                    Obj.transform.localScale = Vector3.one;
                    Obj.transform.localPosition = new Vector3(0f, 0f, 0f);
                    // Width is 98% of 720 scaled by FixedRatio, truncated to an int; for example,
                    // FixedRatio 1.0 gives 705.6, stored as 705.
                    Obj.GetComponent<UIWidget>().width = (int)(720f * Util.instance.FixedRatio * 0.98f);

                    CellObjectList.Add(Obj);


                    // Open and Use both count as owned and get the coloured icon. Any other
                    // state gets the "_gray" variant.
                    if (DataManager.instance.vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Open ||
                        DataManager.instance.vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        // A zero skill type leaves the slot untouched, so its sprite and label
                        // keep whatever they showed before.
                        if (DataManager.instance.vAttackerFairyInfo[i].nFairySkillType != 0)
                        {
                            // List index i fills slot i-1. Entries 1 to 3 share the first-tier
                            // sprite and title, entry 4 uses the second tier and entry 5 the
                            // third; entry 0 and entries past 5 have no slot.
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_1";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle1");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]); 
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_2";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle2");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]); 
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_3";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle3");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Uses the same index mapping as above but with the grey sprites; the
                        // label text does not depend on purchase state.
                        if (DataManager.instance.vAttackerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_1_gray";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle1");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]); 
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_2_gray";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle2");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]); 
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_3_gray";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle3");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]); 
                                    break;
                            }
                        }
                    }
                }
                break;
            case DefineEnum.FairyType.Healer:
            // Healer entries follow the same rules as attackers, using heal sprites and titles
            // PetAbilityTitle4 to 6.
            TitleLabel.text = HDTextLanguage.TextManager.instance.GetText("PetChangePopup_Title2");
                HDTextLanguage.TextManager.instance.SetFont(TitleLabel);
                CellObjectList = new List<GameObject>();

                for (int i = 0; i < DataManager.instance.vHealerFairyInfo.Count; i++)
                {
                    GameObject Obj = Instantiate(CellObject);
                    Obj.GetComponent<FairyCellObject>().DataSetting(this.eFairyType, i, this);
                    Obj.SetActive(true);
                    Obj.transform.parent = CellPanel.transform;
                    Obj.transform.localScale = Vector3.one;
                    Obj.transform.localPosition = new Vector3(0f, 0f, 0f);
                    Obj.GetComponent<UIWidget>().width = (int)(720f * Util.instance.FixedRatio * 0.98f);

                    CellObjectList.Add(Obj);

                    if (DataManager.instance.vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Open ||
                        DataManager.instance.vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        if (DataManager.instance.vHealerFairyInfo[i].nFairySkillType != 0)
                        {
                            // The healer list writes into the same SkillSprite and SkillLabel
                            // slots as the attacker list.
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_1";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle4");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]);
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_2";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle5");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]);
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_3";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle6");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (DataManager.instance.vHealerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_1_gray";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle4");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]);
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_2_gray";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle5");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]);
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_3_gray";
                                    SkillLabel[i - 1].text = HDTextLanguage.TextManager.instance.GetText("PetAbilityTitle6");
                                    HDTextLanguage.TextManager.instance.SetFont(SkillLabel[i - 1]);
                                    break;
                            }
                        }
                    }
                  
                }
                break;
        }

        
        // The scroll position is reset before the cells are stacked and the list is handed to
        // ListManager.
        CellPanel.GetComponent<UIScrollView>().ResetPosition();
        CellRePosition();

        // Registers the same list object held in CellObjectList, under a key derived from
        // eFairyType; DisablePopup removes it using that key.
        ListManager.GetInstance().addList((eFairyType == DefineEnum.FairyType.Attaker) ? DefineEnum.ListViewType.FairyAttacker : DefineEnum.ListViewType.FairyHealer, CellObjectList);
    }

    /// <summary>
    /// Recomputes only the skill sprites from the current purchase states, so an entry that becomes
    /// Open or Use switches from the grey icon to the coloured one. Cells, titles and labels are
    /// not rebuilt.
    /// </summary>
    public void DataUpdate()
    {
        switch (eFairyType)
        {
            case DefineEnum.FairyType.Attaker:
                for (int i = 0; i < DataManager.instance.vAttackerFairyInfo.Count; i++)
                {
                    // Uses the same rule and index mapping as DataSetting: Open or Use gives the
                    // coloured sprite, any other state the grey one, and a zero skill type skips
                    // the slot.
                    if (DataManager.instance.vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Open ||
                        DataManager.instance.vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        if (DataManager.instance.vAttackerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_1";
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_2";
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_3";
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (DataManager.instance.vAttackerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_1_gray";
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_2_gray";
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_3_gray";
                                    break;
                            }
                        }
                    }
                }
                break;
            case DefineEnum.FairyType.Healer:
                // Healer entries reuse the same slots, with the heal sprites.
                for (int i = 0; i < DataManager.instance.vHealerFairyInfo.Count; i++)
                {
                    if (DataManager.instance.vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Open ||
                        DataManager.instance.vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        if (DataManager.instance.vHealerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_1";
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_2";
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_3";
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (DataManager.instance.vHealerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_1_gray";
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_2_gray";
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_3_gray";
                                    break;
                            }
                        }
                    }

                }
                break;
        }
    }

    /// <summary>
    /// Stacks cells from top to bottom. The first cell stays at the y = 0 set in DataSetting, and
    /// each later cell sits below the one before it by half of each height plus an 8-unit gap.
    /// </summary>
    private void CellRePosition()
    {
        // Starting at 1 leaves the first cell in place; an empty or single-cell list is left
        // unchanged.
        for (int i = 1; i < CellObjectList.Count; i++)
        {
            // Reads the previous cell's already-updated y, so the loop must run in ascending
            // order. For example, heights of 100 and 60 give a step of 50 + 30 + 8 = 88, which
            // puts cell 1 at y = -88.
            CellObjectList[i].transform.localPosition = new Vector3(0, CellObjectList[i - 1].transform.localPosition.y - (CellObjectList[i - 1].GetComponent<UIWidget>().height * 0.5f + (CellObjectList[i].GetComponent<UIWidget>().height * 0.5f + 8f)), 0f);
        }
    }
}
