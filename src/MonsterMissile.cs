/*
 * Moves a monster's missile toward the hero and applies its damage. shoot picks a flight
 * coroutine: straight missiles slide left each frame until they leave the screen, and arc missiles
 * follow a sine-raised path from start to end. The first trigger contact with a Hero-tagged
 * collider starts MoreMove. It waits until the missile passes an x limit, then deals the damage
 * stored by AttackDamage, may roll a sword lock, and removes the object from DataManager's sword
 * list. It then plays a per-index effect and destroys the missile. Every flight step runs twice as
 * fast while hero 0 is moving, and MonsterIndex picks the spin and effect.
 */
using UnityEngine;
using System.Collections;
using System;

public class MonsterMissile : MonoBehaviour
{
	Transform m_transform;
	float m_fDamage;
	public DefineEnum.MonsterType eParentMonsterType;
	/// <summary>
	/// May be null; MoreMove checks it before calling FairyFreeze.
	/// </summary>
	public MonsterObject MonsterObject;

	/// <summary>
	/// Awake tries CircleCollider2D first and then BoxCollider2D, so it is null if the object has
	/// neither.
	/// </summary>
	public Collider2D collider;

	/// <summary>
	/// Matched against the same index groups in MoreMove, startAngles and Rotation; indexes outside
	/// those groups get no spin or effect.
	/// </summary>
	public int MonsterIndex;
    /// <summary>
    /// Shared by two coroutines: the straight loop runs while it is true, and MoreMove clears it so
    /// that loop stops once damage is dealt.
    /// </summary>
    bool whileEnd = true;
    /// <summary>
    /// Set by the first touch of a Hero-tagged collider, so a missile deals its damage once.
    /// </summary>
    bool m_bHit;
    private void Awake()
	{
        m_transform = transform;
        collider = GetComponent<CircleCollider2D>();
        if (collider == null)
        {
            collider = GetComponent<BoxCollider2D>();
        }
    }

    /// <summary>
    /// Only stores the value; it has to be set before a hit, because MoreMove reads it after the
    /// missile reaches the limit.
    /// </summary>
    public void AttackDamage(float fDamage)
	{
		m_fDamage = fDamage;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
        if (other.tag == "Hero" && !m_bHit)
        {
            // Damage is not applied on contact. The first trigger entry with a Hero-tagged
            // collider starts the coroutine that waits for the missile to cross the limit.
            m_bHit = true;
            StartCoroutine(MoreMove());
        }
	}

    IEnumerator MoreMove()
    {
        float Xlimit = 0;

        // The limit comes from getResolutionX(175), so it depends on Util's resolution mapping and
        // not on a fixed local x.
        Xlimit = Util.instance.getResolutionX(175f);
        
        // Missiles travel toward lower x, so this waits until x drops to the limit or below; if
        // the missile is already there, the damage goes through in the same frame with no yield.
        while (m_transform.localPosition.x > Xlimit)
        {
            yield return null;
        }
        DataManager.instance.AttackHeroToMonsterMissile(m_fDamage);

		switch (eParentMonsterType)
		{
			// Random.Range with ints returns 0 to 99, so MonsterSwordLock acts as a percent
			// chance: 25 passes for values 0 to 24, which is 25 out of 100. A value of 100 or more
			// always locks, and 0 or less never does.
			case DefineEnum.MonsterType.LongAttackSwordLock:
				{
					// Sword Lock
					if (UnityEngine.Random.Range(0, 100) < CommonHeader.GetInstance().MonsterSwordLock)
					{
						DataManager.instance.SwordLockMonster();
						if (this.MonsterObject != null)
						{
							this.MonsterObject.FairyFreeze();
						}
					}
				}
				break;
		}

        // Removal and clearing whileEnd happen before Destroy, so the straight loop and the sword
        // list no longer treat this missile as in flight.
        DataManager.instance.m_vSwordObjectList.Remove(gameObject);
        whileEnd = false;
        switch (MonsterIndex)
        {
            case 1:
            case 3:
            case 6:
            case 11:
            case 13:
                break;
            case 18:
            case 20:
            case 23:
            case 28:
            case 30:
                // The effect spawns at hero 0's local position, not at the missile.
                EffectManager.instance.PlayEffect(DefineEnum.EffectType.TreeMissileEffect, DataManager.instance.HeroManager[0].transform.localPosition);
                break;
            case 35:
            case 37:
            case 40:
            case 45:
            case 47:
                EffectManager.instance.PlayEffect(DefineEnum.EffectType.CactusMissileEffect, DataManager.instance.HeroManager[0].transform.localPosition);
                break;
            case 52:
            case 54:
            case 57:
            case 62:
            case 64:
                break;
            case 69:
            case 71:
            case 74:
            case 79:
            case 81:
                break;
            case 96:
            case 98:
            case 101:
            case 86:
            case 88:
            case 91:
                break;
            case 103:
            case 105:
            case 113:
            case 115:
            case 118:
            case 108:
                break;
            case 120:
            case 122:
            case 125:
            case 130:
            case 134:
                break;
            case 154:
            case 156:
            case 159:
            case 164:
            case 166:
                break;
        }
        // Destroying the object also stops any flight coroutine still running on this component.
        Destroy(gameObject);
    }

