using UnityEngine;

/// <summary>
/// A dropped pickup (coin, material, rune). It is picked up when touched or after m_fGetTime seconds.
/// </summary>
public abstract class PickupObject : MonoBehaviour
{
	public float m_fGetTime = 1f;

	void Update()
	{
		m_fGetTime -= Time.deltaTime;
		if(m_fGetTime <= 0f)
			Pick();
	}

	void OnClick()
	{
		Pick();
	}

	// Pays the pickup and leaves DataManager's list of its kind.
	protected abstract void Get();

	void Pick()
	{
		Get();
		Destroy(gameObject);
		enabled = false;
	}
}
