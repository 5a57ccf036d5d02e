/*
 * Maps products to iOS store identifiers and back using one shared table, so both directions stay
 * consistent. Each lookup scans the table in order and returns the first match. A product or
 * identifier with no matching row throws ArgumentException.
 */
using UnityEngine;
using System;

public class IAPIOSDesc : Purchaser.IAPProductDesc
{
	/// <summary>
	/// Holds one row per product. A product added to the enum needs a row here, or GetMarketID
	/// throws for it. Identifiers must stay unique, because GetProduct returns the first row that
	/// matches.
	/// </summary>
	private static DefineStruct.Tuple<Purchaser.IAPProduct, string>[] Datas = new DefineStruct.Tuple<Purchaser.IAPProduct, string>[]
	{
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.GEM20, "gem20"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.GEM100, "gem100"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.GEM220, "gem220"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.GEM480, "gem480"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.GEM1300, "gem1300"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.GEM2800, "gem2800"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.PACKAGE_FAIRY_1, "package.fairy.1"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_1, "package.battlesupport.1"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_2, "package.battlesupport.2"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_3, "package.battlesupport.3"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_4, "package.battlesupport.4"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.PACKAGE_EVENT_1, "package.event.1"),
		new DefineStruct.Tuple<Purchaser.IAPProduct, string>(Purchaser.IAPProduct.PACKAGE_FAIRY_2, "package.fairy.2")
	};

	public override string GetMarketID (Purchaser.IAPProduct product)
	{
		foreach (DefineStruct.Tuple<Purchaser.IAPProduct, string> Data in Datas) {
			if (Data.first == product) return Data.second;
		}
		throw new ArgumentException();		
	}

	/// <summary>
	/// Reverse lookup: for example, "gem100" returns GEM100.
	/// </summary>
	public Purchaser.IAPProduct GetProduct(string marketId)
	{
		foreach (DefineStruct.Tuple<Purchaser.IAPProduct, string> Data in Datas) {
			// String == is an ordinal, case-sensitive comparison, so "GEM20" matches no row. A
			// null marketId also matches nothing and ends in the exception.
			if (Data.second == marketId) return Data.first;
		}
		throw new ArgumentException();
	}
}
