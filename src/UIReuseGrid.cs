using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grid that holds every row's data but only m_nCellCount cell objects (copies of m_cellPrefab,
/// whose component derives from UIReuseScrollViewCell); the cells are reused for the first rows,
/// stacked downward m_cellHeight apart.
/// </summary>
public class UIReuseGrid : MonoBehaviour
{
	public GameObject m_cellPrefab;
	public int m_nCellCount = 8;
	public int m_cellWidth = 100;
	public int m_cellHeight = 100;

	List<IReuseCellData> m_vDataList = new List<IReuseCellData>();
	List<UIReuseScrollViewCell> m_vCellList = new List<UIReuseScrollViewCell>();

	public int MaxCellData
	{
		get { return m_vDataList.Count; }
	}

	public IReuseCellData GetCellData(int index)
	{
		return m_vDataList[index];
	}

	// Appends a row.
	public void AddItem(IReuseCellData data, bool bUpdate)
	{
		m_vDataList.Add(data);
		ReIndex(bUpdate);
	}

	// Puts a row first.
	public void InsertItem(IReuseCellData data, bool bUpdate)
	{
		m_vDataList.Insert(0, data);
		ReIndex(bUpdate);
	}

	void ReIndex(bool bUpdate)
	{
		for (int i = 0; i < m_vDataList.Count; i++)
			m_vDataList[i].Index = i;
		if (bUpdate)
			UpdateAllCellData();
	}

	public void ResizeCellSize(int width, int height)
	{
		m_cellWidth = width;
		m_cellHeight = height;
		for (int i = 0; i < m_vCellList.Count; i++)
			PlaceCell(i);
	}

	void PlaceCell(int row)
	{
		UIReuseScrollViewCell cell = m_vCellList[row];
		cell.transform.localPosition = new Vector3(0f, -row * m_cellHeight, 0f);
		UIWidget widget = cell.GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.width = m_cellWidth;
			widget.height = m_cellHeight;
		}
	}

	// Hands each shown row its data; cells beyond the data are hidden.
	public void UpdateAllCellData()
	{
		int shown = Mathf.Min(m_nCellCount, m_vDataList.Count);
		while (m_vCellList.Count < shown)
		{
			GameObject obj = Instantiate(m_cellPrefab);
			obj.name = "Cell" + m_vCellList.Count;
			obj.transform.parent = transform;
			obj.transform.localScale = Vector3.one;
			m_vCellList.Add(obj.GetComponent<UIReuseScrollViewCell>());
			PlaceCell(m_vCellList.Count - 1);
		}
		for (int i = 0; i < m_vCellList.Count; i++)
		{
			m_vCellList[i].gameObject.SetActive(i < shown);
			if (i < shown)
				m_vCellList[i].UpdateData(m_vDataList[i]);
		}
	}
}
