using UnityEngine;
using HDStore;
using HDPopup;
using HDTextLanguage;
using DefineEnum;

/// <summary>
/// One row of the store tab (GM.StoreScrollGrid): a gem pack bought through Purchaser, or a buff bought
/// with magic stones (BuffBuyType.Cash) or by watching an ad (BuffBuyType.Ad, once every five minutes).
/// </summary>
public class StoreCellObject : UIReuseScrollViewCell
{
	public UISprite IconSprite;
	public UILabel NameLabel;
	public UILabel CommentLabel;
	public UIButton BuyButton;
	public UILabel PriceLabel;

	StoreCellData m_Data;

	// Store_Buff rows 0-4 are the ad buffs and 5-9 the magic stone buffs of the same StoreBuffType order.
	StoreBuffType BuffType
	{
		get { return (StoreBuffType)(m_Data.BuffInfo.nIndex % (int)StoreBuffType.Max); }
	}

	void Awake()
	{
		TextManager.instance.SetFont(NameLabel);
		TextManager.instance.SetFont(CommentLabel);
		TextManager.instance.SetFont(PriceLabel);
	}

	public override void UpdateData(IReuseCellData CellData)
	{
		m_Data = (StoreCellData)CellData;
		if (m_Data.eType == StoreType.Cash)
		{
			DefineStruct.StoreCashInfo info = m_Data.CashInfo;
			IconSprite.spriteName = "ui_store_gem" + info.nIndex;
			NameLabel.text = string.Format(DataManager.instance.GoldFormat, info.nRewardMagicStone + info.nBonusMagicStone) + " " + TextManager.instance.GetText("Common_MagicStone");
			CommentLabel.text = info.nBonusMagicStone > 0 ? "+" + info.nBonusMagicStone : string.Empty;
			// The store's own price once it is initialised, otherwise the table's dollar price.
			if (Purchaser.Instance.IsInitialized())
				PriceLabel.text = Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)info.nIndex);
			else
				PriceLabel.text = info.fPriceToiOS.ToString("0.##") + "$";
		}
		else
		{
			IconSprite.spriteName = "ui_store_buff" + (int)BuffType;
			NameLabel.text = TextManager.instance.GetText(m_Data.BuffInfo.strBuffName);
			CommentLabel.text = TextManager.instance.GetText(m_Data.BuffInfo.strBuffText);
			PriceSetting();
		}
	}

	void Update()
	{
		// The ad wait runs down on the button.
		if (m_Data != null && m_Data.eType == StoreType.Buff && m_Data.BuffInfo.nType == BuffBuyType.Ad)
			PriceSetting();
	}

	void PriceSetting()
	{
		DataManager DM = DataManager.instance;
		if (m_Data.BuffInfo.nType == BuffBuyType.Cash)
			PriceLabel.text = m_Data.BuffInfo.nPrice + " " + TextManager.instance.GetText("Common_MagicStone");
		else if (DM.getAdViewPossibleFlag((int)BuffType))
			PriceLabel.text = TextManager.instance.GetText("StoreCell_AdText");
		else
			PriceLabel.text = WaitTime(DM.getAdWaitMinTime((int)BuffType));
	}

	string WaitTime(double seconds)
	{
		int s = Mathf.CeilToInt((float)seconds);
		return string.Format(CommonHeader.GetInstance().TimeFormat, s / 60, s % 60);
	}

	public void BuyButtonClick()
	{
		DataManager DM = DataManager.instance;
		if (m_Data.eType == StoreType.Cash)
		{
			// As PackagePopup.BuyPackage: StoreManager's purchase delegate gets the result.
			StoreManager.instance.m_bNowBuyFlag = true;
			Indicator.instance.SetIndicator(true);
			StoreManager.instance.SetPurchaseDelegate();
			Purchaser.Instance.BuyProduct((Purchaser.IAPProduct)m_Data.CashInfo.nIndex);
			return;
		}

		if (m_Data.BuffInfo.nType == BuffBuyType.Cash)
		{
			if (DM.m_nMagicStone < m_Data.BuffInfo.nPrice)
			{
				PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("MagicStoneLack"), PopupAddType.Overlap);
				return;
			}
			DM.UseMagicStone(m_Data.BuffInfo.nPrice);
			DM.UseBuffItem(BuffType, m_Data.BuffInfo.nTime);
			HDLogger.Instance.Event(LogEventCategory.BUFF, LogEventItem.PURCHASE_BUFF, LogEventDetail.BUFF_PURCHASE_GEM, m_Data.BuffInfo.nPrice);
			return;
		}

		// The ad's reward (DataManager.UseBuffItem()) goes to m_eNowBuffType.
		DM.m_eNowBuffType = BuffType;
		if (!DM.getAdViewPossibleFlag())
		{
			PopupManager.instance.CreateTextPopup(string.Format(TextManager.instance.GetText("StoreCell_AdWaitText"), WaitTime(DM.getAdWaitMinTime())), PopupAddType.Overlap);
			return;
		}
		if (!AdsManager.Instance.ShowAd(AdsManager.ADProducts.DontCare, OnAdsShowResultCallBack))
		{
			PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("ADImpossible"), PopupAddType.Overlap);
			return;
		}
		DM.AdPlayFlag = true;
	}

	void OnAdsShowResultCallBack(bool finished)
	{
		DataManager DM = DataManager.instance;
		if (finished)
		{
			DM.UpAddAchievementCount(AchievementConditionType.WatchAD);
			DM.UseBuffItem();
			// The next ad for this buff waits five minutes.
			DM.setAdLimitTime((int)DM.m_eNowBuffType);
			HDLogger.Instance.Event(LogEventCategory.BUFF, LogEventItem.PURCHASE_BUFF, LogEventDetail.BUFF_PURCHASE_ADS, 0);
		}
		else
		{
			PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("ADFail"), PopupAddType.Overlap);
		}
		DM.AdPlayFlag = false;
	}
}
