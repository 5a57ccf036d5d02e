/*
 * Keeps the hero's progression records on the shared DataManager. Monster kills feed story
 * missions, and completed stories feed a gold bonus. Skill levels and unlock states are rebuilt
 * from the upgrade tables, dropped materials feed equipment upgrades, timed store buffs run down,
 * and item, rune and coin pickups are spawned. Kill and drop handlers update counters, then
 * refresh the "new" buttons and list views, and most of them save the data file. Each running buff
 * has one coroutine that counts its shared time slot down and turns the effect off at zero.
 * Spawned pickups go under CoinParent, collide with only one ground collider and are tracked in
 * lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DefineEnum;
using DefineStruct;
using HDSound;

public partial class DataManager : MonoBehaviour
{
    //update item flag
    public bool isUpgradePossible()
    {
        // Returns true as soon as gold covers the cost of any one of the six hero stats, checked
        // in the order Att, SwordAtt, Hp, Def, CtPower, Heal. The second argument is 0 for every
        // stat.
        if ( m_nGold >= GetHeroStatToUpgradeCostData(HeroStatType.Att, 0) )
        {
            return true;
        }
        if ( m_nGold >= GetHeroStatToUpgradeCostData(HeroStatType.SwordAtt, 0) )
        {
            return true;
        }
        if ( m_nGold >= GetHeroStatToUpgradeCostData(HeroStatType.Hp, 0) )
        {
            return true;
        }
        if ( m_nGold >= GetHeroStatToUpgradeCostData(HeroStatType.Def, 0) )
        {
            return true;
        }
        if ( m_nGold >= GetHeroStatToUpgradeCostData(HeroStatType.CtPower, 0) )
        {
            return true;
        }
        if ( m_nGold >= GetHeroStatToUpgradeCostData(HeroStatType.Heal, 0) )
        {
            return true;
        }

        // Reached only when gold is below all six costs.
        return false;
    }

    /// <summary>
    /// Ranks the six stat costs and returns the cheapest. It does not compare against m_nGold. Att
    /// is the starting candidate. Example: costs Att 100, Hp 80, Def 80 give Hp, because Def is not
    /// strictly lower.
    /// </summary>
    private HeroStatType GetUpgradePossibleLowCostStat()
    {
        int LowResult = GetHeroStatToUpgradeCostData(HeroStatType.Att, 0);
        HeroStatType ReturnType = HeroStatType.Att;
        int NowCost = 0;
        // Runs over HeroStatType up to Heal; the types without a case are skipped. The strict > keeps
        // the earlier stat on equal cost.
        for ( int i = 0; i <= (int)HeroStatType.Heal; ++i )
        {
            switch ( (HeroStatType)i )
            {

                case HeroStatType.Att:
                    NowCost = GetHeroStatToUpgradeCostData(HeroStatType.Att, 0);
                    if ( LowResult > NowCost )
                    {
                        ReturnType = HeroStatType.Att;
                        LowResult = NowCost;
                    }
                    break;

                case HeroStatType.SwordAtt:
                    NowCost = GetHeroStatToUpgradeCostData(HeroStatType.SwordAtt, 0);
                    if ( LowResult > NowCost )
                    {
                        ReturnType = HeroStatType.SwordAtt;
                        LowResult = NowCost;
                    }
                    break;

                case HeroStatType.Hp:
                    NowCost = GetHeroStatToUpgradeCostData(HeroStatType.Hp, 0);
                    if ( LowResult > NowCost )
                    {
                        ReturnType = HeroStatType.Hp;
                        LowResult = NowCost;
                    }
                    break;

                case HeroStatType.Def:
                    NowCost = GetHeroStatToUpgradeCostData(HeroStatType.Def, 0);
                    if ( LowResult > NowCost )
                    {
                        ReturnType = HeroStatType.Def;
                        LowResult = NowCost;
                    }
                    break;

                case HeroStatType.CtPower:
                    NowCost = GetHeroStatToUpgradeCostData(HeroStatType.CtPower, 0);
                    if ( LowResult > NowCost )
                    {
                        ReturnType = HeroStatType.CtPower;
                        LowResult = NowCost;
                    }
                    break;

                case HeroStatType.Heal:
                    NowCost = GetHeroStatToUpgradeCostData(HeroStatType.Heal, 0);
                    if ( LowResult > GetHeroStatToUpgradeCostData(HeroStatType.Heal, 0) )
                    {
                        ReturnType = HeroStatType.Heal;
                        LowResult = NowCost;
                    }
                    break;
            }
        }

        return ReturnType;
    }

    public void AddMonsterKill(int index)
    {
        // Maps the global monster index to a per-level index by removing 170 for each level after
        // the first. At level 1 the index is unchanged; at level 2 index 175 becomes 5. That local
        // index is used both as the death-count slot and for matching nWantedIndex.
        int NowMonsterIndex = (index) - ( ( m_nTotalLevel - 1 ) * 170 );
        m_vMonsterDeathCountData[NowMonsterIndex] += 1;

        // Each story entry covers a block of 10 waves. Waves 1-10 give 0 and waves 11-20 give 1;
        // waves past the last story (level 2 on) have no mission.
        int StoryIndex = (int)( ( m_nNowWave - 1 ) / 10f );
        // The StoryIndex bound is part of the loop condition, so the body never runs when the wave
        // has no story entry. Every position in nWantedIndex that equals the monster adds one.
        for ( int j = 0; StoryIndex < m_vStoryData.Count && j < m_vStoryData[StoryIndex].nWantedIndex.Length; ++j )
        {
            if ( m_vStoryData[StoryIndex].nWantedIndex[j] == NowMonsterIndex )
            {
                // This cap keeps nWantedNowCount at or below nWantedMaxCount, so
                // GetStoryMissionPercent tops out at 100 for a non-zero max.
                if ( m_vStoryData[StoryIndex].nWantedNowCount < m_vStoryData[StoryIndex].nWantedMaxCount )
                {
                    m_vStoryData[StoryIndex].nWantedNowCount += 1;

                    //스토리 버튼 new 표시
                    bool NewButtonFlag = isStoryPossible();
                    // The button state is recomputed from isStoryPossible on every counted kill.
                    // The story tip timer is reset whether or not the button is shown.
                    SetNewButtonActive(GameNewButtonUIType.STORY, NewButtonFlag);
                    fStoryNewButtonTime = 0f;
                    if ( NewButtonFlag )
                    {
                        StartCoroutine(StoryNewButtonTimeProcess());
                    }
                    FairyTipTimeReset(FairyTipType.Story);
                }
            }
        }
    }

    /// <summary>
    /// Past the end of the story list this returns 0; a negative index is not guarded and would
    /// throw from the list indexer.
    /// </summary>
    public int GetStoryMissionCount( int index )
    {
        if ( index < m_vStoryData.Count )
        {
            return m_vStoryData[index].nWantedNowCount;
        }
        else
        {
            return 0;
        }
    }

    public int GetStoryMissionPercent(int waveIndex)
    {
        if ((m_vStoryData.Count > waveIndex))
        {
            // Rounds up, so 3 of 7 wanted kills is 42.86 and returns 43.
            return Mathf.CeilToInt(((float)m_vStoryData[waveIndex].nWantedNowCount / (float)m_vStoryData[waveIndex].nWantedMaxCount) * 100);
        }
        else
        {
            return 0;
        }
    }

    public void CouponStoryComplete()
    {
        // Counts the 10-wave blocks finished before the current wave. Wave 35 gives 34 / 10 = 3,
        // so stories 0, 1 and 2 are filled and marked complete. The bonus is recomputed after each
        // story, and nothing is saved here, unlike CompeleteStory.
        int NecessaryCount = (int)( ( m_nNowWave - 1 ) / 10f );
        for ( int i = 0; i < NecessaryCount; ++i )
        {
            if ( m_vStoryData.Count > i )
            {
                m_vStoryData[i].nWantedNowCount = m_vStoryData[i].nWantedMaxCount;
                m_vStoryData[i].bCompleteFlag = true;
                SetStoryGoldBonus();
            }
        }
    }

    public int GetMonsterKill( int index )
    {
        if ( index < m_vMonsterDeathCountData.Count )
        {
            // Indices here are the per-level indices produced in AddMonsterKill, not global
            // monster indices.
            return m_vMonsterDeathCountData[index];
        }
        else
        {
            return 0;
        }
    }

    public int GetAllMonsterKillCount()
    {
        int Result = 0;
        // Adds up every per-level kill slot; an empty list gives 0.
        for ( int i = 0; i < m_vMonsterDeathCountData.Count; ++i )
        {
            Result += m_vMonsterDeathCountData[i];
        }

        return Result;
    }

    public int GetAllItemGetCount()
    {
        int Result = 0;
        // Totals nItemCount over all held material slots, including slots whose count has been
        // reduced by UseItem.
        for ( int i = 0; i < m_vHeroItemData.Count; ++i )
        {
            Result += m_vHeroItemData[i].nItemCount;
        }
        return Result;
    }

    public void CompeleteStory( int index )
    {
        // The index is not range-checked. The bonus is rebuilt before the save so the stored state
        // and m_fStoryGoldBonus agree.
        m_vStoryData[index].bCompleteFlag = true;
        SetStoryGoldBonus();
        SaveDataFile();
    }

    public void SetStoryGoldBonus()
    {
        // Starts from zero and sums every completed story, so repeated calls never stack the
        // bonus.
        m_fStoryGoldBonus = 0;
        for ( int i = 0; i < m_vStoryData.Count; ++i )
        {
            if ( m_vStoryData[i].bCompleteFlag )
            {
                // nBonusGold is a percentage turned into a fraction; completed stories with 5 and
                // 10 give 0.15.
                m_fStoryGoldBonus += ( m_vStoryData[i].nBonusGold * 0.01f );
            }
        }
    }

    public float StoryGoldBonus()
    {
        // Turns the stored fraction back into a percentage for display: 0.15 returns 15.
        return m_fStoryGoldBonus * 100;
    }

    public int GetShowStoryFlag()
    {
        // Only waves just after a StoryGap boundary qualify: with a gap of 10 these are waves 1,
        // 11, 21 and so on.
        if ( ( m_nNowWave - 1 ) % CommonHeader.GetInstance().StoryGap == 0 )
        {
            // Wave 21 with a gap of 10 gives index 2; an index above 100 means there is no scene
            // to play.
            int NowWaveToIndex = m_nNowWave / CommonHeader.GetInstance().StoryGap;
            if ( NowWaveToIndex > 100 )
            {
                return -1;
            }

            // Starts at 1 because each pass reads entry i - 1. The branches are tried in order. An
            // entry with nIndex 100 and a scenario returns 11 while the previous entry's flag is
            // unset. Otherwise the entry matching the wave returns its scenario minus one, setting
            // the previous entry's flag first and its own on the next call. Each flag is set
            // before returning so the same branch does not fire twice; -1 means no scene.
            for ( int i = 1; i < m_vStoryData.Count; ++i )
            {
                if ( m_vStoryData[i].nIndex == 100 && m_vStoryData[i].nScenarioIndex != 0 && !m_vStoryData[i - 1].bStoryScenePlayFlag )
                {
                    m_vStoryData[i - 1].bStoryScenePlayFlag = true;
                    return 11;
                }
                else if ( m_vStoryData[i].nIndex == NowWaveToIndex && m_vStoryData[i].nScenarioIndex != 0 && !m_vStoryData[i - 1].bStoryScenePlayFlag )
                {
                    m_vStoryData[i - 1].bStoryScenePlayFlag = true;
                    return m_vStoryData[i].nScenarioIndex - 1;
                }
                else if ( m_vStoryData[i].nIndex == NowWaveToIndex && m_vStoryData[i].nScenarioIndex != 0 && !m_vStoryData[i].bStoryScenePlayFlag )
                {
                    m_vStoryData[i].bStoryScenePlayFlag = true;
                    return m_vStoryData[i].nScenarioIndex - 1;
                }
            }
            return -1;
        }
        else
        {
            return -1;
        }
    }

    public void GoGameWave(int index)
    {
        // TELEPORT stays set after this call, so further jumps are ignored until another part of
        // the game changes the result type.
        if ( m_eGameResultType == GameResultType.TELEPORT )
        {
            return;
        }

        // A running game is ended so the wave switch takes effect. A game in WAIT is left in that
        // state.
        if ( m_eGameState != GameState.WAIT )
        {
            m_eGameState = GameState.END;
        }

        GM.HealButtonSprite.spriteName = "ui_skill_19";
        GM.HealButton.normalSprite = "ui_skill_19";
        GM.AttackButtonSprite.spriteName = "ui_skill_19";
        GM.AttackButton.normalSprite = "ui_skill_19";

        m_nNowWave = index;
        // Each level spans 1000 waves, rounded up: wave 1000 gives level 1 and wave 1001 gives
        // level 2.
        m_nTotalLevel = Mathf.CeilToInt(m_nNowWave / 1000f);

        m_eGameResultType = GameResultType.TELEPORT;
    }

    public void SetSkillInitialize()
    {
        //스킬 데이터 초기화
        for ( int i = 0; i < m_vHeroSkillData.Count; ++i )
        {
            // Reads the table row for nSkillLevel + 1, so a stored level of 0 uses table level 1.
            // The loop index i doubles as the SkillType and as the row in vHeroSkillInfo, so the
            // lists must stay in that order.
            HeroSkillUpgradeInfo NowSkillData = GetSkillUpgradeInfoToLevel(i, m_vHeroSkillData[i].nSkillLevel + 1);
            //스킬타입에 맞게 저장되는 타입이 다름
            switch ( (SkillType)i )
            {
                //퍼센트 타입
                case SkillType.AreaOfEffectAttack:
                case SkillType.GoldUp:
                    // Percent skills are stored as fractions, so an ability of 25 becomes 0.25.
                    // Skill types in neither case list keep their previous fSkillAbility.
                    m_vHeroSkillData[i].fSkillAbility = NowSkillData.nSkillAbility * 0.01f;
                    break;

                //정수 타입
                case SkillType.AttackUp:
                case SkillType.SuperAttack:
                case SkillType.AttackSpeedUp:
                case SkillType.HeroDefUp:
                case SkillType.CriticalUp:
                case SkillType.CriticalPercentUp:
                case SkillType.AreaOfEffectFreeze:
                case SkillType.SwordisAngry:
                    m_vHeroSkillData[i].fSkillAbility = NowSkillData.nSkillAbility;
                    break;
            }

            //스킬 업그레이드 비용
            m_vHeroSkillData[i].nSkillUpCost = NowSkillData.nSkillUpCost;
            //스킬 쿨타임
            m_vHeroSkillData[i].nSkillCoolTime = NowSkillData.nSkillCoolTime;

            //스킬 언락 비용
            m_vHeroSkillData[i].nUnlockCount = vHeroSkillInfo[i].nSkillUnlockCondition;

            //스킬 언락 타입
            m_vHeroSkillData[i].nSkillUnlockType = vHeroSkillInfo[i].nSkillUnlockType;

            //스킬 언락 조건 비교
            switch ( (HeroSkillUnlockType)m_vHeroSkillData[i].nSkillUnlockType )
            {
                case HeroSkillUnlockType.Att:
                    // Unlock flags are recomputed straight from the current stat levels here, with
                    // no refresh callback; CheckSkillUnlock is the path that notifies the skill
                    // buttons. Unknown unlock types leave the flag as it was.
                    m_vHeroSkillData[i].bSkillUnlockStateFlag = ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroAttLevel );
                    break;

                case HeroSkillUnlockType.SwordAtt:
                    m_vHeroSkillData[i].bSkillUnlockStateFlag = ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroSwordLevel );
                    break;

                case HeroSkillUnlockType.Hp:
                    m_vHeroSkillData[i].bSkillUnlockStateFlag = ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroHpLevel );
                    break;

                case HeroSkillUnlockType.Def:
                    m_vHeroSkillData[i].bSkillUnlockStateFlag = ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroDefLevel );
                    break;

                case HeroSkillUnlockType.Critical:
                    m_vHeroSkillData[i].bSkillUnlockStateFlag = ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroCriticalLevel );
                    break;

                case HeroSkillUnlockType.Recovery:
                    m_vHeroSkillData[i].bSkillUnlockStateFlag = ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroRecoveryLevel );
                    break;
            }
        }
    }

    public HeroSkillUpgradeInfo GetSkillUpgradeInfoToLevel(int index, int level)
    {
        // A miss falls back to the first table row, or to a default struct when the table is
        // empty, so callers always get a value, never an error.
        HeroSkillUpgradeInfo returnInfo = vHeroSkillUpgradeInfo.Count != 0 ? vHeroSkillUpgradeInfo[0] : default( HeroSkillUpgradeInfo );
        for ( int i = 0; i < vHeroSkillUpgradeInfo.Count; ++i )
        {
            if ( vHeroSkillUpgradeInfo[i].nSkillIndex == index )
            {
                if ( vHeroSkillUpgradeInfo[i].nSkillLevel == level )
                {
                    return vHeroSkillUpgradeInfo[i];
                }
            }
        }
        return returnInfo;
    }

    /// <summary>
    /// Returns the raw nSkillAbility without the 0.01 scaling SetSkillInitialize applies to percent
    /// skills. It returns -1 when no row matches the type and level or the type is not listed.
    /// </summary>
    public float GetSkillAbilityNow(int Type, int SkillLevel)
    {
        for ( int i = 0; i < vHeroSkillUpgradeInfo.Count; ++i )
        {
            if ( vHeroSkillUpgradeInfo[i].nSkillIndex == Type )
            {
                if ( vHeroSkillUpgradeInfo[i].nSkillLevel == SkillLevel )
                {
                    switch ( (SkillType)Type )
                    {
                        case SkillType.AttackUp:
                        case SkillType.SuperAttack:
                        case SkillType.AttackSpeedUp:
                        case SkillType.HeroDefUp:
                        case SkillType.CriticalUp:
                        case SkillType.CriticalPercentUp:
                        case SkillType.AreaOfEffectAttack:
                        case SkillType.AreaOfEffectFreeze:
                        case SkillType.SwordisAngry:
                        case SkillType.GoldUp:
                            return vHeroSkillUpgradeInfo[i].nSkillAbility;
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Only checks that a table row exists for this skill and level; gold and unlock state are not
    /// checked here. On a match it raises the level, rebuilds every skill, counts the achievement,
    /// and then reports whether another upgrade remains.
    /// </summary>
    public bool SkillUpgrade(int index, int level)
    {
        for ( int i = 0; i < vHeroSkillUpgradeInfo.Count; ++i )
        {
            if ( vHeroSkillUpgradeInfo[i].nSkillIndex == index )
            {
                if ( vHeroSkillUpgradeInfo[i].nSkillLevel == level )
                {
                    m_vHeroSkillData[index].nSkillLevel += 1;
                    SetSkillInitialize();
                    instance.UpAddAchievementCount(AchievementConditionType.SkillUpgrade);
                    // Returns false once the new level plus one equals SkillUpgradeMax. With a max
                    // of 5, going from 3 to 4 gives 4 + 1 = 5 and returns false, so the fairy tip
                    // is not reset for the last level.
                    if ( SkillUpgradeMax[index] == m_vHeroSkillData[index].nSkillLevel + 1 )
                    {
                        return false;
                    }

                    FairyTipTimeReset(FairyTipType.SkillLevelUp);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Only moves skills from locked to unlocked, never back. It relies on nUnlockCount and
    /// nSkillUnlockType already filled by SetSkillInitialize.
    /// </summary>
    public void CheckSkillUnlock()
    {
        for ( int i = 0; i < m_vHeroSkillData.Count; ++i )
        {
            switch ( (HeroSkillUnlockType)m_vHeroSkillData[i].nSkillUnlockType )
            {
                case HeroSkillUnlockType.Att:
                    if ( ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroAttLevel ) && !m_vHeroSkillData[i].bSkillUnlockStateFlag )
                    {
                        setSkillUpCheckCommonMethod(i);
                    }
                    break;

                case HeroSkillUnlockType.SwordAtt:
                    if ( ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroSwordLevel ) && !m_vHeroSkillData[i].bSkillUnlockStateFlag )
                    {
                        setSkillUpCheckCommonMethod(i);
                    }
                    break;

                case HeroSkillUnlockType.Hp:
                    if ( ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroHpLevel ) && !m_vHeroSkillData[i].bSkillUnlockStateFlag )
                    {
                        setSkillUpCheckCommonMethod(i);
                    }
                    break;

                case HeroSkillUnlockType.Def:
                    if ( ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroDefLevel ) && !m_vHeroSkillData[i].bSkillUnlockStateFlag )
                    {
                        setSkillUpCheckCommonMethod(i);
                    }
                    break;

                case HeroSkillUnlockType.Critical:
                    if ( ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroCriticalLevel ) && !m_vHeroSkillData[i].bSkillUnlockStateFlag )
                    {
                        setSkillUpCheckCommonMethod(i);
                    }
                    break;

                case HeroSkillUnlockType.Recovery:
                    if ( ( m_vHeroSkillData[i].nUnlockCount <= m_nHeroRecoveryLevel ) && !m_vHeroSkillData[i].bSkillUnlockStateFlag )
                    {
                        setSkillUpCheckCommonMethod(i);
                    }
                    break;
            }
        }
    }

    private void setSkillUpCheckCommonMethod(int index)
    {
        // The flag is set before the callback so a refresh triggered by the callback already sees
        // the skill as unlocked; the callback fires once for each newly unlocked skill.
        m_vHeroSkillData[index].bSkillUnlockStateFlag = true;
        if ( SkillButtonRefreshCallback != null )
        {
            SkillButtonRefreshCallback();
        }
    }

    public bool isSkillUpgradePossible()
    {
        for ( int i = 0; i < m_vHeroSkillData.Count; ++i )
        {
            // Uses the same boundary as SkillUpgrade: with a max of 5, level 3 (3 + 1 = 4) can
            // still upgrade but level 4 cannot.
            if ( m_vHeroSkillData[i].bSkillUnlockStateFlag && m_vHeroSkillData[i].nSkillUpCost <= m_nGold && ( m_vHeroSkillData[i].nSkillLevel + 1 ) < SkillUpgradeMax[i] )
            {
                return true;
            }
        }
        return false;
    }

    public DropItemInfo GetDropItemInfo(int index)
    {
        if ( vDropItemInfo.Count <= index )
        {
            // Out-of-range indices return a fresh default DropItemInfo instead of throwing.
            return new DropItemInfo();
        }
        else
        {
            return vDropItemInfo[index];
        }
    }

    public int GetDropItem(int index)
    {
        // The monster's drop index is checked against vDropItemInfo but is used to index
        // m_vHeroItemData, so both lists are assumed to line up slot for slot. The achievement is
        // counted once per drop, whatever the count. It returns the amount added, or 0 when the
        // index is out of range.
        if ( vDropItemInfo.Count > vMonsterStat[index].nDropItemIndex )
        {
            UpAddAchievementCount(AchievementConditionType.GetItem);
            m_vHeroItemData[vMonsterStat[index].nDropItemIndex].nItemCount += vMonsterStat[index].nDropItemCount;
            ListManager.GetInstance().UpgradeAllCell(ListViewType.EquipmentItemRefresh);
            instance.SetNewButtonActive(GameNewButtonUIType.EQUIPMENT, instance.isEquipUpgradePossible());
            SaveDataFile();
            return vMonsterStat[index].nDropItemCount;
        }
        else
        {
            return 0;
        }
    }

    public void AddDropItem(int index, int count)
    {
        // Same flow as GetDropItem, but with the material index and amount given directly; each
        // call saves the file.
        if ( vDropItemInfo.Count > index )
        {
            UpAddAchievementCount(AchievementConditionType.GetItem);
            m_vHeroItemData[index].nItemCount += count;
            ListManager.GetInstance().UpgradeAllCell(ListViewType.EquipmentItemRefresh);
            instance.SetNewButtonActive(GameNewButtonUIType.EQUIPMENT, instance.isEquipUpgradePossible());
            SaveDataFile();
        }
    }

    public int GetDroptItemCount(int index)
    {
        // Returns -1 for an unknown slot, unlike the 0 used by the other getters. A -1 is below
        // any non-negative requirement, so equipment checks treat it as not enough.
        if ( m_vHeroItemData.Count > index )
        {
            return m_vHeroItemData[index].nItemCount;
        }
        else
        {
            return -1;
        }
    }

    public void UseItem(int nIndex, int nCount)
    {
        // The count is not checked here, so callers must confirm the stock first, as
        // EquipmentAutoUpgrade does through GetDroptItemCount.
        m_vHeroItemData[nIndex].nItemCount -= nCount;
        ListManager.GetInstance().UpgradeAllCell(ListViewType.EquipmentItemRefresh);
        instance.SetNewButtonActive(GameNewButtonUIType.EQUIPMENT, instance.isEquipUpgradePossible());
        SaveDataFile();
    }

    public void WaveButtonHide()
    {
        // The callback is null-checked so this is harmless before any listener is registered.
        if ( WaveButtonCallback != null )
        {
            WaveButtonCallback();
        }
    }

    public void SuperSkillAttack()
    {
        if ( SuperAttackSkillCallback != null )
        {
            SuperAttackSkillCallback();
        }
        // Cleared after the call, so the super attack runs at most once per registration.
        SuperAttackSkillCallback = null;
    }

    public void UseBuffItem(StoreBuffType eType, int time, bool adFlag = false)
    {
        if ( adFlag )
        {
            // The ad bonus grows with m_vStoreBuffAddData, which only goes from 0 to 1. With a
            // time of 600 and an AddBuffTime of 300, the first ad adds 600 and later ads add 900
            // until the buff ends and the counter resets.
            m_vStoreBuffData[(int)eType].fTime += time + m_vStoreBuffAddData[(int)eType] * CommonHeader.GetInstance().AddBuffTime[(int)eType];
            if ( m_vStoreBuffAddData[(int)eType] < 1 )
            {
                ++m_vStoreBuffAddData[(int)eType];
            }
        }
        else
        {
            m_vStoreBuffData[(int)eType].fTime += time;
        }

        // A stopped buff turns its effect on and starts one countdown coroutine. A running buff
        // only gains time, which its existing coroutine keeps counting.
        if ( !m_vStoreBuffData[(int)eType].bUseFlag )
        {
            m_vStoreBuffData[(int)eType].bUseFlag = true;
            switch ( eType )
            {
                case StoreBuffType.AutoSkill:
                    AutoSkillCheckFlag = true;
                    break;

                case StoreBuffType.AutoSword:
                    GM.AutoAttackBuff(true);
                    break;

                case StoreBuffType.AutoHeal:
                    GM.AutoHealBuff(true);
                    break;

                case StoreBuffType.GameSpeed:
                    GM.AccSpeedBuff(true);
                    break;
            }
            StartCoroutine(BuffItemActive((int)eType));
        }
        else
        {
            // Clearing the active flag lets the low-time extension popup appear again for the
            // extended buff.
            m_vStoreBuffActiveFlag[(int)eType] = false;
        }
    }

    public void UseBuffItem()
    {
        //AdBuffTime
        m_vStoreBuffData[(int)m_eNowBuffType].fTime += CommonHeader.GetInstance().AdBuffTime + m_vStoreBuffAddData[(int)m_eNowBuffType] * CommonHeader.GetInstance().AddBuffTime[(int)m_eNowBuffType];
        if ( m_vStoreBuffAddData[(int)m_eNowBuffType] < 1 )
        {
            ++m_vStoreBuffAddData[(int)m_eNowBuffType];
        }

        if ( !m_vStoreBuffData[(int)m_eNowBuffType].bUseFlag )
        {
            m_vStoreBuffData[(int)m_eNowBuffType].bUseFlag = true;
            switch ( m_eNowBuffType )
            {
                case StoreBuffType.AutoSkill:
                    AutoSkillCheckFlag = true;
                    break;

                case StoreBuffType.AutoSword:
                    GM.AutoAttackBuff(true);
                    break;

                case StoreBuffType.AutoHeal:
                    GM.AutoHealBuff(true);
                    break;

                case StoreBuffType.GameSpeed:
                    GM.AccSpeedBuff(true);
                    break;
            }
            StartCoroutine(BuffItemActive((int)m_eNowBuffType));
        }
        else
        {
            m_vStoreBuffActiveFlag[(int)m_eNowBuffType] = false;
        }
    }

    private IEnumerator BuffItemActive(int index)
    {
        while ( m_vStoreBuffData[index].fTime > 0 )
        {
            // Counts fTime down by frame time; because time is added to the same slot, extensions
            // lengthen this loop without a new coroutine.
            m_vStoreBuffData[index].fTime -= Time.deltaTime;
            TimeSpan time = TimeSpan.FromSeconds(m_vStoreBuffData[index].fTime);
            if ( GM.BuffButtonTimeLabel[index] == null )
            {
                // Stops without the cleanup at the end, so bUseFlag stays true and
                // BuffItemActiveInitialize can restart the countdown later.
                yield break;
            }
            // TimeSpan splits the seconds left: 3725 seconds shows 1 hour, 2 minutes and 5
            // seconds; under an hour only minutes and seconds are formatted.
            if ( time.Hours != 0 )
            {
                GM.BuffButtonTimeLabel[index].text = string.Format(CommonHeader.GetInstance().HourTimeFormat, time.Hours, time.Minutes, time.Seconds);
            }
            else
            {
                GM.BuffButtonTimeLabel[index].text = string.Format(CommonHeader.GetInstance().TimeFormat, time.Minutes, time.Seconds);
            }

            if (m_eCountryCode == HDCountryCode.KR)
            {
                // For the KR country code only, the extension popup opens once when under 30
                // seconds remain and m_bHideFlag is set. It closes below 25 seconds, leaving a
                // five-second window.
                if (m_vStoreBuffData[index].fTime < 30 && !m_vStoreBuffActiveFlag[index] && m_bHideFlag)
                {
                    m_vStoreBuffActiveFlag[index] = true;
                    GM.BuffAddPopup[index].SetActive(true);
                    // Each popup gets a higher depth than the last one shown, two steps per popup,
                    // so the sprite and its label sit above earlier popups.
                    GM.BuffAddPopup[index].GetComponent<UISprite>().depth = BuffPopupDepth;
                    GM.BuffAddPopupLabel[index].depth = BuffPopupDepth + 1;
                    BuffPopupDepth += 2;
                    // Integer minutes: an AdBuffTime of 1800 plus one extension of 300 gives 2100
                    // / 60 = 35.
                    int AddTime = ((CH.AdBuffTime + m_vStoreBuffAddData[index] * CH.AddBuffTime[index]) / 60);
                    GM.BuffAddPopupLabel[index].text = string.Format(buffStringFormat, AddTime);
                }

                if (m_vStoreBuffData[index].fTime < 25)
                {
                    GM.BuffAddPopup[index].SetActive(false);
                }
            }
            yield return null;
        }
        // When the time runs out, everything is reset, including the extension counter, so the
        // next ad starts from the base time again; then the matching effect is turned off.
        GM.BuffAddPopup[index].SetActive(false);
        m_vStoreBuffActiveFlag[index] = false;
        m_vStoreBuffData[index].bUseFlag = false;
        m_vStoreBuffData[index].fTime = 0f;
        GM.BuffButtonTimeLabel[index].text = "OFF";
        m_vStoreBuffAddData[index] = 0;
        switch ( (StoreBuffType)index )
        {
            case StoreBuffType.AutoSkill:
                AutoSkillCheckFlag = false;
                break;

            case StoreBuffType.AutoSword:
                GM.AutoAttackBuff(false);
                break;

            case StoreBuffType.AutoHeal:
                GM.AutoHealBuff(false);
                break;

            case StoreBuffType.GameSpeed:
                GM.AccSpeedBuff(false);
                break;
        }
    }

    public void BuffItemActiveInitialize()
    {
        // Restarts the effect and the countdown for every buff saved as in use, continuing from
        // its stored fTime. Each call starts another coroutine for each such buff.
        for ( int i = 0; i < m_vStoreBuffData.Length; ++i )
        {
            if ( m_vStoreBuffData[i].bUseFlag )
            {
                switch ( (StoreBuffType)i )
                {
                    case StoreBuffType.AutoSkill:
                        AutoSkillCheckFlag = true;
                        break;

                    case StoreBuffType.AutoSword:
                        GM.AutoAttackBuff(true);
                        break;

                    case StoreBuffType.AutoHeal:
                        GM.AutoHealBuff(true);
                        break;

                    case StoreBuffType.GameSpeed:
                        GM.AccSpeedBuff(true);
                        break;
                }
                StartCoroutine(BuffItemActive(i));
            }
        }
    }

    public void EquipmentAutoUpgrade()
    {
        for ( int i = 0; i < (int)EquipmentType.MAX; ++i )
        {
            // Each equipment type is upgraded at most once per call, in index order, whenever its
            // material stock covers the requirement. Every upgrade saves through UseItem and
            // reruns GameHeroDataInit.
            int NeedItemCount = GetEquipToIndex(i).nMaterialNeedCount;
            if ( GetDroptItemCount(i) >= NeedItemCount )
            {
                UseItem(i, NeedItemCount);
                UpgradeEquip((EquipmentType)i);
                UpAddAchievementCount(AchievementConditionType.BuyEquipment);
                ListManager.GetInstance().UpgradeAllCell(ListViewType.EquipmentAll);
                GameHeroDataInit(true);
            }
        }
    }

    public bool isEquipUpgradePossible()
    {
        for ( int i = 0; i < (int)EquipmentType.MAX; ++i )
        {
            // The next level must exist: with 10 levels stored as 0 to 9, level 8 can still
            // upgrade and level 9 cannot.
            if ( GetDroptItemCount(i) >= GetEquipToIndex(i).nMaterialNeedCount && m_vEquipStorage[(EquipmentType)i] + 1 < GetEquipDataCount((EquipmentType)i) )
            {
                return true;
            }
        }
        return false;
    }

    public void CreateItem(Vector3 StartPosition, int Monsterindex, int ItemIndex, int GroundIndex, bool boss = false)
    {
        GameObject Item1 = null;
        // Only ItemIndex 0 to 3 choose a prefab; any other value leaves Item1 null for the
        // GetComponent call below.
        switch ( ItemIndex )
        {
            case 0:
                Item1 = Instantiate(ResourceManager.GetInstance().GameItem1Object, new Vector3(0f, 0f, 0f), transform.rotation);
                break;

            case 1:
                Item1 = Instantiate(ResourceManager.GetInstance().GameItem2Object, new Vector3(0f, 0f, 0f), transform.rotation);
                break;

            case 2:
                Item1 = Instantiate(ResourceManager.GetInstance().GameItem3Object, new Vector3(0f, 0f, 0f), transform.rotation);
                break;

            case 3:
                Item1 = Instantiate(ResourceManager.GetInstance().GameItem4Object, new Vector3(0f, 0f, 0f), transform.rotation);
                break;
        }
        ItemObject NowItemObject = Item1.GetComponent<ItemObject>();
        NowItemObject.Init(ItemIndex, Monsterindex, boss);
        Item1.transform.parent = CoinParent;
        Item1.transform.localScale = new Vector3(0.13f, 0.13f);
        // Spawned at the origin, then parented and placed locally, so StartPosition is read in
        // CoinParent's local space with z set to 0.
        Item1.transform.localPosition = new Vector3(StartPosition.x, StartPosition.y, 0f);
        // GroundIndex is one-based: 2 keeps collision only with GroundCollider2D[1], and 0 ignores
        // every ground collider.
        for ( int i = 0; i < GM.GroundCollider2D.Length; ++i )
        {
            if ( i + 1 != GroundIndex )
            {
                Physics2D.IgnoreCollision(Item1.GetComponent<Collider2D>(), GM.GroundCollider2D[i]);
            }
        }
        m_vItemObjectList.Add(NowItemObject);
    }

    public void CreateRune(Vector3 StartPosition, RuneType eType, int Count, int GroundIndex, bool boss = false)
    {
        GameObject Rune1 = null;
        // Only the five listed rune types choose a prefab; the count and boss flag go to the
        // rune's Init.
        switch ( eType )
        {
            case RuneType.Speed:
                Rune1 = Instantiate(ResourceManager.GetInstance().RuneSObject, new Vector3(0f, 0f, 0f), transform.rotation);
                break;

            case RuneType.Critical:
                Rune1 = Instantiate(ResourceManager.GetInstance().RuneCObject, new Vector3(0f, 0f, 0f), transform.rotation);
                break;

            case RuneType.Escape:
                Rune1 = Instantiate(ResourceManager.GetInstance().RuneEObject, new Vector3(0f, 0f, 0f), transform.rotation);
                break;

            case RuneType.Attack:
                Rune1 = Instantiate(ResourceManager.GetInstance().RuneAObject, new Vector3(0f, 0f, 0f), transform.rotation);
                break;

            case RuneType.Heal:
                Rune1 = Instantiate(ResourceManager.GetInstance().RuneHObject, new Vector3(0f, 0f, 0f), transform.rotation);
                break;
        }
        RuneObject NowRuneObject = Rune1.GetComponent<RuneObject>();
        NowRuneObject.Init(eType, Count, boss);
        Rune1.transform.parent = CoinParent;
        Rune1.transform.localScale = new Vector3(0.13f, 0.13f);
        // Placed and filtered against ground colliders the same way as items, then tracked in
        // m_vRuneObjectList.
        Rune1.transform.localPosition = new Vector3(StartPosition.x, StartPosition.y, 0f);
        for ( int i = 0; i < GM.GroundCollider2D.Length; ++i )
        {
            if ( i + 1 != GroundIndex )
            {
                Physics2D.IgnoreCollision(Rune1.GetComponent<Collider2D>(), GM.GroundCollider2D[i]);
            }
        }
        m_vRuneObjectList.Add(NowRuneObject);
    }

    public void TreasureCreateCoin(Vector3 StartPosition, int Gold, int GroundIndex, bool isBonusFlag = false)
    {
        int Count = 0;

        // Normal treasure gold plays the big gold sound and bonus gold plays the small one.
        if ( !isBonusFlag )
        {
            SoundManager.instance.PlaySound(eSound.gold_big, false, 0.2f, 1f);
        }
        else
        {
            SoundManager.instance.PlaySound(eSound.gold_small, false, 0.2f, 1f);
        }

        // One coin per 50 gold, rounded up, and at most 5: 120 gives 3 coins, 260 and 300 give 5.
        // Gold 0 gives 0 coins, so the division below is never reached.
        Count = ( Gold / 50 ) >= 5 ? 5 : Mathf.CeilToInt(Gold / 50f);
        for ( int i = 0; i < Count; ++i )
        {
            GameObject coin = null;
            if ( isBonusFlag )
            {
                coin = Instantiate(ResourceManager.GetInstance().GameBonusCoinObject, new Vector3(0f, 0f, 0f), transform.rotation);
            }
            else
            {
                coin = Instantiate(ResourceManager.GetInstance().GameCoinObject, new Vector3(0f, 0f, 0f), transform.rotation);
            }
            CoinObject NowCoin = coin.GetComponent<CoinObject>();
            NowCoin.Init(CoinGetType.TreasureBox, false);
            // The gold is split evenly as a float: 130 gold gives 3 coins of about 43.33 each, and
            // 300 gives 5 coins of 60.
            NowCoin.m_fGold = Gold / (float)Count;
            coin.transform.parent = CoinParent;
            coin.transform.localScale = new Vector3(0.18f, 0.18f);
            coin.transform.localPosition = new Vector3(StartPosition.x, StartPosition.y, 0f);
            for ( int k = 0; k < GM.GroundCollider2D.Length; ++k )
            {
                if ( k + 1 != GroundIndex )
                {
                    Physics2D.IgnoreCollision(coin.GetComponent<Collider2D>(), GM.GroundCollider2D[k]);
                }
            }
            m_vCoinObjectList.Add(NowCoin);
        }
    }

    public void BossCreateCoin(Vector3 StartPosition, int Gold, int GroundIndex)
    {
        // Runs as a coroutine on this MonoBehaviour, so Unity stops it if this object is disabled
        // or destroyed.
        StartCoroutine(BossCreateCoinCo(StartPosition, Gold, GroundIndex));
    }
}
