using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DefineEnum;
using DefineStruct;

/// <summary>
/// DataManager's fields, its singleton, and the small methods the other partials call.
/// </summary>
public partial class DataManager : MonoBehaviour
{
	// Find-or-create singleton, kept across scenes (Logo, Title, Main).
	private static DataManager _instance;
	public static DataManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<DataManager>();
				if (_instance == null)
					_instance = new GameObject("DataManager").AddComponent<DataManager>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	// Core / UI
	public CommonHeader CH = CommonHeader.GetInstance();
	public string GoldFormat = "{0:#,##0}";
	public GameManager GM;
	public UILabel[] CountUILabel = new UILabel[3];		// 0 gold, 1 gems, 2 wave
	public GameObject[] NewButtonObject = new GameObject[(int)GameNewButtonUIType.MAX];
	public Transform CoinParent;
	public GameObject[] CharacterCellObjects = new GameObject[6];

	// Wave / battle
	public int m_nNowWave = 1;
	public int m_nLastPlayWave = 1;
	public int m_nTotalLevel = 1;
	public int m_nMonsterKillScore;
	public int m_nMonsterCreatedIndex;
	public int m_nWaveInMaxMonsterCount;
	public int m_nWaveinDieMonsterCount;
	public int m_nWaveInMaxGoldCount;
	public float m_fWaveStartTime;
	public List<WaveData> vWaveData = new List<WaveData>();
	public List<WaveData> vGameWaveData = new List<WaveData>();
	public List<MonsterStat> vMonsterStat = new List<MonsterStat>();
	public Dictionary<int, int> m_vMonsterDeathCountData = new Dictionary<int, int>();
	public GameState m_eGameState;
	public GameResultType m_eGameResultType;
	public List<HeroObject> HeroManager = new List<HeroObject>();
	public List<MonsterObject> MonsterManager = new List<MonsterObject>();
	public List<MonsterObject> MonsterAttackList = new List<MonsterObject>();
	public int MonsterAttackNumber;
	public float[] MonsterZlayer = new float[5];
	public List<GameObject> m_vSwordObjectList = new List<GameObject>();
	public List<CoinObject> m_vCoinObjectList = new List<CoinObject>();
	public List<ItemObject> m_vItemObjectList = new List<ItemObject>();
	public List<RuneObject> m_vRuneObjectList = new List<RuneObject>();
	public bool NotSaveFlag;
	public bool m_bGamePause;
	public float GameSpeed = 1f;
	public float LocalTime;
	public float TotalPlayTime;			// seconds
	public int m_nFreeRevivalCount;
	public int PosionUseMagicGold = 3;
	public bool GaugeOnOffFlag = true;
	public GameMode eGameMode;
	public int BossTicket;
	public int m_nBossStage;			// the boss stage GameMode.Boss plays (BossStageCellObject)
	public int m_nBossStep = 1;			// its step: each clear makes the boss stronger and its reward bigger
	public bool m_bSwordLockFlag;		// set by SwordLockMonster; the game scene clears it

	// Hero stats
	public List<HeroStat> vHeroStat = new List<HeroStat>();
	public List<CharacterUpgradeGold> vCharacterUpgradeData = new List<CharacterUpgradeGold>();
	public int m_nHeroAttLevel = 1;
	public int m_nHeroSwordLevel = 1;
	public int m_nHeroHpLevel = 1;
	public int m_nHeroDefLevel = 1;
	public int m_nHeroCriticalLevel = 1;
	public int m_nHeroRecoveryLevel = 1;
	public bool m_bChangeCharacterStatRefreshFlag;
	public bool m_bEquipCharacterStatRefreshFlag;
	public bool m_bEquipStatRefreshFlag;

	// Skills (lists in SkillType order)
	public List<HeroSkillData> m_vHeroSkillData = new List<HeroSkillData>();
	public List<HeroSkillInfo> vHeroSkillInfo = new List<HeroSkillInfo>();
	public List<HeroSkillUpgradeInfo> vHeroSkillUpgradeInfo = new List<HeroSkillUpgradeInfo>();
	public int[] SkillUpgradeMax = new int[10];
	public SkillUsedInfo[] vSkillUsedInfo = NewArray<SkillUsedInfo>(10);
	public SkillButtonDelegate SkillButtonRefreshCallback;
	public SuperAttackSkillDelegate SuperAttackSkillCallback;
	public WaveButtonDelegate WaveButtonCallback;
	public bool AutoSkillCheckFlag;