	public void shoot(Vector3 startPosition,Vector3 endPosition,float mTime,float gap, DefineEnum.MonsterMissileType MissileType, float WaitTime)
	{
        // A missile type outside these three starts no flight coroutine, so the missile stays
        // where it is.
        switch (MissileType)
        {
            case DefineEnum.MonsterMissileType.Straight:
            case DefineEnum.MonsterMissileType.StraightYRandom:
                StartCoroutine(ShootMissileStraight(WaitTime));
                break;
            case DefineEnum.MonsterMissileType.Arc:
                StartCoroutine(ShootMissileTime(startPosition, endPosition, mTime, gap, WaitTime));
                break;
        }                
	}
	
	public IEnumerator ShootMissileTime(Vector3 startPosition, Vector3 endPosition,float mTime,float gap,float WaitTime)
	{
        // The missile is scaled to zero for WaitTime so it stays invisible until launch, and its
        // scale is restored afterward.
        Vector2 scaleBackup = m_transform.localScale;
        m_transform.localScale = Vector2.zero;
        yield return new WaitForSeconds(WaitTime);
        m_transform.localScale = scaleBackup;

        // time is the distance to the hero over gap, and scales both the flight duration and the
        // arc height. For example, mTime 0.5 and time 4 give a duration of 2 and an arc peak of 0.8.
        float time = (Mathf.Abs(DataManager.instance.HeroManager[0].transform.localPosition.x) + m_transform.localPosition.x) / gap;
		mTime *= time;
		float AccTime = 0;
		float percent = AccTime/mTime;
		// CulValue is start minus end, so start minus CulValue times percent moves from start at
		// percent 0 to end at percent 1; z stays at start.z the whole way.
		Vector3 CulValue = new Vector3(startPosition.x - endPosition.x,startPosition.y-endPosition.y);
        startAngles();

        while (AccTime < mTime)
        {
            if (DataManager.instance.HeroManager[0].isMoving())
            {
                // AccTime advances in game-speed-scaled time, doubled while hero 0 moves. At
                // GameSpeed 1 and a 0.02 s frame it grows by 0.02, or by 0.04 while the hero
                // moves.
                float Speed = Time.deltaTime * DataManager.instance.GameSpeed * 2;
                AccTime += Speed;
            }
            else
            {
                float Speed = Time.deltaTime * DataManager.instance.GameSpeed;
                AccTime += Speed;
            }

            percent = AccTime/mTime;
            if (gameObject != null)
            {
                // The 180 factors cancel, leaving sin(pi·percent): zero at both ends and highest
                // at percent 0.5. With time 4 the peak lift is 0.8; at percent 0.25 it is about
                // 0.57.
                double sine = System.Math.Sin((180 * percent) / 180.0 * Math.PI) * (0.2f * time);
                m_transform.localPosition = new Vector3(startPosition.x - CulValue.x * percent,
                    startPosition.y-CulValue.y * percent + (float)sine, startPosition.z);
            }
            Rotation(percent);

			yield return null;
		}
		// The last step can push percent past 1, so the position is snapped to endPosition. This
		// coroutine leaves the missile there and does not destroy it.
		if(gameObject != null)
		{
			m_transform.localPosition = endPosition;
		}
	}

