/*
 * Base for reuse-grid cells, which redraw from the cell data passed in.
 */
using UnityEngine;

public abstract class UIReuseScrollViewCell : MonoBehaviour
{
   public abstract void UpdateData(IReuseCellData CellData);
}