	// Equipment
	public List<EquipmentData> vEquipmentData = new List<EquipmentData>();
	public List<EquipmentDeactivateData> vEquipmentDeactivateData = new List<EquipmentDeactivateData>();
	public Dictionary<EquipmentType, int> m_vEquipStorage = new Dictionary<EquipmentType, int>();
	public List<DropItemInfo> vDropItemInfo = new List<DropItemInfo>();
	public List<DropItemInfo> m_vHeroItemData = new List<DropItemInfo>();
	public int m_nBuyEquipCost = 10000;

	// Fairies
	public List<FairyInfo> vAttackerFairyInfo = new List<FairyInfo>();
	public List<FairyInfo> vHealerFairyInfo = new List<FairyInfo>();
	public List<FairyTip> vFairyTipInfo = new List<FairyTip>();
	public float[] FairyTipTime = new float[15];		// by FairyTipType
	public int m_nFairyTipOrderIndex;
	public float m_fFiaryTipOpenTime;
	public Dictionary<int, int> m_vFairyLevel = new Dictionary<int, int>();	// key type*100+index: levels above 1

	// Runes (data keyed by level-1)
	public Dictionary<RuneType, RuneInfo> m_vRuneInfoList = new Dictionary<RuneType, RuneInfo>();
	public Dictionary<int, RuneData> m_vRuneSpeedDataList = new Dictionary<int, RuneData>();
	public Dictionary<int, RuneData> m_vRuneCriticalDataList = new Dictionary<int, RuneData>();
	public Dictionary<int, RuneData> m_vRuneEscapeDataList = new Dictionary<int, RuneData>();
	public Dictionary<int, RuneData> m_vRuneAttackDataList = new Dictionary<int, RuneData>();
	public Dictionary<int, RuneData> m_vRuneHealDataList = new Dictionary<int, RuneData>();

	// Treasure
	public bool GameLoseTreasureBoxFlag;
	public bool AdPlayFlag;

	// Achievements
	public Dictionary<AchievementConditionType, AchievementInfo> m_vAchievementData = new Dictionary<AchievementConditionType, AchievementInfo>();
	public List<AchievementInfo> vAchievementInfo = new List<AchievementInfo>();
	public List<AchievementTitleInfo> vAchievementTitleInfo = new List<AchievementTitleInfo>();
	public List<GPAchievementInfo> vGPAchievementInfo = new List<GPAchievementInfo>();
	public int m_nAchievementCompleteCount;
	public int m_nDeathAfterLiveCount, m_nTouchHealCount, m_nDeathCount, m_nSkillUseCount, m_nCharacterUpgradeCount, m_nSkillUpgradeCount;
	public int m_nMonsterKillCount, m_nGetItemCount, m_nTreasureBoxGetCount, m_nWatchAdCount, m_nEquipmentUpgradeCount;
	public long m_nGold;
	public long m_nAccGold;
	public int m_nMagicStone;
	public int m_nAccMagicStone;
	public AchievementTitleDelegate AchievementTitleCallback;

	// Store / buffs / packages / ads / play rewards (arrays by StoreBuffType)
	public StoreBuffData[] m_vStoreBuffData = NewArray<StoreBuffData>((int)StoreBuffType.Max);
	public int[] m_vStoreBuffAddData = new int[(int)StoreBuffType.Max];
	public bool[] m_vStoreBuffActiveFlag = new bool[(int)StoreBuffType.Max];
	public StoreBuffType m_eNowBuffType;
	public int BuffPopupDepth = 7;
	public string buffStringFormat = "+{0}min";
	public List<StoreCashInfo> vStoreCashInfo = new List<StoreCashInfo>();
	public List<StoreBuffInfo> vStoreBuffInfo = new List<StoreBuffInfo>();
	public List<PackageProductInfo> vPackageProductInfo = new List<PackageProductInfo>();
	public List<PackageProductData> vPackageProductData = new List<PackageProductData>();
	public float PackagePopupActiveTimeCycle;
	public DateTime[] AdLimitTimeDate = new DateTime[(int)StoreBuffType.Max];
	public bool m_bPaidVersionFlag;
	public List<PlayRewardData> m_vPlayRewardData = new List<PlayRewardData>();
	public float PlayRewardTime;
	public bool PlayRewardAllCompleteFlag;
	public List<HudleRewardInfo> vHudleRewardInfo = new List<HudleRewardInfo>();
	public List<HudleRewardData> vHudleRewardData = new List<HudleRewardData>();
	public int nReviewPopupActiveCount;
	public bool bReviewPopupCompleteFlag;
	public bool m_bHideFlag;
	public ActiveTabType m_eActiveTabType;