    public IEnumerator ShootMissileStraight(float WaitTime)
    {
        Vector2 scaleBackup = m_transform.localScale;
        m_transform.localScale = Vector2.zero;
        yield return new WaitForSeconds(WaitTime);
        m_transform.localScale = scaleBackup;

        float speed=0;
        while (whileEnd)
        {
            if (DataManager.instance.HeroManager[0].isMoving())
            {
                // Distance per frame is MonsterStraightMissileSpeed × deltaTime × GameSpeed,
                // doubled while the hero moves. A speed of 300 at 0.02 s and GameSpeed 1 gives 6
                // units, or 12.
                speed = CommonHeader.GetInstance().MonsterStraightMissileSpeed * Time.deltaTime * DataManager.instance.GameSpeed * 2; 
            }
            else
                speed = CommonHeader.GetInstance().MonsterStraightMissileSpeed * Time.deltaTime * DataManager.instance.GameSpeed;
            
            Rotation(0);
			if (gameObject != null)
			{
				m_transform.localPosition = new Vector3(m_transform.localPosition.x - speed, 
					m_transform.localPosition.y, m_transform.localPosition.z);
				// The exit test uses Util's user-space x, not local x, so the missile leaves once
				// it is 100 user units past the left edge.
				if (Util.instance.UnityToUserPosition(m_transform.localPosition).x < -100.0f)
					whileEnd = false;
			}
			yield return null;
		}
		// Reached only when this loop ends itself; after a hit, MoreMove has already destroyed the
		// object.
		Destroy(gameObject);
    }

    /// <summary>
    /// Called once when an arc flight starts. Indexes 18–30 get a single spin step of 720 ×
    /// deltaTime degrees, and 52–64 get a fixed −30° z tilt.
    /// </summary>
    public void startAngles()
    {
        switch (MonsterIndex)
        {
            case 1:
            case 3:
            case 6:
            case 11:
            case 13:
                break;
            case 18:
            case 20:
            case 23:
            case 28:
            case 30:
                m_transform.Rotate(new Vector3(0, 0, 720) * Time.deltaTime);
                break;
            case 35:
            case 37:
            case 40:
            case 45:
            case 47:
                break;
            case 52:
            case 54:
            case 57:
            case 62:
            case 64:
                m_transform.eulerAngles = new Vector3(0, 0, -30);
                break;
            case 69:
            case 71:
            case 74:
            case 79:
            case 81:
                break;
            case 96:
            case 98:
            case 101:
            case 86:
            case 88:
            case 91:
                break;
            case 103:
            case 105:
            case 113:
            case 115:
            case 118:
            case 108:
                break;
            case 120:
            case 122:
            case 125:
            case 130:
            case 134:
                break;
            case 154:
            case 156:
            case 159:
            case 164:
            case 166:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Called every frame by both flights. Indexes 18–30 and 35–47 spin 720° per second in real
    /// time, regardless of GameSpeed.
    /// </summary>
    public void Rotation(float percent)
    {
        switch (MonsterIndex)
        {
            case 1:
            case 3:
            case 6:
            case 11:
            case 13:
                break;
            case 18:
            case 20:
            case 23:
            case 28:
            case 30:
                m_transform.Rotate(new Vector3(0, 0, 720) * Time.deltaTime);
                break;
            case 35:
            case 37:
            case 40:
            case 45:
            case 47:
                m_transform.Rotate(new Vector3(0, 0, 720) * Time.deltaTime);
                break;
            case 52:
            case 54:
            case 57:
            case 62:
            case 64:
                // This group spins 45° per second scaled by GameSpeed, and 90° while hero 0 moves,
                // matching how the flights speed up.
                if (DataManager.instance.HeroManager[0].isMoving())
                {
                    m_transform.Rotate(new Vector3(0, 0, 45) * Time.deltaTime * DataManager.instance.GameSpeed * 2);
                }
                else
                    m_transform.Rotate(new Vector3(0, 0, 45) * Time.deltaTime * DataManager.instance.GameSpeed);
                break;
            case 69:
            case 71:
            case 74:
            case 79:
            case 81:
                break;
            case 96:
            case 98:
            case 101:
            case 86:
            case 88:
            case 91:
                break;
            case 103:
            case 105:
            case 113:
            case 115:
            case 118:
            case 108:
                break;
            case 120:
            case 122:
            case 125:
            case 130:
            case 134:
                break;
            case 154:
            case 156:
            case 159:
            case 164:
            case 166:
                break;
            default:
                break;
        }
    }
}
