/*
 * Asks whether to load backup data. Accepting marks the backup load in DataManager, moves on to
 * the next scene and closes the popup. Text and font for all three labels are set once in
 * InitializePopup.
 */
using UnityEngine;
using HDTextLanguage;

public class BackupLoadPopup : HDPopup.PopupBase 
{
	public UILabel TextLabel;
	public UILabel OkButtonLabel;
	public UILabel CloseButtonLabel;
	
	protected override void InitializePopup()
	{
		m_MeObject = gameObject;
		
		m_TweenPosition = GetComponentInChildren<TweenPosition>();
		m_TweenRotation = GetComponentInChildren<TweenRotation>();
		m_TweenScale = GetComponentInChildren<TweenScale>();
		m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
		m_Panel = GetComponent<UIPanel>();
		
		// The tweens and panel are cached from this object and its children. The BackgroundPanel
		// child must exist, or this line throws.
		BackgroundObject = transform.FindChild("BackgroundPanel").gameObject;
		SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

		CloseButtonLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Close");
		TextLabel.text = HDTextLanguage.TextManager.instance.GetText("BackUpFileLoadPopupText");
		OkButtonLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Okay");
		HDTextLanguage.TextManager.instance.SetFont( CloseButtonLabel);
		HDTextLanguage.TextManager.instance.SetFont(TextLabel);
		HDTextLanguage.TextManager.instance.SetFont( OkButtonLabel);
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
	
	public void ClickBackupData()
	{
		// Set before TouchNextScene, so the flag is already in place when that call runs.
		DataManager.instance.m_bBackupFileLoadFlag = true;
		DataManager.instance.TouchNextScene();
		ClosePopup();		
	}
}
