/*
 * Maps each purchasable product to the identifier string used by the Android store, using a switch
 * statement. Products that are not listed return an empty string instead of throwing.
 */
using UnityEngine;

public class IAPAndroidDesc : Purchaser.IAPProductDesc
{
	public override string GetMarketID (Purchaser.IAPProduct product)
	{		
		switch (product) {
		case Purchaser.IAPProduct.GEM20:			return "gem20";
		case Purchaser.IAPProduct.GEM100:			return "gem100";
		case Purchaser.IAPProduct.GEM220:			return "gem220";
		case Purchaser.IAPProduct.GEM480:			return "gem480";
		case Purchaser.IAPProduct.GEM1300:			return "gem1300";
		case Purchaser.IAPProduct.GEM2800:			return "gem2800";
		case Purchaser.IAPProduct.PACKAGE_FAIRY_1:	return "package.fairy.1";
		case Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_1:	return "package.battlesupport.1";
		case Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_2:	return "package.battlesupport.2";
		case Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_3:	return "package.battlesupport.3";
		case Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_4:	return "package.battlesupport.4";
		case Purchaser.IAPProduct.PACKAGE_EVENT_1:	return "package.event.1";
		case Purchaser.IAPProduct.PACKAGE_FAIRY_2:	return "package.fairy.2";
		}
		// An empty string marks an unmapped product, so callers must check for it before querying
		// the store.
		return string.Empty;
	}
}
