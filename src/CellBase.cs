using UnityEngine;

/// <summary>
/// Cell that ListManager refreshes; refreshType is the list's refresh code (see ListManager).
/// </summary>
public class CellBase : MonoBehaviour
{
	public virtual void UpdateData(int refreshType) {}
}
