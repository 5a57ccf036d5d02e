// Stand-in for NGUI: UIPanel (depth, render queue, clipping rectangle), UIDrawCall.Clipping and UIScrollView.
using UnityEngine;

public class UIDrawCall
{
	public enum Clipping
	{
		None,
		SoftClip,
	}
}

/// <summary>
/// Groups widgets; holds its depth, render queue, alpha and clip rectangle (x, y = centre, z, w = size).
/// </summary>
public class UIPanel : UIRect
{
	public int depth;
	public int startingRenderQueue = 3000;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	// The whole 720x1280 screen until the scene builder sets it.
	public Vector4 baseClipRegion = new Vector4(0f, 0f, 720f, 1280f);
	public Vector2 clipOffset;
}

/// <summary>
/// Scroll view on a panel. Nothing is dragged here, so the only state is where the view started:
/// the first ResetPosition marks it, later calls bring the panel back to it.
/// </summary>
[AutoWire]
public class UIScrollView : MonoBehaviour
{
	bool m_bStartSaved;
	Vector3 m_vStartPosition;
	Vector2 m_vStartClipOffset;

	public void ResetPosition()
	{
		UIPanel panel = GetComponent<UIPanel>();
		if (m_bStartSaved == false)
		{
			m_bStartSaved = true;
			m_vStartPosition = transform.localPosition;
			if (panel != null)
				m_vStartClipOffset = panel.clipOffset;
			return;
		}
		transform.localPosition = m_vStartPosition;
		if (panel != null)
			panel.clipOffset = m_vStartClipOffset;
	}
}
