/*
 * Reads achievement progress and claims rewards, resolves hits between the hero and monsters,
 * detects wave clears, and computes hero stat values and upgrade costs from levels. Achievements
 * live in m_vAchievementData, which holds one current step per condition type. A claim pays that
 * step, then SetNextAchievement either swaps in the next row from vAchievementInfo or flags the
 * chain complete, so the claim loops end by advancing chains. Combat reads the hero from
 * HeroManager[0], finds monsters in MonsterManager by UnitCreateNumber, and treats the first entry
 * of MonsterAttackList as the current target. Most stat values and costs grow with the
 * m_nHero*Level fields by increments from CH, so a level change must be followed by writing the
 * recomputed value back into HeroManager[0].Stat, as CharacterStatLevelUp does.
 */
using UnityEngine;
using LitJson;
using System;

public partial class DataManager : MonoBehaviour
{
 
    /// <summary>
    /// Maps each achievement condition type to the live counter it is measured against.
    /// GetAchievementReward and isCompleteAchievement compare this value with the current step's
    /// nRewardConditionCountMax. Types without a case return 0, so they can only qualify when that
    /// threshold is 0 or less.
    /// </summary>
    public long GetAchievementNowCount(DefineEnum.AchievementConditionType cType)
    {
        switch (cType)
        {
            // The int cast drops any fraction of the play time before the value is widened back to
            // long.
            case DefineEnum.AchievementConditionType.TotalPlayTime: return (int)TotalPlayTime;//토탈 게임 플레이 시간
            case DefineEnum.AchievementConditionType.GetTotalGold: return m_nAccGold;//누적 골드 획득량
            case DefineEnum.AchievementConditionType.AchievementClear: return m_nAchievementCompleteCount;//업적 완료한 갯수
            case DefineEnum.AchievementConditionType.BuyMagicStone: return m_nAccMagicStone;//보석(유료) 누적 구매량
            case DefineEnum.AchievementConditionType.CharacterUpgrade: return m_nCharacterUpgradeCount;//캐릭터 강화 누적 횟수
            case DefineEnum.AchievementConditionType.Death: return m_nDeathCount;//주인공 죽음 누적 횟수
            case DefineEnum.AchievementConditionType.DeathAfterLive: return m_nDeathAfterLiveCount; // 주인공 죽음 후 생환 누적 횟수
            case DefineEnum.AchievementConditionType.GetItem: return m_nGetItemCount;// 아이템 획득 누적 횟수
            case DefineEnum.AchievementConditionType.GetTreasureBox: return m_nTreasureBoxGetCount;// 보물상자 획득 누적 횟수
            case DefineEnum.AchievementConditionType.BuyEquipment: return m_nEquipmentUpgradeCount; //장비 강화 누적 횟수
            case DefineEnum.AchievementConditionType.MonsterKill: return m_nMonsterKillCount;// 몬스터 처치 횟수
            case DefineEnum.AchievementConditionType.SkillUpgrade: return m_nSkillUpgradeCount;//스킬 강화 누적 횟수
            case DefineEnum.AchievementConditionType.SkillUse: return m_nSkillUseCount;//스킬 사용 누적 횟수
            case DefineEnum.AchievementConditionType.TouchHeal: return m_nTouchHealCount;//주인공 자가 치유 누적 횟수
            case DefineEnum.AchievementConditionType.WatchAD: return m_nWatchAdCount;//광고 보기 누적 횟수
            // Clears are derived from the last wave played rather than stored: a last wave of 12
            // counts as 11 cleared waves, and a last wave of 1 counts as 0.
            case DefineEnum.AchievementConditionType.WaveClear: return m_nLastPlayWave - 1;//스테이지(웨이브) 클리어 횟수
        } 
        return 0;
    }

   
 
    /// <summary>
    /// Reads the stored flag only. SetNextAchievement sets it when a chain has no further step, not
    /// each time a step is claimed.
    /// </summary>
    public bool GetAchievementCompleteFlag(DefineEnum.AchievementConditionType cType)
    {
        return m_vAchievementData[cType].bCompleteFlag;
    }

  

    /// <summary>
    /// Claims the current step of one chain. Only MAGICSTONE rewards are paid here; other reward
    /// types advance the chain without paying anything. Afterwards the badge is recomputed from
    /// GetIsPossibleAchievementReward, the tip timer is reset and the save is written, so the
    /// advance persists at once.
    /// </summary>
    public void GetAchievementReward(DefineEnum.AchievementConditionType cType)
    {
        if (m_vAchievementData[cType].eRewardType == DefineEnum.AchievementRewardType.MAGICSTONE)
        {
            AddMagicStone(m_vAchievementData[cType].nRewardCount);
            
        }
        SetNextAchievement(cType);
        SetNewButtonActive(DefineEnum.GameNewButtonUIType.ACHIEVEMENT, GetIsPossibleAchievementReward());
        FairyTipTimeReset(DefineEnum.FairyTipType.Achievement);
        SaveDataFile();
    }

    /// <summary>
    /// Claims the first chain, in enum order, whose step is unclaimed and whose live count has
    /// reached its threshold. Gems are paid here, animated toward parentObject when objectFlyFlag
    /// is set and otherwise added directly. A gold reward is only returned, so the caller can pay
    /// the summed gold once. Nothing is saved here; GetCompleteAchievement saves after its loop.
    /// </summary>
    public int GetAchievementReward(GameObject parentObject, bool objectFlyFlag = true)
    {
        int Gold = 0;
        // Fallback used if the scan finds nothing. GetCompleteAchievement only calls this after
        // isCompleteAchievement has confirmed that some entry qualifies, so on that path the scan
        // always overrides it.
        DefineEnum.AchievementConditionType nAchievementType = DefineEnum.AchievementConditionType.MonsterKill;
        for (int nIndex = 0; nIndex < (int)DefineEnum.AchievementConditionType.Max; ++nIndex)
        {
            // This test must stay identical to the one in isCompleteAchievement, or the claim loop
            // and its guard would disagree about which entries are ready.
            if (!m_vAchievementData[(DefineEnum.AchievementConditionType)nIndex].bCompleteFlag 
                && (GetAchievementNowCount((DefineEnum.AchievementConditionType)nIndex) >= m_vAchievementData[(DefineEnum.AchievementConditionType)nIndex].nRewardConditionCountMax))
            {
                nAchievementType = (DefineEnum.AchievementConditionType)nIndex;
                break;
            }
        }
        if (m_vAchievementData[nAchievementType].eRewardType == DefineEnum.AchievementRewardType.MAGICSTONE)
        {
                
            if(objectFlyFlag == true)
            {
                instance.AchievementCreateMagicStone(m_vAchievementData[nAchievementType].nRewardCount, parentObject);
            }
            else
            {
                AddMagicStone(m_vAchievementData[nAchievementType].nRewardCount);
            }  
        }
        else
        {
            Gold = m_vAchievementData[nAchievementType].nRewardCount;
        }
        // Advancing the chain here is what lets the caller's loop move on: the entry either moves
        // to a later step with a new threshold or gets its complete flag.
        SetNextAchievement(nAchievementType);
        FairyTipTimeReset(DefineEnum.FairyTipType.Achievement);
        SetNewButtonActive(DefineEnum.GameNewButtonUIType.ACHIEVEMENT, GetIsPossibleAchievementReward());
        return Gold;
    }


