using UnityEngine;
using System.Collections;

/// <summary>
/// A sword energy shot that flies to its target monster and hits it with
/// DataManager.AttackBonusMissileMonster. Without a target it vanishes.
/// </summary>
public class BonusMissile : MonoBehaviour
{
	public float m_fFlyTime = 0.3f;

	public void ShootMissile(MonsterObject target)
	{
		if(target == null)
		{
			Destroy(gameObject);
			return;
		}
		StartCoroutine(Fly(target));
	}

	IEnumerator Fly(MonsterObject target)
	{
		Vector3 start = transform.localPosition;
		float fTime = 0f;
		while(fTime < m_fFlyTime && target != null)
		{
			fTime += Time.deltaTime * DataManager.instance.GameSpeed;
			transform.localPosition = Vector3.Lerp(start, target.Monstertransform.localPosition, fTime / m_fFlyTime);
			yield return null;
		}
		if(target != null)
			DataManager.instance.AttackBonusMissileMonster(target);
		Destroy(gameObject);
	}
}
