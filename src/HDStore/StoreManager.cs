using UnityEngine;
using HDPopup;
using HDTextLanguage;

namespace HDStore
{
	/// <summary>
	/// Joins store purchases to what was bought: gem packs pay their magic stones here, packages go to the open
	/// PackagePopup's PurchaseDelegator.
	/// </summary>
	public class StoreManager : MonoBehaviour
	{
		private static StoreManager _instance;
		public static StoreManager instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType<StoreManager>();
					if (_instance == null)
					{
						GameObject container = new GameObject("StoreManager");
						_instance = container.AddComponent<StoreManager>();
					}
				}
				return _instance;
			}
		}

		// Raised by the caller before a purchase; lowered when its result arrives.
		public bool m_bNowBuyFlag;

		public void SetPurchaseDelegate()
		{
			PackagePopup popup = FindObjectOfType<PackagePopup>();
			Purchaser.Instance.m_PurchaseDelegate = (product, succeed) =>
			{
				m_bNowBuyFlag = false;
				Indicator.instance.SetIndicator(false);
				if (product <= Purchaser.IAPProduct.GEM2800)
					GemPurchased(product, succeed);
				else if (popup != null)
					popup.PurchaseDelegator(product, succeed);
			};
		}

		// A gem pack (Store_Cash row of the product's number) pays its magic stones and bonus when paid.
		void GemPurchased(Purchaser.IAPProduct product, bool succeed)
		{
			if (!succeed)
			{
				PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("StoreCell_FailedText"), DefineEnum.PopupAddType.Overlap);
				return;
			}
			DataManager DM = DataManager.instance;
			for (int i = 0; i < DM.vStoreCashInfo.Count; i++)
			{
				if (DM.vStoreCashInfo[i].nIndex == (int)product)
					DM.AddMagicStone(DM.vStoreCashInfo[i].nRewardMagicStone + DM.vStoreCashInfo[i].nBonusMagicStone, true);
			}
		}
	}
}
