/*
 * Drives one fairy card in the fairy-change popup. DataSetting takes a fairy type, a list index
 * and the owning FairyChangePopup. It looks up the matching entry in DataManager's attacker or
 * healer list, picks portrait and skill art by index, and shows the price, equip button or
 * equipped mark by purchase state. ButtonClick reads the same list entry again, buys it with magic
 * stones or equips it, then saves and asks ListManager to redraw the character stat cells and
 * every card of this type. DataSetting must run before either click handler, since both depend on
 * the type, index and parent it stores.
 */
using UnityEngine;
using HDTextLanguage;
using HDPopup;


public class FairyCellObject : MonoBehaviour
{
    public UISprite FairySprite;
    public UIWidget FairyBackgroundRect;
    public UILabel FairyTextLabel;
    public UILabel FairyButtonLabel;
    public UILabel FairyUseButtonLabel;
    public GameObject FairyButton;
    public UILabel FairyUseLabel;

    /// <summary>
    /// Position of this fairy in DataManager's attacker or healer list. It also picks the portrait
    /// number and skill tier in DataSetting, and the log detail offset in ButtonClick.
    /// </summary>
    public int m_nIndex;

    public UILabel FairyNameLabel;
    public UISprite FairySkillSprite;
    public UILabel FairySkillLabel;
    public UILabel FairySkillCommentLabel;

    public UISprite ButtonSprite;
    public UISprite MGSprite;
    public UILabel MGLabel;

    public GameObject FirstFairyTextLabelObject;
    public UILabel FairyNormalLabel;

    public GameObject FairyBackgroundEffect;

	/// <summary>
	/// Chooses which of the two DataManager lists m_nIndex points into.
	/// </summary>
	private DefineEnum.FairyType eType;

    /// <summary>
    /// Entry last read from DataManager. It can be assigned null, so it is a reference type, and
    /// changing its purchase state changes the list's entry itself.
    /// </summary>
    private DefineStruct.FairyInfo m_FairyInfo;

	/// <summary>
	/// Popup that owns this card; it is told to refresh through DataUpdate after a purchase.
	/// </summary>
	private FairyChangePopup m_Parent;

    void Awake()
    {
        // Keeps x and y but forces z to 0, so the card sits on the panel's plane whatever its
        // prefab offset.
        transform.localPosition = new Vector3(transform.localPosition.x , transform.localPosition.y, 0);
        // Texts that are the same for every fairy are set once here; the per-fairy ones come in
        // DataSetting.
        FairyUseButtonLabel.text = TextManager.instance.GetText("PetChangePopup_NowPutOn");
        FairyNormalLabel.text = TextManager.instance.GetText("PetChangePopup_NoAbility");
        
        TextManager.instance.SetFont(FairyTextLabel);
        TextManager.instance.SetFont(FairyButtonLabel);
        TextManager.instance.SetFont(FairyUseButtonLabel);
        TextManager.instance.SetFont(FairyUseLabel);
        TextManager.instance.SetFont(FairyNameLabel);
        TextManager.instance.SetFont(FairySkillLabel);
        TextManager.instance.SetFont(FairySkillCommentLabel);
        TextManager.instance.SetFont(MGLabel);
        TextManager.instance.SetFont(FairyNormalLabel);
    }

