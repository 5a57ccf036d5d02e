using UnityEngine;
using DefineEnum;

/// <summary>
/// The hero. It stands at a fixed x of a 1-D world in user pixels and "runs" (the world scrolls)
/// until the front monster of MonsterAttackList is in reach, then strikes it every CoolTime /
/// AttSpeed seconds. It regains Recovery HP a second (poison drains instead) and falls at 0 HP.
/// </summary>
public class HeroObject : MonoBehaviour
{
	public Status Stat = new Status();
	public bool m_bPoisonFlag = false;

	// Shown while the equipment of that type is at level 170 or above.
	public GameObject WeaponEffect;
	public GameObject ArmorEffect;
	public GameObject ShieldEffect;
	public GameObject HelmetEffect;

	public float m_fPositionX = 175f;
	public float m_fPositionY = 1000f;
	public float m_fReach = 150f;

	DataManager DM;
	CommonHeader CH;
	float m_fAttackTime;
	float m_fRecoveryTime;
	float m_fStunTime;

	void Awake()
	{
		DM = DataManager.instance;
		CH = CommonHeader.GetInstance();
	}

	void Start()
	{
		transform.localPosition = Util.instance.UserToUnityPosition(new Vector3(m_fPositionX, m_fPositionY));
	}

	void Update()
	{
		if(Stat.CharacterState == CharacterState.DYING || Stat.CharacterState == CharacterState.DIE || DM.m_eGameState != GameState.PLAY)
			return;
		float dt = Time.deltaTime * DM.GameSpeed;

		m_fRecoveryTime += dt;
		if(m_fRecoveryTime >= 1f)
		{
			m_fRecoveryTime -= 1f;
			if(m_bPoisonFlag)
				Stat.HP -= (long)(Stat.HPMax * CH.HeroPoisonHpPercent);
			else
				Stat.HP = System.Math.Min(Stat.HP + (long)Stat.Recovery, Stat.HPMax);
			if(Stat.HP < 1)
			{
				Stat.CharacterState = CharacterState.DYING;
				return;
			}
		}

		if(m_fStunTime > 0f)
		{
			m_fStunTime -= dt;
			Stat.CharacterState = CharacterState.STUN;
			return;
		}

		float fCoolTime = Stat.CoolTime / Stat.AttSpeed;
		if(DM.m_vHeroSkillData[(int)SkillType.AttackSpeedUp].bSkillUseFlag)
			fCoolTime /= CH.SkillAttackSpeedUp;
		m_fAttackTime = Mathf.Min(m_fAttackTime + dt, fCoolTime);
		if(DM.MonsterAttackList.Count > 0 && DM.MonsterAttackList[0].m_fPositionX - m_fPositionX <= m_fReach)
		{
			Stat.CharacterState = CharacterState.ATTACK;
			if(m_fAttackTime >= fCoolTime)
			{
				m_fAttackTime = 0f;
				Attack();
			}
		}
		else
		{
			AnimationPlayRun();
		}
	}

	void Attack()
	{
		float fDamage = Stat.Att;
		if(DM.m_vHeroSkillData[(int)SkillType.AttackUp].bSkillUseFlag)
			fDamage += DM.m_vHeroSkillData[(int)SkillType.AttackUp].fSkillAbility;

		// Critical: CriticalPercent is a percent chance, Critical the damage multiplier.
		float fPercent = Stat.CriticalPercent;
		if(DM.m_vHeroSkillData[(int)SkillType.CriticalPercentUp].bSkillUseFlag)
			fPercent *= CH.SkillCriticalPercentUp;
		bool bCritical = Random.Range(0, 100) < fPercent;
		if(bCritical)
			fDamage *= DM.m_vHeroSkillData[(int)SkillType.CriticalUp].bSkillUseFlag ? Stat.Critical * CH.SkillCriticalUp : Stat.Critical;

		// A waiting super attack multiplies this strike and then starts its cool time.
		bool bOneShot = false;
		if(DM.m_vHeroSkillData[(int)SkillType.SuperAttack].bSkillUseFlag)
		{
			fDamage *= DM.m_vHeroSkillData[(int)SkillType.SuperAttack].fSkillAbility;
			bOneShot = DM.AttackOnePunchMonster(fDamage);
			DM.SuperSkillAttack();
		}
		DM.ViewUpMonster();
		DM.AttackOneMonster(fDamage, bCritical, bOneShot);
	}

	/// <summary>
	/// Heal button (or the auto heal buff): heals by the Heal stat.
	/// </summary>
	public void TouchHeal()
	{
		if(Stat.CharacterState == CharacterState.DYING || Stat.CharacterState == CharacterState.DIE)
			return;
		Stat.HP = System.Math.Min(Stat.HP + (long)Stat.Recovery, Stat.HPMax);
		EffectManager.instance.HudEffect(EffectType.HealText, transform, (int)Stat.Recovery);
		DM.UpAddAchievementCount(AchievementConditionType.TouchHeal);
	}

	public void Stun()
	{
		m_fStunTime = CH.HeroStunTime;
	}

	public void AnimationPlayRun()
	{
		Stat.CharacterState = CharacterState.MOVE;
	}

	public bool isMoving()
	{
		return Stat.CharacterState == CharacterState.MOVE;
	}

	public void EquipmentEffect(EquipmentType eType, bool flag)
	{
		switch(eType)
		{
		case EquipmentType.Weapon: WeaponEffect.SetActive(flag); break;
		case EquipmentType.Armor: ArmorEffect.SetActive(flag); break;
		case EquipmentType.Shield: ShieldEffect.SetActive(flag); break;
		case EquipmentType.Helmet: HelmetEffect.SetActive(flag); break;
		}
	}
}
