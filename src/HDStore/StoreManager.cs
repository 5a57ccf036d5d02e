using UnityEngine;

namespace HDStore
{
	/// <summary>
	/// Joins store purchases to the open PackagePopup: its PurchaseDelegator gets every purchase result.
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
				if (popup != null)
					popup.PurchaseDelegator(product, succeed);
			};
		}
	}
}
