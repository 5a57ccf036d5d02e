using UnityEngine;
using DefineEnum;

/// <summary>
/// A dropped rune. It is picked up when touched or after m_fGetTime seconds.
/// </summary>
public class RuneObject : MonoBehaviour
{
	public float m_fGetTime = 1f;
	RuneType m_eType;
	int m_nCount;
	bool m_bBoss;

	public void Init(RuneType eType, int nCount, bool boss)
	{
		m_eType = eType;
		m_nCount = nCount;
		m_bBoss = boss;
	}

	void Update()
	{
		m_fGetTime -= Time.deltaTime;
		if(m_fGetTime <= 0f)
			GetRune();
	}

	void OnClick()
	{
		GetRune();
	}

	public void GetRune()
	{
		DataManager.instance.AddRune(m_eType, m_nCount);
		DataManager.instance.m_vRuneObjectList.Remove(this);
		Destroy(gameObject);
		enabled = false;
	}
}
