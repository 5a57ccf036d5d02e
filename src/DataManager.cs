/*
 * Sets up each play session and keeps the shared game data behind it. Before a game starts, wave
 * rows are filtered for the wave being played, the monster stat table is grown in blocks of 170
 * rows per level, and the hero's stats are rebuilt from levels, runes and equipment. Gold and
 * magic stone balances change here, and each change updates its count label, the list views and
 * the "new" badges. Equipment lookups match rows of vEquipmentData against the index stored per
 * type in m_vEquipStorage. Achievement counters advance through UpAddAchievementCount, which also
 * unlocks Google Play achievements.
 */
using UnityEngine;
using System.Collections.Generic;
using HDPopup;
using System;
using LitJson;
using HDTextLanguage;
using TorsaZa;
 

public partial class DataManager : MonoBehaviour {
	
	
	/// <summary>
	/// Prepares one wave, so call it before each game. It clears the per-wave counters, grows the
	/// stat table, collects this wave's monster rows with their gold total, and removes monsters
	/// left over from the previous game.
	/// </summary>
	public void GameResetDataInit()
	{
		NotSaveFlag = false;
		m_nMonsterCreatedIndex = 0;
		m_nWaveInMaxMonsterCount = 0;
		m_nWaveinDieMonsterCount = 0;
        m_nWaveInMaxGoldCount = 0;
        
        PosionUseMagicGold = 3;
		
		// realtimeSinceStartup is not affected by Time.timeScale, so pausing does not shift this
		// start time.
		m_fWaveStartTime = Time.realtimeSinceStartup;
		
		// Must run before the loop below, because the gold sum reads vMonsterStat at
		// (m_nTotalLevel - 1) * 170, which must already exist for the current level.
		NextLevelMonsterStatDataSetting();
		
		// Waves are grouped 1000 to a level: wave 1 and wave 1000 give level 1, and wave 1001
		// gives level 2.
		m_nTotalLevel = Mathf.CeilToInt ((float)m_nNowWave/1000);
		
		//게임의 몬스터 전체 데이터를 불러옴 
		vGameWaveData.Clear();
		// A boss stage plays the last wave of its 100 (stage x 100); the single game's wave stays.
		int nPlayWave = eGameMode == DefineEnum.GameMode.Boss ? m_nBossStage * 100 : m_nNowWave;
		for(int i=0; i < vWaveData.Count; i++)
		{
			// Wave rows repeat every 1000 waves. Wave 1234 gives (1233 % 1000) = 233, which
			// matches rows with nWave 234. Each matching row adds one monster.
			if(vWaveData[i].nWave-1 == (nPlayWave-1)%1000)
			{
				DefineStruct.WaveData wData = new DefineStruct.WaveData();
				wData = vWaveData[i];
				vGameWaveData.Add(wData);
				// The gold of this level's monsters (the table was extended above).
				m_nWaveInMaxGoldCount += (vMonsterStat[(m_nTotalLevel - 1) * 170 + wData.nMonsterIndex].nGoldMax);
				// Counts one monster per matching row, so this ends up equal to
				// vGameWaveData.Count.
				m_nWaveInMaxMonsterCount++;
			}
		}
		//게임의 영웅을 불러옴  
		
		HeroManager[0].AnimationPlayRun();
		// The hero is switched to running and MOVE before any monster of the new wave exists.
		HeroManager[0].Stat.CharacterState = DefineEnum.CharacterState.MOVE;
		
		// Null slots are skipped. The list is cleared only after every live monster has been asked
		// to remove itself.
		for(int i=0; i<MonsterManager.Count; i++)
		{
			if(MonsterManager[i] != null)
				MonsterManager[i].DeleteObject();
		}	
		MonsterManager.Clear();
		MonsterAttackList.Clear();
		
		
		
		// Refreshes all five badges against the progress loaded for this session.
		SetNewButtonActive(DefineEnum.GameNewButtonUIType.ACHIEVEMENT, GetIsPossibleAchievementReward() );
		SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER, isUpgradePossible());
		SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL, isSkillUpgradePossible());
		SetNewButtonActive(DefineEnum.GameNewButtonUIType.EQUIPMENT, isEquipUpgradePossible());
		SetNewButtonActive(DefineEnum.GameNewButtonUIType.STORY, isStoryPossible());
		
		m_vSwordObjectList.Clear();

		// The five monster z offsets are put back to their fixed starting values for each wave.
		MonsterZlayer[0] = -0.2f;
		MonsterZlayer[1] = -0.1f;
		MonsterZlayer[2] = 0.3f;
		MonsterZlayer[3] = 0.4f;
		MonsterZlayer[4] = 0.5f;
		
	}
	
	
	/// <summary>
	/// 다음 단계 
	/// </summary>
	public void NextLevelMonsterStatDataSetting()
	{
		// Appends one copy of the 170 base rows for each level that the last played wave needs and
		// the table lacks. With m_nLastPlayWave 2500 and 170 rows, totalLevel is 3 and levelCount
		// is 1, so two blocks are added.
		int totalLevel = Mathf.CeilToInt ((float)m_nLastPlayWave / 1000);
		int levelCount = Mathf.CeilToInt((float)vMonsterStat.Count / 170);
		
		

		if(totalLevel > levelCount)
		{
			int i = 0;
			// Runs once per missing level. Each pass reads the rows added by the previous pass, so
			// the passes must stay in this order.
			for(i = totalLevel-levelCount; i != 0; i--)
			{
				// temp is the table length when the block starts, so new rows get global indices
				// temp+j, and temp+j-1 is always the row appended just before.
				int temp = vMonsterStat.Count;
				for(int j=0; j<170; j++)
				{
					DefineStruct.MonsterStat MonsterTemp =new DefineStruct.MonsterStat();
					
					MonsterTemp.nIndex = temp+j;
					MonsterTemp.eType = vMonsterStat[j].eType;
					// Attack is computed from the last rows of the list, which grow as rows are
					// added, so it chains from row to row, not from base row j.
					MonsterTemp.nAtt = (int)(MonsterAttCalulate(j));
					MonsterTemp.AttRevisionValue = vMonsterStat[j].AttRevisionValue;
					MonsterTemp.HpRevisionValue = vMonsterStat[j].HpRevisionValue;
					MonsterTemp.fAttSpeed = vMonsterStat[j].fAttSpeed;
					MonsterTemp.fCoolTime = vMonsterStat[j].fCoolTime;
					// HP grows 5% over the entry at temp+j-1. For example, 1000 becomes 1050,
					// then 1102 after truncation to long.
					MonsterTemp.nHp = (long)(vMonsterStat[temp+j-1].nHp * 1.05f);
					MonsterTemp.nDef = vMonsterStat[j].nDef;
					MonsterTemp.nCtp = vMonsterStat[j].nCtp;
					MonsterTemp.nCt = vMonsterStat[j].nCt;
					MonsterTemp.nDex = vMonsterStat[j].nDex;
					MonsterTemp.nMove = vMonsterStat[j].nMove;
					MonsterTemp.nMoveAniSpeed = vMonsterStat[j].nMoveAniSpeed;
					MonsterTemp.nDropItemIndex = vMonsterStat[j].nDropItemIndex;
					// Drop count carries over from the previous row and gains 1 when the global
					// index is divisible by 4. For example, index 172 gets one more than index
					// 171.
					MonsterTemp.nDropItemCount = vMonsterStat[temp + j-1].nDropItemCount + (((temp+j)%4f == 0) ? 1 : 0); 
					MonsterTemp.nDropItemPercent = vMonsterStat[j].nDropItemPercent;
					// Gold grows linearly with the global index. With temp+j of 200,
					// MonsterGoldMinAcc 2 and GoldRevisionValue 1, nGoldMin is 10 + 400 = 410.
					MonsterTemp.nGoldMin = (int)(10f + ((temp + j) * CH.MonsterGoldMinAcc * vMonsterStat[j].GoldRevisionValue));
					// Same linear rule as the minimum, with base 50 and CH.MonsterGoldMaxAcc.
					MonsterTemp.nGoldMax = (int)(50f + ((temp + j) * CH.MonsterGoldMaxAcc * vMonsterStat[j].GoldRevisionValue));
					MonsterTemp.nShowMin = vMonsterStat[j].nShowMin;
					MonsterTemp.nShowMax = vMonsterStat[j].nShowMax;
					MonsterTemp.fMonsterScale = vMonsterStat[j].fMonsterScale;
					MonsterTemp.strMonsterName = vMonsterStat[j].strMonsterName;
					MonsterTemp.strPrefabName = vMonsterStat[j].strPrefabName;
					MonsterTemp.strPrefabSkinName = vMonsterStat[j].strPrefabSkinName;
					MonsterTemp.strMissilePrefabName = vMonsterStat[j].strMissilePrefabName;
					MonsterTemp.strComment = vMonsterStat[j].strComment;
					MonsterTemp.strMonsterMent = vMonsterStat[j].strMonsterMent;
					MonsterTemp.strHeroMent = vMonsterStat[j].strHeroMent;
					
					vMonsterStat.Add(MonsterTemp);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Derives the next attack value from the last row in vMonsterStat, choosing a multiplier by
	/// position in a 17-row cycle. Remainder 0 subtracts a share of the second-to-last row's
	/// attack, so at least two rows must exist. If the last attack were 100 and the "Other"
	/// multiplier 0.1, the result would be 110. The caller truncates the result to int.
	/// </summary>
	private float MonsterAttCalulate(int index)
	{
		switch (index % 17) {
			case 0:
				return vMonsterStat[vMonsterStat.Count -1].nAtt - (vMonsterStat [vMonsterStat.Count - 2].nAtt * CH.MonsterAttackRepeatValue1);
			case 5:
			case 10:
				return vMonsterStat[vMonsterStat.Count -1].nAtt + (vMonsterStat [vMonsterStat.Count - 1].nAtt * CH.MonsterAttackRepeatValue6_11);
			case 15:
			case 16:
				return vMonsterStat[vMonsterStat.Count -1].nAtt + (vMonsterStat [vMonsterStat.Count - 1].nAtt * CH.MonsterAttackRepeatValue16_17);
		}
		return vMonsterStat[vMonsterStat.Count -1].nAtt + (vMonsterStat [vMonsterStat.Count - 1].nAtt * CH.MonsterAttackRepeatValueOther);
	}
	
	/// <summary>
	/// 게임시 영웅 스텟을 셋팅함 
	/// </summary>
	public void GameHeroDataInit(bool refresh = false)
	{
		// Only hero slot 0 is configured. Without refresh, everything is recalculated. With
		// refresh, current HP is left alone and only HPMax is recalculated.
		HeroObject heroTemp = HeroManager[0];
		
		// HP and HPMax are reset only when the last result was not a WIN, so a winning hero keeps
		// its current HP into the next game.
		if(!refresh)
		{
			heroTemp.Stat.Att = GetHeroStatToLevel(DefineEnum.HeroStatType.Att);
			heroTemp.Stat.SwordEnergyAtt = GetHeroStatToLevel(DefineEnum.HeroStatType.SwordAtt);
			heroTemp.Stat.CoolTime = GetHeroAttTimeToLevel(DefineEnum.HeroStatType.AttCoolTime);
			// Speed runes shorten the attack cooldown by subtracting from it.
			heroTemp.Stat.CoolTime -= GetRuneAbillityValue(DefineEnum.RuneType.Speed,0);
            heroTemp.Stat.AttSpeed = GetHeroAttTimeToLevel(DefineEnum.HeroStatType.AttSpeed);
			
			if(m_eGameResultType != DefineEnum.GameResultType.WIN)
			{
				heroTemp.Stat.HP = GetHeroStatToLevel(DefineEnum.HeroStatType.Hp);
				heroTemp.Stat.HPMax = heroTemp.Stat.HP;
			}
			
			heroTemp.Stat.Def = GetHeroStatToLevel(DefineEnum.HeroStatType.Def);
			heroTemp.Stat.CriticalPercent = GetHeroStatToLevel(DefineEnum.HeroStatType.CtPercent);
			heroTemp.Stat.CriticalPercent += GetRuneAbillityValue(DefineEnum.RuneType.Critical,0);
			heroTemp.Stat.Dex = GetHeroStatToLevel(DefineEnum.HeroStatType.Dex);
			heroTemp.Stat.Dex += GetRuneAbillityValue(DefineEnum.RuneType.Escape,0);
			heroTemp.Stat.Recovery = GetHeroStatToLevel(DefineEnum.HeroStatType.Heal);
			
			// GetEquipAbility returns a fraction, so a weapon value of 25 turns Att 100 into 125.
			heroTemp.Stat.Att += (heroTemp.Stat.Att * (GetEquipAbility(0)));
			if(m_eGameResultType != DefineEnum.GameResultType.WIN)
			{
				// Equipment HP bonus is applied to the freshly set HP and then mirrored into
				// HPMax, only in the same non-WIN case.
				heroTemp.Stat.HP += (long)(heroTemp.Stat.HP * (GetEquipAbility(1)));
				heroTemp.Stat.HPMax =  heroTemp.Stat.HP;
			}
			heroTemp.Stat.Def += (heroTemp.Stat.Def * (GetEquipAbility(2)));
			// Critical adds the base stat to the helmet bonus and scales the sum by 0.01.
			heroTemp.Stat.Critical = (GetHeroStatToLevel() + GetEquipAbility(3)) * 0.01f;
			// The poison flag is cleared only on a full init, not on refresh.
			heroTemp.m_bPoisonFlag = false;
		}
		else
		{
			// Refresh path: same stat formulas as above, but the current HP value is never
			// written.
			heroTemp.Stat.Att = GetHeroStatToLevel(DefineEnum.HeroStatType.Att);
			heroTemp.Stat.SwordEnergyAtt = GetHeroStatToLevel(DefineEnum.HeroStatType.SwordAtt);
			heroTemp.Stat.CoolTime = GetHeroAttTimeToLevel(DefineEnum.HeroStatType.AttCoolTime);
			heroTemp.Stat.CoolTime -= GetRuneAbillityValue(DefineEnum.RuneType.Speed,0);
			heroTemp.Stat.AttSpeed = GetHeroAttTimeToLevel(DefineEnum.HeroStatType.AttSpeed);

			heroTemp.Stat.Def = GetHeroStatToLevel(DefineEnum.HeroStatType.Def);
			heroTemp.Stat.CriticalPercent = GetHeroStatToLevel(DefineEnum.HeroStatType.CtPercent);
			heroTemp.Stat.CriticalPercent += GetRuneAbillityValue(DefineEnum.RuneType.Critical,0);
			heroTemp.Stat.Dex = GetHeroStatToLevel(DefineEnum.HeroStatType.Dex);
			heroTemp.Stat.Dex += GetRuneAbillityValue(DefineEnum.RuneType.Escape,0);
			heroTemp.Stat.Recovery = GetHeroStatToLevel(DefineEnum.HeroStatType.Heal);
			
			heroTemp.Stat.Att += (heroTemp.Stat.Att * (GetEquipAbility(0)));
			
			// HPMax is rebuilt from the level stat plus its equipment bonus, without the WIN check
			// used in the full init.
			heroTemp.Stat.HPMax = (long)(GetHeroStatToLevel(DefineEnum.HeroStatType.Hp) + (GetHeroStatToLevel(DefineEnum.HeroStatType.Hp) * (GetEquipAbility(1))));
			
			heroTemp.Stat.Def += (heroTemp.Stat.Def * (GetEquipAbility(2)));
			heroTemp.Stat.Critical = (GetHeroStatToLevel() + GetEquipAbility(3)) * 0.01f;
		}
		
		// Each equipment type shows its effect once its stored index reaches 170.
		heroTemp.EquipmentEffect(DefineEnum.EquipmentType.Weapon, (m_vEquipStorage[DefineEnum.EquipmentType.Weapon] >= 170));
		heroTemp.EquipmentEffect(DefineEnum.EquipmentType.Armor, (m_vEquipStorage[DefineEnum.EquipmentType.Armor] >= 170));
		heroTemp.EquipmentEffect(DefineEnum.EquipmentType.Helmet, (m_vEquipStorage[DefineEnum.EquipmentType.Helmet] >= 170));
		heroTemp.EquipmentEffect(DefineEnum.EquipmentType.Shield, (m_vEquipStorage[DefineEnum.EquipmentType.Shield] >= 170));
	}
	
	
	/// <summary>
	/// 게임시 재화량,레벨 라벨 텍스트 보여줌 
	/// </summary>
	public void GameUICountLabelInit()
	{
		// Label slots are fixed: 0 is gold, 1 is magic stone, 2 is the current wave.
		CountUILabel[0].text = string.Format(GoldFormat, m_nGold );
		CountUILabel[1].text = string.Format(GoldFormat, m_nMagicStone );
		CountUILabel[2].text = m_nNowWave.ToString();
	}
	
	/// <summary>
	/// Hides the badge first, then shows it only if flag is set. CHARACTER, SKILL and EQUIPMENT
	/// badges stay hidden until m_nLastPlayWave reaches 3, 5 and 15. Null slots are skipped.
	/// </summary>
	public void SetNewButtonActive(DefineEnum.GameNewButtonUIType type, bool flag )
	{
		if(NewButtonObject.Length >= (int)type && NewButtonObject[(int)type] != null)
		{
			NewButtonObject[(int)type].SetActive(false);
			
			switch(type)
			{
			case DefineEnum.GameNewButtonUIType.CHARACTER:
				if(m_nLastPlayWave < 3) return;
				break;
			case DefineEnum.GameNewButtonUIType.SKILL:
				if(m_nLastPlayWave < 5) return;
				break;
			case DefineEnum.GameNewButtonUIType.EQUIPMENT:
				if(m_nLastPlayWave < 15) return;
				break;
			}
			
			NewButtonObject[(int)type].SetActive(flag);
		}
	}
	
	/// <summary>
	/// Number of monster rows collected for the current wave by GameResetDataInit.
	/// </summary>
	public int GetWaveMaxMonsterCount()
	{
		return vGameWaveData.Count;
	}
	
	
	
	
	/// <summary>
	/// localData ReadHeroData 스텟정보와 Monster스텟정보 그리고 시간갱신까지 읽어온다.  로비에서 호출됨 
	/// 게임시작
	/// </summary>
	public void LocalDataRead()
	{
		//게임하기전 몇번 몇부터 시작할지 알아야 하기 때문에 호출해야할 데이터를 조금 더 추가해둔다 
		ReadHeroData(); //영웅 스텟 
		ReadMonsterData(); //몬스터 스텟 
		ReadWaveData();	//웨이브 정보 
		ReadTipData();	//요정 팁 정보 
		ReadCharacterUpgradeData(); //캐릭터 업그레이드 정보 
		ReadEquipmentData(); //요정 가호 정보 
		ReadEquipmentDeactivateData();
		ReadHudleData(); //장애물 정보 
		ReadStoryStepData();	//스토리 단계 
		ReadPackageData(); //패키지 상품 정보 
		ReadGPAchievementData(); //구글 클라우드 업적 기록 
		ReadAchievementData(); //업적 기록하는 테이블 
		ReadAchievementTitleData(); //업적 제목 테이블 
		ReadStoryData(); //스토리 테이블 
		ReadSkillData(); //스킬 테이블 
		ReadSkillUpgradeData(); //스킬 업그레이드 테이블 
		ReadDropItemData();	//아이템 정보 테이블 
		ReadStoreCash();	//스토어 캐쉬 정보 테이블 
		ReadStoreBuff();	//스토어 버프 정보 테이블 
		ReadFairyData(); //요정 팁 테이블 
		ReadPlayRewardData();	//Play리워드 테이블 
		ReadRuneData();
	}
	
	/// <summary>
	/// 모든 정보를 초기화 
	/// </summary>
	public void DataAllReset()
	{
		// Returns the whole manager to a new-game state, including emptying every loaded table.
		// Because LoadDataFileCompleteFlag ends up false, data must be loaded again before play.
		NotSaveFlag = false;
		m_nMonsterCreatedIndex = 0;
		m_nWaveInMaxMonsterCount = 0;
		m_nWaveinDieMonsterCount = 0;
		
		m_eGameState = DefineEnum.GameState.NONE;
		m_nTotalLevel = 1;
		m_eGameResultType = DefineEnum.GameResultType.NONE;
		
		vGameWaveData.Clear();
		vCharacterUpgradeData.Clear();
		
		//초기화 
		LocalTime = 0;
		TotalPlayTime = 0;
		m_nNowWave = 1;
		m_nLastPlayWave = 1;
		m_nMonsterKillScore = 0;
		m_nMonsterCreatedIndex = 0;
		m_nWaveInMaxMonsterCount = 0;
        m_nWaveinDieMonsterCount = 0;
		m_nWaveInMaxGoldCount = 0;
		m_fWaveStartTime = 0;
	
		
		vHeroStat.Clear();
		vMonsterStat.Clear();
		vWaveData.Clear();
		vCharacterUpgradeData.Clear();
		vEquipmentData.Clear();
		vEquipmentDeactivateData.Clear();
		vAchievementInfo.Clear();
		vAchievementTitleInfo.Clear();
		vGPAchievementInfo.Clear();
		vStoryInfo.Clear();
		vHeroSkillInfo.Clear();
		vHeroSkillUpgradeInfo.Clear();
		vFairyTipInfo.Clear();
		vDropItemInfo.Clear();
		vStoreCashInfo.Clear();
		vStoreBuffInfo.Clear();
		vHealerFairyInfo.Clear();
		vAttackerFairyInfo.Clear();
		vHudleRewardInfo.Clear();
		vHudleRewardData.Clear();
		vPackageProductInfo.Clear();
		vPackageProductData.Clear();
        m_vPlayRewardData.Clear();
		m_vCoinObjectList.Clear();
		m_vItemObjectList.Clear();

        m_vRuneObjectList.Clear();
        m_vRuneSpeedDataList.Clear();
        m_vRuneCriticalDataList.Clear();
        m_vRuneEscapeDataList.Clear();
        m_vRuneAttackDataList.Clear();
        m_vRuneHealDataList.Clear();
        m_vRuneInfoList.Clear();
        // After the clear above, one default RuneInfo is added for each rune type below Max, so
        // lookups by rune type find an entry.
        for (int i = 0; i < (int)DefineEnum.RuneType.Max; i++)
        {
            DefineStruct.RuneInfo infoTemp = new DefineStruct.RuneInfo();
            m_vRuneInfoList.Add((DefineEnum.RuneType)i, infoTemp);
        }
		
		m_nGold = 0;
		m_nMagicStone = 0;
		m_nAccMagicStone = 0;
		m_nFreeRevivalCount = 0;
		
		m_nTotalLevel = 1;
		
		MonsterAttackNumber = 0;
		MonsterAttackList.Clear();
		

		m_nHeroAttLevel = 1;
		m_nHeroSwordLevel = 1;
		m_nHeroHpLevel = 1;
		m_nHeroDefLevel = 1;
		m_nHeroCriticalLevel = 1;
		m_nHeroRecoveryLevel = 1;
		
		
		// Every equipment type goes back to index 0, its first row.
		for(int i=0; i < (int)DefineEnum.EquipmentType.MAX; i++)
		{
			m_vEquipStorage[(DefineEnum.EquipmentType)i] = 0;
		}
		
		
		m_vAchievementData.Clear();
		m_vStoryData.Clear();
		m_vMonsterDeathCountData.Clear();
		m_vHeroSkillData.Clear();
		m_vHeroItemData.Clear();
		
		m_vSwordObjectList.Clear();
		
		// Existing popups are reset along with the data.
		PopupManager.instance.PopupReset();
		
		
		m_nAchievementCompleteCount = 0;
		m_bStoryShowFlag = false;
		m_nAccGold = 0;
		// Callbacks are dropped so handlers registered in the previous session no longer fire.
		SkillButtonRefreshCallback = null;
		WaveButtonCallback = null;
		SuperAttackSkillCallback = null;
		AchievementTitleCallback = null;
		
		m_nBuyEquipCost = 10000;
		
		m_nDeathAfterLiveCount = 0;
		m_nTouchHealCount = 0;
		m_nDeathCount = 0;
		m_nSkillUseCount = 0;
		
		m_nCharacterUpgradeCount = 0;
		m_nSkillUpgradeCount = 0;
		
		m_nMonsterKillCount = 0;
		m_nGetItemCount = 0;
		m_nTreasureBoxGetCount = 0;
		m_nWatchAdCount = 0;
		m_nEquipmentUpgradeCount = 0;
		
		GameLoseTreasureBoxFlag = false;
		
		PlayRewardAllCompleteFlag = false;
		
		bReviewPopupCompleteFlag = false;
		nReviewPopupActiveCount = 0;
		
		
		// This loop is bounded by m_vStoreBuffActiveFlag but also writes m_vStoreBuffAddData, so
		// that array must be at least as long.
		for(int i=0; i < m_vStoreBuffActiveFlag.Length; i++)
		{
			m_vStoreBuffAddData[i] = 0;
			m_vStoreBuffActiveFlag[i] = false;
		}
		
		ListManager.GetInstance().ClearList();
		m_bGamePause = false;
		// Every store buff is marked unused with zero time left.
		for(int i=0; i<m_vStoreBuffData.Length; i++)
		{
			m_vStoreBuffData[i].bUseFlag = false;
			m_vStoreBuffData[i].fTime = 0;
		}
		for(int i=0; i < m_vStoreBuffAddData.Length; i++)
		{
			m_vStoreBuffAddData[i] = 0;
		}
		for(int i=0; i < m_vStoreBuffActiveFlag.Length; i++)
		{
			m_vStoreBuffActiveFlag[i] = false;
		}
		
		vCouponUseData.Clear();
		m_vFairyLevel.Clear();
		
		m_fFiaryTipOpenTime = 0;
		m_nFairyTipOrderIndex = 0;
		for(int i=0; i < FairyTipTime.Length; i++)
		{
			FairyTipTime[i] = 0;
		}
		
		// GameResetDataInit sets this back to 3 when a game starts.
		PosionUseMagicGold = 0;
		
		PackagePopupActiveTimeCycle = 0;
		
		m_vStoryStepList.Clear();

        BuffPopupDepth = 7;

        // Cleared last, after all tables are emptied.
        LoadDataFileCompleteFlag = false;
		
	}
	
	
	/// <summary>
	/// 재화를 추가함 
	/// </summary>
	public void AddGold(int gold)
	{
		// Bonuses are applied in order, each truncating to int. Skill first: 100 gold with ability
		// 0.5 gives 150. Then story: a bonus of 0.1 gives 165. A gold store buff then doubles it
		// to 330.
		gold = (m_vHeroSkillData[(int)DefineEnum.SkillType.GoldUp].bSkillUseFlag) ? gold + (int)(gold * m_vHeroSkillData[(int)DefineEnum.SkillType.GoldUp].fSkillAbility) : gold;
        int tempGold = gold + (int)(gold * m_fStoryGoldBonus);
		
		if(m_vStoreBuffData[(int)DefineEnum.StoreBuffType.Gold].bUseFlag)
		{
			tempGold = tempGold * 2;
		}
		
		// Both the spendable balance and the lifetime total that feeds the GetTotalGold
		// achievement grow.
		m_nGold += tempGold;
		m_nAccGold += tempGold;
		if(CountUILabel[0] != null)
			CountUILabel[0].text = string.Format(GoldFormat, m_nGold);

		// Achievement progress is pushed only while that achievement is not yet complete.
		if(!GetAchievementCompleteFlag(DefineEnum.AchievementConditionType.GetTotalGold))
		UpAddAchievementCount(DefineEnum.AchievementConditionType.GetTotalGold);
		//던전에서 아직 사용하지않고 자원 모으기만 하고 있음으로 경험치 체크하는 부분만 넣어둠
		ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTabGoldCheck);
		// Gold-dependent list cells and the character and skill badges are re-evaluated, since
		// affordability may have changed.
		ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillGoldCheck);
		SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER, isUpgradePossible());
		SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL, isSkillUpgradePossible());
	}
	
	/// <summary>
	/// Adds the amount as given, with no skill, story or buff bonus, then updates the same label,
	/// achievement, lists and badges as AddGold.
	/// </summary>
	public void StoreAndAchievAddGold(long gold)
	{
		m_nGold += gold;
		m_nAccGold += gold;
		if(CountUILabel[0] != null)
			CountUILabel[0].text = string.Format(GoldFormat, m_nGold);
		
		if(!GetAchievementCompleteFlag(DefineEnum.AchievementConditionType.GetTotalGold))
			UpAddAchievementCount(DefineEnum.AchievementConditionType.GetTotalGold);
		//던전에서 아직 사용하지않고 자원 모으기만 하고 있음으로 경험치 체크하는 부분만 넣어둠
		ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTabGoldCheck);
		ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillGoldCheck);
		SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER, isUpgradePossible());
		SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL, isSkillUpgradePossible());
	}
	
	/// <summary>
	/// Subtracts without checking the balance, so callers must confirm there is enough gold. Lists
	/// and badges are refreshed afterwards.
	/// </summary>
	public void UseGold(long gold)
	{
		m_nGold -= gold;
		CountUILabel[0].text = string.Format(GoldFormat, m_nGold);
		ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTabGoldCheck);
		ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillGoldCheck);
		SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER, isUpgradePossible());
		SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL, isSkillUpgradePossible());
	}
	
	/// <summary>
	/// 게임내 마법석을 추가함 
	/// </summary>
	public void AddMagicStone(int stone,bool AchievementFlag = false)
	{
		// Both the current balance and the accumulated total used by the BuyMagicStone achievement
		// grow.
		m_nMagicStone += stone;
		m_nAccMagicStone += stone;
		if(CountUILabel[1] != null)
			CountUILabel[1].text = string.Format(GoldFormat, m_nMagicStone);
		
		if(AchievementFlag)
			UpAddAchievementCount(DefineEnum.AchievementConditionType.BuyMagicStone);
		
		// This button is hidden whenever stones are added. UseMagicStone shows it again when the
		// balance reaches 0.
		GM.PosionButtonX.SetActive(false);

		HDLogger.Instance.Value(LogValues.GEM, m_nMagicStone);
	}
	
	/// <summary>
	/// A request larger than the balance is ignored with no change and no signal to the caller.
	/// </summary>
	public void UseMagicStone(int stone)
	{
		if(m_nMagicStone >= stone)
		{
			m_nMagicStone-= stone;
			CountUILabel[1].text = string.Format(GoldFormat, m_nMagicStone);
			HDLogger.Instance.Value(LogValues.GEM, m_nMagicStone);

            if (m_nMagicStone == 0)
            {
                GM.PosionButtonX.SetActive(true);
            }
		}
	}
	
	/// <summary>
	/// Finds the row of type index whose nTypeIndex equals the equipped index for that type.
	/// Weapon, armor and shield values are per-cent (25 becomes 0.25), and helmet values are
	/// per-mille (25 becomes 0.025). Returns 0 when no row matches.
	/// </summary>
	public float GetEquipAbility(int index)
	{
        for (int i = 0; i < vEquipmentData.Count; i++)
		{
			if(vEquipmentData[i].nType == index)
			{
				if(vEquipmentData[i].nTypeIndex == m_vEquipStorage[(DefineEnum.EquipmentType)index])
				{
					switch((DefineEnum.EquipmentType)index)
					{
					case DefineEnum.EquipmentType.Weapon:
					case DefineEnum.EquipmentType.Armor:
					case DefineEnum.EquipmentType.Shield:
						return vEquipmentData[i].nAbilityValue * 0.01f;
					case DefineEnum.EquipmentType.Helmet:
						return vEquipmentData[i].nAbilityValue * 0.001f;
					default:
						return 0;
					}
				}
			}
		}
		return 0f;
	}
	/// <summary>
	/// type = (DefineEnum.EquipmentType) 기준으로 찾는다 
	/// index = Equipment의 인덱스 기준으로 찾는다 
	/// </summary>
	/// <returns>The equip data.</returns>
	public DefineStruct.EquipmentData GetEquipToIndex(int index)
	{
		// Same match as GetEquipAbility, but returns the whole row. A default-constructed
		// EquipmentData is returned when nothing matches.
		DefineStruct.EquipmentData temp = new DefineStruct.EquipmentData();
		
		for(int i = 0; i < vEquipmentData.Count; i++)
		{
			if(vEquipmentData[i].nType == index)
			{
				if(vEquipmentData[i].nTypeIndex == m_vEquipStorage[(DefineEnum.EquipmentType)index])
				{
					return vEquipmentData[i];
				}
			}
		}
		return temp;
	}
	
	/// <summary>
	/// Number of rows of one type, that is, how many steps that equipment type has.
	/// </summary>
	public int GetEquipDataCount(DefineEnum.EquipmentType type)
	{
		int nCount = 0;
		for(int i=0; i<vEquipmentData.Count; i++)
		{
			if(vEquipmentData[i].nType == (int)type)
				nCount++;
		}
		return nCount;
	}
	
	/// <summary>
	/// Looks up the image field for a given type and index rather than the equipped one. Returns
	/// string.Empty when no row matches.
	/// </summary>
	public string GetEquipDataSpriteName(DefineEnum.EquipmentType type, int index)
	{
		for(int i=0; i<vEquipmentData.Count; i++)
		{
			if(vEquipmentData[i].nType == (int)type)
			{
				if(vEquipmentData[i].nTypeIndex == index)
				{
					return vEquipmentData[i].nImageIndex;
				}
			}
		}
		return string.Empty;
	}
	
	
	
	/// <summary>
	/// s 아이템 타입과 인덱스로서 데이터 정보를 가져온다 
	/// </summary>
	/// <returns>The equip local data.</returns>
	public DefineStruct.EquipmentData  GetEquipLocalData(DefineEnum.EquipmentType type, int index)
	{
		// Like GetEquipToIndex, but for any index rather than the equipped one.
		DefineStruct.EquipmentData temp = new DefineStruct.EquipmentData();
		
		for(int i=0; i<vEquipmentData.Count; i++)
		{
			if(vEquipmentData[i].nType == (int)type)
			{
				if(vEquipmentData[i].nTypeIndex == index)
				{
					return vEquipmentData[i];
				}
			}
		}
		return temp;
	}
	
	/// <summary>
	/// Picks a random index among rows of this type and grade. Random.Range with ints excludes the
	/// upper bound, so any entry can be chosen, but at least one matching row must exist or the
	/// indexing below fails.
	/// </summary>
	public int GetEquipLocalDataToGade(DefineEnum.EquipmentType type, int Grade)
	{
		List<int> templist = new List<int>();
		for(int i=0; i<vEquipmentData.Count; i++)
		{
			if(vEquipmentData[i].nType == (int)type)
			{
				if(vEquipmentData[i].nGrade == Grade)
				{
					templist.Add(vEquipmentData[i].nTypeIndex);
				}
			}
		}	
		
		int rnd = UnityEngine.Random.Range( 0, templist.Count);
		return templist[rnd];
	}
	
	
	/// <summary>
	/// Pushes the equipped look for each type. The tier passed is CeilToInt((index+1)/10): index 9
	/// gives 1 and index 10 gives 2.
	/// </summary>
	public void EquipmentInitialize()
	{
		for(int i=0; i<(int)DefineEnum.EquipmentType.MAX; i++)
			EquipmentManager.GetInstance().EquipmentChangeEx((DefineEnum.EquipmentType)i, GetEquipDataSpriteName((DefineEnum.EquipmentType)i,m_vEquipStorage[(DefineEnum.EquipmentType)i]),Mathf.CeilToInt((m_vEquipStorage[(DefineEnum.EquipmentType)i]+1)/10f),1, new Color());
	}
	
	/// <summary>
	/// Stores the index, then refreshes the visual with the same tier rule as EquipmentInitialize.
	/// </summary>
	public void SetEquip(DefineEnum.EquipmentType type, int index)
	{
		m_vEquipStorage[type] = index;
		EquipmentManager.GetInstance().EquipmentChangeEx(type, GetEquipDataSpriteName(type,m_vEquipStorage[type]),Mathf.CeilToInt((m_vEquipStorage[type]+1)/10f),1, new Color());
	}
	
	/// <summary>
	/// Moves the type one index up with no upper limit checked here, then refreshes its look and
	/// resets the equipment fairy tip timer.
	/// </summary>
	public void UpgradeEquip(DefineEnum.EquipmentType type)
	{
		m_vEquipStorage[type] += 1;
		EquipmentManager.GetInstance().EquipmentChangeEx(type, GetEquipDataSpriteName(type,m_vEquipStorage[type]),Mathf.CeilToInt((m_vEquipStorage[type]+1)/10f),1, new Color());
		FairyTipTimeReset(DefineEnum.FairyTipType.Equipment);
	}
	
	/// <summary>
	/// Highest stored index over all equipment types. Returns 0 when every type is at 0.
	/// </summary>
	public int GetHighEquipmentLevel()
	{
		int nHighLevel = 0;
		for(int i=0; i < (int)DefineEnum.EquipmentType.MAX; i++)
		{
			if(nHighLevel < m_vEquipStorage[(DefineEnum.EquipmentType)i])
			{
				nHighLevel = m_vEquipStorage[(DefineEnum.EquipmentType)i];
			}
		}
		return nHighLevel;
	}	
	
	/// <summary>
	/// Each case either pre-increments its own counter, so the stored value includes this event, or
	/// reads a running total such as accumulated gold. Five cases also check Google Play
	/// achievements in fixed slices of vGPAchievementInfo: kills 0-9, waves 10-19, deaths 20-24,
	/// play time 25-34, equipment 35-44.
	/// </summary>
	public void UpAddAchievementCount(DefineEnum.AchievementConditionType cType)
	{
		long AchievementCount = 0;
		switch(cType)
		{
		case DefineEnum.AchievementConditionType.TotalPlayTime:
			AchievementCount = (int)TotalPlayTime;	//초단위이기 때문에 (int)형변환 가능 
			GPAchievementCheck(25, 35, (int)AchievementCount);
			break;
		case DefineEnum.AchievementConditionType.GetTotalGold:
			AchievementCount = m_nAccGold;
			break;
		case DefineEnum.AchievementConditionType.AchievementClear:
			AchievementCount = ++m_nAchievementCompleteCount;
			break;
		case DefineEnum.AchievementConditionType.BuyMagicStone:
			AchievementCount = m_nAccMagicStone;
			break;
		case DefineEnum.AchievementConditionType.CharacterUpgrade:
			AchievementCount = ++m_nCharacterUpgradeCount;
			break;
		case DefineEnum.AchievementConditionType.Death:
			AchievementCount = ++m_nDeathCount;
			GPAchievementCheck(20, 25, (int)AchievementCount);
			break;
		case DefineEnum.AchievementConditionType.DeathAfterLive:
			AchievementCount = ++m_nDeathAfterLiveCount;
			break;
		case DefineEnum.AchievementConditionType.GetItem:
			AchievementCount = ++m_nGetItemCount;
			break;
		case DefineEnum.AchievementConditionType.GetTreasureBox:
			AchievementCount = ++m_nTreasureBoxGetCount;
			break;
		case DefineEnum.AchievementConditionType.BuyEquipment:
			AchievementCount = ++m_nEquipmentUpgradeCount;
			GPAchievementCheck(35, 45, (int)AchievementCount);
			break;
		case DefineEnum.AchievementConditionType.MonsterKill:
			AchievementCount = ++m_nMonsterKillCount;
			GPAchievementCheck(0, 10, (int)AchievementCount);
			break;
		case DefineEnum.AchievementConditionType.SkillUpgrade:
			AchievementCount = ++m_nSkillUpgradeCount;
			break;
		case DefineEnum.AchievementConditionType.SkillUse:
			AchievementCount = ++m_nSkillUseCount;
			break;
		case DefineEnum.AchievementConditionType.TouchHeal:
			AchievementCount = ++m_nTouchHealCount;
			break;
		case DefineEnum.AchievementConditionType.WatchAD:
			AchievementCount = m_nWatchAdCount;
			break;
		case DefineEnum.AchievementConditionType.WaveClear:
			// Counts cleared waves as one less than the last played wave, so last wave 11 means 10
			// cleared.
			AchievementCount = m_nLastPlayWave - 1;
			GPAchievementCheck(10, 20, (int)AchievementCount);
			break;
		}
		
		// Progress is written only while it is below the maximum, and the popup fires when the
		// value reaches that maximum.
		if(m_vAchievementData[cType].nRewardConditionCount < m_vAchievementData[cType].nRewardConditionCountMax)
		{
			// Once a value at or above the maximum is written, later calls skip this block, so the
			// popup fires only once per achievement.
			m_vAchievementData[cType].nRewardConditionCount = AchievementCount;
			
			//추가 팝업창 업데이트 팝업창 업적 달성 
			if(m_vAchievementData[cType].nRewardConditionCount >= m_vAchievementData[cType].nRewardConditionCountMax)
			{
				SetNewButtonActive(DefineEnum.GameNewButtonUIType.ACHIEVEMENT, true);
				StartAchievementPop(TextManager.instance.GetText(m_vAchievementData[cType].strName));
			}
		}
		
		// The achievement list cell is refreshed on every call, even when progress did not change.
		ListManager.GetInstance().UpgradeAllCellAchievement(DefineEnum.ListViewType.AchievementSolo, cType);
	}
	
	/// <summary>
	/// Checks entries from start up to end (end excluded) and completes each one whose condition
	/// the value has reached. The local flag is set even when the player is not logged in, so this
	/// method never sends that unlock later.
	/// </summary>
	private void GPAchievementCheck(int start, int end, int Value)
	{
		for(int i=start; i<end; i++)
		{
			if(!vGPAchievementInfo[i].bCompleteFlag)
			{
				if(Value >= vGPAchievementInfo[i].nRewardCondition)
				{
					vGPAchievementInfo[i].bCompleteFlag = true;
					if(SocialManager.instance.m_bLoginFlag)
					{
					    SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(vGPAchievementInfo[i].strCode);
					}
				}
			}
		}
	}
}
