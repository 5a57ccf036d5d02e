/*
 * Awake builds the equipment tab as a vertical list of NGUI cells under CellPanel. The order is a
 * header from a resource prefab, then the existing EquipWindow object, then one EquipCellScript
 * cell each for Weapon, Armor, Shield and Helmet. After a scroll reset it positions the header,
 * stacks the rest with CellRePosition, and registers the list with ListManager under two view
 * types.
 */
using System.Collections.Generic;
using UnityEngine;


public class EquipCharacterScript : MonoBehaviour {
    public UIPanel CellPanel;

    public GameObject EquipWindow;
    List<GameObject> m_vCellObjectList;

    public GameObject CellObject;

    public EquipWindow EquipInfoObject;

    // Use this for initialization
    void Awake()
    {
        m_vCellObjectList = new List<GameObject>();

        //캐릭터창 슬롯
        GameObject RetObj = Instantiate(Resources.Load("Prefab/Cell/EquipCharacter")) as GameObject;
        RetObj.SetActive(true);
        RetObj.transform.parent = CellPanel.transform;
        RetObj.transform.localScale = Vector3.one;
        RetObj.transform.localPosition = new Vector3(0, Mathf.Abs(CellPanel.transform.localPosition.y), 0);
        RetObj.GetComponent<UIWidget>().width = (int)(720 * Util.instance.FixedRatio * .98f);
        m_vCellObjectList.Add(RetObj);


        // 장비창
        EquipWindow.SetActive(true);
        // EquipWindow is reparented rather than instantiated, and as list index 1 it is stacked
        // directly below the header.
        EquipWindow.transform.parent = CellPanel.transform;
        EquipWindow.transform.localScale = Vector3.one;
        EquipWindow.GetComponent<UIWidget>().width = (int)(720 * Util.instance.FixedRatio * .98f);
        m_vCellObjectList.Add(EquipWindow);

        AddCell(DefineEnum.EquipmentType.Weapon);
        AddCell(DefineEnum.EquipmentType.Armor);
        AddCell(DefineEnum.EquipmentType.Shield);
        AddCell(DefineEnum.EquipmentType.Helmet);


        CellPanel.GetComponent<UIScrollView>().ResetPosition();
        // The header drops by 0.51 of its height below the panel's post-reset y.
        RetObj.transform.localPosition = new Vector3(RetObj.transform.localPosition.x, Mathf.Abs(CellPanel.transform.localPosition.y) - RetObj.GetComponent<UIWidget>().height * .51f, 0);
        CellRePosition();

        ListManager.GetInstance().addList(DefineEnum.ListViewType.EquipmentItemRefresh, m_vCellObjectList);
        ListManager.GetInstance().addList(DefineEnum.ListViewType.EquipmentAll, m_vCellObjectList);
    }


    void AddCell(DefineEnum.EquipmentType eType)
    {
        // Each cell gets its equipment type from SetEquip before it is activated and parented.
        GameObject RetObj = Instantiate(CellObject);
        RetObj.GetComponent<EquipCellScript>().SetEquip(eType);
        RetObj.SetActive(true);
        RetObj.transform.parent = CellPanel.transform;
        RetObj.transform.localScale = Vector3.one;
        RetObj.transform.localPosition = new Vector3(0, 0, 0);
        RetObj.GetComponent<UIWidget>().width = (int)(720 * Util.instance.FixedRatio * .98f);

        m_vCellObjectList.Add(RetObj);

    }

   

    void CellRePosition()
    {
        for (int j = 1; j < m_vCellObjectList.Count; j++)
        {
            // Spacing here is half the previous cell's height, plus 0.52 of the current cell's
            // height, plus 1. A 100-high cell below a 200-high cell at y 0 goes to -153.
            m_vCellObjectList[j].transform.localPosition = new Vector3(0, m_vCellObjectList[j- 1].transform.localPosition.y - m_vCellObjectList[j- 1].GetComponent<UIWidget>().height * .5f - m_vCellObjectList[j].GetComponent<UIWidget>().height * .52f - 1, 0);
         
        }
    }

}