    public void DataSetting( DefineEnum.FairyType type, int index, FairyChangePopup parent)
    {
        m_nIndex = index;
        eType = type;
		m_Parent = parent;
        DefineStruct.FairyInfo fairyinfo = null;

        // Both branches share one layout. Index 0 hides the skill row and shows the first-fairy
        // text. Indices 1 to 3 use upgrade art tier 1, 4 uses tier 2, and 5 uses tier 3 plus the
        // background effect. Any other index leaves the skill widgets as they were.
        switch(type)
        {
            case DefineEnum.FairyType.Attaker:
            {
                fairyinfo = DataManager.instance.vAttackerFairyInfo[index];

                // Portraits are numbered from 1, so index 2 gives "fairyattack3".
                FairySprite.spriteName = "fairyattack" + (index + 1);

                switch(index)
                {
                    case 0:
                    {
                        FairySkillSprite.gameObject.SetActive(false);
                        FairySkillLabel.gameObject.SetActive(false);
                        FairySkillCommentLabel.gameObject.SetActive(false);
                        FirstFairyTextLabelObject.SetActive(true);
                    }
                        break;
                    
                    case 1:
                    case 2:
                    case 3:
                    {
                        FairySkillSprite.gameObject.SetActive(true);
                        FairySkillLabel.gameObject.SetActive(true);
                        FairySkillCommentLabel.gameObject.SetActive(true);
                        FirstFairyTextLabelObject.SetActive(false);
                        FairySkillSprite.spriteName = "fairyattackupgrade_1";
                        FairySkillLabel.text = TextManager.instance.GetText("PetAbilityTitle1_2");
                        // The title key is fixed per tier, while the comment key comes from the
                        // fairy's own data.
                        FairySkillCommentLabel.text = TextManager.instance.GetText(fairyinfo.strSkillComment);
                    }
                        break;
    
                    case 4:
                    {
                        FairySkillSprite.gameObject.SetActive(true);
                        FairySkillLabel.gameObject.SetActive(true);
                        FairySkillCommentLabel.gameObject.SetActive(true);
                        FirstFairyTextLabelObject.SetActive(false);
                        FairySkillSprite.spriteName = "fairyattackupgrade_2";
                        FairySkillLabel.text = TextManager.instance.GetText("PetAbilityTitle2_2");
                        FairySkillCommentLabel.text = TextManager.instance.GetText(fairyinfo.strSkillComment);
                    }
                        break;
    
                    case 5:
                    {
                        FairySkillSprite.gameObject.SetActive(true);
                        FairySkillLabel.gameObject.SetActive(true);
                        FairySkillCommentLabel.gameObject.SetActive(true);
                        FirstFairyTextLabelObject.SetActive(false);
                        FairySkillSprite.spriteName = "fairyattackupgrade_3";
                        FairySkillLabel.text = TextManager.instance.GetText("PetAbilityTitle3_2");
                        FairySkillCommentLabel.text = TextManager.instance.GetText(fairyinfo.strSkillComment);
                        // Only the top tier switches on the background effect.
                        FairyBackgroundEffect.SetActive(true);
                    }
                        break;
                }
            }
                break;

            case DefineEnum.FairyType.Healer:
            {
                fairyinfo = DataManager.instance.vHealerFairyInfo[index];

                // Same numbering as the attacker branch: index 0 gives "fairyheal1".
                FairySprite.spriteName = "fairyheal" + (index + 1);

                switch(index)
                {
                    case 0:
                    {
                        FairySkillSprite.gameObject.SetActive(false);
                        FairySkillLabel.gameObject.SetActive(false);
                        FairySkillCommentLabel.gameObject.SetActive(false);
                        FirstFairyTextLabelObject.SetActive(true);
                    }
                        break;
                    
                    case 1:
                    case 2:
                    case 3:
                        {
                            FairySkillSprite.gameObject.SetActive(true);
                            FairySkillLabel.gameObject.SetActive(true);
                            FairySkillCommentLabel.gameObject.SetActive(true);
                            FirstFairyTextLabelObject.SetActive(false);
                            FairySkillSprite.spriteName = "fairyhealupgrade_1";
                            FairySkillLabel.text = TextManager.instance.GetText("PetAbilityTitle4_2");
                            FairySkillCommentLabel.text = TextManager.instance.GetText(fairyinfo.strSkillComment);
                        }
                        break;
    
                    case 4:
                        {
                            FairySkillSprite.gameObject.SetActive(true);
                            FairySkillLabel.gameObject.SetActive(true);
                            FairySkillCommentLabel.gameObject.SetActive(true);
                            FirstFairyTextLabelObject.SetActive(false);
                            FairySkillSprite.spriteName = "fairyhealupgrade_2";
                            FairySkillLabel.text = TextManager.instance.GetText("PetAbilityTitle5_2");
                            FairySkillCommentLabel.text = TextManager.instance.GetText(fairyinfo.strSkillComment);
                        }
                        break;
    
                    case 5:
                        {
                            FairySkillSprite.gameObject.SetActive(true);
                            FairySkillLabel.gameObject.SetActive(true);
                            FairySkillCommentLabel.gameObject.SetActive(true);
                            FirstFairyTextLabelObject.SetActive(false);
                            FairySkillSprite.spriteName = "fairyhealupgrade_3";
                            FairySkillLabel.text = TextManager.instance.GetText("PetAbilityTitle6_2");
                            FairySkillCommentLabel.text = TextManager.instance.GetText(fairyinfo.strSkillComment);
                            FairyBackgroundEffect.SetActive(true);
                        }
                        break;
                }
            }
                break;
        }

        // Resets the portrait to its atlas size first, so the ratio is taken from native pixels.
        // Then width and height scale by the same factor to fill the background's width, keeping
        // the aspect. Example: a background 200 wide and a portrait 100 by 150 give ratio 2 and a
        // 200 by 300 portrait; the int casts drop any fraction.
        FairySprite.MakePixelPerfect();
        float ratio = (float)FairyBackgroundRect.width / (float)FairySprite.width;
        FairySprite.width = (int)(FairySprite.width * ratio);
        FairySprite.height = (int)(FairySprite.height * ratio);


        m_FairyInfo = fairyinfo;
        FairyNameLabel.text = TextManager.instance.GetText(fairyinfo.strName);
        // Sets the button area by purchase state. Open shows the equip label and button. Purchase
        // shows the magic stone price with the button. Use hides the button and shows the equipped
        // label. Any other state changes nothing here.
        switch(fairyinfo.ePurchaseState)
        {
            case DefineEnum.FairyState.Open:
            {
                MGSprite.gameObject.SetActive(false);
                MGLabel.gameObject.SetActive( false );
                FairyUseButtonLabel.gameObject.SetActive( false );
                FairyButtonLabel.gameObject.SetActive( true );
                FairyButton.SetActive(true);
                ButtonSprite.spriteName = "ui_2";
            }
                break;
            
            case DefineEnum.FairyState.Purchase:
            {
                MGSprite.gameObject.SetActive(true);
                MGLabel.gameObject.SetActive( true );
                // A price of 50 shows as "x 50".
                MGLabel.text = "x " + fairyinfo.nFairyPrice;
                FairyButtonLabel.gameObject.SetActive( false );
                FairyUseButtonLabel.gameObject.SetActive( false );
                FairyButton.SetActive(true);
                ButtonSprite.spriteName = "ui_hud_11_size";
            }
                break;
            
            case DefineEnum.FairyState.Use:
            {
                MGSprite.gameObject.SetActive(false);
                MGLabel.gameObject.SetActive( false );
                ButtonSprite.spriteName = "ui_2";
                FairyUseButtonLabel.gameObject.SetActive( true );
                FairyButtonLabel.gameObject.SetActive( false );
                FairyButton.SetActive(false);
            }
                break;
        }
    }
    
