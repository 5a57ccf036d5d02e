/*
 * Saves and loads the player's progress as a binary record. Fields carry no tags: lists are
 * prefixed with a count and everything else is found only by position. SaveDataFile writes every
 * field to memory and passes the bytes to EncryptFile for SaveData.Data. It then copies the result
 * to SuperSaveData.Data, and now and then to SuperSaveData.Back. It does nothing until
 * LoadDataFileCompleteFlag is set, and nothing while another save is running. ReadDataFile hands
 * off to FinalReadDataFile when SuperSaveData.Data is found; otherwise it decrypts an older
 * RealSaveData.Data or SaveData.Data with DES and reads it field by field into the same members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using TorsaZa;
using UnityEngine;

public partial class DataManager : MonoBehaviour
{
	/// <summary>
	/// Serializes the whole state and writes it out. It returns without queuing anything when a
	/// save is already running, when loading has not finished, or when NotSaveFlag is set, so a
	/// skipped save is simply lost until the next call.
	/// </summary>
	public void SaveDataFile()
	{
		// Saving before the load completes would overwrite the file on disk with in-memory
		// defaults. The busy flag turns a re-entrant call into a no-op.
		if (m_bNowSavingFlag || !LoadDataFileCompleteFlag)
		{
			return;
		}
		if (NotSaveFlag)
		{
			return;
		}
		m_bNowSavingFlag = true;
		try
		{
		using (MemoryStream memoryStream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(memoryStream))
			{
				// Fields are written by position only, so adding, removing or reordering any of
				// them changes the layout that a reader must follow. Each value's width comes from
				// the BinaryWriter overload its type selects.
				bw.Write(CH.GameVersion);
				bw.Write(m_bFirstPlayFlag);
				bw.Write(m_nGold);
				bw.Write(m_nMagicStone);
				bw.Write(m_nAccMagicStone);
				bw.Write(m_nNowWave);
				bw.Write(m_nAccGold);
				bw.Write(m_nDeathAfterLiveCount);
				bw.Write(m_nTouchHealCount);
				bw.Write(m_nDeathCount);
				bw.Write(m_nSkillUseCount);
				bw.Write(m_nCharacterUpgradeCount);
				bw.Write(m_nSkillUpgradeCount);
				bw.Write(m_nMonsterKillCount);
				bw.Write(m_nGetItemCount);
				bw.Write(m_nTreasureBoxGetCount);
				bw.Write(m_nEquipmentUpgradeCount);
				bw.Write(m_nWatchAdCount);
				bw.Write(m_nMonsterKillScore);
				bw.Write(m_nLastPlayWave);
				bw.Write(m_nHeroAttLevel);
				bw.Write(m_nHeroSwordLevel);
				bw.Write(m_nHeroHpLevel);
				bw.Write(m_nHeroDefLevel);
				bw.Write(m_nHeroCriticalLevel);
				bw.Write(m_nHeroRecoveryLevel);
				// The cast to int drops any fractional part of the play time.
				bw.Write((int)TotalPlayTime);
				bw.Write(m_bBGMFlag);
				bw.Write(m_bSoundFlag);
				bw.Write(m_bPushNotificationFlag);
				bw.Write(m_nFreeRevivalCount);
				// Equipment slots are fixed at four. The count is written as a literal, and each
				// slot is looked up as the EquipmentType with value 0 to 3.
				bw.Write(4);
				for (int i = 0; i < 4; i++)
				{
					bw.Write(m_vEquipStorage[(DefineEnum.EquipmentType)i]);
				}
				bw.Write(m_nAchievementCompleteCount);
				// Each position i is looked up as the AchievementConditionType with value i, so
				// the entries must be keyed 0 to Count-1. Five fields follow for each entry.
				bw.Write(m_vAchievementData.Count);
				for (int i = 0; i < m_vAchievementData.Count; i++)
				{
					bw.Write(m_vAchievementData[(DefineEnum.AchievementConditionType)i].nIndex);
					bw.Write(m_vAchievementData[(DefineEnum.AchievementConditionType)i].nOrder);
					bw.Write(m_vAchievementData[(DefineEnum.AchievementConditionType)i].nRewardConditionCount);
					bw.Write(m_vAchievementData[(DefineEnum.AchievementConditionType)i].nRewardConditionCountMax);
					bw.Write(m_vAchievementData[(DefineEnum.AchievementConditionType)i].bCompleteFlag);
				}
				bw.Write(m_vStoryData.Count);
				for (int i = 0; i < m_vStoryData.Count; i++)
				{
					bw.Write(m_vStoryData[i].nIndex);
					bw.Write(m_vStoryData[i].nWantedNowCount);
					bw.Write(m_vStoryData[i].bCompleteFlag);
					bw.Write(m_vStoryData[i].bStoryScenePlayFlag);
				}
				bw.Write(m_vMonsterDeathCountData.Count);
				for (int i = 0; i < m_vMonsterDeathCountData.Count; i++)
				{
					bw.Write(m_vMonsterDeathCountData[i]);
				}
				bw.Write(m_vHeroSkillData.Count);
				for (int i = 0; i < m_vHeroSkillData.Count; i++)
				{
					bw.Write(m_vHeroSkillData[i].nSkillLevel);
					bw.Write(m_vHeroSkillData[i].bSkillUnlockStateFlag);
				}
				bw.Write(m_vHeroItemData.Count);
				for (int i = 0; i < m_vHeroItemData.Count; i++)
				{
					bw.Write(m_vHeroItemData[i].nItemCount);
				}
				bw.Write(m_vStoreBuffData.Length);
				for (int i = 0; i < m_vStoreBuffData.Length; i++)
				{
					// Remaining time is stored as integer milliseconds: 12.5 becomes 12500, and
					// anything under a millisecond is dropped.
					bw.Write((int)(m_vStoreBuffData[i].fTime * 1000f));
					bw.Write(m_vStoreBuffData[i].bUseFlag);
				}
				bw.Write(vAttackerFairyInfo.Count);
				for (int i = 0; i < vAttackerFairyInfo.Count; i++)
				{
					bw.Write((int)vAttackerFairyInfo[i].ePurchaseState);
				}
				bw.Write(vHealerFairyInfo.Count);
				for (int i = 0; i < vHealerFairyInfo.Count; i++)
				{
					bw.Write((int)vHealerFairyInfo[i].ePurchaseState);
				}
				bw.Write(m_vPlayRewardData.Count);
				for (int i = 0; i < m_vPlayRewardData.Count; i++)
				{
					bw.Write(m_vPlayRewardData[i].bRewardCompleteFlag);
				}
				bw.Write((int)PlayRewardTime);
				bw.Write(nReviewPopupActiveCount);
				bw.Write(bReviewPopupCompleteFlag);
				// One count covers two parallel arrays, so m_vStoreBuffActiveFlag must be at least
				// as long as m_vStoreBuffAddData.
				bw.Write(m_vStoreBuffAddData.Length);
				for (int i = 0; i < m_vStoreBuffAddData.Length; i++)
				{
					bw.Write(m_vStoreBuffAddData[i]);
					bw.Write(m_vStoreBuffActiveFlag[i]);
				}
				// There are exactly ten skill slots and no count prefix. A slot in the NotUse
				// state stores 0 in place of its wait time.
				for (int i = 0; i < 10; i++)
				{
					bw.Write((int)vSkillUsedInfo[i].eNowUsedState);
					if (vSkillUsedInfo[i].eNowUsedState == DefineEnum.SkillUseDataSaveState.NotUse)
					{
						bw.Write(0);
					}
					else
					{
						bw.Write(vSkillUsedInfo[i].nWaitTime);
					}
				}
				// There is no count prefix here: the number of tutorial flags is implied by the
				// array length, so changing that length shifts every field after it.
				for (int i = 0; i < m_bTutorialProgress.Length; i++)
				{
					bw.Write(m_bTutorialProgress[i]);
				}
				bw.Write(vHudleRewardData.Count);
				for (int i = 0; i < vHudleRewardData.Count; i++)
				{
					bw.Write(vHudleRewardData[i].bCompleteFlag);
				}
				bw.Write(vPackageProductData.Count);
				for (int i = 0; i < vPackageProductData.Count; i++)
				{
					bw.Write(vPackageProductData[i].bPackageBuyFlag);
				}
				bw.Write(vGPAchievementInfo.Count);
				for (int i = 0; i < vGPAchievementInfo.Count; i++)
				{
					bw.Write(vGPAchievementInfo[i].bCompleteFlag);
				}
				bw.Write(AdLimitTimeDate.Length);
				for (int i = 0; i < AdLimitTimeDate.Length; i++)
				{
					// Each date is stored as its 64-bit tick count, which keeps the full DateTime
					// value.
					bw.Write(AdLimitTimeDate[i].Ticks);
				}
				// A constant true marker comes next. It is followed by rune entries looked up as
				// RuneType 0 to Count-1, with two values each.
				bw.Write(true);
				bw.Write(m_vRuneInfoList.Count);
				for (int i = 0; i < m_vRuneInfoList.Count; i++)
				{
					bw.Write(m_vRuneInfoList[(DefineEnum.RuneType)i].nRuneLevel);
					bw.Write(m_vRuneInfoList[(DefineEnum.RuneType)i].nRuneValue);
				}
				// Used coupons (as the legacy record stores them), so a used code stays used after a load.
				bw.Write(vCouponUseData.Count);
				for (int i = 0; i < vCouponUseData.Count; i++)
				{
					// The length prefix counts UTF-8 bytes, not characters. A five-letter ASCII
					// code writes 5, while each non-ASCII letter adds two or more bytes.
					byte[] coupon = Encoding.UTF8.GetBytes(vCouponUseData[i]);
					bw.Write(coupon.Length);
					bw.Write(coupon);
				}
				// Fairy levels above 1, by their key.
				bw.Write(m_vFairyLevel.Count);
				// Each pair is written key first, then level, in whatever order the enumeration
				// yields.
				foreach (KeyValuePair<int, int> fairyLevel in m_vFairyLevel)
				{
					bw.Write(fairyLevel.Key);
					bw.Write(fairyLevel.Value);
				}
				// The whole plaintext buffer goes to EncryptFile at once, and the copy to
				// SuperSaveData.Data follows it. If EncryptFile throws, the copy is skipped and
				// the previous SuperSaveData.Data stays in place.
				EncryptFile(Application.persistentDataPath + "/SaveData.Data", memoryStream.ToArray());
				Util.instance.CopyFile(Application.persistentDataPath + "/SaveData.Data", Application.persistentDataPath + "/SuperSaveData.Data");
				// This is a rolling backup. Once the counter passes 5 it is reset to 0 and then
				// incremented to 1, so the next five saves make no backup and the sixth copies
				// again.
				if (SaveBackupDataCount > 5)
				{
					Util.instance.CopyFileEx(Application.persistentDataPath + "/SuperSaveData.Data", Application.persistentDataPath + "/SuperSaveData.Back");
					SaveBackupDataCount = 0;
				}
				SaveBackupDataCount++;
			}
		}
		}
		finally
		{
			// Cleared even when a write throws (a full disk), or every later save would be skipped.
			m_bNowSavingFlag = false;
		}
	}

	/// <summary>
	/// Loads progress at startup. It prefers SuperSaveData.Data through FinalReadDataFile, and
	/// otherwise reads the first of three older encrypted files it finds. On the older-file path
	/// and on any failure, LoadDataFileCompleteFlag ends up true, which is what lets SaveDataFile
	/// run. A file that fails partway leaves in place the fields read before the failure.
	/// </summary>
	public void ReadDataFile()
	{
		// These are declared outside the try blocks so the finally at the end can close whichever
		// of them were opened.
		BinaryReader binaryReader = null;
		CryptoStream cryptoStream = null;
		FileStream fileStream = null;
		// When SuperSaveData.Data is found, reading is handed to FinalReadDataFile and the method
		// returns. On this path the completion flag is set here only if that call throws, and the
		// social save request below is not made.
		if (Util.instance.ExistsFileDataToDataPath("SuperSaveData.Data"))
		{
			try
			{
				FinalReadDataFile();
			}
			catch (Exception ex)
			{
				LoadDataFileCompleteFlag = true;
				Debug.Log("telviNo " + ex.Message + " : Create file was fail");
			}
			return;
		}
		try
		{
			// The flag is set before any file is opened, so even an early failure lets saving
			// resume.
			LoadDataFileCompleteFlag = true;
			// Files are tried in this order: RealSaveData.Data under persistentDataPath with the
			// newer key, then RealSaveData.Data and SaveData.Data under temporaryCachePath with
			// the older key. Only the first match is opened.
			if (Util.instance.ExistsFileDataToDataPath("RealSaveData.Data"))
			{
				fileStream = new FileStream(Application.persistentDataPath + "/RealSaveData.Data", FileMode.Open);
				DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
				// DES uses the same string for both key and IV, so it must encode to exactly 8
				// ASCII bytes. Any other length makes the setter throw, and the catch below ends
				// the load.
				dESCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);
				dESCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);
				cryptoStream = new CryptoStream(fileStream, dESCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Read);
				binaryReader = new BinaryReader(cryptoStream);
			}
			else if (Util.instance.ExistsFileData("RealSaveData.Data"))
			{
				// Before the old cache-path file is read, a copy of it is kept as
				// RealSaveData_Back.Data under persistentDataPath.
				Util.instance.CopyFileEx(Application.temporaryCachePath + "/RealSaveData.Data", Application.persistentDataPath + "/RealSaveData_Back.Data");
				fileStream = new FileStream(Application.temporaryCachePath + "/RealSaveData.Data", FileMode.Open);
				DESCryptoServiceProvider dESCryptoServiceProvider2 = new DESCryptoServiceProvider();
				dESCryptoServiceProvider2.Key = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
				dESCryptoServiceProvider2.IV = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
				cryptoStream = new CryptoStream(fileStream, dESCryptoServiceProvider2.CreateDecryptor(), CryptoStreamMode.Read);
				binaryReader = new BinaryReader(cryptoStream);
			}
			else if (Util.instance.ExistsFileData("SaveData.Data"))
			{
				// This branch uses the same backup name as the one above, so whichever cache file
				// is found ends up as RealSaveData_Back.Data.
				Util.instance.CopyFileEx(Application.temporaryCachePath + "/SaveData.Data", Application.persistentDataPath + "/RealSaveData_Back.Data");
				fileStream = new FileStream(Application.temporaryCachePath + "/SaveData.Data", FileMode.Open);
				DESCryptoServiceProvider dESCryptoServiceProvider3 = new DESCryptoServiceProvider();
				dESCryptoServiceProvider3.Key = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
				dESCryptoServiceProvider3.IV = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
				cryptoStream = new CryptoStream(fileStream, dESCryptoServiceProvider3.CreateDecryptor(), CryptoStreamMode.Read);
				binaryReader = new BinaryReader(cryptoStream);
			}
			// When no save file exists at all, the reader stays null and the first read in the
			// next try throws. That try's catch and finally still run, so the flag is set and the
			// social save request is made if the player is logged in.
			if (fileStream == null)
			{
				LoadDataFileCompleteFlag = true;
			}
		}
		catch (Exception ex)
		{
			// A failure while opening or setting up decryption returns before the reading try, so
			// neither its finally nor the social request runs.
			LoadDataFileCompleteFlag = true;
			Debug.Log("telviNo " + ex.Message + " : Create file was fail");
			return;
		}
		try
		{
			// Fields are consumed strictly in stored order, and each Read call must match the
			// width of what was stored; for example, gold and accumulated gold are 64-bit here.
			int nFileVersion = binaryReader.ReadInt32();
			m_bFirstPlayFlag = binaryReader.ReadBoolean();
			m_nGold = binaryReader.ReadInt64();
			m_nMagicStone = binaryReader.ReadInt32();
			m_nAccMagicStone = binaryReader.ReadInt32();
			m_nNowWave = binaryReader.ReadInt32();
			m_nAccGold = binaryReader.ReadInt64();
			m_nDeathAfterLiveCount = binaryReader.ReadInt32();
			m_nTouchHealCount = binaryReader.ReadInt32();
			m_nDeathCount = binaryReader.ReadInt32();
			m_nSkillUseCount = binaryReader.ReadInt32();
			m_nCharacterUpgradeCount = binaryReader.ReadInt32();
			m_nSkillUpgradeCount = binaryReader.ReadInt32();
			m_nMonsterKillCount = binaryReader.ReadInt32();
			m_nGetItemCount = binaryReader.ReadInt32();
			m_nTreasureBoxGetCount = binaryReader.ReadInt32();
			m_nEquipmentUpgradeCount = binaryReader.ReadInt32();
			m_nWatchAdCount = binaryReader.ReadInt32();
			m_nMonsterKillScore = binaryReader.ReadInt32();
			m_nLastPlayWave = binaryReader.ReadInt32();
			// This value is derived, not stored: wave 2500 gives ceil(2.5) = 3, wave 1000 gives 1,
			// and wave 0 gives 0.
			m_nTotalLevel = Mathf.CeilToInt((float)m_nNowWave / 1000f);
			m_nHeroAttLevel = binaryReader.ReadInt32();
			m_nHeroSwordLevel = binaryReader.ReadInt32();
			m_nHeroHpLevel = binaryReader.ReadInt32();
			m_nHeroDefLevel = binaryReader.ReadInt32();
			m_nHeroCriticalLevel = binaryReader.ReadInt32();
			m_nHeroRecoveryLevel = binaryReader.ReadInt32();
			TotalPlayTime = binaryReader.ReadInt32();
			m_bBGMFlag = binaryReader.ReadBoolean();
			m_bSoundFlag = binaryReader.ReadBoolean();
			m_bPushNotificationFlag = binaryReader.ReadBoolean();
			m_nFreeRevivalCount = binaryReader.ReadInt32();
			int nEquipmentCount = binaryReader.ReadInt32();
			for (int i = 0; i < nEquipmentCount; i++)
			{
				m_vEquipStorage[(DefineEnum.EquipmentType)i] = binaryReader.ReadInt32();
			}
			m_nAchievementCompleteCount = binaryReader.ReadInt32();
			int nAchievementCount = binaryReader.ReadInt32();
			for (int i = 0; i < nAchievementCount; i++)
			{
				// All five values are read before searching, so the stream stays aligned even when
				// no entry matches. A record is applied to every entry whose nIndex equals it, and
				// only when that index is below the entry count; otherwise it is dropped.
				int nAchievementIndex = binaryReader.ReadInt32();
				int nAchievementOrder = binaryReader.ReadInt32();
				long nConditionCount = binaryReader.ReadInt64();
				long nConditionMaxCount = binaryReader.ReadInt64();
				bool bComplete = binaryReader.ReadBoolean();
				for (int j = 0; j < m_vAchievementData.Count; j++)
				{
					if (m_vAchievementData.Count > nAchievementIndex && m_vAchievementData[(DefineEnum.AchievementConditionType)j] != null && m_vAchievementData[(DefineEnum.AchievementConditionType)j].nIndex == nAchievementIndex)
					{
						m_vAchievementData[(DefineEnum.AchievementConditionType)j].nOrder = nAchievementOrder;
						m_vAchievementData[(DefineEnum.AchievementConditionType)j].nRewardConditionCount = nConditionCount;
						m_vAchievementData[(DefineEnum.AchievementConditionType)j].nRewardConditionCountMax = nConditionMaxCount;
						m_vAchievementData[(DefineEnum.AchievementConditionType)j].bCompleteFlag = bComplete;
					}
				}
			}
			// This runs before the story records are read, so stored values overwrite whatever it
			// sets for the entries the file covers. Entries beyond the stored count keep its
			// values.
			Storyinitialize();
			int nStoryCount = binaryReader.ReadInt32();
			for (int i = 0; i < nStoryCount; i++)
			{
				// Records past the current list length are read and discarded to keep the stream
				// aligned, and the list is never grown. The monster, skill and item loops below
				// follow the same rule.
				if (m_vStoryData.Count <= i)
				{
					binaryReader.ReadInt32();
					binaryReader.ReadInt32();
					binaryReader.ReadBoolean();
					binaryReader.ReadBoolean();
				}
				else
				{
					m_vStoryData[i].nIndex = binaryReader.ReadInt32();
					m_vStoryData[i].nWantedNowCount = binaryReader.ReadInt32();
					m_vStoryData[i].bCompleteFlag = binaryReader.ReadBoolean();
					m_vStoryData[i].bStoryScenePlayFlag = binaryReader.ReadBoolean();
				}
			}
			int nMonsterDeathCount = binaryReader.ReadInt32();
			for (int i = 0; i < nMonsterDeathCount; i++)
			{
				if (m_vMonsterDeathCountData.Count <= i)
				{
					binaryReader.ReadInt32();
				}
				else
				{
					m_vMonsterDeathCountData[i] = binaryReader.ReadInt32();
				}
			}
			int nHeroSkillCount = binaryReader.ReadInt32();
			for (int i = 0; i < nHeroSkillCount; i++)
			{
				if (m_vHeroSkillData.Count <= i)
				{
					binaryReader.ReadInt32();
					binaryReader.ReadBoolean();
					continue;
				}
				m_vHeroSkillData[i].nSkillLevel = binaryReader.ReadInt32();
				m_vHeroSkillData[i].bSkillUnlockStateFlag = binaryReader.ReadBoolean();
			}
			int nHeroItemCount = binaryReader.ReadInt32();
			for (int i = 0; i < nHeroItemCount; i++)
			{
				if (m_vHeroItemData.Count <= i)
				{
					binaryReader.ReadInt32();
				}
				else
				{
					m_vHeroItemData[i].nItemCount = binaryReader.ReadInt32();
				}
			}
			// The stored count is used directly as the index here and in the fairy, reward,
			// package, achievement and date loops below, so it must not exceed the target's
			// length. If it does, the indexer throws and the catch ends the load with the fields
			// read so far.
			int nStoreBuffCount = binaryReader.ReadInt32();
			for (int i = 0; i < nStoreBuffCount; i++)
			{
				// Stored milliseconds are converted back to seconds: 12500 becomes 12.5.
				m_vStoreBuffData[i].fTime = (float)binaryReader.ReadInt32() * 0.001f;
				m_vStoreBuffData[i].bUseFlag = binaryReader.ReadBoolean();
			}
			int nAttackFairyCount = binaryReader.ReadInt32();
			for (int i = 0; i < nAttackFairyCount; i++)
			{
				vAttackerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)binaryReader.ReadInt32();
			}
			int nHealerFairyCount = binaryReader.ReadInt32();
			for (int i = 0; i < nHealerFairyCount; i++)
			{
				vHealerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)binaryReader.ReadInt32();
			}
			int nPlayTimeRewardCount = binaryReader.ReadInt32();
			for (int i = 0; i < nPlayTimeRewardCount; i++)
			{
				// Out-of-range and null entries still consume their boolean so that later fields
				// stay aligned.
				if (i >= m_vPlayRewardData.Count)
				{
					binaryReader.ReadBoolean();
				}
				else if (m_vPlayRewardData[i] != null)
				{
					m_vPlayRewardData[i].bRewardCompleteFlag = binaryReader.ReadBoolean();
				}
				else
				{
					binaryReader.ReadBoolean();
				}
			}
			PlayRewardTime = binaryReader.ReadInt32();
			nReviewPopupActiveCount = binaryReader.ReadInt32();
			bReviewPopupCompleteFlag = binaryReader.ReadBoolean();
			int nStoreBuffAddCount = binaryReader.ReadInt32();
			for (int i = 0; i < nStoreBuffAddCount; i++)
			{
				m_vStoreBuffAddData[i] = binaryReader.ReadInt32();
				m_vStoreBuffActiveFlag[i] = binaryReader.ReadBoolean();
			}
			// There are ten fixed slots with no count prefix; each slot holds a state followed by
			// a wait time.
			for (int i = 0; i < 10; i++)
			{
				vSkillUsedInfo[i].eNowUsedState = (DefineEnum.SkillUseDataSaveState)binaryReader.ReadInt32();
				vSkillUsedInfo[i].nWaitTime = binaryReader.ReadInt32();
			}
			// There is no count prefix: the loop reads as many flags as the array currently holds.
			for (int i = 0; i < m_bTutorialProgress.Length; i++)
			{
				m_bTutorialProgress[i] = binaryReader.ReadBoolean();
			}
			int nHudleRewardCount = binaryReader.ReadInt32();
			for (int i = 0; i < nHudleRewardCount; i++)
			{
				vHudleRewardData[i].bCompleteFlag = binaryReader.ReadBoolean();
			}
			int nPackageProductCount = binaryReader.ReadInt32();
			for (int i = 0; i < nPackageProductCount; i++)
			{
				vPackageProductData[i].bPackageBuyFlag = binaryReader.ReadBoolean();
			}
			int nGPAchievementCount = binaryReader.ReadInt32();
			for (int i = 0; i < nGPAchievementCount; i++)
			{
				vGPAchievementInfo[i].bCompleteFlag = binaryReader.ReadBoolean();
			}
			int nByteSize = 0;
			UTF8Encoding utf8Encoding = new UTF8Encoding(encoderShouldEmitUTF8Identifier: true);
			// This block is optional and guarded by a flag. When the flag is true, a
			// length-prefixed UTF-8 string follows and goes to m_strCouponDataMD5; when it is
			// false, nothing is read for it.
			if (binaryReader.ReadBoolean())
			{
				nByteSize = binaryReader.ReadInt32();
				m_strCouponDataMD5 = utf8Encoding.GetString(binaryReader.ReadBytes(nByteSize));
			}
			int nCouponCount = binaryReader.ReadInt32();
			for (int i = 0; i < nCouponCount; i++)
			{
				nByteSize = binaryReader.ReadInt32();
				// Coupons are added under keys 0 to n-1, in stored order.
				vCouponUseData.Add(i, utf8Encoding.GetString(binaryReader.ReadBytes(nByteSize)));
			}
			int nAdLimitCount = binaryReader.ReadInt32();
			for (int i = 0; i < nAdLimitCount; i++)
			{
				// The stored tick count rebuilds the exact DateTime value.
				AdLimitTimeDate[i] = new DateTime(binaryReader.ReadInt64());
			}
			// A trailing flag is read and its value discarded.
			binaryReader.ReadBoolean();
		}
		catch (Exception ex)
		{
			// When a read fails, the fields assigned before it keep their new values and the rest
			// keep their prior ones.
			LoadDataFileCompleteFlag = true;
			Debug.Log(ex.Message + " : End");
		}
		finally
		{
			// The streams are closed in reverse order of creation: reader, then decrypting stream,
			// then file.
			if (binaryReader != null)
			{
				binaryReader.Close();
			}
			if (cryptoStream != null)
			{
				cryptoStream.Close();
			}
			if (fileStream != null)
			{
				fileStream.Close();
			}
			LoadDataFileCompleteFlag = true;
			// This runs after every older-file load that reached the reading step, whether it
			// succeeded or not, but only while SocialManager reports a login.
			if (SocialManager.instance.m_bLoginFlag)
			{
				SocialManager.instance.ActionNewGameSaveRequest();
				SocialManager.instance.ShadowSaveFlag = true;
			}
		}
	}
}
