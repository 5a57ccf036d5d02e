/*
 * Keeps one persistent instance that loads each pickup prefab once, during Awake, into a read-only
 * property. Each prefab is loaded from Resources/Prefab/Game/ under the property's name.
 * LoadSprite loads any sprite path on demand. The getter finds or creates the instance, and Awake
 * runs while AddComponent executes, so the properties are filled before the getter returns.
 */
using UnityEngine;

/// <summary>
/// Prefabs of the game's pickups, loaded from Resources "Prefab/Game/" + field name, and sprites.
/// </summary>
public class ResourceManager : MonoBehaviour
{
	static ResourceManager _instance;
	public static ResourceManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = FindObjectOfType<ResourceManager>();
			if (_instance == null)
				_instance = new GameObject("ResourceManager").AddComponent<ResourceManager>();
		}
		return _instance;
	}

	public GameObject GameItem1Object { get; private set; }
	public GameObject GameItem2Object { get; private set; }
	public GameObject GameItem3Object { get; private set; }
	public GameObject GameItem4Object { get; private set; }
	public GameObject RuneSObject { get; private set; }
	public GameObject RuneCObject { get; private set; }
	public GameObject RuneEObject { get; private set; }
	public GameObject RuneAObject { get; private set; }
	public GameObject RuneHObject { get; private set; }
	public GameObject GameCoinObject { get; private set; }
	public GameObject GameBonusCoinObject { get; private set; }
	public GameObject BonusObject { get; private set; }

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		GameItem1Object = Load("GameItem1Object");
		GameItem2Object = Load("GameItem2Object");
		GameItem3Object = Load("GameItem3Object");
		GameItem4Object = Load("GameItem4Object");
		RuneSObject = Load("RuneSObject");
		RuneCObject = Load("RuneCObject");
		RuneEObject = Load("RuneEObject");
		RuneAObject = Load("RuneAObject");
		RuneHObject = Load("RuneHObject");
		GameCoinObject = Load("GameCoinObject");
		GameBonusCoinObject = Load("GameBonusCoinObject");
		BonusObject = Load("BonusObject");
	}

	void OnDestroy()
	{
		// Only the cached instance clears the cache, so destroying a duplicate leaves it in place.
		if (_instance == this) _instance = null;
	}

	GameObject Load(string name)
	{
		// The as-cast yields null when the path is missing or the asset is not a GameObject, so a
		// missing prefab shows up as a null property.
		return Resources.Load("Prefab/Game/" + name) as GameObject;
	}

	public Sprite LoadSprite(string path)
	{
		// This is a typed load, so an asset at the path that is not a Sprite gives null.
		return Resources.Load(path, typeof(Sprite)) as Sprite;
	}
}
