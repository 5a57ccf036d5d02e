/*
 * Groups DataManager's game-state helpers: timers for the package popup and ads, wave gold, scene
 * loading, targeting the leftmost monster, rune upgrades, fairy tips, save-file loading and
 * coupons. Save data and the bundled coupon table take the same path: raw bytes go through
 * DecryptFile into AESDecrypt128, and a BinaryReader then reads fields in a fixed order into
 * shared members. Rune queries all go through GetRuneData, using the per-type level and amount
 * held in m_vRuneInfoList. Coupon redemption checks and extends vCouponUseData, which
 * FinalReadDataFile clears and refills from the save.
 */
using System;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using LitJson;
using HDTextLanguage;

public partial class DataManager : MonoBehaviour
{
	/// <summary>
	/// A stored cycle value of 0 counts as never shown, so the popup is allowed. Otherwise
	/// TotalPlayTime must be at least 3600 past the stored value.
	/// </summary>
	public bool GetPackagePopupActivePossible()
	{
		if(PackagePopupActiveTimeCycle == 0)
		{
			return true;
		}
		if(TotalPlayTime - PackagePopupActiveTimeCycle >= 3600)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Sums the capped gold of every monster in the wave that matches the last played wave within
	/// its 1000-wave cycle. For example, last wave 1005 gives (1005-1)%1000 = 4, which matches
	/// nWave 5.
	/// </summary>
	public int GetLastWaveTotalGold()
	{
		int totalGold = 0;

		for(int i = 0; i < vWaveData.Count; i++)
		{
			if(vWaveData[i].nWave -1 == (m_nLastPlayWave - 1) % 1000)
			{
				DefineStruct.WaveData data = new DefineStruct.WaveData();
				data = vWaveData[i];
				// Stats are laid out in blocks of 170 per total level, so level 2 with monster
				// index 3 reads entry 173. The product with vMonsterStat[0].GoldRevisionValue is
				// truncated to int for each monster.
				totalGold  += (int)(vMonsterStat[(m_nTotalLevel - 1) * 170 + data.nMonsterIndex].nGoldMax * vMonsterStat[0].GoldRevisionValue);
			}
		}
		return totalGold;
	}

	/// <summary>
	/// Shows the loading indicator before starting the scene load.
	/// </summary>
	public void TouchNextScene()
	{
		Indicator.instance.SetIndicator (true);
		// The coroutine is started by its method name as a string, so renaming LoadGameScene
		// without changing this string stops the scene from loading.
		this.StartCoroutine ("LoadGameScene");
	}

	IEnumerator LoadGameScene()
	{
		// Loads the "Main" scene asynchronously and yields once per frame until it finishes.
		AsyncOperation sync = SceneManager.LoadSceneAsync ("Main");
		while (!sync.isDone) {
			yield return true;
		}
	}

	public void CreateBonusMissile(Vector3 StartPosition, Vector3 EndPosition)
	{
		GameObject bonusObject = null;
		// The object is spawned at the origin and only positioned after it is parented, so the
		// local position below is relative to GM.CharacterParent.
		bonusObject =  Instantiate (ResourceManager.GetInstance ().BonusObject, new Vector3 (0, 0, 0), this.transform.rotation);
		bonusObject.transform.parent = GM.CharacterParent.transform;
		bonusObject.transform.localScale = new Vector3(0.18f, 0.18f);
		bonusObject.transform.localPosition = new Vector3(StartPosition.x, StartPosition.y, 0);

		// The target is the leftmost monster, which is null when no monster has an x below 3000.
		bonusObject.GetComponent<BonusMissile>().ShootMissile(GetNearMonsterObject());
	}

	public Vector3 GetNearMonsterPosition()
	{
		// x = 3000 is a starting sentinel. The loop keeps the monster with the smallest local x,
		// and the first one wins on a tie. With no monsters, or none below 3000, the sentinel
		// position is returned.
		Vector3 Position = new Vector3(3000,0,0);
		for(int i = 0;i < MonsterManager.Count;i++)
		{
			if(Position.x > MonsterManager[i].Monstertransform.localPosition.x)
			{
				Position = MonsterManager[i].Monstertransform.localPosition;
			}
		}
		return Position;
	}

	public MonsterObject GetNearMonsterObject()
	{
		// Same scan as GetNearMonsterPosition, but it returns the monster itself, or null if none
		// beats the 3000 sentinel.
		Vector3 Position = new Vector3(3000,0,0);
		MonsterObject monster = null;
		for(int i = 0;i < MonsterManager.Count;i++)
		{
			if(Position.x > MonsterManager[i].Monstertransform.localPosition.x)
			{
				Position = MonsterManager[i].Monstertransform.localPosition;
				monster = MonsterManager[i];
			}
		}
		return monster;
	}

    /// <summary>
    /// Level is a direct index into the list for that rune type. An out-of-range level, for example
    /// 10 on a 10-entry list, or a type not handled below falls through to the first Speed entry.
    /// </summary>
    public DefineStruct.RuneData GetRuneData(DefineEnum.RuneType eType, int Level)
    {
        switch (eType)
        {
            case DefineEnum.RuneType.Speed:
                if(m_vRuneSpeedDataList.Count > Level) {
                    return m_vRuneSpeedDataList[Level];
                }
                break;
            case DefineEnum.RuneType.Critical:
                if (m_vRuneCriticalDataList.Count > Level)
                {
                    return m_vRuneCriticalDataList[Level];
                }
                break;
            case DefineEnum.RuneType.Escape:
                if (m_vRuneEscapeDataList.Count > Level)
                {
                    return m_vRuneEscapeDataList[Level];
                }
                break;
            case DefineEnum.RuneType.Attack:
                if (m_vRuneAttackDataList.Count > Level)
                {
                    return m_vRuneAttackDataList[Level];
                }
                break;
            case DefineEnum.RuneType.Heal:
                if (m_vRuneHealDataList.Count > Level)
                {
                    return m_vRuneHealDataList[Level];
                }
                break;
        }

        return m_vRuneSpeedDataList[0];
    }

    /// <summary>
    /// Index values past the array are ignored. The stored time is only ever moved forward to now,
    /// never back.
    /// </summary>
    public void setAdLimitTime(int index) {
        if (AdLimitTimeDate.Length > index) {
			if(AdLimitTimeDate[index] < DateTime.Now)
            	AdLimitTimeDate[index] = DateTime.Now;
        }
    }

    /// <summary>
    /// An out-of-range index gets the current time, which makes the ad look freshly limited.
    /// </summary>
    public DateTime getAdLimitTime(int index) {
        if (AdLimitTimeDate.Length > index) {
            return AdLimitTimeDate[index];
        }
        return DateTime.Now;
    }

    public bool getAdViewPossibleFlag() {
        // The cooldown slot is selected by the current buff type. An ad is allowed once strictly
        // more than 5 minutes have passed since the stored time.
        if ((DateTime.Now - AdLimitTimeDate[(int)m_eNowBuffType]).TotalMinutes > 5) {
            return true;
        }
        return false;
    }

    public double getAdWaitMinTime() {
        // Seconds left in the 300-second cooldown. For example, 120 seconds elapsed gives 180, and
        // the value goes negative once the cooldown has passed.
        return 300 - (DateTime.Now - AdLimitTimeDate[(int)m_eNowBuffType]).TotalSeconds;
    }

    /// <summary>
    /// Same 5-minute check as above, but for an explicit slot index.
    /// </summary>
    public bool getAdViewPossibleFlag(int index) {
        if ((DateTime.Now - AdLimitTimeDate[index]).TotalMinutes > 5) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Remaining seconds for an explicit slot, computed the same way as the buff-type version.
    /// </summary>
    public double getAdWaitMinTime(int index) {
        return 300 - (DateTime.Now - AdLimitTimeDate[index]).TotalSeconds;
    }
		
    /// <summary>
    /// Lv is an offset from the current rune level, so Lv = 1 previews the next level's ability.
    /// Offsets past the table get GetRuneData's fallback entry.
    /// </summary>
    public float GetRuneAbillityValue(DefineEnum.RuneType eType, int Lv = 0)
    {
        return GetRuneData(eType, m_vRuneInfoList[eType].nRuneLevel + Lv).fAbillity;
    }
    public bool isPossibleRuneLevelup(DefineEnum.RuneType eType)
    {
        // The cost is read from the entry for the current level, which means it is the price of
        // moving to the next level.
        return (m_vRuneInfoList[eType].nRuneValue >= GetRuneData(eType, m_vRuneInfoList[eType].nRuneLevel).nCost);
    }

    /// <summary>
    /// A rune is maxed when its level equals the last index of its table, Count - 1. Unhandled
    /// types report false.
    /// </summary>
    public bool isCompleteRuneLevelUp(DefineEnum.RuneType eType)
    {
        switch (eType)
        {
            case DefineEnum.RuneType.Speed:
                if(m_vRuneSpeedDataList.Count-1 == m_vRuneInfoList[eType].nRuneLevel)
                {
                    return true;
                }
                break;
            case DefineEnum.RuneType.Critical:
                if (m_vRuneCriticalDataList.Count - 1 == m_vRuneInfoList[eType].nRuneLevel)
                {
                    return true;
                }
                break;
            case DefineEnum.RuneType.Escape:
                if (m_vRuneEscapeDataList.Count - 1 == m_vRuneInfoList[eType].nRuneLevel)
                {
                    return true;
                }
                break;
            case DefineEnum.RuneType.Attack:
                if (m_vRuneAttackDataList.Count - 1 == m_vRuneInfoList[eType].nRuneLevel)
                {
                    return true;
                }
                break;
            case DefineEnum.RuneType.Heal:
                if (m_vRuneHealDataList.Count - 1 == m_vRuneInfoList[eType].nRuneLevel)
                {
                    return true;
                }
                break;
        }
        return false;
    }

    public void RuneLevelup(DefineEnum.RuneType eType)
    {
        if(isPossibleRuneLevelup(eType))
        {
            // The cost must be read before the level is incremented, because the cost comes from
            // the entry for the current level.
            m_vRuneInfoList[eType].nRuneValue -= GetRuneData(eType, m_vRuneInfoList[eType].nRuneLevel).nCost;
            m_vRuneInfoList[eType].nRuneLevel += 1;

            // Saves first, then rebuilds hero data so the new rune ability takes effect.
            SaveDataFile();
            GameHeroDataInit(false);
        }
    }

    public void AddRune(DefineEnum.RuneType eType, int Count)
    {
        // Only changes memory; nothing is saved here.
        m_vRuneInfoList[eType].nRuneValue += Count;
    }

    public bool isCreatePossibleRune()
    {
        // Finds the 10-wave block that holds the last played wave. For example, last wave 23 gives
        // start 23 - 2 = 21 and end 30, so current waves 21 to 30 qualify.
        int nStartWave = m_nLastPlayWave - (m_nLastPlayWave - 1) % 10;
        int nEndWave = nStartWave + 9;
        return nStartWave <= m_nNowWave && m_nNowWave <= nEndWave;
    }

	public void FairyTipTimeReset(DefineEnum.FairyTipType type)
	{
		FairyTipTime[(int)type] = 0;
	}

	/// <summary>
	/// Both flags are taken for the current tip before the index moves on. The index cycles 0 to 14
	/// and wraps to 0 after 14.
	/// </summary>
	public string GetFairyTipText()
	{
		bool bSpecialTip = (m_nFairyTipOrderIndex == 4 || m_nFairyTipOrderIndex == 5);
		bool bTimeOver = FairyTipTime[m_nFairyTipOrderIndex] >= CH.FairyTipChildTime;

		if(m_nFairyTipOrderIndex >= 14)
		{
			m_nFairyTipOrderIndex = 0;
		}
		else
		{
			m_nFairyTipOrderIndex++;
		}

		// When exactly one flag is true, the tip at the advanced index is shown. For example,
		// index 4 (special, time not over) advances to 5, resets FairyTipTime[5] and shows tip 5.
		// A non-special tip whose time is over shows the next tip without any reset.
		if(bSpecialTip != bTimeOver)
		{
			if(bSpecialTip)
			{
				FairyTipTime[m_nFairyTipOrderIndex] = 0;
			}
			return TextManager.instance.GetText(vFairyTipInfo[m_nFairyTipOrderIndex].strTextCode);
		}

		// When both flags match, a random tip from 15 to 29 is shown, since the integer Range
		// excludes its upper bound.
		int nRandomIndex = UnityEngine.Random.Range(15, 30);
		return TextManager.instance.GetText(vFairyTipInfo[nRandomIndex].strTextCode);
	}

	public void FinalReadDataFile()
	{
		// 저장 파일 경로
		FileStream fs = null;
		// The backup file is read when the flag is set. The flag is cleared only after a full read
		// succeeds.
		if(!m_bBackupFileLoadFlag) {
			fs = File.Open(Application.persistentDataPath + "/SuperSaveData.Data", FileMode.Open);
		} else {
			fs = File.Open(Application.persistentDataPath + "/SuperSaveData.Back", FileMode.Open);
		}
		byte[] bytes = new byte[fs.Length];
		// 해당 파일을 읽어와 bytes 배열에 저장시킨다.
		fs.ReadExactly(bytes, 0, bytes.Length);
		// 파일을 닫아준다.
		fs.Close();

		// The decrypted buffer is parsed strictly in sequence. The order and width of every read
		// below defines the file format, so any change must be made the same way where the file is
		// written.
		using(MemoryStream xmlStream = new MemoryStream(DecryptFile(bytes)))
		{
			using(BinaryReader reader = new BinaryReader(xmlStream))
			{
				// The leading Int32 is read into nMajorVersion before all other fields.
				int nMajorVersion = reader.ReadInt32();

				m_bFirstPlayFlag = reader.ReadBoolean();
				m_nGold = reader.ReadInt64();
				m_nMagicStone = reader.ReadInt32();
				m_nAccMagicStone = reader.ReadInt32();
				m_nNowWave = reader.ReadInt32();
				m_nAccGold = reader.ReadInt64();
				m_nDeathAfterLiveCount = reader.ReadInt32();
				m_nTouchHealCount = reader.ReadInt32();
				m_nDeathCount = reader.ReadInt32();
				m_nSkillUseCount = reader.ReadInt32();
				m_nCharacterUpgradeCount = reader.ReadInt32();
				m_nSkillUpgradeCount = reader.ReadInt32();
				m_nMonsterKillCount = reader.ReadInt32();
				m_nGetItemCount = reader.ReadInt32();
				m_nTreasureBoxGetCount = reader.ReadInt32();
				m_nEquipmentUpgradeCount = reader.ReadInt32();
				m_nWatchAdCount = reader.ReadInt32();
				m_nMonsterKillScore = reader.ReadInt32();
				m_nLastPlayWave = reader.ReadInt32();
				// Derived from the current wave, not stored. Waves 1 to 1000 give level 1 and wave
				// 1001 gives 2. This is the block index used in GetLastWaveTotalGold.
				m_nTotalLevel = Mathf.CeilToInt((float)m_nNowWave / 1000);

				m_nHeroAttLevel = reader.ReadInt32();
				m_nHeroSwordLevel = reader.ReadInt32();
				m_nHeroHpLevel = reader.ReadInt32();
				m_nHeroDefLevel = reader.ReadInt32();
				m_nHeroCriticalLevel = reader.ReadInt32();
				m_nHeroRecoveryLevel = reader.ReadInt32();
				// Stored as an Int32 and widened to float on load.
				TotalPlayTime = (float)reader.ReadInt32();

				m_bBGMFlag = reader.ReadBoolean();
				m_bSoundFlag = reader.ReadBoolean();
				m_bPushNotificationFlag = reader.ReadBoolean();
				m_nFreeRevivalCount = reader.ReadInt32();

				//장비종류 갯수만큼 읽어온다
				int EquipSize = reader.ReadInt32();
				for(int i = 0; i < EquipSize; i++) {
					// The position in the stream is cast to the equipment type, so the save order
					// follows the enum order.
					m_vEquipStorage[(DefineEnum.EquipmentType)i] = reader.ReadInt32();
				}

				m_nAchievementCompleteCount = reader.ReadInt32();
				int vSize = reader.ReadInt32();
				for(int i = 0; i < vSize; i++) {
					// All five fields are read before matching so the stream stays aligned even
					// when the record matches nothing. A record is applied only where nIndex is
					// below the achievement count and equals an entry's own nIndex.
					int nIndex = reader.ReadInt32();
					int nOrder = reader.ReadInt32();
					long nRewardConditionCount = reader.ReadInt64();
					long nRewardConditionCountMax = reader.ReadInt64();
					bool bCompleteFlag = reader.ReadBoolean();

					for(int j = 0; j < m_vAchievementData.Count; j++) {
						if(m_vAchievementData.Count > nIndex) {
							if(m_vAchievementData[(DefineEnum.AchievementConditionType)j] != null && m_vAchievementData[(DefineEnum.AchievementConditionType)j].nIndex == nIndex) {
								m_vAchievementData[(DefineEnum.AchievementConditionType)j].nOrder = nOrder;
								m_vAchievementData[(DefineEnum.AchievementConditionType)j].nRewardConditionCount = nRewardConditionCount;
								m_vAchievementData[(DefineEnum.AchievementConditionType)j].nRewardConditionCountMax = nRewardConditionCountMax;
								m_vAchievementData[(DefineEnum.AchievementConditionType)j].bCompleteFlag = bCompleteFlag;
							}
						}
					}
				}

				// Story data is initialized before the saved values overwrite it.
				Storyinitialize();

				int StorySize = reader.ReadInt32();
				for(int i = 0; i < StorySize; i++) {
					// Saved entries past the in-memory list are still read and discarded, which
					// keeps the following fields aligned. The same pattern is used for death
					// counts, skills and items.
					if(m_vStoryData.Count <= i) {
						reader.ReadInt32();
						reader.ReadInt32();
						reader.ReadBoolean();
						reader.ReadBoolean();
					} else {
						m_vStoryData[i].nIndex = reader.ReadInt32();
						m_vStoryData[i].nWantedNowCount = reader.ReadInt32();
						m_vStoryData[i].bCompleteFlag = reader.ReadBoolean();
						m_vStoryData[i].bStoryScenePlayFlag = reader.ReadBoolean();
					}
				}

				//몬스터 갯수만큼 읽어옴 (세이브 파일에 저장된 갯수)
				int DeathCountSize = reader.ReadInt32();
				for(int i = 0; i < DeathCountSize; i++) {
					if(m_vMonsterDeathCountData.Count <= i) {
						reader.ReadInt32();
					} else {
						m_vMonsterDeathCountData[i] = reader.ReadInt32();
					}
				}

				int HeroSkillDataSize = reader.ReadInt32();
				
				for(int i = 0; i < HeroSkillDataSize; i++) {
					if(m_vHeroSkillData.Count <= i) {
						reader.ReadInt32();
						reader.ReadBoolean();
					} else {
						m_vHeroSkillData[i].nSkillLevel = reader.ReadInt32();
						m_vHeroSkillData[i].bSkillUnlockStateFlag = reader.ReadBoolean();
					}
				}

				int HeroItemDataSize = reader.ReadInt32();
				for(int i = 0; i < HeroItemDataSize; i++) {
					if(m_vHeroItemData.Count <= i) {
						reader.ReadInt32();
					} else {
						m_vHeroItemData[i].nItemCount = reader.ReadInt32();
					}
				}

				//스토어 부스트 갯수만큼 읽어옴 (세이브 파일에 저장된 갯수)
				int StoreBuffDataSize = reader.ReadInt32();
				for(int i = 0; i < StoreBuffDataSize; i++) {
					// Time is stored as an integer in thousandths, so 1500 loads as 1.5.
					m_vStoreBuffData[i].fTime = (float)reader.ReadInt32() * 0.001f;
					m_vStoreBuffData[i].bUseFlag = reader.ReadBoolean();
				}

				int AttackerFairyDataSize = reader.ReadInt32();
				for(int i = 0; i < AttackerFairyDataSize; i++) {
					vAttackerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)reader.ReadInt32();
				}
				int HealerFairyDataSize = reader.ReadInt32();
				for(int i = 0; i < HealerFairyDataSize; i++) {
					vHealerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)reader.ReadInt32();
				}

				int PlayRewardSize = reader.ReadInt32();
				for(int i = 0; i < PlayRewardSize; i++) {
					if(i >= m_vPlayRewardData.Count) {
						reader.ReadBoolean();
					} else {
						// A null slot still consumes its boolean so the stream stays aligned.
						if(m_vPlayRewardData[i] != null) {
							m_vPlayRewardData[i].bRewardCompleteFlag = reader.ReadBoolean();
						} else {
							reader.ReadBoolean();
						}
					}
				}
				PlayRewardTime = reader.ReadInt32();

				nReviewPopupActiveCount = reader.ReadInt32();
				bReviewPopupCompleteFlag = reader.ReadBoolean();

				int StoreBuyCount = reader.ReadInt32();
				for(int i = 0; i < StoreBuyCount; i++) {
					m_vStoreBuffAddData[i] = reader.ReadInt32();
					m_vStoreBuffActiveFlag[i] = reader.ReadBoolean();
				}

				// Exactly 10 skill-use records follow, with no count prefix.
				for(int i = 0; i < 10; i++) {
					vSkillUsedInfo[i].eNowUsedState = (DefineEnum.SkillUseDataSaveState)reader.ReadInt32();
					vSkillUsedInfo[i].nWaitTime = reader.ReadInt32();
				}

				// There is no count prefix here either. The number of flags read equals the
				// in-memory array length, so that length must match what was saved.
				for(int i = 0; i < m_bTutorialProgress.Length; i++)
				{
					m_bTutorialProgress[i] = reader.ReadBoolean();
				}

				int nHudleRewardData = reader.ReadInt32();
				for(int i = 0; i < nHudleRewardData; i++)
				{
					vHudleRewardData[i].bCompleteFlag = reader.ReadBoolean();
				}

				int nPackageProductData = reader.ReadInt32();
				for(int i = 0; i < nPackageProductData; i++)
				{
					vPackageProductData[i].bPackageBuyFlag = reader.ReadBoolean();
				}

				int GpAchievementInfoCount = reader.ReadInt32();
				for(int i = 0; i < GpAchievementInfoCount; i++)
				{
					vGPAchievementInfo[i].bCompleteFlag = reader.ReadBoolean();
				}

				//부스트 아이템 리딜
				int AdLimitTimeDateSize = reader.ReadInt32();
				for(int i = 0; i < AdLimitTimeDateSize; i++) {
					// Each time is restored from its tick count.
					AdLimitTimeDate[i] = new DateTime(reader.ReadInt64());
				}

				m_bPaidVersionFlag = reader.ReadBoolean();

				int RuneInfoCount = reader.ReadInt32();
				for(int i = 0; i < RuneInfoCount; i++)
				{
                    m_vRuneInfoList[(DefineEnum.RuneType)i].nRuneLevel = reader.ReadInt32();
                    m_vRuneInfoList[(DefineEnum.RuneType)i].nRuneValue = reader.ReadInt32();
				}

				int CouponUseCount = reader.ReadInt32();
				vCouponUseData.Clear();
				for(int i = 0; i < CouponUseCount; i++)
				{
					// Each code is a length-prefixed UTF-8 string. Keys run 0 to n-1 because
					// isUsedCoupon looks entries up by consecutive index.
					vCouponUseData.Add(i, Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32())));
				}

				int FairyLevelCount = reader.ReadInt32();
				m_vFairyLevel.Clear();
				for(int i = 0; i < FairyLevelCount; i++)
				{
					// C# evaluates arguments left to right, so the key is read from the stream
					// before the value.
					m_vFairyLevel.Add(reader.ReadInt32(), reader.ReadInt32());
				}

				// Set only after every field was read, so a failed read leaves it unchanged.
				LoadDataFileCompleteFlag = true;

				if(m_bBackupFileLoadFlag)
					m_bBackupFileLoadFlag = false;
			}
		}

	}

	/// <summary>
	/// Returns the MD5 of the cached file as 32 lowercase hex characters with the dashes removed,
	/// or an empty string when the existence check fails.
	/// </summary>
	public string getCouponDataHashData()
	{
		if(Util.instance.ExistsFileData("SaveData2.Data"))
		{
			using (var md5 = MD5.Create())
			{
				using (var stream = File.OpenRead(Application.temporaryCachePath + "/SaveData2.Data"))
				{
					return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty).ToLower();
				}
			}
		}

		return string.Empty;
	}

	//쿠폰발송코드 등록
	public bool useCoupon(string couponText)
	{
		//쿠폰 사용 리스트에 있으면 false
		if(isUsedCoupon(couponText))
		{
			return false;
		} else {
			// Using the current Count as the key keeps keys consecutive from 0. The new code is
			// saved immediately.
			vCouponUseData.Add(vCouponUseData.Count, couponText);
			SaveDataFile();
			return true;
		}
	}

	public bool isUsedCoupon(string couponText)
	{
		//이미 사용된 쿠폰인지 검색한다
		for(int i = 0; i < vCouponUseData.Count; i++)
		{
			// Exact, case-sensitive string comparison.
			if(vCouponUseData[i].Equals(couponText))
			{
				return true;
			}
		}

		return false;
	}

	public byte[] AES_Encrypt(byte[] bytesToBeEncrypted, byte[] passwordBytes)
	{
		byte[] encryptedBytes = null;

		using (MemoryStream ms = new MemoryStream())
		{
			using (RijndaelManaged AES = new RijndaelManaged())
			{
				AES.KeySize = 256;
				AES.BlockSize = 128;

				// Key and IV both come from the same derived byte stream: 32 bytes for the 256-bit
				// key, then the next 16 for the IV. AES_Decrypt must derive them the same way to
				// reverse this.
				var key = new Rfc2898DeriveBytes(passwordBytes, saltBytes, 1000);
				AES.Key = key.GetBytes(AES.KeySize / 8);
				AES.IV = key.GetBytes(AES.BlockSize / 8);

				AES.Mode = CipherMode.CBC;

				using (var cs = new CryptoStream(ms, AES.CreateEncryptor(), CryptoStreamMode.Write))
				{
					cs.Write(bytesToBeEncrypted, 0, bytesToBeEncrypted.Length);
					// Closing the crypto stream writes the final padded block into the memory
					// stream, and ToArray still works on the closed memory stream afterwards.
					cs.Close();
				}
				encryptedBytes = ms.ToArray();
			}
		}

		return encryptedBytes;
	}

	public byte[] AESEncrypt128(byte[] Input, string key)
	{
		RijndaelManaged RijndaelCipher = new RijndaelManaged();

		byte[] PlainText = Input;

		//암호화키 랜덤부분
		byte[] SaltValue	= Encoding.ASCII.GetBytes(key.Length.ToString());
		var SecretKey		= new PasswordDeriveBytes(key, SaltValue);

		// The 32 derived bytes make a 256-bit key and the next 16 make the IV. The default
		// Rijndael settings give 128-bit blocks, CBC mode and PKCS7 padding.
		ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(SecretKey.GetBytes(32), SecretKey.GetBytes(16));

		MemoryStream memoryStream = new MemoryStream();
		CryptoStream cryptoStream = new CryptoStream(memoryStream, Encryptor, CryptoStreamMode.Write);
		cryptoStream.Write(PlainText, 0, PlainText.Length);
		// Flushing the final block appends the padding, so the output is rounded up to the next
		// multiple of 16 bytes.
		cryptoStream.FlushFinalBlock();

		byte[]	CipherBytes = memoryStream.ToArray();

		memoryStream.Close();
		cryptoStream.Close();

		return CipherBytes;
	}


	public byte[] AESDecrypt128(byte[] Input, string key)
	{
		//RijndaelManaged객체 선언
		RijndaelManaged RijndaelCipher = new RijndaelManaged();

		//byte배열로 형변환
		byte[] EncryptedData = Input;

		//암호화키 랜덤부분
		byte[] SaltValue	= Encoding.ASCII.GetBytes(key.Length.ToString());
		// Key and IV are derived exactly as in AESEncrypt128, so the same key string reverses that
		// method.
		var SecretKey		= new PasswordDeriveBytes(key, SaltValue);

		//Decryptor 객체를 만든다.
		ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(SecretKey.GetBytes(32), SecretKey.GetBytes(16));

		MemoryStream  memoryStream = new MemoryStream(Input);
		CryptoStream  cryptoStream = new CryptoStream(memoryStream, Decryptor, CryptoStreamMode.Read);

		// Ciphertext is never shorter than the plaintext, so a buffer of the input's length can
		// hold the result. Bytes after the decrypted data stay zero, and readers stop after the
		// fields they expect.
		byte[] PlainText = new byte[Input.Length];

		// Reads until the buffer is full or the stream ends, without throwing at the end.
		int DecryptedCount = cryptoStream.ReadAtLeast(PlainText, PlainText.Length, false);

		memoryStream.Close();
		cryptoStream.Close();

		return PlainText;
	}

	public byte[] AES_Decrypt(byte[] bytesToBeDecrypted, byte[] passwordBytes)
	{
		byte[] decryptedBytes = null;

		using (MemoryStream ms = new MemoryStream())
		{
			using (RijndaelManaged AES = new RijndaelManaged())
			{
				AES.KeySize = 256;
				AES.BlockSize = 128;

				var key = new Rfc2898DeriveBytes(passwordBytes, saltBytes, 1000);
				AES.Key = key.GetBytes(AES.KeySize / 8);
				AES.IV = key.GetBytes(AES.BlockSize / 8);

				AES.Mode = CipherMode.CBC;

				using (var cs = new CryptoStream(ms, AES.CreateDecryptor(), CryptoStreamMode.Write))
				{
					cs.Write(bytesToBeDecrypted, 0, bytesToBeDecrypted.Length);
					cs.Close();
				}
				decryptedBytes = ms.ToArray();
			}
		}

		return decryptedBytes;
	}

	public byte[] DecryptFile(byte[] bytesToBeDecrypted)
	{
		// Save files and the coupon resource are both decrypted with strCouponPassword through the
		// AESDecrypt128 path.
		return AESDecrypt128(bytesToBeDecrypted, strCouponPassword);
	}

	public void EncryptFile(string fileEncrypted, byte[] bytesToBeEncrypted)
	{
		// Encrypts with the same key and writes the whole file in one call.
		File.WriteAllBytes (fileEncrypted, AESEncrypt128(bytesToBeEncrypted, strCouponPassword));
	}

	/// <summary>
	/// Returns the first record whose code matches exactly, or null.
	/// </summary>
	public DefineStruct.couponObject GetLocalCouponData(string couponText)
	{
		for(int i = 0; i < vCouponLocalData.Count; i++)
		{
			if(vCouponLocalData[i].strCouponText.Equals(couponText))
			{
				return vCouponLocalData[i];
			}
		}

		return null;
	}

	public void ReadCounponData()
	{
		// Loads the bundled coupon table as raw bytes from Resources and decrypts it with the
		// save-file key.
		TextAsset bindata = Resources.Load (CouponPath) as TextAsset;
		using (MemoryStream xmlStream = new MemoryStream(DecryptFile(bindata.bytes)))
		{
			using (BinaryReader reader = new BinaryReader(xmlStream))
			{
				UTF8Encoding encoding = new UTF8Encoding(true);//유니코드를 위한코드
				int nTextSize = reader.ReadInt32();
				// The header string is length-prefixed and is read before the record count.
				string localAccount = encoding.GetString(reader.ReadBytes(nTextSize));

				int vListPower = reader.ReadInt32();
				
				for(int i = 0; i < vListPower; i++)
				{
					DefineStruct.couponObject tempData = new DefineStruct.couponObject();
					int couponTextSize = reader.ReadInt32();
					tempData.strCouponText = encoding.GetString(reader.ReadBytes(couponTextSize));
					tempData.dateTimeLimit = new DateTime(reader.ReadInt64());
					tempData.ProductType = (DefineEnum.CouponProductType)reader.ReadInt32();
					tempData.ProductCount = reader.ReadInt32();

					// Records are appended to the list, which is not cleared here.
					vCouponLocalData.Add(tempData);
				}
			}
		}

	}
}
