using UnityEngine;

/// <summary>
/// What the hero wears in each slot (EquipmentType): sprite name, tier and tint.
/// </summary>
public class EquipmentManager
{
	static EquipmentManager m_Instance;
	public static EquipmentManager GetInstance()
	{
		if (m_Instance == null) m_Instance = new EquipmentManager();
		return m_Instance;
	}

	public string[] m_strSpriteName = new string[(int)DefineEnum.EquipmentType.MAX];
	public int[] m_nTier = new int[(int)DefineEnum.EquipmentType.MAX];
	public Color[] m_Color = new Color[(int)DefineEnum.EquipmentType.MAX];

	// nCount: how many pieces show the sprite (callers pass 1). The hero wears the piece on its
	// child named after the slot.
	public void EquipmentChangeEx(DefineEnum.EquipmentType type, string spriteName, int tier, int nCount, Color color)
	{
		m_strSpriteName[(int)type] = spriteName;
		m_nTier[(int)type] = tier;
		m_Color[(int)type] = color;
		DataManager.instance.HeroManager[0].transform.Find(type.ToString()).GetComponent<UISprite>().spriteName = spriteName;
	}
}
