/*
 * Drives one monster from Init to removal. Init fills Stat from the monster's table row and the
 * boss multipliers. Update moves the monster along the shared user-pixel line and times its
 * attacks on DataManager.HeroManager[0]. The three public damage entry points all lead into
 * Damage, which may call Die. Die pays the rewards and sets m_bDead, which stops Update and lets
 * LateUpdate take the monster off DataManager's lists and destroy it.
 */
using UnityEngine;
using DefineEnum;

/// <summary>
/// A wave monster. It spawns right of the screen and walks left (faster while the hero runs),
/// stops in reach of the hero (ranged ones further away, firing MonsterMissile) and attacks every
/// CoolTime / AttSpeed seconds. On death it counts the kill, drops gold, materials and runes and calls
/// GameClearCheck; it leaves the monster lists at the end of that frame.
/// </summary>
public class MonsterObject : MonoBehaviour
{
	/// <summary>
	/// Shared by all monsters, so each Init takes the next number and the first monster gets 1.
	/// </summary>
	static int s_nUnitCreateCount = 0;

	public Status Stat = new Status();
	public bool isTrigger = false;
	public int UnitCreateNumber;
	public Transform Monstertransform;
	public UISprite GaugeForground;
	public UISprite GaugeBakcground;
	public GameObject BossSpriteObject;
	public UILabel GaugeLabel;
	public UILabel AttackLabel;

	// 1-D world in user pixels, like HeroObject.
	public float m_fPositionX = 800f;
	public float m_fMeleeReach = 100f;
	public float m_fMissileReach = 400f;
	// User pixels a second walked per 1.0 of the table's nMove.
	public float m_fMoveUnit = 100f;

	DataManager DM;
	CommonHeader CH;
	int m_nMonsterIndex;
	DefineEnum.MonsterType m_eType;
	bool m_bBoss;
	float m_fAttackTime;
	float m_fFreezeTime;
	bool m_bDead = false;

	/// <summary>
	/// nIndex is the global vMonsterStat index; Good, Better and Best monsters are bosses.
	/// </summary>
	public void Init(int nIndex, MonsterStrongType eStrong)
	{
		DM = DataManager.instance;
		CH = CommonHeader.GetInstance();
		Monstertransform = transform;
		Stat = new Status();
		UnitCreateNumber = ++s_nUnitCreateCount;
		m_nMonsterIndex = nIndex;
		m_bBoss = eStrong != MonsterStrongType.Normal;
		DefineStruct.MonsterStat data = DM.vMonsterStat[nIndex];
		m_eType = data.eType;

		float fAttAcc = 1f, fHpAcc = 1f, fScaleAcc = 1f;
		if(m_bBoss)
		{
			// The boss tables are indexed by the strength's enum value minus one, so a strength of
			// value 1 reads entry 0.
			fAttAcc = CH.BossMonsterAttackAcc[(int)eStrong - 1];
			fHpAcc = CH.BossMonsterHpAcc[(int)eStrong - 1];
			fScaleAcc = CH.BossMonstserScaleAcc[(int)eStrong - 1];
		}
		Stat.CharacterName = data.strMonsterName;
		Stat.MissileName = data.strMissilePrefabName;
		Stat.Att = data.nAtt * fAttAcc;
		// HP is truncated to whole points after scaling: nHp 1000 with an HP multiplier of 2.5
		// gives 2500.
		Stat.HPMax = (long)(data.nHp * fHpAcc);
		Stat.HP = Stat.HPMax;
		Stat.Def = data.nDef;
		// nCtp is a percent, so 150 becomes a 1.5 damage multiplier. nCt stays a percent chance,
		// tested against Random.Range(0, 100).
		Stat.Critical = data.nCtp * 0.01f;
		Stat.CriticalPercent = data.nCt;
		Stat.Dex = data.nDex;
		Stat.AttSpeed = data.fAttSpeed;
		Stat.CoolTime = data.fCoolTime;
		Stat.MoveSpeed = data.nMove;
		Stat.DropItemIndex = data.nDropItemIndex;
		Stat.DropItemCount = data.nDropItemCount;
		Stat.DropItemPercent = data.nDropItemPercent;
		Stat.DropGoldMin = data.nGoldMin;
		Stat.DropGoldMax = data.nGoldMax;
		Stat.CharacterState = CharacterState.MOVE;

		float fScale = data.fMonsterScale * fScaleAcc;
		transform.localScale = new Vector3(fScale, fScale, 1f);
		BossSpriteObject.SetActive(m_bBoss);
		AttackLabel.text = ((int)Stat.Att).ToString();
		GaugeOnOff(DM.GaugeOnOffFlag);
		GaugeRefresh();
		SetPosition();
	}

	bool isLongAttack()
	{
		return m_eType == DefineEnum.MonsterType.LongAttackArc || m_eType == DefineEnum.MonsterType.LongAttackStraight
			|| m_eType == DefineEnum.MonsterType.LongAttackYRandom || m_eType == DefineEnum.MonsterType.LongAttackSwordLock;
	}

