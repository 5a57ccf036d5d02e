/*
 * Holds one store list cell's data: its reusable list index, its store type, and its cash or buff
 * info.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;


public class StoreCellData : IReuseCellData
{
	public int m_Index;
	public int Index
	{
		get { return m_Index; }
		set { m_Index = value; }
	}
	public DefineEnum.StoreType eType;
	public DefineStruct.StoreCashInfo CashInfo;
	public DefineStruct.StoreBuffInfo BuffInfo;
}
