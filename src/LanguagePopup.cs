/*
 * A popup that lists one language cell per country code. CreateInit builds the list once: it
 * clones a template cell for each code, sets the cell up with that code and parents it under a
 * child scroll panel. CellRePosition then stacks the cells vertically. The child panel is set to
 * render above the popup's own panel.
 */
using UnityEngine;
using System.Collections.Generic;
using HDTextLanguage;

using HDPopup;

public class LanguagePopup : PopupBase {

    public UILabel TitleLabel;
    public UILabel TextLabel;
    public UIPanel CellPanel;
    public GameObject CellObject;
    List<GameObject> CellObjectList;

    protected override void InitializePopup() {
        m_MeObject = this.gameObject;
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);
        TextManager.instance.SetForceFont(TitleLabel);
        TitleLabel.text = TextManager.instance.GetText("LanguagePopupTitleText");
    }

    protected override void CreateInit() {
        // The child panel gets a depth one higher and a render queue 20 higher than this popup's
        // panel, so the cells draw over the popup.
        CellPanel.depth = this.GetComponent<UIPanel>().depth + 1;
        CellPanel.startingRenderQueue = this.GetComponent<UIPanel>().startingRenderQueue + 20;

        CellObjectList = new List<GameObject>();

        // The loop starts at 1, so country code 0 gets no cell, and MAX is excluded. For example,
        // if MAX were 5, only codes 1 to 4 would be listed.
        for(int i = 1; i < (int)DefineEnum.HDCountryCode.MAX; i++) {
            var obj = Instantiate(CellObject);
            obj.GetComponent<LanguageCellObject>().DataSetting((DefineEnum.HDCountryCode)i);
            obj.SetActive(true);
            obj.transform.parent = CellPanel.transform;
            obj.transform.localScale = Vector3.one;
            // Every cell starts at the origin with a fixed width of 576, and CellRePosition places
            // them afterwards.
            obj.transform.localPosition = new Vector3(0f, 0f, 0f);
            obj.GetComponent<UIWidget>().width = 576;
            CellObjectList.Add(obj);
        }
        CellPanel.GetComponent<UIScrollView>().ResetPosition();        
        CellRePosition();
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
    /// Puts each cell below the one before it, with an 8-unit gap. The new y is the previous y,
    /// minus half the previous height, minus half the cell's own height, minus 8. The first cell
    /// stays at y 0. With all heights at 60, the cells land at 0, -68 and -136.
    /// </summary>
    void CellRePosition() {

        for(int i = 1; i < CellObjectList.Count; i++) { 
            CellObjectList[i].transform.localPosition = new Vector3(0f, CellObjectList[i - 1].transform.localPosition.y - CellObjectList[i - 1].GetComponent<UIWidget>().height * 0.5f -
                (CellObjectList[i].GetComponent<UIWidget>().height * 0.5f + 8f), 0f);
        }
    }
}
