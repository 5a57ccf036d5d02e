using System.Collections;
using UnityEngine;

/// <summary>
/// Shows effects: a copy of Resources "Prefab/Effect/" + EffectType, removed after EffectTime seconds.
/// </summary>
public class EffectManager : MonoBehaviour
{
	static EffectManager _instance;
	public static EffectManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<EffectManager>();
				if (_instance == null)
					_instance = new GameObject("EffectManager").AddComponent<EffectManager>();
			}
			return _instance;
		}
	}

	public float EffectTime = 1f;

	void OnDestroy()
	{
		if (_instance == this) _instance = null;
	}

	GameObject MakeEffect(DefineEnum.EffectType type, Transform parent, Vector3 localPosition)
	{
		GameObject obj = Instantiate(Resources.Load("Prefab/Effect/" + type) as GameObject);
		obj.name = type.ToString();
		obj.transform.parent = parent;
		obj.transform.localPosition = localPosition;
		obj.transform.localScale = Vector3.one;
		StartCoroutine(DestroyLater(obj));
		return obj;
	}

	IEnumerator DestroyLater(GameObject obj)
	{
		yield return new WaitForSeconds(EffectTime);
		Destroy(obj);
	}

	// In the game world at pos.
	public void PlayEffect(DefineEnum.EffectType type, Vector3 pos)
	{
		MakeEffect(type, transform, pos);
	}

	// Follows parent, placed at target's position.
	public void PlayEffect(DefineEnum.EffectType type, Transform parent, Transform target)
	{
		GameObject obj = MakeEffect(type, parent, Vector3.zero);
		obj.transform.position = target.position;
	}

	// On a UI widget.
	public void UIEffect(DefineEnum.EffectType type, Transform parent)
	{
		MakeEffect(type, parent, Vector3.zero);
	}

	/// <summary>
	/// Text over target (damage, miss, level up): its label shows value when value is not 0.
	/// bFollow keeps it on target; otherwise it stays where target was.
	/// </summary>
	public void HudEffect(DefineEnum.EffectType type, Transform target, int value = 0, bool bFollow = false)
	{
		GameObject obj = MakeEffect(type, bFollow ? target : transform, Vector3.zero);
		obj.transform.position = target.position;
		UILabel label = obj.GetComponentInChildren<UILabel>();
		if (label != null && value != 0)
			label.text = value.ToString();
	}
}
