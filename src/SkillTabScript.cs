/*
 * Builds one scroll-list cell for each hero skill at startup and stacks the cells vertically.
 * Awake clones CellObject for each skill, matching m_vHeroSkillData[i] with vHeroSkillInfo[i] by
 * index. It then parents and sizes each clone, resets the scroll view, positions the cells, and
 * registers the same list with ListManager under two view types.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillTabScript : MonoBehaviour {

	public UIPanel ScrollPanel;
	
	List<GameObject> CellObjectList;
	
	public GameObject CellObject;	

	int width;
	
	void Awake () {
		
		CellObjectList = new List<GameObject> ();

		// Assumes vHeroSkillInfo has at least as many entries as m_vHeroSkillData.
		for (int i = 0; i < DataManager.instance.m_vHeroSkillData.Count; i++) {

			GameObject Obj = Instantiate (CellObject);

			Obj.GetComponent<SkillCellObject> ().SetSkillCellInfo (DataManager.instance.m_vHeroSkillData [i], DataManager.instance.vHeroSkillInfo [i]);
		
			Obj.SetActive (true);
		
			Obj.transform.parent = ScrollPanel.transform;

			Obj.transform.localScale = Vector3.one;

			Obj.transform.localPosition = new Vector3 (0f, 0f, 0f);
		
			// With FixedRatio at 1, this gives 720 * 0.98 = 705.6, which is truncated to 705.
			Obj.GetComponent<UIWidget> ().width = (int)(720f * Util.instance.FixedRatio * 0.98f);
		
			CellObjectList.Add (Obj);			
		}
		
		ScrollPanel.GetComponent<UIScrollView> ().ResetPosition ();

		CellRePosition ();

        ListManager.GetInstance().addList(DefineEnum.ListViewType.SkillGoldCheck, CellObjectList);
        ListManager.GetInstance().addList(DefineEnum.ListViewType.SkillUnlockCheck, CellObjectList);
	}

	void LateUpdate () {

	}

	/// <summary>
	/// The first cell stays at y 0. Each later cell is centred below the previous one with a 7-unit
	/// gap, so cells 100 and 80 high put the second at 0 - 50 - 40 - 7 = -97.
	/// </summary>
	void CellRePosition () {

		for (int i = 1; i < CellObjectList.Count; ++i) {

			CellObjectList [i].transform.localPosition = new Vector3 (
				0f,
				CellObjectList [i - 1].transform.localPosition.y
				- CellObjectList [i - 1].GetComponent<UIWidget> ().height * 0.5f
				- CellObjectList [i].GetComponent<UIWidget> ().height * 0.5f
				- 7f,
				0f);		

		}

	}

}
