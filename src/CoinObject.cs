using UnityEngine;
using DefineEnum;

/// <summary>
/// A dropped coin worth m_fGold.
/// </summary>
public class CoinObject : PickupObject
{
	public float m_fGold;
	CoinGetType m_eGetType;

	public void Init(CoinGetType eType, bool boss)
	{
		m_eGetType = eType;
	}

	/// <summary>
	/// DataManager.CoinFastGetAll: picked up within time seconds.
	/// </summary>
	public void FastGet(float time)
	{
		m_fGetTime = Mathf.Min(m_fGetTime, time);
	}

	protected override void Get()
	{
		// Magic stone coins pay stones; achievement and store gold skips the gold bonuses.
		switch(m_eGetType)
		{
		case CoinGetType.MagicStone: DataManager.instance.AddMagicStone((int)m_fGold, false); break;
		case CoinGetType.Achievement:
		case CoinGetType.Store: DataManager.instance.StoreAndAchievAddGold((long)m_fGold); break;
		default: DataManager.instance.AddGold((int)m_fGold); break;
		}
		DataManager.instance.m_vCoinObjectList.Remove(this);
	}
}
