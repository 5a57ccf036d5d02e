/*
 * When picked up, pays m_nCount runes of m_eType and leaves DataManager's rune list. Init sets
 * both values.
 */
using DefineEnum;

/// <summary>
/// A dropped rune.
/// </summary>
public class RuneObject : PickupObject
{
	RuneType m_eType;
	int m_nCount;

	public void Init(RuneType eType, int nCount, bool boss)
	{
		m_eType = eType;
		m_nCount = nCount;
	}

	protected override void Get()
	{
		DataManager.instance.AddRune(m_eType, m_nCount);
		DataManager.instance.m_vRuneObjectList.Remove(this);
	}
}
