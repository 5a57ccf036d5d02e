/*
 * Runs the ad-for-materials flow: MaterialSetting remembers the cell and asks AdsManager for an
 * ad, closing with an "ADImpossible" text popup if none can be shown; the result callback then
 * either closes with "ADFail" or adds the materials and shows how many.
 */
using UnityEngine;

/// <summary>
/// Equipment materials for watching an ad: MaterialSetting asks for the ad; when it has been
/// watched, the cell's slot gets CommonHeader.EquipAdAfterAddItemCount materials.
/// </summary>
public class EquipAdPopup : HDPopup.PopupBase
{
	public UILabel TextLabel;

	/// <summary>
	/// Set by MaterialSetting before the ad starts; the callback reads its eType, so
	/// MaterialSetting must run first.
	/// </summary>
	EquipCellScript m_Cell;

	protected override void InitializePopup()
	{
		m_MeObject = gameObject;
		m_Panel = GetComponent<UIPanel>();
		SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);
		HDTextLanguage.TextManager.instance.SetFont(TextLabel);
	}

	protected override void StartPopup() {}
	protected override void EnablePopup() {}
	protected override void DisablePopup() {}
	protected override void UpdatePopup() {}
	protected override void LateUpdatePopup() {}

	public void MaterialSetting(EquipCellScript cell)
	{
		m_Cell = cell;
		if (!AdsManager.Instance.ShowAd(AdsManager.ADProducts.DontCare, OnAdsShowResultCallBack))
		{
			ClosePopup();
			HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("ADImpossible"), DefineEnum.PopupAddType.Overlap);
			return;
		}
		// Raised only when the ad started; the callback lowers it whatever the result.
		DataManager.instance.AdPlayFlag = true;
	}

	void OnAdsShowResultCallBack(bool bFinished)
	{
		DataManager.instance.AdPlayFlag = false;
		if (!bFinished)
		{
			ClosePopup();
			HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("ADFail"), DefineEnum.PopupAddType.Overlap);
			return;
		}
		int count = CommonHeader.GetInstance().EquipAdAfterAddItemCount;
		// The cell's eType, as an int, picks which material gets the count.
		DataManager.instance.AddDropItem((int)m_Cell.eType, count);
		TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("EquipCellAdAfterMaterialGetText"), count);
		HDTextLanguage.TextManager.instance.SetFont(TextLabel);
	}
}
