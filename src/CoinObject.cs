using UnityEngine;
using DefineEnum;

/// <summary>
/// A dropped coin worth m_fGold. It is picked up when touched or after m_fGetTime seconds.
/// </summary>
public class CoinObject : MonoBehaviour
{
	public float m_fGold;
	public float m_fGetTime = 1f;
	CoinGetType m_eGetType;
	bool m_bBoss;

	public void Init(CoinGetType eType, bool boss)
	{
		m_eGetType = eType;
		m_bBoss = boss;
	}

	void Update()
	{
		m_fGetTime -= Time.deltaTime;
		if(m_fGetTime <= 0f)
			GetCoin();
	}

	/// <summary>
	/// DataManager.CoinFastGetAll: picked up within time seconds.
	/// </summary>
	public void FastGet(float time)
	{
		m_fGetTime = Mathf.Min(m_fGetTime, time);
	}

	void OnClick()
	{
		GetCoin();
	}

	public void GetCoin()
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
		Destroy(gameObject);
		enabled = false;
	}
}