	// Stories
	public List<StoryInfo> m_vStoryData = new List<StoryInfo>();
	public List<StoryInfo> vStoryInfo = new List<StoryInfo>();
	public List<StoryStepData> m_vStoryStepList = new List<StoryStepData>();
	public float m_fStoryGoldBonus;
	public float fStoryNewButtonTime;
	bool m_bStoryNewButtonTimeRun;
	public bool m_bStoryShowFlag;

	// Coupons and save keys
	public Dictionary<int, string> vCouponUseData = new Dictionary<int, string>();
	public List<couponObject> vCouponLocalData = new List<couponObject>();
	public string m_strCouponDataMD5;
	public string CouponPath = "Data/Coupon";
	public string strCouponPassword = "HeroIdleSaveKey2024";
	public byte[] saltBytes = new byte[] { 3, 1, 4, 1, 5, 9, 2, 6 };
	public string m_sFileDataEncryptionKey = "IdleOld1";
	public string m_sFileDataEncryptionKeyUpVerion = "IdleOld2";

	// Save / backup
	public bool LoadDataFileCompleteFlag;
	public bool m_bNowSavingFlag;
	public bool m_bBackupFileLoadFlag;
	public int SaveBackupDataCount = 1;		// as after a backup, so the first one comes with the 6th save
	public bool m_bFirstPlayFlag = true;
	public bool[] m_bTutorialProgress = new bool[15];	// by TutorialType
	public string m_strToken;
	public bool m_GCMTokenCallbackFlag;
	public bool bSignFlag;
	public string marketURL;

	// Settings
	public bool m_bBGMFlag = true;
	public bool m_bSoundFlag = true;
	public bool m_bPushNotificationFlag = true;
	public HDCountryCode m_eCountryCode = HDCountryCode.None;

	static T[] NewArray<T>(int count) where T : new()
	{
		T[] array = new T[count];
		for (int i = 0; i < count; i++)
			array[i] = new T();
		return array;
	}

	/// <summary>
	/// Pauses or resumes the game clock.
	/// </summary>
	public void GamePause(bool pause)
	{
		m_bGamePause = pause;
		Time.timeScale = pause ? 0f : 1f;
	}

	public void StartGameMode(GameMode mode)
	{
		// The wave restarts in the new mode.
		eGameMode = mode;
		GoGameWave(m_nNowWave);
	}

	/// <summary>
	/// A boss stage step is won, a BossHunt special mission: it pays stage x step magic stones and
	/// the stage goes one step up.
	/// </summary>
	public SpecialMissionInfo BossStageClear()
	{
		SpecialMissionInfo mission = new SpecialMissionInfo();
		mission.eMissionType = SpecialMissionType.BossHunt;
		mission.nMissionCompleteValue = m_nBossStep;
		mission.eMissionRewardType = SpecialMissionRewardType.MagicStone;
		mission.nMissionRewardValue = m_nBossStage * m_nBossStep;
		AddMagicStone(mission.nMissionRewardValue, false);
		m_nBossStep++;
		return mission;
	}

	/// <summary>
	/// Builds the story progress from the table; a load then overwrites it with the saved records.
	/// </summary>
	public void Storyinitialize()
	{
		m_vStoryData.Clear();
		for (int i = 0; i < vStoryInfo.Count; i++)
		{
			StoryInfo t = vStoryInfo[i];
			m_vStoryData.Add(new StoryInfo { nIndex = t.nIndex, nWantedIndex = t.nWantedIndex, nWantedMaxCount = t.nWantedMaxCount,
				nBonusGold = t.nBonusGold, nScenarioIndex = t.nScenarioIndex, nWorldIndex = t.nWorldIndex, strTitleText = t.strTitleText,
				strText = t.strText, strQuestText = t.strQuestText, strProgression = t.strProgression, nPortrait = t.nPortrait });
		}
	}

