/*
 * Shows a localized update prompt with two buttons. One opens the store address held by
 * DataManager and quits the app. The other only closes the popup. Both set DataManager's
 * bSignFlag.
 */
using UnityEngine;
using HDTextLanguage;

public class AppUpdatePopup : HDPopup.PopupBase
{
	public UILabel MainText;
	public UILabel OkLabel;
	public UILabel CancelLabel;
	
	protected override void InitializePopup()
	{
		m_MeObject = gameObject;
		
		m_TweenPosition = GetComponentInChildren<TweenPosition>();
		m_TweenRotation = GetComponentInChildren<TweenRotation>();
		m_TweenScale = GetComponentInChildren<TweenScale>();
		m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
		m_Panel = GetComponent<UIPanel>();
		
		// FindChild returns null when there is no child named BackgroundPanel, and reading
		// gameObject from that null then throws, so the prefab needs this child.
		BackgroundObject = transform.FindChild("BackgroundPanel").gameObject;
		SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);
		
		MainText.text = HDTextLanguage.TextManager.instance.GetText("Popup_NewUpdateText");
		HDTextLanguage.TextManager.instance.SetFont(MainText);
		OkLabel.text =  HDTextLanguage.TextManager.instance.GetText("Common_Okay");
		HDTextLanguage.TextManager.instance.SetFont(OkLabel);
		CancelLabel.text =  HDTextLanguage.TextManager.instance.GetText("Common_Close");
		HDTextLanguage.TextManager.instance.SetFont(CancelLabel);		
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
	
	public void UpdateGoGo()
	{
		// The store page is requested before the flag is set and Application.Quit runs, so the
		// player is sent to the store as the app exits.
		Application.OpenURL(DataManager.instance.marketURL);
		DataManager.instance.bSignFlag = true;
		Application.Quit();			
	}	
	
	public void Cancel()
	{
		DataManager.instance.bSignFlag = true;
		ClosePopup();
	}
}
