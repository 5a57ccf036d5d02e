/*
 * Sets up a sample popup: InitializePopup fills the PopupBase fields with components found on this
 * object and its children and picks the Scale2 appear animation. Every other lifecycle hook is
 * empty.
 */
using UnityEngine;
using HDPopup;

public class ExamplePopup : PopupBase
{
    protected override void InitializePopup()
    {
        m_MeObject = this.gameObject;
        m_TweenPosition = this.GetComponentInChildren<TweenPosition>();
        m_TweenRotation = this.GetComponentInChildren<TweenRotation>();
        m_TweenScale = this.GetComponentInChildren<TweenScale>();
        m_TweenAlpha = this.GetComponentInChildren<TweenAlpha>();
        m_Panel = this.GetComponent<UIPanel>();
        // FindChild returns null when no child is named BackgroundPanel, and reading gameObject
        // from that null then throws.
        BackgroundObject = this.transform.FindChild("BackgroundPanel").gameObject;
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);
    }

    protected override void StartPopup()
    {

    }

    protected override void EnablePopup()
    {

    }

    protected override void DisablePopup()
    {

    }

    protected override void UpdatePopup()
    {

    }

    protected override void LateUpdatePopup()
    {

    }
}