    /// <summary>
    /// Handles the card's main button. It reads the entry again from DataManager rather than
    /// relying on the cached one, then acts by purchase state. A fairy already in Use state gets
    /// only the final redraw.
    /// </summary>
    public void ButtonClick()
    {
        switch(eType)
        {
            case DefineEnum.FairyType.Attaker:
                m_FairyInfo = DataManager.instance.vAttackerFairyInfo[m_nIndex];
                break;
            case DefineEnum.FairyType.Healer:
                m_FairyInfo = DataManager.instance.vHealerFairyInfo[m_nIndex];
                break;
        }

        if(m_FairyInfo.ePurchaseState == DefineEnum.FairyState.Purchase)
        {
            // A price equal to the stone count is enough to buy.
            if(m_FairyInfo.nFairyPrice <= DataManager.instance.m_nMagicStone )
            {
                DataManager.instance.UseMagicStone(m_FairyInfo.nFairyPrice);
                // Marks the shared list entry as owned before equipping it, so every holder of
                // this entry sees the new state.
                m_FairyInfo.ePurchaseState = DefineEnum.FairyState.Open;

                switch( eType )
                {
                case DefineEnum.FairyType.Attaker:
                    // The log detail is the type's base value plus the index, so attacker index 3
                    // logs PURCHASE_FAIRY_ATTACK_START + 3.
                    HDLogger.Instance.Event( LogEventCategory.GEM, LogEventItem.PURCHASE_FAIRY, LogEventDetail.PURCHASE_FAIRY_ATTACK_START + m_nIndex );
                    break;

                case DefineEnum.FairyType.Healer:
                    HDLogger.Instance.Event( LogEventCategory.GEM, LogEventItem.PURCHASE_FAIRY, LogEventDetail.PURCHASE_FAIRY_HEAL_START + m_nIndex );
                    break;
                }

                DataManager.instance.FairyChange( eType, m_nIndex );
                
                // Hides this card's button at once; the other cards repaint in the redraw at the
                // end.
                FairyButton.SetActive(false);
                
                DataManager.instance.FairyAbilityInitialize();
				m_Parent.DataUpdate();
                ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTab);
                // Saving comes last, after every in-memory change of the purchase has been made.
                DataManager.instance.SaveDataFile();
            }
            else
            {
                // Not enough stones: nothing is spent or changed, and the store popup opens with
                // the Overlap add type.
                PopupManager.instance.CreatePopup( DefineEnum.PopupType.GotoStorePopup, DefineEnum.PopupAddType.Overlap );
            }
        }
        else if(m_FairyInfo.ePurchaseState == DefineEnum.FairyState.Open)
        {
            // Equipping an owned fairy costs nothing and, unlike a purchase, skips the parent's
            // DataUpdate and the ability reinitialization.
            DataManager.instance.FairyChange(eType, m_nIndex);
            ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTab);
            DataManager.instance.SaveDataFile();
        }
        // Every card of the popup redraws, so the fairy equipped before loses its mark.
        ListManager.GetInstance().UpgradeAllCell((eType == DefineEnum.FairyType.Attaker) ? DefineEnum.ListViewType.FairyAttacker : DefineEnum.ListViewType.FairyHealer);
    }

    // The card's level-up button: opens FairyUpgradePopup for this fairy.
    public void UpgradePopupClick()
    {
        // Uses the entry cached by DataSetting or the last ButtonClick, so DataSetting must have
        // run first.
        PopupManager.instance.CreatePopup(DefineEnum.PopupType.FairyUpgradePopup, DefineEnum.PopupAddType.Overlap).GetComponent<FairyUpgradePopup>().FairySetting(m_FairyInfo, this);
    }

    /// <summary>
    /// Repaints only the button area from m_FairyInfo without reading DataManager again, so it
    /// shows whatever state the cached entry holds. Purchase and other states leave the widgets as
    /// they are, and the button sprite and price text are never touched here.
    /// </summary>
    public void CellUpdate()
    {
        switch(m_FairyInfo.ePurchaseState)
        {
            case DefineEnum.FairyState.Open:
            {
                MGLabel.gameObject.SetActive(false);
                MGSprite.gameObject.SetActive(false);
                FairyButtonLabel.gameObject.SetActive(true);
                FairyButton.SetActive(true);
                FairyUseButtonLabel.gameObject.SetActive(false);
            }
                break;
            
            case DefineEnum.FairyState.Use:
            {
                MGLabel.gameObject.SetActive(false);
                MGSprite.gameObject.SetActive(false);
                FairyButtonLabel.gameObject.SetActive(false);
                FairyButton.SetActive(false);
                FairyUseButtonLabel.gameObject.SetActive(true);
            }
                break;
        }
    }
}
