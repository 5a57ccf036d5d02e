/*
 * Lets the player type a coupon code and submits it as a Web_Coupon request through
 * NetworkManager, turning on the loading indicator once it is sent. All four labels are localized
 * once when the popup initializes.
 */
using UnityEngine;

public class CouponPopup : HDPopup.PopupBase {

	public UILabel CouponLabel;
	public UILabel CouponTitleLabel;
	public UILabel CancelLabel;
	public UILabel OkLabel;
	
	protected override void InitializePopup()
	{
		m_MeObject = gameObject;
		SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);
		// OkLabel and CancelLabel are the button captions, CouponTitleLabel is the heading, and
		// CouponLabel is the prompt in the input field.
		OkLabel.text = HDTextLanguage.TextManager.instance.GetText("Popup_Coupon_CompleteButtontText"); 
		HDTextLanguage.TextManager.instance.SetFont(OkLabel);
		CancelLabel.text =  HDTextLanguage.TextManager.instance.GetText("Popup_Coupon_Cancel");
		HDTextLanguage.TextManager.instance.SetFont(CancelLabel);
		CouponLabel.text =  HDTextLanguage.TextManager.instance.GetText("Popup_Coupon_NumberText");
		HDTextLanguage.TextManager.instance.SetFont(CouponLabel);
		CouponTitleLabel.text =  HDTextLanguage.TextManager.instance.GetText("Common_Coupon");
		HDTextLanguage.TextManager.instance.SetFont(CouponTitleLabel);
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
	
	public void CouponOkClick()
	{
		// The typed code, not the label, which shows the prompt while nothing is typed. Upper-cased
		// so codes typed in either case are sent the same way.
		string couponString = CouponLabel.GetComponent<UIInput>().value.ToUpper();
		Web_Coupon web_Coupon = new Web_Coupon(null);
		web_Coupon.couponText = couponString;
		HDNetwork.NetworkManager.instance.Web_Request(web_Coupon, false);
		// The indicator goes on after the request is issued. Nothing in this method turns it off
		// or closes the popup.
		Indicator.instance.SetIndicator(true);
	}
}
