/*
 * Maps the product enum to store IDs through an IAPProductDesc and forwards results. BuyProduct
 * passes the market ID to StoreService with OnPurchaseResult as the callback. That callback
 * converts the ID back and calls whatever delegate is set when the result arrives, so callers set
 * m_PurchaseDelegate before buying.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The game's in-app purchase wrapper: buys a product through the store and reports (product, succeed) to the
/// registered purchase delegate.
/// </summary>
public class Purchaser : MonoBehaviour
{
	/// <summary>
	/// GEM20 to GEM2800 are 0 to 5. StoreManager treats any value up to GEM2800 as a gem pack and
	/// anything after it as a package.
	/// </summary>
	public enum IAPProduct
	{
		GEM20 = 0,
		GEM100,
		GEM220,
		GEM480,
		GEM1300,
		GEM2800,
		PACKAGE_FAIRY_1,
		PACKAGE_BATTLESUPPORT_1,
		PACKAGE_BATTLESUPPORT_2,
		PACKAGE_BATTLESUPPORT_3,
		PACKAGE_BATTLESUPPORT_4,
		PACKAGE_EVENT_1,
		PACKAGE_FAIRY_2
	}

	public abstract class IAPProductDesc
	{
		public abstract string GetMarketID(IAPProduct product);

		/// <summary>
		/// The base version throws NotSupportedException, so a result reaches the delegate only
		/// through a subclass that overrides this method.
		/// </summary>
		public virtual IAPProduct GetProduct(string marketId)
		{
			throw new NotSupportedException();
		}
	}

	public delegate void PurchaseDelegate(IAPProduct product, bool succeed);
	public PurchaseDelegate m_PurchaseDelegate;

	private IAPProductDesc m_Desc = new IAP.IAPAndroidDesc();

	private static Purchaser _instance;
	public static Purchaser Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<Purchaser>();
				if (_instance == null)
				{
					GameObject container = new GameObject("Purchaser");
					DontDestroyOnLoad(container);
					_instance = container.AddComponent<Purchaser>();
				}
			}
			return _instance;
		}
	}

	public bool IsInitialized()
	{
		return StoreService.IsInitialized();
	}

	// Empty while the store is not initialised.
	public string GetLocalizePrice(IAPProduct product)
	{
		if (!IsInitialized())
			return string.Empty;
		return StoreService.GetLocalizedPrice(m_Desc.GetMarketID(product));
	}

	public void BuyProduct(IAPProduct product)
	{
		StoreService.Purchase(m_Desc.GetMarketID(product), OnPurchaseResult);
	}

	void OnPurchaseResult(string marketId, bool paid)
	{
		// With no delegate set, the result is dropped.
		if (m_PurchaseDelegate != null)
			m_PurchaseDelegate(m_Desc.GetProduct(marketId), paid);
	}
}