    /// <summary>
    /// Claims every ready achievement in one go, one step per pass. The loop claims again if the
    /// advanced step is already met, or if the AchievementClear counter bumped by
    /// SetNextAchievement makes another chain ready. Example: two ready gold steps worth 100 and 50
    /// end with a single payout of 150.
    /// </summary>
    public void GetCompleteAchievement(GameObject parentObject, bool objectFlyFlag = true)
    {
        int goldTotal = 0;
        while (isCompleteAchievement())
        {
            goldTotal += instance.GetAchievementReward(parentObject, objectFlyFlag);
        }
        // Gold is paid once for the total: as a coin animation when objectFlyFlag is set,
        // otherwise straight into the balance. A total of 0 pays nothing.
        if(goldTotal != 0 && objectFlyFlag == true)
        {
            instance.AchievementCreateCoin(goldTotal, parentObject);
        }
        else if(goldTotal != 0 && objectFlyFlag == false)
        {
            StoreAndAchievAddGold(goldTotal);
        }
        SaveDataFile();
    }

    /// <summary>
    /// Spends gold on skills, cheapest first, until isSkillUpgradePossible reports false. Each pass
    /// rescans every skill, because the previous purchase lowered m_nGold and changed that skill's
    /// cost. Example: unlocked skills costing 300, 120 and 200 with 250 gold buy the 120 one first.
    /// </summary>
    public void SkillAutoUpgrade()
    {
        int cellIndex = 0;
        int lowestCost = 0;
        while (isSkillUpgradePossible())
        {
            // Reset on every pass; 0 means no affordable unlocked skill has been seen yet in this
            // scan.
            lowestCost = 0;
            for (int nIndex = 0; nIndex < m_vHeroSkillData.Count; ++nIndex)
            {
                if (m_vHeroSkillData[nIndex].bSkillUnlockStateFlag == true && m_vHeroSkillData[nIndex].nSkillUpCost <= m_nGold)
                {
                    if(lowestCost == 0 || lowestCost > m_vHeroSkillData[nIndex].nSkillUpCost)
                    {
                        lowestCost = m_vHeroSkillData[nIndex].nSkillUpCost;
                        cellIndex = nIndex;
                    }
                }
            }
            if (lowestCost != 0)
            {
                UseGold(m_vHeroSkillData[cellIndex].nSkillUpCost);
                SkillUpgrade(m_vHeroSkillData[cellIndex].nIndex, m_vHeroSkillData[cellIndex].nSkillLevel + 1);
                // Refreshes the skill list cells after each purchase so they show the new level
                // and cost.
                ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillUnlockCheck);
            }
        }
    }

   
    /// <summary>
    /// Reports whether any chain step is both unclaimed and met by its live count. It guards the
    /// claim loop in GetCompleteAchievement.
    /// </summary>
    bool isCompleteAchievement()
    {
        for(int nIndex = 0; nIndex < (int)DefineEnum.AchievementConditionType.Max; ++nIndex)
        {
            if (!m_vAchievementData[(DefineEnum.AchievementConditionType)nIndex].bCompleteFlag 
                && (GetAchievementNowCount((DefineEnum.AchievementConditionType)nIndex) >= m_vAchievementData[(DefineEnum.AchievementConditionType)nIndex].nRewardConditionCountMax))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Moves a chain to its next step, found in vAchievementInfo by the same nIndex with nOrder one
    /// higher. A successful advance counts as one achievement clear and notifies the title
    /// listener. When no such row exists, the chain stays on its last step and is flagged complete,
    /// which removes it from every later claim check.
    /// </summary>
    public void SetNextAchievement(DefineEnum.AchievementConditionType cType)
    {
        for (int nIndex = 0; nIndex < vAchievementInfo.Count; ++nIndex)
        {
            if (vAchievementInfo[nIndex].nIndex == m_vAchievementData[cType].nIndex
                && vAchievementInfo[nIndex].nOrder == m_vAchievementData[cType].nOrder + 1)
            {
                m_vAchievementData[cType] = vAchievementInfo[nIndex];
                // This bump feeds the AchievementClear chain itself, so claiming one achievement
                // can make that chain ready too.
                UpAddAchievementCount(DefineEnum.AchievementConditionType.AchievementClear);
                if (AchievementTitleCallback != null)
                    AchievementTitleCallback();
                return;
            }
        }
        m_vAchievementData[cType].bCompleteFlag = true;
    }

    /// <summary>
    /// Drives the achievement badge. Unlike isCompleteAchievement, it compares the stored
    /// nRewardConditionCount field, not the live count from GetAchievementNowCount. The loop casts
    /// 0..Count-1 to condition types, so it relies on the dictionary being keyed by consecutive
    /// types starting at 0.
    /// </summary>
    public bool GetIsPossibleAchievementReward()
    {
        for (int nIndex = 0; nIndex < m_vAchievementData.Count; ++nIndex)
        {
            if (m_vAchievementData[(DefineEnum.AchievementConditionType)nIndex].nRewardConditionCount >= m_vAchievementData[(DefineEnum.AchievementConditionType)nIndex].nRewardConditionCountMax
                && !m_vAchievementData[(DefineEnum.AchievementConditionType)nIndex].bCompleteFlag)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Re-binds each unfinished chain to the table row with the same nIndex and nOrder, so its
    /// threshold and reward come from vAchievementInfo. Completed chains are left untouched. A
    /// chain with no matching row keeps its current data.
    /// </summary>
    public void AchievementInitialize()
    {
        for (int nIdx = 0; nIdx < m_vAchievementData.Count; ++nIdx)
        {
            for (int nIndex = 0; nIndex < vAchievementInfo.Count; ++nIndex)
            {
                if (m_vAchievementData[(DefineEnum.AchievementConditionType)nIdx].bCompleteFlag == false &&
                    vAchievementInfo[nIndex].nIndex == m_vAchievementData[(DefineEnum.AchievementConditionType)nIdx].nIndex
                && vAchievementInfo[nIndex].nOrder == m_vAchievementData[(DefineEnum.AchievementConditionType)nIdx].nOrder)
                {
                    m_vAchievementData[(DefineEnum.AchievementConditionType)nIdx] = vAchievementInfo[nIndex];
                }
            }
        }
    }
    
    /// <summary>
    /// Picks a title text by a strict comparison and then steps one entry back. With needs 0, 10
    /// and 20: counts of 0, 10 or 15 give cellIndex 0 or 1 and return entry 0. A count of 25 gives
    /// cellIndex 2 and returns entry 1.
    /// </summary>
    public string GetAchievementTitleString()
    {
        int cellIndex = 0;
        for (int nIndex = 0; nIndex < vAchievementTitleInfo.Count; ++nIndex)
        {

            if(m_nAchievementCompleteCount > vAchievementTitleInfo[nIndex].nNeedAchievementCount)
            {
                cellIndex = nIndex;
            }
        }
        if(cellIndex == 0)
        {
            return vAchievementTitleInfo[cellIndex].strText;
        }
        else
        {
            return vAchievementTitleInfo[cellIndex - 1].strText;
        }
    }

    public DefineStruct.AchievementTitleInfo GetAchievementTitle()
    {
        int cellIndex = 0;
        for (int nIndex = 0; nIndex < vAchievementTitleInfo.Count; ++nIndex)
        {

            // Finds the last title whose need has been reached and returns the entry after it.
            // With needs 0, 10, 20 and a count of 15, the entry needing 20 comes back. Once the
            // last entry's need is reached, the last entry stays.
            if (m_nAchievementCompleteCount >= vAchievementTitleInfo[nIndex].nNeedAchievementCount)
            {
                cellIndex = nIndex + 1;
            }
        }

        return vAchievementTitleInfo[Mathf.Min(cellIndex, vAchievementTitleInfo.Count - 1)];
    }


    /// <summary>
    /// Returns true as soon as any monster is in the ATTACK or ATTACKING state or has isTrigger
    /// set. An empty monster list gives false.
    /// </summary>
    public bool GetAttackPossibleMonster()
    {
        for (int index = 0; index < MonsterManager.Count; ++index)
            if (MonsterManager[index].Stat.CharacterState == DefineEnum.CharacterState.ATTACK 
                || MonsterManager[index].Stat.CharacterState == DefineEnum.CharacterState.ATTACKING 
                || MonsterManager[index].isTrigger)
                return true;
        return false;
    }

    
    /// <summary>
    /// Damages the current front target, the first entry of MonsterAttackList, by matching
    /// UnitCreateNumber against the live monsters. Every monster with that number is hit. Nothing
    /// happens when the attack list is empty.
    /// </summary>
    public void AttackOneMonster(float attackDamage, bool isCritical = false, bool OneShotFlag = false)
    {
        if (MonsterAttackList.Count == 0)
            return;
        for (int nIndex = 0; nIndex < MonsterManager.Count; ++nIndex)
        {
            if (MonsterManager[nIndex] != null &&
                MonsterManager[nIndex].UnitCreateNumber == MonsterAttackList[0].UnitCreateNumber)
            {
                MonsterManager[nIndex].DamageMonster(attackDamage, isCritical, OneShotFlag);
            }
        }
    }

    /// <summary>
    /// Predicts, without dealing damage, whether attackDamage would take the front target's HP
    /// below zero. Exactly lethal damage does not count: HP 100 against 100 damage leaves 0, which
    /// is not below zero, so the result is false.
    /// </summary>
    public bool AttackOnePunchMonster(float attackDamage)
    {
        if (MonsterAttackList.Count == 0)
            return false;
        for (int nIndex = 0; nIndex < MonsterManager.Count; ++nIndex)
        {
            if (MonsterManager[nIndex] != null &&
               MonsterManager[nIndex].UnitCreateNumber == MonsterAttackList[0].UnitCreateNumber &&
               MonsterManager[nIndex].Stat.HP - attackDamage < 0)
            {
                return true;
            }
        }
        return false;
    }

   
    /// <summary>
    /// Computes the hero's sword-energy hit on one monster. SwordisAngry adds its fSkillAbility as
    /// a flat bonus while the skill is active. The attacker fairy then rolls a critical:
    /// Random.Range(0, 100) yields 0..99, and a roll below CH.FairyCriticalAttackChancePercent
    /// multiplies by CH.FairyCriticalAttackAddPercent. The attack rune is applied last. Example:
    /// 100 sword energy, 20 from the skill, no critical and rune 10 give 120 + 12 = 132.
    /// </summary>
    public void AttackMonster(MonsterObject mObject)
    {
        float fDamage = m_vHeroSkillData[(int)DefineEnum.SkillType.SwordisAngry].bSkillUseFlag == true ? (HeroManager[0].Stat.SwordEnergyAtt + m_vHeroSkillData[(int)DefineEnum.SkillType.SwordisAngry].fSkillAbility) : HeroManager[0].Stat.SwordEnergyAtt;
        bool FlagCritical = false;
       
        // The critical roll is made only when the attacker fairy's Revival ability is non-zero.
        if (GetFairyAbility(DefineEnum.FairyType.Attaker, DefineEnum.FairyAbilityType.Revival) != 0f && UnityEngine.Random.Range(0, 100) < CH.FairyCriticalAttackChancePercent)
        {
            fDamage *= CH.FairyCriticalAttackAddPercent;
            FlagCritical = true;
        }

        // The rune value is a percentage: 10 adds 10% of the damage computed so far.
        fDamage += fDamage * GetRuneAbillityValue(DefineEnum.RuneType.Attack) * 0.01f;
        AttackOneMonsters(fDamage, mObject, FlagCritical);
       
    }

    /// <summary>
    /// Uses the same damage steps as AttackMonster. The only difference is that the hit is
    /// delivered as a bonus missile, passed as the last argument of MissileDamageMonster.
    /// </summary>
    public void AttackBonusMissileMonster(MonsterObject mObject)
    {
        float fDamage = m_vHeroSkillData[(int)DefineEnum.SkillType.SwordisAngry].bSkillUseFlag == true ? (HeroManager[0].Stat.SwordEnergyAtt + m_vHeroSkillData[(int)DefineEnum.SkillType.SwordisAngry].fSkillAbility) : HeroManager[0].Stat.SwordEnergyAtt;
        bool FlagCritical = false;
        
        if (GetFairyAbility(DefineEnum.FairyType.Attaker, DefineEnum.FairyAbilityType.Revival) != 0f && UnityEngine.Random.Range(0, 100) < CH.FairyCriticalAttackChancePercent)
        {
            fDamage *= CH.FairyCriticalAttackAddPercent;
            FlagCritical = true;
        }

        fDamage += fDamage * GetRuneAbillityValue(DefineEnum.RuneType.Attack) * 0.01f;
        AttackOneMonsters(fDamage, mObject, FlagCritical, true);

    }

    /// <summary>
    /// Applies a missile hit to every monster whose UnitCreateNumber matches mObject's. A null
    /// mObject does nothing.
    /// </summary>
    public void AttackOneMonsters(float attackDamage, MonsterObject mObject, bool isCritical = false ,bool BonusMissile = false)
    {
        if(mObject == null)
        {
            return;
        }

        for (int nIndex = 0; nIndex < MonsterManager.Count; ++nIndex)
        {
            if (MonsterManager[nIndex] != null &&
                MonsterManager[nIndex].UnitCreateNumber == mObject.UnitCreateNumber)
            {
                MonsterManager[nIndex].MissileDamageMonster(attackDamage, isCritical, BonusMissile);

            }
        }
    }

   
    /// <summary>
    /// Area attack: the damage is the hero's Att multiplied by the AreaOfEffectAttack skill's
    /// fSkillAbility, so Att 200 with ability 1.5 gives 300. It is dealt to every non-null monster
    /// that Util reports as on screen.
    /// </summary>
    public void AttackAllMonsterInScreen()
    {
        float fDamage = HeroManager[0].Stat.Att * m_vHeroSkillData[(int)DefineEnum.SkillType.AreaOfEffectAttack].fSkillAbility;

        for (int nIndex = 0; nIndex < MonsterManager.Count; ++nIndex)
        {
            if (MonsterManager[nIndex] != null &&
             Util.instance.isObjectInScreen(MonsterManager[nIndex].gameObject))
            {
                MonsterManager[nIndex].AllAttackDamageMonster(fDamage);
            }
        }
    }
    /// <summary>
    /// Allows the automatic area skill only when at least CommonHeader's
    /// AutoSkillAllDamageMonsterCount monsters are on screen. The first check on the total list
    /// size skips the screen scan when there cannot be enough monsters. Example: threshold 3 with
    /// five monsters, two of them on screen, gives false.
    /// </summary>
    public bool isPossibleAllMonsterAttackInScreen()
    {
      
        if (MonsterManager.Count>= CommonHeader.GetInstance().AutoSkillAllDamageMonsterCount)
        {
            int nCount = 0;
            for (int nIndex = 0; nIndex < MonsterManager.Count; ++nIndex)
            {
                if (MonsterManager[nIndex] != null &&
                 Util.instance.isObjectInScreen(MonsterManager[nIndex].gameObject))
                {
                    nCount = nCount + 1;
                }
            }
            if(nCount >= CommonHeader.GetInstance().AutoSkillAllDamageMonsterCount)
            {
                return true;
            }
            return false;
        }
        return false;
        
    }

    /// <summary>
    /// Freezes only the monsters Util reports as on screen; off-screen ones are not frozen.
    /// </summary>
    public void FreezeAllMonsterInScreen()
    {
       

        for (int nIndex = 0; nIndex < MonsterManager.Count; ++nIndex)
        {
            if (MonsterManager[nIndex] != null &&
             Util.instance.isObjectInScreen(MonsterManager[nIndex].gameObject))
            {
                MonsterManager[nIndex].Freeze();
            }
        }
    }

    /// <summary>
    /// Applies a monster's melee hit to the hero. Invincibility skips everything. The hero dodges
    /// when Random.Range(0, 101), which yields 0..100, is below Dex, so Dex 30 dodges 30 times in
    /// 101. Defence, scaled while HeroDefUp is active, is then subtracted from the hit. When
    /// defence meets or exceeds the hit, a fixed 10 is dealt instead. Example: hit 50 against Def
    /// 20 deals 30; hit 15 against Def 20 deals 10.
    /// </summary>
    public void AttackHeroToMonster(float attackDamage, MonsterObject MObject, bool CriticalFlag = false)
    {
        
        if (CommonHeader.GetInstance().HeroInvincibility)
        {
            return;
        }

        if (UnityEngine.Random.Range(0, 101) < HeroManager[0].Stat.Dex)
        {
            EffectManager.instance.HudEffect(DefineEnum.EffectType.HeroMissEffect, HeroManager[0].transform, 0);
            return;
        }

        float fDamage = 0f;
        float Def = HeroManager[0].Stat.Def;
        if (m_vHeroSkillData[(int)DefineEnum.SkillType.HeroDefUp].bSkillUseFlag == true)
        {
            Def *= CommonHeader.GetInstance().SkillHeroDefUp;
        }

        if (Def<attackDamage)
        {
            fDamage = attackDamage - Def;
        }
        else
        {
            fDamage = 10f;
        }

        // The long cast drops the fraction of the damage, so 30.7 removes 30 HP.
        HeroManager[0].Stat.HP -= (long)fDamage;
        if (CriticalFlag == false)
        {
            EffectManager.instance.HudEffect(DefineEnum.EffectType.HeroDamageText, HeroManager[0].transform, (int)fDamage);
        }
        else
        {
            EffectManager.instance.HudEffect(DefineEnum.EffectType.MonsterCriticalEffect, HeroManager[0].transform, (int)fDamage);
        }
        // The DYING transition and death log happen once, on the hit that brings HP below 1 while
        // the hero is still alive. The state checks keep later hits from repeating them.
        if (HeroManager[0].Stat.HP < 1 && (HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE && HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING))
        {
            HeroManager[0].Stat.CharacterState = DefineEnum.CharacterState.DYING;
            HDLogger.Instance.Event(LogEventCategory.DEAD, LogEventItem.DEAD_WAVE, m_nNowWave.ToString(), 0);
        }
        else
        {
           // Reached whenever this hit did not start the dying state, including hits on a hero who
           // is already dying or dead.
           MObject.SkillAttack();
        }

        

    }

   
    /// <summary>
    /// Missile version of AttackHeroToMonster with the same invincibility, dodge, defence and
    /// minimum-10 rules. It always shows the normal damage text, logs nothing on death and triggers
    /// no monster skill.
    /// </summary>
    public void AttackHeroToMonsterMissile(float attackDamage)
    {
        if (CommonHeader.GetInstance().HeroInvincibility)
        {
            return;
        }

        if (UnityEngine.Random.Range(0, 101) < HeroManager[0].Stat.Dex)
        {
            EffectManager.instance.HudEffect(DefineEnum.EffectType.HeroMissEffect, HeroManager[0].transform, 0);
            return;
        }

        float fDamage = 0f;
        float Def = HeroManager[0].Stat.Def;
        if (m_vHeroSkillData[(int)DefineEnum.SkillType.HeroDefUp].bSkillUseFlag == true)
        {
            Def *= CommonHeader.GetInstance().SkillHeroDefUp;
        }

        if (Def < attackDamage)
        {
            fDamage = attackDamage - Def;
        }
        else
        {
            fDamage = 10f;
        }

       
        HeroManager[0].Stat.HP -= (long)fDamage;
        EffectManager.instance.HudEffect(DefineEnum.EffectType.HeroDamageText, HeroManager[0].transform, (int)fDamage);

        if (HeroManager[0].Stat.HP < 1 && (HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE && HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING))
        {
            HeroManager[0].Stat.CharacterState = DefineEnum.CharacterState.DYING;
        }

    }

    /// <summary>
    /// Uses exact equality: the wave counts as cleared only when the dead count matches the wave's
    /// monster total.
    /// </summary>
    public bool GetGameClearFlag()
    {
        if (m_nWaveinDieMonsterCount == m_nWaveInMaxMonsterCount)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Called once per monster death. Because GetGameClearFlag tests for equality, only the death
    /// that makes the count reach m_nWaveInMaxMonsterCount sets the WIN result and switches to
    /// WINCEREMONY. Later calls push the count past the total and no longer match.
    /// </summary>
    public void GameClearCheck()
    {
        m_nWaveinDieMonsterCount += 1;
        if (GetGameClearFlag() == true)
        {
            SetGameResult(DefineEnum.GameResultType.WIN);
            m_eGameState = DefineEnum.GameState.WINCEREMONY;
        }
    }

    /// <summary>
    /// Raises the front target's health gauge, boss sprite and labels to draw depths 100 to 103 so
    /// they render above other monsters' UI. Nothing happens with an empty attack list.
    /// </summary>
    public void ViewUpMonster()
    {
        if (MonsterAttackList.Count == 0)
            return;
        for (int nIndex = 0; nIndex < MonsterManager.Count; ++nIndex)
        {
            if (MonsterManager[nIndex].UnitCreateNumber == MonsterAttackList[0].UnitCreateNumber)
            {
                MonsterManager[nIndex].GaugeForground.depth = 101;
                MonsterManager[nIndex].GaugeBakcground.depth = 100;
                if(MonsterManager[nIndex].BossSpriteObject != null)
                {
                    MonsterManager[nIndex].BossSpriteObject.GetComponent<UISprite>().depth = 102;
                }
                
                MonsterManager[nIndex].GaugeLabel.depth = 102;
                MonsterManager[nIndex].AttackLabel.depth = 103;
            }
        }
    }

    /// <summary>
    /// Calls MonsterStop on every entry in MonsterManager.
    /// </summary>
    public void MonsterAllStop()
    {
        for (int nIndex = 0; nIndex < MonsterManager.Count; ++nIndex)
        {
            MonsterManager[nIndex].MonsterStop();
        }

    }

    public void SetGameResult(DefineEnum.GameResultType type)
    {
        m_eGameResultType = type;
    }


    /// <summary>
	/// Levels formula
	/// </summary>
    public float GetHeroAttTimeToLevel(DefineEnum.HeroStatType type)
    {
        // Attack speed and cooldown come straight from the first hero stat row and do not grow
        // with level. Sword attack is the base plus CH.HeroStatSwordAttackAcc per level above 1,
        // without the fairy bonus that GetHeroStatToLevel applies. Other types return 0.
        switch (type)
        {
            case DefineEnum.HeroStatType.AttSpeed:
                {
                    return vHeroStat[0].fAttSpeed;
                }
            case DefineEnum.HeroStatType.SwordAtt:
                {
                    return vHeroStat[0].nSwordEnergyAtt + (m_nHeroSwordLevel - 1) * CH.HeroStatSwordAttackAcc;
                }
            case DefineEnum.HeroStatType.AttCoolTime:
                {
                    return (vHeroStat[0].fCoolTime);
                }
        }
        return 0.0f;
    }

    /// <summary>
    /// Float form of the CtPower level formula: the same value as GetHeroStatToLevel(CtPower),
    /// without the cast to long.
    /// </summary>
    public float GetHeroStatToLevel()
    {
        return vHeroStat[0].nCtPower + (m_nHeroCriticalLevel - 1) * CH.HeroStatCriticalPowerAcc;
    }
    /// <summary>
    /// Current value of a stat at its present level: the base from vHeroStat[0] plus one CH
    /// increment for every level above 1, so level 1 yields the base. Example: Att base 50,
    /// increment 5 and level 4 give 65. CtPercent and Dex are fixed table values; unknown types
    /// give 0.
    /// </summary>
    public long GetHeroStatToLevel(DefineEnum.HeroStatType type)
    {
        switch (type)
        {
            case DefineEnum.HeroStatType.Att:
                {
                    return vHeroStat[0].nAtt + (m_nHeroAttLevel - 1) * CH.HeroStatAttackAcc;
                }
            case DefineEnum.HeroStatType.SwordAtt:
                {
                    float value = vHeroStat[0].nSwordEnergyAtt + (m_nHeroSwordLevel - 1) * CH.HeroStatSwordAttackAcc;
                    // Counts bonus steps: one for every full FairyAttackAccDamageCount levels,
                    // truncated. Level 25 with a count of 10 gives 2.
                    int LevelCount = (int)((float)instance.m_nHeroSwordLevel / (float)CommonHeader.GetInstance().FairyAttackAccDamageCount);
                  
                    // Each bonus step adds FairyattackAccDamagePercent of the value, rounded up.
                    // Example: 58 with 2 steps of 0.1 gives 58 × 1.2 = 69.6, which becomes 70.
                    value = Mathf.CeilToInt(value + (value * (LevelCount * CommonHeader.GetInstance().FairyattackAccDamagePercent)));
                    return (long)value;
                }
            case DefineEnum.HeroStatType.Hp:
                {
                    return vHeroStat[0].nHp + (m_nHeroHpLevel - 1) * CH.HeroStatHPAcc;
                }
            case DefineEnum.HeroStatType.Def:
                {
                    return vHeroStat[0].nDef + (m_nHeroDefLevel - 1) * CH.HeroStatDefAcc;
                }
            case DefineEnum.HeroStatType.CtPower:
                {
                    return (long)(vHeroStat[0].nCtPower + (m_nHeroCriticalLevel - 1) * CH.HeroStatCriticalPowerAcc);
                }
            case DefineEnum.HeroStatType.Heal:
                {
                    float value = vHeroStat[0].nHeal + (m_nHeroRecoveryLevel - 1) * CH.HeroStatHealAcc;
                    // Applies the same step bonus as sword attack, counted every
                    // CH.FairyHealAccCount recovery levels and scaled by CH.FairyHealAccPercent.
                    int LevelCount = (int)((float)instance.m_nHeroRecoveryLevel / (float)CH.FairyHealAccCount);
                    value = Mathf.CeilToInt(value + (value * (LevelCount * CH.FairyHealAccPercent)));
                    return (long)value;
                }
            case DefineEnum.HeroStatType.CtPercent:
                {
                    return vHeroStat[0].nCtPercent;
                }
            case DefineEnum.HeroStatType.Dex:
                {
                    return vHeroStat[0].nDex;
                }
            default:
                {
                    return 0;
                }
        }
    }



    /// <summary>
	/// Upgrade formula
	/// </summary>
    public float GetHeroStatToUpgradeData(DefineEnum.HeroStatType type)
    {
        // Value of each stat after one more upgrade. It mirrors GetHeroStatToLevel one level
        // higher: the increment multiplier is the current level instead of level - 1, and the
        // fairy bonus step count uses level + 1. Example: Att base 50, increment 5 and level 4
        // preview 70. CtPercent, Dex and unknown types give 0.
        switch (type)
        {
            case DefineEnum.HeroStatType.Att:
                {
                    return vHeroStat[0].nAtt + (m_nHeroAttLevel) * CH.HeroStatAttackAcc;
                }
            case DefineEnum.HeroStatType.SwordAtt:
                {
                    float value = vHeroStat[0].nSwordEnergyAtt + (m_nHeroSwordLevel) * CH.HeroStatSwordAttackAcc;
                    int LevelCount = (int)((float)(instance.m_nHeroSwordLevel + 1) / (float)CommonHeader.GetInstance().FairyAttackAccDamageCount);
                 
                    value = Mathf.CeilToInt(value + (value * (LevelCount * CommonHeader.GetInstance().FairyattackAccDamagePercent)));
                    return value;
                }
            case DefineEnum.HeroStatType.Hp:
                {
                    return vHeroStat[0].nHp + (m_nHeroHpLevel) * CH.HeroStatHPAcc;
                }
            case DefineEnum.HeroStatType.Def:
                {
                    return vHeroStat[0].nDef + (m_nHeroDefLevel) * CH.HeroStatDefAcc;
                }
            case DefineEnum.HeroStatType.CtPower:
                {
                    return vHeroStat[0].nCtPower + (m_nHeroCriticalLevel) * CH.HeroStatCriticalPowerAcc;
                }
            case DefineEnum.HeroStatType.Heal:
                {
                    float value = vHeroStat[0].nHeal + (m_nHeroRecoveryLevel) * CH.HeroStatHealAcc;
                    int LevelCount = (int)((float)(instance.m_nHeroRecoveryLevel + 1) / (float)CH.FairyHealAccCount);
                    value = Mathf.CeilToInt(value + (value * (LevelCount * CH.FairyHealAccPercent)));
                    return value;
                }
            default:
                {
                    return 0.0f;
                }
        }
    }

    /// <summary>
    /// Gold cost of an upgrade. Level is an offset ahead of the current level: 0 prices the next
    /// upgrade, 1 the one after it, and so on. The two GetHow* methods use this to price several
    /// upgrades in a row. Linear stats add CH's per-level increment to vCharacterUpgradeData[0]'s
    /// base for every level above 1.
    /// </summary>
    public int GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType type, int Level = 0)
    {
        switch (type)
        {
            case DefineEnum.HeroStatType.Att:
                {
                    return vCharacterUpgradeData[0].nAttValue + (m_nHeroAttLevel - 1+Level) * CH.HeroUpgradeAttackAcc;
                }
            case DefineEnum.HeroStatType.SwordAtt:
                {
                    return vCharacterUpgradeData[0].nSwordValue + (m_nHeroSwordLevel - 1+Level) * CH.HeroUpgradeSwordAttackAcc;
                }
            case DefineEnum.HeroStatType.Hp:
                {
                    return vCharacterUpgradeData[0].nHpValue + (m_nHeroHpLevel - 1+Level) * CH.HeroUpgradeHpAcc;
                }
            case DefineEnum.HeroStatType.Def:
                {
                    return vCharacterUpgradeData[0].nDefValue + (m_nHeroDefLevel - 1+Level) * CH.HeroUpgradeDefAcc;
                }
            case DefineEnum.HeroStatType.CtPower:
                {
                    
                    // CtPower uses fixed tiers instead of a table increment. Levels 0 and 1 use
                    // the table base plus 25 per level, and level 2 costs 150. From there, 3..174
                    // add 110 per level, 175..674 add 405, 675..1174 add 1105, and 1175 onward add
                    // 2210. Each tier starts one previous increment above the prior tier's end,
                    // e.g. 174 costs 19070 and 175 costs 19180. Example: level 200 costs 19180 +
                    // 25 × 405 = 29305.
                    int nLevel = m_nHeroCriticalLevel-1 + Level;
                    if(nLevel>=675 && nLevel <= 1174)
                    {
                        return 221680 + ((nLevel - 675) * 1105);
                    }
                    else if(nLevel>=175 && nLevel<=674)
                    {
                        return 19180 + ((nLevel - 175) * 405);
                    }
                    else if(nLevel >= 1175)
                    {
                        return 774180 + ((nLevel - 1175) * 2210);
                    }
                    else if(nLevel > 2 && nLevel <= 174)
                    {
                        return 150 + ((nLevel - 2) * 110);
                    }
                    else if(nLevel > 1)
                    {
                        return 50 + ((nLevel - 1) * 100);
                    }
                    else
                    {
                        return vCharacterUpgradeData[0].nCtPowerValue + (nLevel * 25);
                    }
                }
            case DefineEnum.HeroStatType.Heal:
                {
                    return vCharacterUpgradeData[0].nHealValue + (m_nHeroRecoveryLevel - 1+Level) * CH.HeroUpgradeHealAcc;
                }
            default:
                {
                    return 0;
                }
        }
    }

    /// <summary>
    /// Raises a stat by `level` levels without charging gold and without running CheckSkillUnlock.
    /// It then writes the new value into HeroManager[0].Stat and resets that stat's tip timer.
    /// </summary>
    public void CharacterStatLevelUp(DefineEnum.HeroStatType type, int level)
    {
        switch (type)
        {
            case DefineEnum.HeroStatType.Att:
                {
                    m_nHeroAttLevel += level;
                    HeroManager[0].Stat.Att = GetHeroStatToLevel(type);
                    FairyTipTimeReset(DefineEnum.FairyTipType.AttackLevelUp);
                }
                break;
            case DefineEnum.HeroStatType.SwordAtt:
                {
                    m_nHeroSwordLevel += level;
                    HeroManager[0].Stat.SwordEnergyAtt = GetHeroStatToLevel(type);
                    FairyTipTimeReset(DefineEnum.FairyTipType.FairyAttackerLevelUp);
                }
                break;
            case DefineEnum.HeroStatType.Hp:
                {
                    // Max HP is read before the level change so the increase can be added to
                    // current HP, keeping the missing amount the same. Example: max 500 rising to
                    // 520 with 300 HP leaves 320. A dying or dead hero gains no HP.
                    int LevelBeforeHp = (int)GetHeroStatToLevel(type);
                    m_nHeroHpLevel += level;
                    if (HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE && (HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING))
                    {
                        HeroManager[0].Stat.HP += GetHeroStatToLevel(type) - LevelBeforeHp;
                    }
                    HeroManager[0].Stat.HPMax = GetHeroStatToLevel(type);
                    FairyTipTimeReset(DefineEnum.FairyTipType.HpLevelUp);
                }
                break;
            case DefineEnum.HeroStatType.Def:
                {
                    m_nHeroDefLevel += level;
                    HeroManager[0].Stat.Def = GetHeroStatToLevel(type);
                    FairyTipTimeReset(DefineEnum.FairyTipType.DefLevelUp);
                }
                break;
            case DefineEnum.HeroStatType.CtPower:
                {
                    m_nHeroCriticalLevel += level;
                    // Critical is stored as a hundredth of the CtPower value, so 150 becomes 1.5.
                    HeroManager[0].Stat.Critical = GetHeroStatToLevel(type) * 0.01f;
                    FairyTipTimeReset(DefineEnum.FairyTipType.DexLevelUp);
                }
                break;
            case DefineEnum.HeroStatType.Heal:
                {
                    m_nHeroRecoveryLevel += level;
                    HeroManager[0].Stat.Recovery = GetHeroStatToLevel(type);
                    FairyTipTimeReset(DefineEnum.FairyTipType.FairyHealerLevelUp);
                }
                break;
        }
     
    }


    /// <summary>
    /// Single paid upgrade. The cost is read at the current level, before the level rises, so it
    /// matches what GetHeroStatToUpgradeCostData showed. It does not check the balance itself;
    /// HeroStatAutoUpgrade only calls it while isUpgradePossible holds. Skill unlocks are rechecked
    /// afterwards, and the return value is always 0.
    /// </summary>
    public int CharacterStatLevelUp(DefineEnum.HeroStatType type)
    {
        UseGold(instance.GetHeroStatToUpgradeCostData(type));
        switch (type)
        {
            case DefineEnum.HeroStatType.Att:
                {
                    m_nHeroAttLevel += 1;
                    HeroManager[0].Stat.Att = GetHeroStatToLevel(type);
                    FairyTipTimeReset(DefineEnum.FairyTipType.AttackLevelUp);
                }
                break;
            case DefineEnum.HeroStatType.SwordAtt:
                {
                    m_nHeroSwordLevel += 1;
                    HeroManager[0].Stat.SwordEnergyAtt = GetHeroStatToLevel(type);
                    FairyTipTimeReset(DefineEnum.FairyTipType.FairyAttackerLevelUp);
                }
                break;
            case DefineEnum.HeroStatType.Hp:
                {
                    int LevelBeforeHp = (int)GetHeroStatToLevel(type);
                    m_nHeroHpLevel += 1;
                    if (HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE && (HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING))
                    {
                        HeroManager[0].Stat.HP += GetHeroStatToLevel(type) - LevelBeforeHp;
                    }
                    HeroManager[0].Stat.HPMax = GetHeroStatToLevel(type);
                    FairyTipTimeReset(DefineEnum.FairyTipType.HpLevelUp);
                }
                break;
            case DefineEnum.HeroStatType.Def:
                {
                    m_nHeroDefLevel += 1;
                    HeroManager[0].Stat.Def = GetHeroStatToLevel(type);
                    FairyTipTimeReset(DefineEnum.FairyTipType.DefLevelUp);
                }
                break;
            case DefineEnum.HeroStatType.CtPower:
                {
                    m_nHeroCriticalLevel += 1;
                    HeroManager[0].Stat.Critical = GetHeroStatToLevel(type) * 0.01f;
                    FairyTipTimeReset(DefineEnum.FairyTipType.DexLevelUp);
                }
                break;
            case DefineEnum.HeroStatType.Heal:
                {
                    m_nHeroRecoveryLevel += 1;
                    HeroManager[0].Stat.Recovery = GetHeroStatToLevel(type);
                    FairyTipTimeReset(DefineEnum.FairyTipType.FairyHealerLevelUp);
                }
                break;
        }
        CheckSkillUnlock();
        return 0;
    }

    /// <summary>
    /// Counts how many consecutive upgrades of one stat fit into `gold`, each priced by its offset
    /// from the current level. Example with costs 100, 110, 120 and 250 gold: the first pays 100
    /// and leaves 150, the second pays 110 and leaves 40. Then 120 no longer fits, so 2 is
    /// returned.
    /// </summary>
    public int GetHowManyStatUpgradeToGold(DefineEnum.HeroStatType type, int gold)
    {
        int Gold = gold;
        int HowMany = 0;
        // Gold short of the first upgrade returns 0.
        while (Gold >= GetHeroStatToUpgradeCostData(type, HowMany))
        {
            Gold -=GetHeroStatToUpgradeCostData(type, HowMany);
            HowMany++;
            // Exits early once the next upgrade no longer fits. The while condition would stop at
            // the same point, so the result is the same either way.
            if ((Gold - GetHeroStatToUpgradeCostData(type, HowMany)) < 0)
            {
                return HowMany;
            }
         }
      
        return HowMany;
    }

 
    /// <summary>
    /// Total gold for buying `level` more upgrades of one stat in a row. The switch only fixes
    /// where the loop starts, so only the number of iterations matters. An unlisted type leaves the
    /// start at 0, and its costs are 0.
    /// </summary>
    public int GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType type, int level)
    {
        int Cost = 0;
        int HeroLevel = 0;
        switch (type) 
        {
            case DefineEnum.HeroStatType.Att:
                {
                    HeroLevel = m_nHeroAttLevel-1;
                }
                break;
            case DefineEnum.HeroStatType.SwordAtt:
                {
                    HeroLevel = m_nHeroSwordLevel-1;
                }
                break;
            case DefineEnum.HeroStatType.Hp:
                {
                    HeroLevel = m_nHeroHpLevel-1;
                }
                break;
            case DefineEnum.HeroStatType.Def:
                {
                    HeroLevel = m_nHeroDefLevel-1;
                }
                break;
            case DefineEnum.HeroStatType.CtPower:
                {
                    HeroLevel = m_nHeroCriticalLevel-1;
                }
                break;
            case DefineEnum.HeroStatType.Heal:
                {
                    HeroLevel = m_nHeroRecoveryLevel-1;
                }
                break;
        }
        int NextLevel = HeroLevel + level;
        // Adds up `level` cost lookups. The lookup already starts at the stat's level, so the offsets
        // run 0..level-1.
        for (; HeroLevel < NextLevel; ++HeroLevel)
        {
            // Example: Att costs of 100, 110 and 120 at the first three offsets sum to 330 for
            // level 3.
            Cost +=GetHeroStatToUpgradeCostData(type, level - (NextLevel - HeroLevel));
        }

        return Cost;
    }

    /// <summary>
    /// Price of buying 20 levels of each of the six upgradable stats at once, summed from
    /// GetHowManyGoldStatUpgrade.
    /// </summary>
    public int GetPackageStatUpgradeCost()
    {
        int Cost = 0;
        Cost += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.Att, 20);
        Cost += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.SwordAtt, 20);
        Cost += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.Hp, 20);
        Cost += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.Def, 20);
        Cost += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.CtPower, 20);
        Cost += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.Heal, 20);
        return Cost;
    }

    //캐릭터 강화 오토 업그레이드
    public bool HeroStatAutoUpgrade()
    {
        // Repeatedly buys the stat chosen by GetUpgradePossibleLowCostStat while isUpgradePossible
        // holds, counting each purchase toward the CharacterUpgrade achievement. Only if something
        // was bought does it recheck skill unlocks, call GameHeroDataInit(true), update the
        // character badge and log all six stat levels. Returns whether any upgrade happened.
        bool IsUpgrade = false;
        while (isUpgradePossible())
        {
            DefineEnum.HeroStatType type = GetUpgradePossibleLowCostStat();
            CharacterStatLevelUp(type);

            UpAddAchievementCount(DefineEnum.AchievementConditionType.CharacterUpgrade);
            IsUpgrade = true;

        }

        if (IsUpgrade == true)
        {
            CheckSkillUnlock();
            GameHeroDataInit(true);
            SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER, isUpgradePossible());

            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_ATTACK, instance.m_nHeroAttLevel);
            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_DEFENCE, instance.m_nHeroDefLevel);
            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_HP, instance.m_nHeroHpLevel);
            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_HEAL, instance.m_nHeroRecoveryLevel);
            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_BREATH, instance.m_nHeroSwordLevel);
            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_CRITICAL, instance.m_nHeroCriticalLevel);
        }

        return IsUpgrade;
      
    }




}