	void SetPosition()
	{
		// Y is taken from the hero, so every monster stands on the hero's line.
		transform.localPosition = Util.instance.UserToUnityPosition(new Vector3(m_fPositionX, DM.HeroManager[0].m_fPositionY));
	}

	void Update()
	{
		if(m_bDead || Stat.CharacterState == CharacterState.STOP || DM.m_eGameState != GameState.PLAY)
			return;
		float dt = Time.deltaTime * DM.GameSpeed;
		// A frozen monster neither walks nor attacks, but the world still scrolls it toward the hero.
		bool bFrozen = m_fFreezeTime > 0f;
		if(bFrozen)
			m_fFreezeTime -= dt;

		HeroObject hero = DM.HeroManager[0];
		float fDistance = m_fPositionX - hero.m_fPositionX;
		float fReach = isLongAttack() ? m_fMissileReach : m_fMeleeReach;
		// The world scrolls toward the hero while it runs.
		float fSpeed = Stat.MoveSpeed * m_fMoveUnit * dt;
		// Scrolling applies even while the monster is frozen or attacking, because it moves the
		// world rather than the monster.
		float fMove = hero.isMoving() ? fSpeed : 0f;
		// Outside reach the monster also walks. MoveSpeed 1.5 with m_fMoveUnit 100 at dt 0.02
		// gives 3 pixels a frame, or 6 while the hero runs.
		if(fDistance > fReach)
		{
			if(!bFrozen)
				fMove += fSpeed;
			Stat.CharacterState = CharacterState.MOVE;
		}
		else
		{
			// A ranged monster that stops beyond melee reach leaves isTrigger false.
			isTrigger = fDistance <= m_fMeleeReach;
			Stat.CharacterState = CharacterState.ATTACK;
		}
		// The clamp keeps a monster from passing half the melee reach in front of the hero. With
		// the defaults, x never drops below 175 + 50 = 225.
		m_fPositionX = Mathf.Max(m_fPositionX - fMove, hero.m_fPositionX + m_fMeleeReach * 0.5f);
		SetPosition();
		if(bFrozen)
			return;

		float fCoolTime = Stat.CoolTime / Stat.AttSpeed;
		// The timer is capped at one cool time, so walking only primes a single immediate strike
		// on arrival. CoolTime 2 with AttSpeed 1.25 gives 1.6 s between strikes.
		m_fAttackTime = Mathf.Min(m_fAttackTime + dt, fCoolTime);
		if(Stat.CharacterState == CharacterState.ATTACK && m_fAttackTime >= fCoolTime && hero.Stat.HP >= 1)
		{
			m_fAttackTime = 0f;
			Attack();
		}
	}

	void Attack()
	{
		// Ranged types fire a missile instead of dealing damage here.
		if(isLongAttack())
		{
			ShootMissile();
			return;
		}
		float fDamage = Stat.Att;
		bool bCritical = Random.Range(0, 100) < Stat.CriticalPercent;
		if(bCritical)
			fDamage *= Stat.Critical;
		DM.AttackHeroToMonster(fDamage, this, bCritical);
	}

	void ShootMissile()
	{
		GameObject obj = Instantiate(Resources.Load("Prefab/Missile/" + Stat.MissileName), Vector3.zero, transform.rotation) as GameObject;
		obj.transform.parent = transform.parent;
		obj.transform.localPosition = transform.localPosition;
		MonsterMissile missile = obj.GetComponent<MonsterMissile>();
		missile.eParentMonsterType = m_eType;
		missile.MonsterObject = this;
		// The index is reduced modulo 170, so 345 becomes 5.
		missile.MonsterIndex = m_nMonsterIndex % 170;
		missile.AttackDamage(Stat.Att);
		MonsterMissileType eMissile = MonsterMissileType.Straight;
		if(m_eType == DefineEnum.MonsterType.LongAttackArc)
			eMissile = MonsterMissileType.Arc;
		else if(m_eType == DefineEnum.MonsterType.LongAttackYRandom)
			eMissile = MonsterMissileType.StraightYRandom;
		missile.shoot(transform.localPosition, DM.HeroManager[0].transform.localPosition, 0.5f, 1f, eMissile, 0f);
		// The missile is added to DataManager's sword object list.
		DM.m_vSwordObjectList.Add(obj);
	}

	/// <summary>
	/// Follow-up after a hit on the hero: Poison and Stun monsters may poison or stun it.
	/// </summary>
	public void SkillAttack()
	{
		switch(m_eType)
		{
		case DefineEnum.MonsterType.Poison:
			// HeroPoisonPercent is a percent chance tested against 0-99.
			if(Random.Range(0, 100) < CH.HeroPoisonPercent)
				DM.HeroManager[0].m_bPoisonFlag = true;
			break;
		case DefineEnum.MonsterType.Stun:
			if(Random.Range(0, 100) < CH.HeroStunPercent)
				DM.HeroManager[0].Stun();
			break;
		}
	}

