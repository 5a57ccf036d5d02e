/*
 * Awake builds the character stat tab as a vertical list of NGUI cells under CellPanel. It starts
 * with a header cell loaded from a resource prefab. It then adds four stat cells from CellObject
 * and two from PetObject, each linked to the header's CharacerCellUpObject. After a scroll reset,
 * the header is placed near the top and CellRePosition stacks every later cell below it. The
 * finished list is registered with ListManager under two view types, and each added cell is also
 * stored in DataManager's CharacterCellObjects.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterTabScript : MonoBehaviour {
    public UIPanel CellPanel;

    public GameObject CellObject;
    public GameObject CellObject2;

    public GameObject PetObject;

    List<GameObject> CellObjectList;
    int width;
    int CellAddCount = 0;
    // Use this for initialization
    void Awake()
    {
        // The header must stay at index 0, because AddCell reads its component from
        // CellObjectList[0] and CellRePosition starts stacking from index 1.
        CellObjectList = new List<GameObject>();

        //캐릭터창 슬롯
        GameObject RetObj = Instantiate(Resources.Load("Prefab/Cell/CharacterCellObjectUp") as GameObject);
        RetObj.SetActive(true);
        RetObj.transform.parent = CellPanel.transform;
        RetObj.transform.localScale = Vector3.one;
        RetObj.transform.localPosition = new Vector3(0, Mathf.Abs(CellPanel.transform.localPosition.y), 0);
        // Width is 98% of 720 scaled by FixedRatio; with FixedRatio 1 this gives 705.6, truncated
        // to 705.
        RetObj.GetComponent<UIWidget>().width = (int)(720 * Util.instance.FixedRatio * .98f);
        CellObjectList.Add(RetObj);


        AddCell(DefineEnum.HeroStatType.Att);
        AddCell(DefineEnum.HeroStatType.Hp);
        AddCell(DefineEnum.HeroStatType.Def);
        AddCell(DefineEnum.HeroStatType.CtPower);
        AddCell(DefineEnum.HeroStatType.SwordAtt);
        AddCell(DefineEnum.HeroStatType.Heal);

      
        CellPanel.GetComponent<UIScrollView>().ResetPosition();
        // This reads the panel's y after the reset and drops the header by 0.54 of its height, so
        // its upper edge sits near the panel top that the reset produced.
        RetObj.transform.localPosition = new Vector3(RetObj.transform.localPosition.x, Mathf.Abs(CellPanel.transform.localPosition.y) - RetObj.GetComponent<UIWidget>().height * .54f, 0);
        CellRePosition();
        // The reset runs again after the cells move, so the scroll view uses the final layout.
        CellPanel.GetComponent<UIScrollView>().ResetPosition();

        // The same list instance is registered under both view types.
        ListManager.GetInstance().addList(DefineEnum.ListViewType.CharacterStatTab, CellObjectList);
        ListManager.GetInstance().addList(DefineEnum.ListViewType.CharacterStatTabGoldCheck, CellObjectList);
        Destroy(CellObject2);
    }
    /// <summary>
    /// Att, Hp, Def and CtPower use CellObject with CharacterCellObject, while SwordAtt and Heal
    /// use PetObject with PetCellObject. Any other value adds nothing and leaves CellAddCount
    /// unchanged.
    /// </summary>
    void AddCell(DefineEnum.HeroStatType eType)
    {
        switch (eType)
        {
            case DefineEnum.HeroStatType.Att:
            case DefineEnum.HeroStatType.Hp:
            case DefineEnum.HeroStatType.Def:
            case DefineEnum.HeroStatType.CtPower:


                GameObject RetObj = Instantiate(CellObject);
                RetObj.GetComponent<CharacterCellObject>().CharacterStatCellDataSet(eType,CellObjectList[0].GetComponent<CharacerCellUpObject>());
                RetObj.SetActive(true);
                RetObj.transform.parent = CellPanel.transform;
                RetObj.transform.localScale = Vector3.one;
                RetObj.transform.localPosition = new Vector3(0, 0, 0);
                RetObj.GetComponent<UIWidget>().width = (int)(720 * Util.instance.FixedRatio * .98f);
                CellObjectList.Add(RetObj);


                // CellAddCount counts only added stat cells, not the header, so the six calls in
                // Awake fill slots 0 through 5.
                DataManager.instance.CharacterCellObjects[CellAddCount] = RetObj;
                CellAddCount++;
                break;

            case DefineEnum.HeroStatType.SwordAtt:
            case DefineEnum.HeroStatType.Heal:
                GameObject RetObj2 = Instantiate(PetObject);
                RetObj2.GetComponent<PetCellObject>().CharacterStatCellDataSet(eType,CellObjectList[0].GetComponent<CharacerCellUpObject>());
                RetObj2.SetActive(true);
                RetObj2.transform.parent = CellPanel.transform;
                RetObj2.transform.localScale = Vector3.one;
                RetObj2.transform.localPosition = new Vector3(0, 0, 0);
                RetObj2.GetComponent<UIWidget>().width = (int)(720 * Util.instance.FixedRatio * .98f);
                CellObjectList.Add(RetObj2);


                DataManager.instance.CharacterCellObjects[CellAddCount] = RetObj2;
                CellAddCount++;
                break;
        }

    }


  

    /// <summary>
    /// Each cell's center is set half of the previous cell's height, plus half of its own, plus 7
    /// below the previous center. With a header at y 0 and height 200, a 100-high cell lands at
    /// -157.
    /// </summary>
    void CellRePosition()
    {
        for (int j = 1; j < CellObjectList.Count; j++)
        {
            CellObjectList[j].transform.localPosition = new Vector3(0, CellObjectList[j - 1].transform.localPosition.y - CellObjectList[j - 1].GetComponent<UIWidget>().height * .5f - CellObjectList[j].GetComponent<UIWidget>().height * .5f-7, 0);
          
        }
    }

}
