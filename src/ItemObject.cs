using UnityEngine;

/// <summary>
/// A dropped equipment material (item 0-3) of a monster. It is picked up when touched or after
/// m_fGetTime seconds and gives that monster's drop count.
/// </summary>
public class ItemObject : MonoBehaviour
{
	public float m_fGetTime = 1f;
	int m_nItemIndex;
	int m_nMonsterIndex;
	bool m_bBoss;

	public void Init(int nItemIndex, int nMonsterIndex, bool boss)
	{
		m_nItemIndex = nItemIndex;
		m_nMonsterIndex = nMonsterIndex;
		m_bBoss = boss;
	}

	void Update()
	{
		m_fGetTime -= Time.deltaTime;
		if(m_fGetTime <= 0f)
			GetItem();
	}

	void OnClick()
	{
		GetItem();
	}

	public void GetItem()
	{
		DataManager.instance.GetDropItem(m_nMonsterIndex);
		DataManager.instance.m_vItemObjectList.Remove(this);
		Destroy(gameObject);
		enabled = false;
	}
}
