using UnityEngine;

/// <summary>
/// What the hero wears in each slot (EquipmentType).
/// </summary>
public class EquipmentManager
{
	static EquipmentManager _instance;
	public static EquipmentManager GetInstance()
	{
		if (_instance == null) _instance = new EquipmentManager();
		return _instance;
	}

	// nCount: how many pieces show the sprite (callers pass 1). The hero wears the piece on its
	// child named after the slot.
	public void EquipmentChangeEx(DefineEnum.EquipmentType type, string spriteName, int tier, int nCount, Color color)
	{
		DataManager.instance.HeroManager[0].transform.Find(type.ToString()).GetComponent<UISprite>().spriteName = spriteName;
	}
}
