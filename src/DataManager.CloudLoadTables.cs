/*
 * Restores player progress from a cloud-save byte blob, and loads the game's fixed tables from
 * binary assets bundled under Resources. ReadGoogleSaveDataFile reads one of two save layouts
 * field by field, in an order that must match the writer exactly. The CSD layout goes through
 * DecryptFile first, and the SaveData layout is decrypted with DES as it is read. The two layouts
 * share a long common prefix, and several of their lists are bounded by collections the table
 * loaders fill, such as m_vMonsterDeathCountData from ReadMonsterData and vHudleRewardData from
 * ReadHudleData, so those loaders need to run first. Every table reader uses one format: an int32
 * record count, then fixed records in which fractions are integers scaled by 1000 and strings are
 * an int16 byte length followed by UTF-8 bytes.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;

// ReSharper disable once CheckNamespace
public partial class DataManager : MonoBehaviour
{
    /// <summary>
    /// Any type other than CSD or SaveData falls through both branches and changes nothing. Neither
    /// branch checks the version int it reads first, so every field below is read in one fixed
    /// order. A shorter or reordered blob makes later reads land on the wrong bytes. It can also
    /// run past the end of the stream.
    /// </summary>
    public void ReadGoogleSaveDataFile(DefineEnum.GoogleCloudDataType type, byte[] DataBytes)
	{
        // The CSD branch has no catch, so an exception from DecryptFile or any read leaves this
        // method part way through. In that case LoadDataFileCompleteFlag is not set and the fields
        // read so far keep their new values.
        if (type == DefineEnum.GoogleCloudDataType.CSD)
        {
            // The nested using blocks dispose the reader and the memory stream when the branch
            // ends, whether it finishes or throws.
            using (MemoryStream ms = new MemoryStream(DecryptFile(DataBytes)))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    // Only the CSD branch sets this flag, and it does so before any field is read.
                    m_bPaidVersionFlag = true;
                    int nFileVersion = br.ReadInt32();
                    m_bFirstPlayFlag = br.ReadBoolean();
                    m_nGold = br.ReadInt64();
                    br.ReadInt32();
                    m_nAccMagicStone = br.ReadInt32();
                    m_nNowWave = br.ReadInt32();
                    m_nAccGold = br.ReadInt64();
                    m_nDeathAfterLiveCount = br.ReadInt32();
                    m_nTouchHealCount = br.ReadInt32();
                    m_nDeathCount = br.ReadInt32();
                    m_nSkillUseCount = br.ReadInt32();
                    m_nCharacterUpgradeCount = br.ReadInt32();
                    m_nSkillUpgradeCount = br.ReadInt32();
                    m_nMonsterKillCount = br.ReadInt32();
                    m_nGetItemCount = br.ReadInt32();
                    m_nTreasureBoxGetCount = br.ReadInt32();
                    m_nEquipmentUpgradeCount = br.ReadInt32();
                    m_nWatchAdCount = br.ReadInt32();
                    m_nMonsterKillScore = br.ReadInt32();
                    m_nLastPlayWave = br.ReadInt32();
                    // The total level is derived from the wave just read, rounded up per 1000
                    // waves. For example, wave 2500 gives 2.5, which becomes 3. Wave 1000 gives
                    // exactly 1, and wave 0 gives 0.
                    m_nTotalLevel = Mathf.CeilToInt(m_nNowWave / 1000f);
                    m_nHeroAttLevel = br.ReadInt32();
                    m_nHeroSwordLevel = br.ReadInt32();
                    m_nHeroHpLevel = br.ReadInt32();
                    m_nHeroDefLevel = br.ReadInt32();
                    m_nHeroCriticalLevel = br.ReadInt32();
                    m_nHeroRecoveryLevel = br.ReadInt32();
                    TotalPlayTime = br.ReadInt32();
                    m_bBGMFlag = br.ReadBoolean();
                    m_bSoundFlag = br.ReadBoolean();
                    m_bPushNotificationFlag = br.ReadBoolean();
                    m_nFreeRevivalCount = br.ReadInt32();
                    // The equipment count prefixes one int32 per slot.
                    int nEquipmentCount = br.ReadInt32();
                    //장비 정보 저장
                    for (int i = 0; i < nEquipmentCount; i++)
                    {
                        // Slot i is keyed by the EquipmentType enum value i, so the saved order
                        // has to follow the enum's numeric order.
                        m_vEquipStorage[(DefineEnum.EquipmentType) i] = br.ReadInt32();
                    }
                    //업적 정보 저장
                    m_nAchievementCompleteCount = br.ReadInt32();
                    // Each achievement record is 29 bytes: index, order, two int64 counters and a
                    // completion bool. All five values are read before matching, so the stream
                    // stays aligned whether or not any entry matches.
                    int nAchievementCount = br.ReadInt32();
                    for (int i = 0; i < nAchievementCount; i++)
                    {
                        int nAchievementIndex = br.ReadInt32();
                        int nAchievementOrder = br.ReadInt32();
                        long nConditionCount = br.ReadInt64();
                        long nConditionMaxCount = br.ReadInt64();
                        bool bComplete = br.ReadBoolean();
                        // Every loaded entry whose nIndex equals the saved index is updated, not
                        // just the first. A saved index that is not below m_vAchievementData.Count
                        // updates nothing, because the first test fails for every j.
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
                    //스토리 정보 저장
                    Storyinitialize();
                    // Storyinitialize runs before the story block is read, so the saved values are
                    // written onto whatever it leaves in m_vStoryData.
                    int nStoryCount = br.ReadInt32();
                    for (int i = 0; i < nStoryCount; i++)
                    {
                        // When the save holds more story records than m_vStoryData, each extra
                        // record is still read in full: two int32 values and two bools. This keeps
                        // the next block aligned. The same pattern is used for monster, skill and
                        // item counts below.
                        if (m_vStoryData.Count <= i)
                        {
                            br.ReadInt32();
                            br.ReadInt32();
                            br.ReadBoolean();
                            br.ReadBoolean();
                        }
                        else
                        {
                            m_vStoryData[i].nIndex = br.ReadInt32();
                            m_vStoryData[i].nWantedNowCount = br.ReadInt32();
                            m_vStoryData[i].bCompleteFlag = br.ReadBoolean();
                            m_vStoryData[i].bStoryScenePlayFlag = br.ReadBoolean();
                        }
                    }
                    //몬스터 처치수 저장
                    int nMonsterDeahtCountData = br.ReadInt32();
                    // Positions past m_vMonsterDeathCountData.Count are read and dropped. That
                    // collection is seeded with one zero per monster by ReadMonsterData, so if
                    // that loader has not run, every saved kill count is dropped.
                    for (int i = 0; i < nMonsterDeahtCountData; i++)
                    {
                        if (m_vMonsterDeathCountData.Count <= i)
                        {
                            br.ReadInt32();
                        }
                        else
                        {
                            m_vMonsterDeathCountData[i] = br.ReadInt32();
                        }
                    }
                    //스킬 관련 정보
                    int nHeroSkillCount = br.ReadInt32();
                    // Each skill record is an int32 level followed by an unlock bool.
                    for (int i = 0; i < nHeroSkillCount; i++)
                    {
                        if (m_vHeroSkillData.Count <= i)
                        {
                            br.ReadInt32();
                            br.ReadBoolean();
                        }
                        else
                        {
                            m_vHeroSkillData[i].nSkillLevel = br.ReadInt32();
                            m_vHeroSkillData[i].bSkillUnlockStateFlag = br.ReadBoolean();
                        }
                    }
                    //획득에 관한 정보
                    int nHeroItemCount = br.ReadInt32();
                    // Only the item count is restored per item slot, in saved order.
                    for (int i = 0; i < nHeroItemCount; i++)
                    {
                        if (m_vHeroItemData.Count <= i)
                        {
                            br.ReadInt32();
                        }
                        else
                        {
                            m_vHeroItemData[i].nItemCount = br.ReadInt32();
                        }
                    }
                    //상점 버프 관련 정보
                    int nStoreBuffCount = br.ReadInt32();
                    // Unlike the guarded loops above, this loop indexes m_vStoreBuffData directly,
                    // so that collection must already hold at least nStoreBuffCount entries. The
                    // remaining time is stored in milliseconds. For example, 1500 is stored as
                    // 1500 and becomes 1.5 seconds.
                    for (int i = 0; i < nStoreBuffCount; i++)
                    {
                        m_vStoreBuffData[i].fTime = br.ReadInt32() * 0.001f;
                        m_vStoreBuffData[i].bUseFlag = br.ReadBoolean();
                    }
                    //요정 구매 상태
                    int nAttackFairyCount = br.ReadInt32();
                    // Each fairy's purchase state is an int32 cast straight to FairyState.
                    // vAttackerFairyInfo must already hold nAttackFairyCount entries, and the
                    // healer list below follows the same rule.
                    for (int i = 0; i < nAttackFairyCount; i++)
                    {
                        vAttackerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)br.ReadInt32();
                    }
                    int nHealerFairyCount = br.ReadInt32();
                    for (int i = 0; i < nHealerFairyCount; i++)
                    {
                        vHealerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)br.ReadInt32();
                    }

                    //플레이 시간 보상 완료 정보
                    int nPlayTimeRewardCount = br.ReadInt32();
                    // Each slot takes exactly one bool in every branch. The bool is consumed even
                    // when the slot is past the list or holds null, so the stream stays aligned.
                    for (int i = 0; i < nPlayTimeRewardCount; i++)
                    {
                        if (i < m_vPlayRewardData.Count)
                        {
                            if (m_vPlayRewardData[i] != null)
                            {
                                m_vPlayRewardData[i].bRewardCompleteFlag = br.ReadBoolean();
                            }
                            else
                            {
                                br.ReadBoolean();
                            }
                        }
                        else
                        {
                            br.ReadBoolean();
                        }
                    }
                    // This read comes right after the reward flags, so it depends on the loop
                    // above having consumed exactly nPlayTimeRewardCount bools.
                    PlayRewardTime = br.ReadInt32();

                    nReviewPopupActiveCount = br.ReadInt32();
                    bReviewPopupCompleteFlag = br.ReadBoolean();

                    //구글 슬롯 정보 (저장하지 않음)
                    int nGoogleSlotCount = br.ReadInt32();
                    // Each slot is an int32 value followed by an active bool. Both target arrays
                    // must be at least nGoogleSlotCount long.
                    for (int i = 0; i < nGoogleSlotCount; i++)
                    {
                        m_vStoreBuffAddData[i] = br.ReadInt32();
                        m_vStoreBuffActiveFlag[i] = br.ReadBoolean();
                    }
                    //스킬 사용 정보 불러오기
                    for (int i = 0; i < 10; i++)
                    {
                        // Exactly 10 skill-use records are read, with no count prefix. The writer
                        // must emit 10, and vSkillUsedInfo must have at least 10 entries.
                        vSkillUsedInfo[i].eNowUsedState = (DefineEnum.SkillUseDataSaveState) br.ReadInt32();
                        vSkillUsedInfo[i].nWaitTime = br.ReadInt32();
                    }
                    //튜토리얼 완료 여부 불러오기
                    for (int i = 0; i < m_bTutorialProgress.Length; i++)
                    {
                        // There is no count prefix here either. The number of bools read is the
                        // current length of m_bTutorialProgress, so that length must equal the one
                        // used when the save was written.
                        m_bTutorialProgress[i] = br.ReadBoolean();
                    }

                    //허들 보상 완료 여부 리스트 불러오기
                    int nHudleRewardCount = br.ReadInt32();
                    for (int i = 0; i < nHudleRewardCount; i++)
                    {
                        // vHudleRewardData is built by ReadHudleData, so that method must have run
                        // and produced at least nHudleRewardCount groups.
                        vHudleRewardData[i].bCompleteFlag = br.ReadBoolean();
                    }
                    //패키지 상품 구매 여부 리스트 불러오기
                    int nPackageProductInfo = br.ReadInt32();
                    // Package purchase flags are read one bool per entry. vPackageProductData must
                    // already hold nPackageProductInfo entries.
                    for (int i = 0; i < nPackageProductInfo; i++)
                    {
                        vPackageProductData[i].bPackageBuyFlag = br.ReadBoolean();
                    }
                    //구글 플레이 업적 리스트 불러오기
                    int nGooglePlayAchievementListCount = br.ReadInt32();
                    // The same indexing rule applies to vGPAchievementInfo: it needs
                    // nGooglePlayAchievementListCount entries before this loop runs.
                    for (int i = 0; i < nGooglePlayAchievementListCount; i++)
                    {
                        vGPAchievementInfo[i].bCompleteFlag = br.ReadBoolean();
                    }
                    //투자 보상 초과수익급
                    int nOverDayiligenceRewardGold = br.ReadInt32();
                    for (int i = 0; i < nOverDayiligenceRewardGold; i++)
                    {
                        long bCanReceiveGold = br.ReadInt64();
                    }
                    //리뷰 체크
                    bool bReviewCheckFlag = br.ReadBoolean();
                    //룬 관련
                    int nLoadRuneListCount = br.ReadInt32();
                    // Rune slot i is keyed by the RuneType enum value i. Each rune is a level
                    // followed by a value, both int32.
                    for (int i = 0; i < nLoadRuneListCount; i++)
                    {
                        m_vRuneInfoList[(DefineEnum.RuneType) i].nRuneLevel = br.ReadInt32();
                        m_vRuneInfoList[(DefineEnum.RuneType) i].nRuneValue = br.ReadInt32();
                    }
                    // This flag is set only when the CSD branch reaches its end without an
                    // exception.
                    LoadDataFileCompleteFlag = true;
                }
            }
        }
        else if (type == DefineEnum.GoogleCloudDataType.SaveData)
        {
            // The three stream locals are declared outside both try blocks so the finally block
            // below can close them.
            MemoryStream memoryStream;
            CryptoStream cryptoStream;
            BinaryReader br;
            try
            {
                memoryStream = new MemoryStream(DataBytes);

                // Building the provider or the decryptor can throw, for example when the key
                // string does not encode to a key size DES accepts. The catch then returns before
                // the second try, so LoadDataFileCompleteFlag is not set and no field changes.
                DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider { Key = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion), IV = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion) };

                // Decryption happens lazily: the CryptoStream decrypts as the BinaryReader pulls
                // bytes. Padding or length errors therefore surface during later reads, inside the
                // second try.
                cryptoStream = new CryptoStream(memoryStream, desProvider.CreateDecryptor(), CryptoStreamMode.Read);

                br = new BinaryReader(cryptoStream);
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // From here to the Google Play achievement list, the layout is the same as the CSD
                // branch. Any change to one branch's prefix must be made to both, or one of the
                // two formats will misread.
                int boardversion = br.ReadInt32();

                //초기 버젼 정보
                m_bFirstPlayFlag = br.ReadBoolean();
                m_nGold = br.ReadInt64();
                br.ReadInt32();
                m_nAccMagicStone = br.ReadInt32();
                m_nNowWave = br.ReadInt32();
                m_nAccGold = br.ReadInt64();
                m_nDeathAfterLiveCount = br.ReadInt32();
                m_nTouchHealCount = br.ReadInt32();
                m_nDeathCount = br.ReadInt32();
                m_nSkillUseCount = br.ReadInt32();
                m_nCharacterUpgradeCount = br.ReadInt32();
                m_nSkillUpgradeCount = br.ReadInt32();
                m_nMonsterKillCount = br.ReadInt32();
                m_nGetItemCount = br.ReadInt32();
                m_nTreasureBoxGetCount = br.ReadInt32();
                m_nEquipmentUpgradeCount = br.ReadInt32();
                m_nWatchAdCount = br.ReadInt32();
                m_nMonsterKillScore = br.ReadInt32();
                m_nLastPlayWave = br.ReadInt32();
                // This is the same rounding as in the CSD branch: wave 1001 gives 1.001, which
                // becomes 2.
                m_nTotalLevel = Mathf.CeilToInt(m_nNowWave / 1000f);
                m_nHeroAttLevel = br.ReadInt32();
                m_nHeroSwordLevel = br.ReadInt32();
                m_nHeroHpLevel = br.ReadInt32();
                m_nHeroDefLevel = br.ReadInt32();
                m_nHeroCriticalLevel = br.ReadInt32();
                m_nHeroRecoveryLevel = br.ReadInt32();
                TotalPlayTime = br.ReadInt32();
                m_bBGMFlag = br.ReadBoolean();
                m_bSoundFlag = br.ReadBoolean();
                m_bPushNotificationFlag = br.ReadBoolean();
                m_nFreeRevivalCount = br.ReadInt32();
                int nEquipmentCount = br.ReadInt32();
                //장비 정보 저장
                for (int i = 0; i < nEquipmentCount; i++)
                {
                    // As in the CSD branch, the saved slot order must follow the numeric order of
                    // EquipmentType.
                    m_vEquipStorage[(DefineEnum.EquipmentType) i] = br.ReadInt32();
                }
                //업적 정보 저장
                m_nAchievementCompleteCount = br.ReadInt32();
                // Saved achievement indexes that match no loaded entry are consumed and ignored.
                int nAchievementCount = br.ReadInt32();
                for (int i = 0; i < nAchievementCount; i++)
                {
                    int nAchievementIndex = br.ReadInt32();
                    int nAchievementOrder = br.ReadInt32();
                    long nConditionCount = br.ReadInt64();
                    long nConditionMaxCount = br.ReadInt64();
                    bool bComplete = br.ReadBoolean();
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
                //스토리 정보 저장
                Storyinitialize();
                // Extra story records beyond m_vStoryData are read and dropped, keeping the later
                // blocks aligned.
                int nStoryCount = br.ReadInt32();
                for (int i = 0; i < nStoryCount; i++)
                {
                    if (m_vStoryData.Count <= i)
                    {
                        br.ReadInt32();
                        br.ReadInt32();
                        br.ReadBoolean();
                        br.ReadBoolean();
                    }
                    else
                    {
                        m_vStoryData[i].nIndex = br.ReadInt32();
                        m_vStoryData[i].nWantedNowCount = br.ReadInt32();
                        m_vStoryData[i].bCompleteFlag = br.ReadBoolean();
                        m_vStoryData[i].bStoryScenePlayFlag = br.ReadBoolean();
                    }
                }
                //몬스터 처치수 저장
                int nMonsterDeahtCountData = br.ReadInt32();
                // Kill counts are kept only for positions that ReadMonsterData already seeded.
                for (int i = 0; i < nMonsterDeahtCountData; i++)
                {
                    if (m_vMonsterDeathCountData.Count <= i)
                    {
                        br.ReadInt32();
                    }
                    else
                    {
                        m_vMonsterDeathCountData[i] = br.ReadInt32();
                    }
                }
                //스킬 관련 정보
                int nHeroSkillCount = br.ReadInt32();
                // Each extra skill record is consumed as an int32 plus a bool.
                for (int i = 0; i < nHeroSkillCount; i++)
                {
                    if (m_vHeroSkillData.Count <= i)
                    {
                        br.ReadInt32();
                        br.ReadBoolean();
                    }
                    else
                    {
                        m_vHeroSkillData[i].nSkillLevel = br.ReadInt32();
                        m_vHeroSkillData[i].bSkillUnlockStateFlag = br.ReadBoolean();
                    }
                }
                //획득에 관한 정보
                int nHeroItemCount = br.ReadInt32();
                // Extra item counts beyond m_vHeroItemData are read and dropped.
                for (int i = 0; i < nHeroItemCount; i++)
                {
                    if (m_vHeroItemData.Count <= i)
                    {
                        br.ReadInt32();
                    }
                    else
                    {
                        m_vHeroItemData[i].nItemCount = br.ReadInt32();
                    }
                }
                //상점 버프 관련 정보
                int nStoreBuffCount = br.ReadInt32();
                for (int i = 0; i < nStoreBuffCount; i++)
                {
                    // Milliseconds are converted to seconds, for example 250 becomes 0.25f.
                    // m_vStoreBuffData must already hold nStoreBuffCount entries.
                    m_vStoreBuffData[i].fTime = br.ReadInt32() * 0.001f;
                    m_vStoreBuffData[i].bUseFlag = br.ReadBoolean();
                }
                //요정 구매 상태
                int nAttackFairyCount = br.ReadInt32();
                for (int i = 0; i < nAttackFairyCount; i++)
                {
                    // The fairy lists must already be sized to the saved counts.
                    vAttackerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)br.ReadInt32();
                }
                int nHealerFairyCount = br.ReadInt32();
                for (int i = 0; i < nHealerFairyCount; i++)
                {
                    vHealerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)br.ReadInt32();
                }
                //플레이 시간 보상 완료 정보
                int nPlayTimeRewardCount = br.ReadInt32();
                // One bool per saved slot is read in every branch.
                for (int i = 0; i < nPlayTimeRewardCount; i++)
                {
                    if (i < m_vPlayRewardData.Count)
                    {
                        if (m_vPlayRewardData[i] != null)
                        {
                            m_vPlayRewardData[i].bRewardCompleteFlag = br.ReadBoolean();
                        }
                        else
                        {
                            br.ReadBoolean();
                        }
                    }
                    else
                    {
                        br.ReadBoolean();
                    }
                }
                PlayRewardTime = br.ReadInt32();

                nReviewPopupActiveCount = br.ReadInt32();
                bReviewPopupCompleteFlag = br.ReadBoolean();
                //구글 슬롯 정보 (저장하지 않음)

                int nGoogleSlotCount = br.ReadInt32();
                // Both slot arrays must be at least as long as the saved slot count.
                for (int i = 0; i < nGoogleSlotCount; i++)
                {
                    m_vStoreBuffAddData[i] = br.ReadInt32();
                    m_vStoreBuffActiveFlag[i] = br.ReadBoolean();
                }

                //스킬 사용 정보 불러오기

                for (int i = 0; i < 10; i++)
                {
                    // A fixed 10 records are read, with no count prefix, matching the CSD branch.
                    vSkillUsedInfo[i].eNowUsedState = (DefineEnum.SkillUseDataSaveState)br.ReadInt32();
                    vSkillUsedInfo[i].nWaitTime = br.ReadInt32();
                }

                //튜토리얼 완료 여부 불러오기

                for (int i = 0; i < m_bTutorialProgress.Length; i++)
                {
                    // The bool count comes from the current array length, not from the stream.
                    m_bTutorialProgress[i] = br.ReadBoolean();
                }

                //허들 보상 완료 여부 리스트 불러오기
                int nHudleRewardCount = br.ReadInt32();
                for (int i = 0; i < nHudleRewardCount; i++)
                {
                    // This relies on ReadHudleData having built enough reward groups.
                    vHudleRewardData[i].bCompleteFlag = br.ReadBoolean();
                }
                //패키지 상품 구매 여부 리스트 불러오기
                int nPackageProductInfo = br.ReadInt32();
                for (int i = 0; i < nPackageProductInfo; i++)
                {
                    vPackageProductData[i].bPackageBuyFlag = br.ReadBoolean();
                }
                //구글 플레이 업적 리스트 불러오기
                int nGooglePlayAchievementListCount = br.ReadInt32();
                for (int i = 0; i < nGooglePlayAchievementListCount; i++)
                {
                    // This is the last block shared with the CSD branch. After it, the SaveData
                    // layout goes on with coupon and ad-limit data instead of runes.
                    vGPAchievementInfo[i].bCompleteFlag = br.ReadBoolean();
                }
                int nByteSize = 0;
                // The true argument only controls whether a byte-order mark is emitted when
                // encoding. It does not change how GetString decodes the bytes below.
                UTF8Encoding utf8Encoding = new UTF8Encoding(true);

                // The MD5 string is optional. A false flag means no length and no bytes follow,
                // and m_strCouponDataMD5 keeps its current value.
                bool bHasMD5 = br.ReadBoolean();
                if (bHasMD5)
                {
                    // The length prefix here is an int32, unlike the int16 prefixes the table
                    // readers use for strings.
                    nByteSize = br.ReadInt32();
                    m_strCouponDataMD5 = utf8Encoding.GetString(br.ReadBytes(nByteSize));
                }

                int nCouponCount = br.ReadInt32();
                for (int i = 0; i < nCouponCount; i++)
                {
                    nByteSize = br.ReadInt32();
                    // Each coupon string is keyed by its position in the saved list, starting at
                    // 0. The entries are added to vCouponUseData rather than replacing it.
                    vCouponUseData.Add(i, utf8Encoding.GetString(br.ReadBytes(nByteSize)));
                }
                int nAdLimitCount = br.ReadInt32();
                for (int i = 0; i < nAdLimitCount; i++)
                {
                    // Each ad-limit time is stored as an int64 tick count and rebuilt with the
                    // DateTime(long) constructor. AdLimitTimeDate must already have at least
                    // nAdLimitCount slots.
                    AdLimitTimeDate[i] = new DateTime(br.ReadInt64());
                }
                // The return still runs the finally block, so the streams are closed and the
                // completion flag is set.
                return;
            }
            catch (Exception e)
            {
                // A read failure is only logged. Fields read before the failure keep their new
                // values, and the rest keep their old ones.
                Debug.Log(e.Message + " : Create file was fail");
            }
            finally
            {
                // The streams are closed innermost first: reader, then crypto stream, then memory
                // stream.
                br?.Close();
                cryptoStream?.Close();
                memoryStream?.Close();
                // Once the streams were created, the flag is set whether the read succeeded or
                // failed.
                LoadDataFileCompleteFlag = true;
            }
        }
        
    }

    /// <summary>
    /// Data/Hero must exist as a TextAsset under a Resources folder. Resources.Load returns null
    /// for a missing asset, and reading .bytes from null would throw. Records are appended to
    /// vHeroStat without clearing it first, so a second call duplicates every entry.
    /// </summary>
    public void ReadHeroData()
    {
        TextAsset xmlAsset = (TextAsset)Resources.Load("Data/Hero");
        BinaryReader br = new BinaryReader(new MemoryStream(xmlAsset.bytes));
        // Each record is twelve int32 values. Attack speed, cool time and critical power are
        // stored scaled by 1000, so a stored 1200 becomes 1.2.
        int dataCount = br.ReadInt32();
        for (int i = 0; i < dataCount; i++)
        {
            var heroStat = new DefineStruct.HeroStat
            {
                nIndex = br.ReadInt32(),
                nLevel = br.ReadInt32(),
                nAtt = br.ReadInt32(),
                nSwordEnergyAtt = br.ReadInt32(),
                fAttSpeed = br.ReadInt32() * 0.001f,
                fCoolTime = br.ReadInt32() * 0.001f,
                nHp = br.ReadInt32(),
                nDef = br.ReadInt32(),
                nCtPower = br.ReadInt32() * 0.001f,
                nCtPercent = br.ReadInt32(),
                nDex = br.ReadInt32(),
                nHeal = br.ReadInt32()
            };

            vHeroStat.Add(heroStat);
        }
        br.Close();
    }

    /// <summary>
    /// The upgrade table is appended to vCharacterUpgradeData. Each record is seven int32 values
    /// read in declaration order.
    /// </summary>
    public void ReadCharacterUpgradeData()
    {
        TextAsset xmlAsset = (TextAsset)Resources.Load("Data/Hero_Upgrade");
        BinaryReader br = new BinaryReader(new MemoryStream(xmlAsset.bytes));
        int dataCount = br.ReadInt32();
        for (int i = 0; i < dataCount; i++)
        {
            var characterUpgradeGold = new DefineStruct.CharacterUpgradeGold
            {
                nIndex = br.ReadInt32(),
                nAttValue = br.ReadInt32(),
                nSwordValue = br.ReadInt32(),
                nHpValue = br.ReadInt32(),
                nDefValue = br.ReadInt32(),
                nCtPowerValue = br.ReadInt32(),
                nHealValue = br.ReadInt32()
            };

            vCharacterUpgradeData.Add(characterUpgradeGold);
        }
        br.Close();
    }
    /// <summary>
    /// This method also seeds m_vMonsterDeathCountData with one zero count per monster, keyed by
    /// record position. The save loaders use the size of that collection to decide which saved kill
    /// counts to keep, so this loader has to run before a save is applied.
    /// </summary>
    public void ReadMonsterData()
    {
        TextAsset xmlAsset = (TextAsset)Resources.Load("Data/Monster");
        BinaryReader br = new BinaryReader(new MemoryStream(xmlAsset.bytes));
        int dataCount = br.ReadInt32();
        UTF8Encoding ue = new UTF8Encoding(true);
        for (int i = 0; i < dataCount; i++)
        {
            // Move speed, animation speed, attack speed, cool time and scale are fixed-point
            // values divided by 1000. For example, a stored 850 becomes 0.85.
            var monsterStat = new DefineStruct.MonsterStat
            {
                nIndex = br.ReadInt32(),
                eType = (DefineEnum.MonsterType)br.ReadInt32(),
                nAtt = br.ReadInt32(),
                fAttSpeed = br.ReadInt32() * 0.001f,
                fCoolTime = br.ReadInt32() * 0.001f,
                nHp = br.ReadInt32(),
                nDef = br.ReadInt32(),
                nCtp = br.ReadInt32(),
                nCt = br.ReadInt32(),
                nDex = br.ReadInt32(),
                nMove = br.ReadInt32() * 0.001f,
                nMoveAniSpeed = br.ReadInt32() * 0.001f,
                nDropItemIndex = br.ReadInt32(),
                nDropItemCount = br.ReadInt32(),
                nDropItemPercent = br.ReadInt32(),
                nGoldMin = br.ReadInt32(),
                nGoldMax = br.ReadInt32(),
                nShowMin = br.ReadInt32(),
                nShowMax = br.ReadInt32(),
                fMonsterScale = br.ReadInt32() * 0.001f
            };
            // The seven strings that follow each start with an int16 byte length. A length of 0
            // reads no bytes and yields an empty string.
            short add = br.ReadInt16();
            monsterStat.strMonsterName = ue.GetString(br.ReadBytes(add));
            add = br.ReadInt16();
            monsterStat.strPrefabName = ue.GetString(br.ReadBytes(add));
            add = br.ReadInt16();
            monsterStat.strPrefabSkinName = ue.GetString(br.ReadBytes(add));
            add = br.ReadInt16();
            monsterStat.strMissilePrefabName = ue.GetString(br.ReadBytes(add));
            add = br.ReadInt16();
            monsterStat.strComment = ue.GetString(br.ReadBytes(add));
            add = br.ReadInt16();
            monsterStat.strMonsterMent = ue.GetString(br.ReadBytes(add));
            add = br.ReadInt16();
            monsterStat.strHeroMent = ue.GetString(br.ReadBytes(add));
            // The three revision factors come after the strings and use the same scale of 1000, so
            // a stored 1100 becomes 1.1.
            monsterStat.AttRevisionValue = br.ReadInt32() * 0.001f;
            monsterStat.HpRevisionValue = br.ReadInt32() * 0.001f;
            monsterStat.GoldRevisionValue = br.ReadInt32() * 0.001f;
            vMonsterStat.Add(monsterStat);
            // The key is the record position i, not nIndex. Kill counts therefore line up with the
            // order of vMonsterStat.
            m_vMonsterDeathCountData.Add(i, 0);
        }
        br.Close();
    }
    /// <summary>
    /// Each wave record is five int32 values. The spawn time is in milliseconds and converted to
    /// seconds, so a stored 2000 becomes 2.0.
    /// </summary>
    public void ReadWaveData()
    {
        TextAsset xmlAsset = (TextAsset)Resources.Load("Data/Wave");
        BinaryReader br = new BinaryReader(new MemoryStream(xmlAsset.bytes));
        int dataCount = br.ReadInt32();
        for (int i = 0; i < dataCount; i++)
        {
			var monsterWaveInfo = new DefineStruct.WaveData
			{
				nIndex = br.ReadInt32(),
				nWave = br.ReadInt32(),
				nMonsterIndex = br.ReadInt32(),
				eStrongType = (DefineEnum.MonsterStrongType) br.ReadInt32(),
				fCreateTime = br.ReadInt32() * 0.001f
			};

			vWaveData.Add(monsterWaveInfo);
        }
        br.Close();
    }

    /// <summary>
    /// Each tip is an int32 index followed by one int16-length UTF-8 text code. Tips are appended
    /// to vFairyTipInfo.
    /// </summary>
    public void ReadTipData()
    {
        TextAsset xmlAsset = (TextAsset)Resources.Load("Data/Tip");
        BinaryReader br = new BinaryReader(new MemoryStream(xmlAsset.bytes));
        int dataCount = br.ReadInt32();
        UTF8Encoding ue = new UTF8Encoding(true);
        for (int i = 0; i < dataCount; i++)
        {
            var FairyTipInfo = new DefineStruct.FairyTip
            {
                nIndex = br.ReadInt32()
            };
            short add = br.ReadInt16();
            FairyTipInfo.strTextCode = ue.GetString(br.ReadBytes(add));
            vFairyTipInfo.Add(FairyTipInfo);
        }
        br.Close();
    }

    /// <summary>
    /// The equipment record mixes types: five int32 values, a length-prefixed image string, three
    /// more int32 values, then a length-prefixed name. The read order must follow exactly that
    /// layout.
    /// </summary>
    public void ReadEquipmentData()
    {
        TextAsset xmlAsset = (TextAsset)Resources.Load("Data/Equipment");
        BinaryReader br = new BinaryReader(new MemoryStream(xmlAsset.bytes));
        int dataCount = br.ReadInt32();
        UTF8Encoding ue = new UTF8Encoding(true);
        for (int i = 0; i < dataCount; i++)
        {
            var equipementData = new DefineStruct.EquipmentData
            {
                nIndex = br.ReadInt32(),
                nType = br.ReadInt32(),
                nTypeIndex = br.ReadInt32(),
                nGrade = br.ReadInt32(),
                nAbilityValue = br.ReadInt32()
            };
            short add = br.ReadInt16();
            // The image field is read as a UTF-8 string, even though it sits among integer fields.
            equipementData.nImageIndex = ue.GetString(br.ReadBytes(add));
            equipementData.nMaterialsIndex = br.ReadInt32();
            equipementData.nMaterialNeedCount = br.ReadInt32();
            equipementData.nStrengthStep = br.ReadInt32();
            add = br.ReadInt16();
            equipementData.strName = ue.GetString(br.ReadBytes(add));
            vEquipmentData.Add(equipementData);
        }
        br.Close();
    }

    /// <summary>
    /// Each deactivate record is four int32 values, appended to vEquipmentDeactivateData in file
    /// order.
    /// </summary>
    public void ReadEquipmentDeactivateData()
    {
        TextAsset xmlAsset = (TextAsset)Resources.Load("Data/EquipmentDeactivate");
        BinaryReader br = new BinaryReader(new MemoryStream(xmlAsset.bytes));
        int dataCount = br.ReadInt32();
        for (int i = 0; i < dataCount; i++)
        {
            vEquipmentDeactivateData.Add(new DefineStruct.EquipmentDeactivateData
            {
                nIndex = br.ReadInt32(),
                nType = br.ReadInt32(),
                nOrder = br.ReadInt32(),
                nPlusValue = br.ReadInt32()
            });
        }
        br.Close();
    }

    /// <summary>
    /// The reward rows are built in code rather than read from a file. All six share nIndex 100, so
    /// the grouping loop below produces a single HudleRewardData for wave 100 holding all six
    /// rewards, with completion false. Like the loaders above, this appends to its lists without
    /// clearing them.
    /// </summary>
    public void ReadHudleData()
    {
        var baseInfo = new DefineStruct.HudleRewardInfo
        {
            nIndex = 100,
            eRewardType = DefineEnum.HudleRewardType.Gold,
            eRewardValue = 2000000
        };
        vHudleRewardInfo.Add(baseInfo);
        baseInfo.nIndex = 100;
        baseInfo.eRewardType = DefineEnum.HudleRewardType.WeaponMaterial;
        baseInfo.eRewardValue = 30;
        vHudleRewardInfo.Add(baseInfo);
        baseInfo.nIndex = 100;
        baseInfo.eRewardType = DefineEnum.HudleRewardType.ArmorMaterial;
        baseInfo.eRewardValue = 30;
        vHudleRewardInfo.Add(baseInfo);
        baseInfo.nIndex = 100;
        baseInfo.eRewardType = DefineEnum.HudleRewardType.ShieldMaterial;
        baseInfo.eRewardValue = 30;
        vHudleRewardInfo.Add(baseInfo);
        baseInfo.nIndex = 100;
        baseInfo.eRewardType = DefineEnum.HudleRewardType.HelmetMaterial;
        baseInfo.eRewardValue = 30;
        vHudleRewardInfo.Add(baseInfo);
        baseInfo.nIndex = 100;
        baseInfo.eRewardType = DefineEnum.HudleRewardType.MagicStone;
        baseInfo.eRewardValue = 10;
        vHudleRewardInfo.Add(baseInfo);

        // Grouping only merges adjacent entries with equal nIndex, so rows must be sorted by
        // index. For example, indexes 100, 100, 200 give a group of two for 100 and a group of one
        // for 200. By contrast, 100, 200, 100 gives three groups.
        int nOldWaveNumber = 0;
        List<DefineStruct.HudleRewardInfo> tList = new List<DefineStruct.HudleRewardInfo>();
        for (int i = 0; i < vHudleRewardInfo.Count; i++)
        {
            // The first entry always starts the current group, whatever its index.
            if(i == 0 || vHudleRewardInfo[i].nIndex == nOldWaveNumber)
            {
                tList.Add(vHudleRewardInfo[i]);
                nOldWaveNumber = vHudleRewardInfo[i].nIndex;
            }
            else
            {
                // A change of index closes the group collected so far under the previous wave
                // number.
                DefineStruct.HudleRewardData tData = new DefineStruct.HudleRewardData
                {
                    nWaveIndex = nOldWaveNumber,
                    bCompleteFlag = false,
                    RewardInfo = new List<DefineStruct.HudleRewardInfo>()
                };
                // A list of its own: tList is cleared and refilled for the next wave below.
                tData.RewardInfo = new List<DefineStruct.HudleRewardInfo>(tList.Count);
                for (int j = 0; j < tList.Count; j++)
                {
                    tData.RewardInfo.Add(tList[j]);
                }
                vHudleRewardData.Add(tData);
                tList.Clear();
                tList.Add(vHudleRewardInfo[i]);
                nOldWaveNumber = vHudleRewardInfo[i].nIndex;
            }
        }

        // The last group is never closed inside the loop, so it is emitted here. With the six rows
        // above, this is the only group created.
        if(tList.Count != 0)
        {
            DefineStruct.HudleRewardData tData = new DefineStruct.HudleRewardData
            {
                nWaveIndex = nOldWaveNumber,
                bCompleteFlag = false,
                RewardInfo = new List<DefineStruct.HudleRewardInfo>()
            };
            // Here tList itself is stored, since nothing refills it after the loop ends.
            tData.RewardInfo = tList;
            vHudleRewardData.Add(tData);
        }
    }

    /// <summary>
    /// This is a linear scan that returns a new list of the steps whose scenario index matches, in
    /// file order. If nothing matches, the list is empty rather than null.
    /// </summary>
    public List<DefineStruct.StoryStepData> GetStorySetpData(int index)
    {
        List<DefineStruct.StoryStepData> vReturnData = new List<DefineStruct.StoryStepData>();
        for(int i = 0; i < m_vStoryStepList.Count; ++i)
        {
            if(m_vStoryStepList[i].nScenarioIndex == index)
            {
                vReturnData.Add(m_vStoryStepList[i]);
            }              
        }
        return vReturnData;
    }

    /// <summary>
    /// Each story step record is an int32, the scenario index, a length-prefixed image name and a Y
    /// position. Records are appended to m_vStoryStepList, which GetStorySetpData filters by
    /// scenario.
    /// </summary>
    public void ReadStoryStepData()
    {
        TextAsset xmlAsset = (TextAsset)Resources.Load("Data/Story");
        BinaryReader br = new BinaryReader(new MemoryStream(xmlAsset.bytes));
        int dataCount = br.ReadInt32();

        UTF8Encoding ue = new UTF8Encoding(true);
        for (int i = 0; i < dataCount; i++)
        {
            var tStoryData = new DefineStruct.StoryStepData();
            br.ReadInt32();
            tStoryData.nScenarioIndex = br.ReadInt32();
            short add = br.ReadInt16();
            tStoryData.strImageName = ue.GetString(br.ReadBytes(add));
            // The Y position is kept as a plain int32 here, not divided by 1000 as the fractional
            // table values are.
            tStoryData.nPositionY = br.ReadInt32();
            m_vStoryStepList.Add(tStoryData);
        }

        br.Close();
    }
}
