/*
 * A popup with one localized label whose button handler resumes the game through
 * DataManager.GamePause(false). TreasureScript makes the same call with true when a treasure is
 * clicked.
 */
using UnityEngine;
using HDTextLanguage;

public class ContinuePopup : HDPopup.PopupBase
{
	public UILabel ContinueLabel;
	
	protected override void InitializePopup()
	{
		m_MeObject = gameObject;
		
		m_TweenPosition = GetComponentInChildren<TweenPosition>();
		m_TweenRotation = GetComponentInChildren<TweenRotation>();
		m_TweenScale = GetComponentInChildren<TweenScale>();
		m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
		m_Panel = GetComponent<UIPanel>();
		
		// BackgroundPanel must exist as a child, or reading gameObject here throws.
		BackgroundObject = transform.FindChild("BackgroundPanel").gameObject;
		SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

		ContinueLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Continue");
		HDTextLanguage.TextManager.instance.SetFont(ContinueLabel);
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

	public void ContinueButton()
	{
		DataManager.instance.GamePause(false);
	}		
}