	public void DamageMonster(float fDamage, bool isCritical, bool OneShotFlag)
	{
		// The hero's hits show a critical effect or plain damage text. Fairy missiles use their
		// own effect pair.
		Damage(fDamage, isCritical, OneShotFlag, isCritical ? EffectType.HeroCriticalEffect : EffectType.DamageText);
	}

	public void MissileDamageMonster(float fDamage, bool isCritical, bool BonusMissile)
	{
		Damage(fDamage, isCritical, false, isCritical ? EffectType.MonsterFairyCriticalEffect : EffectType.MonsterFairyDamageText);
	}

	public void AllAttackDamageMonster(float fDamage)
	{
		Damage(fDamage, false, false, EffectType.DamageText);
	}

	void Damage(float fDamage, bool isCritical, bool OneShotFlag, EffectType eEffect)
	{
		if(m_bDead)
			return;
		// Dex is a dodge percent drawn from 0 to 100 inclusive. Dex 0 never dodges, and 101 or
		// more dodges every hit.
		if(Random.Range(0, 101) < Stat.Dex)
		{
			EffectManager.instance.HudEffect(EffectType.MonsterMissEffect, transform, 0);
			return;
		}
		// Same rule as the hero's defence in DataManager.
		fDamage = Stat.Def < fDamage ? fDamage - Stat.Def : 10f;
		// Damage at or below the defence deals a flat 10: Def 30 against 25 deals 10, and against
		// 100 deals 70. The cast drops fractions.
		Stat.HP -= (long)fDamage;
		// A one-shot hit still shows the reduced number, but it empties HP.
		if(OneShotFlag)
			Stat.HP = 0;
		EffectManager.instance.HudEffect(eEffect, transform, (int)fDamage);
		GaugeRefresh();
		if(Stat.HP < 1)
			Die();
	}

	void Die()
	{
		// The flag is set first, so a second hit in the same frame returns at the top of Damage.
		m_bDead = true;
		Stat.CharacterState = CharacterState.DIE;
		DM.UpAddAchievementCount(AchievementConditionType.MonsterKill);
		DM.AddMonsterKill(m_nMonsterIndex);

		Vector3 position = transform.localPosition;
		// Picks a ground from 1 to the collider count, inclusive.
		int nGround = Random.Range(1, DM.GM.GroundCollider2D.Length + 1);
		// The maximum gold is inclusive because the upper bound of the integer Range is exclusive.
		int nGold = Random.Range(Stat.DropGoldMin, Stat.DropGoldMax + 1);
		if(m_bBoss)
			DM.BossCreateCoin(position, nGold, nGround);
		else
			DM.TreasureCreateCoin(position, nGold, nGround, false);
		if(Random.Range(0, 100) < Stat.DropItemPercent)
			DM.CreateItem(position, m_nMonsterIndex, Stat.DropItemIndex, nGround, m_bBoss);
		if(DM.isCreatePossibleRune())
		{
			// One rune type is chosen uniformly, and then its own percent decides the drop. If the
			// chosen type's percent is 20, about 20 of every 100 such draws drop it.
			int[] RunePercent = { CH.RuneSPercent, CH.RuneCPercent, CH.RuneEPercent, CH.RuneAPercent, CH.RuneHPercent };
			int nRune = Random.Range(0, RunePercent.Length);
			if(Random.Range(0, 100) < RunePercent[nRune])
				DM.CreateRune(position, (RuneType)nRune, 1, nGround, m_bBoss);
		}
		DM.GameClearCheck();
	}

	void LateUpdate()
	{
		// Leaves the lists after DataManager's loops over them are done.
		if(m_bDead)
		{
			DM.MonsterManager.Remove(this);
			DM.MonsterAttackList.Remove(this);
			DeleteObject();
		}
	}

	void GaugeRefresh()
	{
		// The division is guarded when HPMax is 0. The label shows at least 0 even after overkill.
		GaugeForground.fillAmount = Stat.HPMax > 0 ? (float)Stat.HP / Stat.HPMax : 0f;
		GaugeLabel.text = System.Math.Max(Stat.HP, 0).ToString();
	}

	public void GaugeOnOff(bool flag)
	{
		GaugeForground.gameObject.SetActive(flag);
		GaugeBakcground.gameObject.SetActive(flag);
		GaugeLabel.gameObject.SetActive(flag);
	}

	public void DeleteObject()
	{
		Destroy(gameObject);
	}

	public void Freeze()
	{
		// The screen-wide freeze skill and the fairy freeze use different durations, and each sets
		// the timer rather than adding to it.
		m_fFreezeTime = CH.SkillAllMonsterFreezeInScreen;
		EffectManager.instance.HudEffect(EffectType.FreezeEffect, transform, 0);
	}

	public void FairyFreeze()
	{
		m_fFreezeTime = CH.MonsterAllFreezeTime;
	}

	public void MonsterStop()
	{
		// STOP makes Update return at its top until something else changes the state.
		Stat.CharacterState = CharacterState.STOP;
	}
}