	/// <summary>
	/// True when some story mission is done but its story is not yet completed.
	/// </summary>
	public bool isStoryPossible()
	{
		for (int i = 0; i < m_vStoryData.Count; i++)
		{
			if (!m_vStoryData[i].bCompleteFlag && m_vStoryData[i].nWantedNowCount >= m_vStoryData[i].nWantedMaxCount)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Hides the story NEW badge once it has shown for StoryExclamationIconActiveTime seconds.
	/// </summary>
	public IEnumerator StoryNewButtonTimeProcess()
	{
		// One timer runs; a new start only resets fStoryNewButtonTime.
		if (m_bStoryNewButtonTimeRun)
			yield break;
		m_bStoryNewButtonTimeRun = true;
		while (fStoryNewButtonTime < CH.StoryExclamationIconActiveTime)
		{
			fStoryNewButtonTime += Time.deltaTime;
			yield return null;
		}
		m_bStoryNewButtonTimeRun = false;
		SetNewButtonActive(GameNewButtonUIType.STORY, false);
	}

	public void StartAchievementPop(string title)
	{
		HDPopup.PopupManager.instance.CreateToast(title);
	}

	// Achievement rewards are paid at once (no bonuses); parentObject is where the reward was claimed.
	public void AchievementCreateMagicStone(int count, GameObject parentObject)
	{
		AddMagicStone(count);
	}

	public void AchievementCreateCoin(int gold, GameObject parentObject)
	{
		StoreAndAchievAddGold(gold);
	}

	/// <summary>
	/// Every coin still on the ground is collected within time seconds.
	/// </summary>
	public void CoinFastGetAll(float time)
	{
		for (int i = 0; i < m_vCoinObjectList.Count; i++)
		{
			if (m_vCoinObjectList[i] != null)
				m_vCoinObjectList[i].FastGet(time);
		}
		m_vCoinObjectList.Clear();
	}

	/// <summary>
	/// The boss reward falls in five bursts of bonus coins.
	/// </summary>
	public IEnumerator BossCreateCoinCo(Vector3 StartPosition, int Gold, int GroundIndex)
	{
		for (int i = 0; i < 5; i++)
		{
			TreasureCreateCoin(StartPosition, Gold / 5 + (i == 4 ? Gold % 5 : 0), GroundIndex, true);
			yield return new WaitForSeconds(0.1f);
		}
	}

	// Shakes the game world (the characters' parent) for time seconds.
	public IEnumerator CameraShake(float time, float amount)
	{
		Transform world = GM.CharacterParent.transform;
		Vector3 origin = world.localPosition;
		while (time > 0f)
		{
			world.localPosition = origin + new Vector3(UnityEngine.Random.Range(-amount, amount), UnityEngine.Random.Range(-amount, amount), 0f);
			time -= Time.deltaTime;
			yield return null;
		}
		world.localPosition = origin;
	}

	/// <summary>
	/// A sword-lock missile hit: the attack button shows locked until the game scene clears
	/// m_bSwordLockFlag (GoGameWave restores the sprite).
	/// </summary>
	public void SwordLockMonster()
	{
		m_bSwordLockFlag = true;
		GM.AttackButtonSprite.spriteName = "ui_skill_19_lock";
		GM.AttackButton.normalSprite = "ui_skill_19_lock";
	}

	// Fairies: an owned fairy (Open or Use) gives its skill (nFairySkillType = FairyAbilityType)
	// at CH.FairyAddAttack / FairyAddHeal per level. Use marks the one shown.
	List<FairyInfo> FairyList(FairyType type)
	{
		return type == FairyType.Attaker ? vAttackerFairyInfo : vHealerFairyInfo;
	}

	int GetFairyLevel(FairyType type, int index)
	{
		int level;
		m_vFairyLevel.TryGetValue((int)type * 100 + index, out level);
		return level + 1;
	}

	public float GetFairyLevelAbility(FairyType type, int index, int levelOffset)
	{
		return (type == FairyType.Attaker ? CH.FairyAddAttack : CH.FairyAddHeal) * (GetFairyLevel(type, index) + levelOffset);
	}

	public float GetFairyAbility(FairyType type, FairyAbilityType ability)
	{
		float value = 0f;
		List<FairyInfo> list = FairyList(type);
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].ePurchaseState != FairyState.Purchase && list[i].nFairySkillType == (int)ability)
				value += GetFairyLevelAbility(type, i, 0);
		}
		return value;
	}

	// Gems for the next level: 10 per current level.
	public int GetFairyUpgradePrice(FairyType type, int index)
	{
		return 10 * GetFairyLevel(type, index);
	}

	public void LevelupFairy(FairyType type, int index)
	{
		m_vFairyLevel[(int)type * 100 + index] = GetFairyLevel(type, index);
	}

	/// <summary>
	/// Equips fairy index of its type; the one in use before goes back to owned.
	/// </summary>
	public void FairyChange(FairyType type, int index)
	{
		List<FairyInfo> list = FairyList(type);
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].ePurchaseState == FairyState.Use)
				list[i].ePurchaseState = FairyState.Open;
		}
		list[index].ePurchaseState = FairyState.Use;
	}

	// GetFairyAbility reads the fairy states on demand, so there is nothing to rebuild.
	public void FairyAbilityInitialize()
	{
	}

	/// <summary>
	/// A package grants a fairy: it becomes owned and is equipped.
	/// </summary>
	public void FairyBuy(FairyType type, int index)
	{
		FairyChange(type, index);
	}
}
