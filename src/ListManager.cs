using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists of on-screen cells by ListViewType, so that a change elsewhere can refresh every cell of a
/// kind. Registering a type again replaces its list.
/// </summary>
public class ListManager
{
	static ListManager _instance;
	public static ListManager GetInstance()
	{
		if (_instance == null) _instance = new ListManager();
		return _instance;
	}

	Dictionary<DefineEnum.ListViewType, List<GameObject>> m_vCellList = new Dictionary<DefineEnum.ListViewType, List<GameObject>>();
	Dictionary<DefineEnum.ListViewType, List<AchievementCellData>> m_vAchievementList = new Dictionary<DefineEnum.ListViewType, List<AchievementCellData>>();

	public void addList(DefineEnum.ListViewType type, List<GameObject> list)
	{
		m_vCellList[type] = list;
	}

	public void addList(DefineEnum.ListViewType type, List<AchievementCellData> list)
	{
		m_vAchievementList[type] = list;
	}

	public void deleteList(DefineEnum.ListViewType type)
	{
		m_vCellList.Remove(type);
		m_vAchievementList.Remove(type);
	}

	public void ClearList()
	{
		m_vCellList.Clear();
		m_vAchievementList.Clear();
	}

	/// <summary>
	/// CellBase cells get UpdateData with the list's refresh code: 0 for the gold checks and
	/// EquipmentAll (UpgradeType.Tap), 1 for CharacterStatTab, SkillUnlockCheck and
	/// EquipmentItemRefresh. Fairy and rune cards redraw with CellUpdate.
	/// </summary>
	public void UpgradeAllCell(DefineEnum.ListViewType type)
	{
		List<GameObject> list;
		if (!m_vCellList.TryGetValue(type, out list)) return;

		int refreshType = 1;
		if (type == DefineEnum.ListViewType.CharacterStatTabGoldCheck || type == DefineEnum.ListViewType.SkillGoldCheck || type == DefineEnum.ListViewType.EquipmentAll)
			refreshType = 0;

		foreach (GameObject obj in list.ToArray())
		{
			if (obj == null) continue;
			CellBase cell = obj.GetComponent<CellBase>();
			FairyCellObject fairy = obj.GetComponent<FairyCellObject>();
			RuneCellObject rune = obj.GetComponent<RuneCellObject>();
			if (cell != null) cell.UpdateData(refreshType);
			else if (fairy != null) fairy.CellUpdate();
			else if (rune != null) rune.CellUpdate();
		}
	}

	/// <summary>
	/// Marks achievement rows for redraw: AchievementSolo only the row of cType, any other list all rows.
	/// </summary>
	public void UpgradeAllCellAchievement(DefineEnum.ListViewType type, DefineEnum.AchievementConditionType cType)
	{
		List<AchievementCellData> list;
		if (!m_vAchievementList.TryGetValue(type, out list)) return;

		foreach (AchievementCellData data in list)
		{
			if (type != DefineEnum.ListViewType.AchievementSolo || data.AchieveType == cType)
				data.m_bRefreshFlag = true;
		}
	}
}
