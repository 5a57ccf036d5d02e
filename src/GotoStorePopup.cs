/*
 * A popup that fills its three labels with localized text and fonts when it is initialized. Its
 * store button switches the main screen to the store tab and then closes every open popup. All of
 * its other lifecycle hooks are empty.
 */
using UnityEngine;
using HDTextLanguage;
using HDPopup;


public class GotoStorePopup : PopupBase
{
    public UILabel CloseLabel;
    public UILabel GotoButtonLabel;
    public UILabel TextLabel;

    protected override void InitializePopup() {
        m_MeObject = gameObject;
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

        TextLabel.text = TextManager.instance.GetText("Popup_GotoStoreText");
        TextManager.instance.SetFont(TextLabel);
        GotoButtonLabel.text = TextManager.instance.GetText("Popup_GotoStoreButtonText");
        TextManager.instance.SetFont(GotoButtonLabel);
        CloseLabel.text = TextManager.instance.GetText("Common_Close");
        TextManager.instance.SetFont(CloseLabel);
    }

    protected override void StartPopup() {
     
    }

    protected override void EnablePopup() {
        
    }
    
    protected override void DisablePopup() {
        
    }

    protected override void UpdatePopup() {
        
    }

    protected override void LateUpdatePopup() {
        
    }

    /// <summary>
    /// Shows the store toggle, scrolls the store list back to its start and refreshes every cell,
    /// so the store is current when it appears.
    /// </summary>
    public void GotoStoreButtonClick() {
        DataManager.instance.GM.StoreToggleObject.Set(true);
        DataManager.instance.GM.StoreScrollView.ResetPosition();
        DataManager.instance.GM.StoreScrollGrid.UpdateAllCellData();

        DataManager.instance.m_eActiveTabType = DefineEnum.ActiveTabType.Store;

        // When the hide flag is set, the hide-tab handler runs before all popups are closed.
        if(DataManager.instance.m_bHideFlag == true) {
            DataManager.instance.GM.ClickHideTab();
        }
        PopupManager.instance.CloseAllPopup();
        
    }

}
