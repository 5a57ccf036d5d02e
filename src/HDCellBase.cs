using UnityEngine;

/// <summary>
/// Cell of an HDScrollView: m_index is its row; UpdateData shows a row's data, Refresh redraws it.
/// </summary>
public class HDCellBase : MonoBehaviour
{
	public int m_index;

	public virtual void UpdateData(CellData data, int type) {}
	public virtual void Refresh() {}
}
