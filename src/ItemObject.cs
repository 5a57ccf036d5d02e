/// <summary>
/// A dropped equipment material of a monster; it gives that monster's drop count.
/// </summary>
public class ItemObject : PickupObject
{
	int m_nMonsterIndex;

	public void Init(int nItemIndex, int nMonsterIndex, bool boss)
	{
		m_nMonsterIndex = nMonsterIndex;
	}

	protected override void Get()
	{
		DataManager.instance.GetDropItem(m_nMonsterIndex);
		DataManager.instance.m_vItemObjectList.Remove(this);
	}
}
