/*
 * Fills a reusable scroll grid with the story entries the player has unlocked, based on the last
 * played wave. AddList fixes the cell width on its first call. It appends newly unlocked entries
 * only when more stories are unlocked than the grid holds, then resizes the cells, flags the first
 * cell and refreshes the grid.
 */
using UnityEngine;
using LitJson;

public class StoryTabScript : MonoBehaviour{


    public UIPanel ScrollPanel;

    public UIReuseGrid ScrollGrid;
    int width;
	bool Initflag;
    int OpenWorld;
    void Start()
    {
    }


    private void LateUpdate()
    {
	}
    public void AddList() {

        if (!Initflag) {
            // Computed once and reused on later calls; a FixedRatio of 1.5 gives 1080.
            width = (int)(720 * Util.instance.FixedRatio);
            Initflag = true;

        }

        // Unlocked count uses integer division: last wave 11 with StoryGap 5 gives 10/5+1 = 3, so
        // a grid holding 2 cells gets refilled.
        if ((DataManager.instance.m_nLastPlayWave - 1) / CommonHeader.GetInstance().StoryGap + 1 >ScrollGrid.GetComponent<UIReuseGrid>().MaxCellData)
        {
            int tempmax = ScrollGrid.MaxCellData;

            OpenWorld = 0;

            for (int i = tempmax; i < DataManager.instance.m_vStoryData.Count; i++)
            {
                if (ScrollGrid.MaxCellData > i)
                {
                    StoryCellData cell = ScrollGrid.GetComponent<UIReuseGrid>().GetCellData(i) as StoryCellData;
                    cell.LastCellFlag = false;
                }

                // A story is unlocked when its index times StoryGap is below the last wave, so
                // index 2 with gap 5 unlocks from wave 11.
                if ((DataManager.instance.m_vStoryData[i].nIndex) * CommonHeader.GetInstance().StoryGap < DataManager.instance.m_nLastPlayWave)
                {

                    StoryCellData Sdata = new StoryCellData();
                    Sdata.m_nStoryIndex = DataManager.instance.m_vStoryData[i].nIndex;
                    Sdata.m_StoryInfo = DataManager.instance.m_vStoryData[i];
                    ScrollGrid.InsertItem(Sdata,false);
                    OpenWorld++;
                }

            }

            ScrollGrid.m_cellWidth = (int)(width * 0.98f);
            ScrollGrid.m_cellHeight = (int)(width * 1.2f / 5 * 1.105f);
            ScrollGrid.ResizeCellSize(ScrollGrid.m_cellWidth, ScrollGrid.m_cellHeight);

            // Only cell 0 ends with LastCellFlag set; every other existing cell has it cleared.
            for (int i=0; i<DataManager.instance.m_vStoryData.Count; i++)
            {
                if (ScrollGrid.MaxCellData > i)
                {
                    StoryCellData cell= ScrollGrid.GetComponent<UIReuseGrid>().GetCellData(i) as StoryCellData;
                    if (i == 0)
                    {
                        cell.LastCellFlag = true;
                    }
                    else
                    {

                        cell.LastCellFlag = false;
                    }
                }
            }

            //그리드에 데이터를 전부 적용.
            ScrollGrid.UpdateAllCellData();
        }
    }
}
