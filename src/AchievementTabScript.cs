/*
 * Builds the achievement tab. On the first LateUpdate it creates one cell data entry per
 * achievement condition from DataManager and feeds them to the reuse grid. It then sizes the cells
 * and fills in the title and progress bar. Start must run first, since it creates the list and
 * string builder and subscribes AchievementTitleRefresh to DataManager's title callback, which
 * later redraws the title, the count text and the bar. The same cell list is registered with
 * ListManager under two list view types, and the collect-all button goes through ListManager to
 * update the cells.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class AchievementTabScript : MonoBehaviour
{
    public UIPanel ScrollPanel;
    public UIReuseGrid ScrollGrid;
    public UIPanel CellPanel;
    public UILabel AchievementTitleLabel;
    public UILabel AchievementCountLabel;
    public UISprite AchievementCountSprite;
    public UISprite AchievementCountBackgroundSprite;
    public GameObject AutoAchievementObject;
    public GameObject AchievementAutoUpgradeButtonLock;
    public UILabel AchievementGetButtonLabel;
    public UILabel AchievementLockLabel;

    private int width;
    /// <summary>
    /// Set after the one-time setup in LateUpdate, so the grid is filled only once.
    /// </summary>
    private bool Initflag;

    public List<AchievementCellData> CellDataList;

    private StringBuilder sb;

    // Use this for initialization
    void Start()
    {
        CellDataList = new List<AchievementCellData>();
        sb = new StringBuilder();

        DataManager.instance.AchievementTitleCallback += AchievementTitleRefresh;

        AchievementGetButtonLabel.text = HDTextLanguage.TextManager.instance.GetText("AchievementGetAllText");

        HDTextLanguage.TextManager.instance.SetFont(AchievementGetButtonLabel);
        HDTextLanguage.TextManager.instance.SetFont(AchievementTitleLabel);
        HDTextLanguage.TextManager.instance.SetFont(AchievementLockLabel);
        HDTextLanguage.TextManager.instance.SetFont(AchievementCountLabel);

    }

    void LateUpdate()
    {
        if (!Initflag)
        {
            // Cell width scales a 720 base by the screen ratio; with FixedRatio 1 this gives 720 ×
            // 0.98 = 705.6, truncated to 705.
            width = (int)(720f * Util.instance.FixedRatio * 0.98f);

            for (int i = 0; i < DataManager.instance.m_vAchievementData.Count; ++i)
            {
                AchievementCellData cellData = new AchievementCellData();

                // The loop index doubles as the condition type, so the enum order must match the
                // keys of the achievement data.
                cellData.AchieveType = (DefineEnum.AchievementConditionType)i;
                cellData.m_AchievementInfo = DataManager.instance.m_vAchievementData[(DefineEnum.AchievementConditionType)i];
                cellData.m_bRefreshFlag = true;

                // Outside KR the entry at index 8 is kept in CellDataList but is not added to the
                // grid.
                if (DataManager.instance.m_eCountryCode != DefineEnum.HDCountryCode.KR && 
                    i == 8)
                {
                    CellDataList.Add(cellData);
                    continue;
                }

                ScrollGrid.GetComponent<UIReuseGrid>().AddItem(cellData, false);
                CellDataList.Add(cellData);
            }

            ScrollGrid.m_cellWidth = (int)(width * 1.0f);
            // Height follows width; for width 705 this is 705 × 0.97 / 5 × 1.38 ≈ 188.7, truncated
            // to 188.
            ScrollGrid.m_cellHeight = (int)(width * 0.97f / 5.0f * 1.38f);

            ScrollGrid.ResizeCellSize(ScrollGrid.m_cellWidth, ScrollGrid.m_cellHeight);

            ScrollGrid.UpdateAllCellData();

            DefineStruct.AchievementTitleInfo titleInfo = DataManager.instance.GetAchievementTitle();

            AchievementTitleLabel.text = HDTextLanguage.TextManager.instance.GetText(titleInfo.strText);
            AchievementCountLabel.text = DataManager.instance.m_nAchievementCompleteCount + "/" + titleInfo.nNeedAchievementCount;

            if(DataManager.instance.m_nAchievementCompleteCount == 0)
            {
                AchievementCountSprite.gameObject.SetActive(false);
            }
            else
            {
                AchievementCountSprite.gameObject.SetActive(true);
                // The bar fills in proportion to progress; 3 of 10 on a 200-wide background gives
                // 60. A count of zero hides the sprite instead.
                AchievementCountSprite.width = (int)(AchievementCountBackgroundSprite.width * ((float)DataManager.instance.m_nAchievementCompleteCount / (float)titleInfo.nNeedAchievementCount));
            }

            Initflag = true;

            // Both list view types share this one list object.
            ListManager.GetInstance().addList(DefineEnum.ListViewType.AchievementRefresh, CellDataList);
            ListManager.GetInstance().addList(DefineEnum.ListViewType.AchievementSolo, CellDataList);
        }

        // Hides the auto-collect lock once the last played wave reaches 21; the activeSelf check
        // stops SetActive from being called every frame afterwards.
        if(AchievementAutoUpgradeButtonLock.activeSelf && DataManager.instance.m_nLastPlayWave >= 21) AchievementAutoUpgradeButtonLock.SetActive(false);

    }

    public void AchievementAutoGetButtonClick()
    {
        DataManager.instance.GetCompleteAchievement(AutoAchievementObject, true);
        // Passes the refresh list and the WaveClear type to ListManager to update the cells after
        // collecting.
        ListManager.GetInstance().UpgradeAllCellAchievement(DefineEnum.ListViewType.AchievementRefresh, DefineEnum.AchievementConditionType.WaveClear);
    }

    public void AchievementTitleRefresh()
    {
        DefineStruct.AchievementTitleInfo titleInfo = DataManager.instance.GetAchievementTitle();
        // Clears the shared builder so each refresh starts from an empty string.
        sb.Remove(0, sb.Length);
        sb.Append(DataManager.instance.m_nAchievementCompleteCount);
        sb.Append("/");
        sb.Append(titleInfo.nNeedAchievementCount);

        AchievementTitleLabel.text = HDTextLanguage.TextManager.instance.GetText(titleInfo.strText);
        AchievementCountLabel.text = sb.ToString();

        if (DataManager.instance.m_nAchievementCompleteCount == 0)
        {
            AchievementCountSprite.gameObject.SetActive(false);
        }
        else
        {
            AchievementCountSprite.gameObject.SetActive(true);
            AchievementCountSprite.width = (int)(AchievementCountBackgroundSprite.width * ((float)DataManager.instance.m_nAchievementCompleteCount / (float)titleInfo.nNeedAchievementCount));
        }
    }
}
