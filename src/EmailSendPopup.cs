/*
 * A popup whose only action, SendMailClick, closes it. Its setup sets just the scale appear
 * animation and caches no tweens or background.
 */
using UnityEngine;

public class EmailSendPopup : HDPopup.PopupBase 
{
	public UILabel TextLabel;
	
	protected override void InitializePopup()
	{
		m_MeObject = gameObject;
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
	
	public void SendMailClick()
	{
		ClosePopup();
	}
}
