using UnityEngine;
using HDPopup;
using DefineEnum;

/// <summary>
/// Main scene controller (DataManager.GM): starts the game, spawns each wave's monsters and runs
/// the GameState machine, the play timers and the fairy/heal buttons.
/// </summary>
public class GameManager : MonoBehaviour
{
	public HeroObject Hero;
	public GameObject CharacterParent;
	public Transform CoinParent;
	public GameObject AttackerFairy;
	public Collider2D[] GroundCollider2D;

	// Gold, magic stone and wave counters (DataManager.CountUILabel).
	public UILabel GoldLabel;
	public UILabel MagicStoneLabel;
	public UILabel WaveLabel;
	public GameObject[] NewButtonObject;

	public UIButton AttackButton;
	public UISprite AttackButtonSprite;
	public UIButton HealButton;
	public UISprite HealButtonSprite;
	public GameObject PosionButtonX;

	public UILabel[] BuffButtonTimeLabel;
	public GameObject[] BuffAddPopup;
	public UILabel[] BuffAddPopupLabel;

	public SkillButton[] SkillButtonList;
	public GameObject WaveButton;
	public GameObject TabObject;
	public UILabel FairyTipLabel;

	public UIToggle StoreToggleObject;
	public UIScrollView StoreScrollView;
	public UIReuseGrid StoreScrollGrid;

	DataManager DM;
	CommonHeader CH;
	float m_fAttackTouchTime;
	float m_fHealTouchTime;
	bool m_bAutoAttack;
	bool m_bAutoHeal;
	bool m_bAutoSkillUpgrade;
	bool m_bAutoAchievement;
	bool m_bAutoStatUpgrade;
	float m_fAutoSkillTime;
	float m_fAutoAchievementTime;
	float m_fAutoStatTime;
	float m_fBonusMissileTime;
	GameObject m_ContinuePopup;

	void Awake()
	{
		DM = DataManager.instance;
		CH = CommonHeader.GetInstance();
		DM.GM = this;
		DM.HeroManager.Clear();
		DM.HeroManager.Add(Hero);
		DM.MonsterManager.Clear();
		DM.CountUILabel = new UILabel[] { GoldLabel, MagicStoneLabel, WaveLabel };
		DM.NewButtonObject = NewButtonObject;
		DM.CoinParent = CoinParent;
	}

	void Start()
	{
		// A new game has no save to build the story progress from.
		DM.Storyinitialize();
		DM.ReadDataFile();
		Indicator.instance.SetIndicator(false);
		StoreInitialize();
		GameStart();
	}

	/// <summary>
	/// The store tab's rows: the gem packs (Store_Cash), then the buffs (Store_Buff).
	/// </summary>
	void StoreInitialize()
	{
		for(int i = 0; i < DM.vStoreCashInfo.Count; i++)
		{
			StoreCellData data = new StoreCellData();
			data.eType = StoreType.Cash;
			data.CashInfo = DM.vStoreCashInfo[i];
			StoreScrollGrid.AddItem(data, false);
		}
		for(int i = 0; i < DM.vStoreBuffInfo.Count; i++)
		{
			StoreCellData data = new StoreCellData();
			data.eType = StoreType.Buff;
			data.BuffInfo = DM.vStoreBuffInfo[i];
			StoreScrollGrid.AddItem(data, false);
		}
		StoreScrollGrid.UpdateAllCellData();
	}

	/// <summary>
	/// Rebuilds the derived state after a load or a reset and starts the current wave.
	/// </summary>
	void GameStart()
	{
		DM.AchievementInitialize();
		DM.SetSkillInitialize();
		DM.SetStoryGoldBonus();
		DM.CheckSkillUnlock();
		DM.EquipmentInitialize();
		DM.GameHeroDataInit(false);
		DM.GameResetDataInit();
		DM.GameUICountLabelInit();
		DM.BuffItemActiveInitialize();
		DM.WaveButtonCallback = WaveButtonHide;
		DM.SkillButtonRefreshCallback = SkillButtonRefresh;
		for(int i = 0; i < SkillButtonList.Length; i++)
		{
			SkillButtonList[i].SkillButtonLockCheck();
			SkillButtonList[i].InitUseSkill();
		}
		DM.m_eGameState = GameState.PLAY;
	}

	void Update()
	{
		// The continue popup pauses the game; the wave restarts once it is resumed.
		if(DM.m_eGameState == GameState.WAIT && !DM.m_bGamePause)
		{
			if(m_ContinuePopup != null)
				m_ContinuePopup.GetComponent<ContinuePopup>().ClosePopup();
			DM.m_eGameState = GameState.RESTART;
		}
		// A pause does not count in the wave's time (m_fWaveStartTime).
		if(DM.m_bGamePause)
		{
			DM.m_fWaveStartTime += Time.unscaledDeltaTime;
			return;
		}

		float dt = Time.deltaTime;
		TimerProcess(dt);
		AutoProcess(dt);
		RefreshProcess();

		switch(DM.m_eGameState)
		{
		case GameState.INIT:
		case GameState.RESTART:
		case GameState.END:
			WaveInit();
			break;
		case GameState.PLAY:
			while(DM.m_nMonsterCreatedIndex < DM.vGameWaveData.Count && DM.vGameWaveData[DM.m_nMonsterCreatedIndex].fCreateTime <= Time.realtimeSinceStartup - DM.m_fWaveStartTime)
			{
				CreateMonster(DM.vGameWaveData[DM.m_nMonsterCreatedIndex]);
				DM.m_nMonsterCreatedIndex++;
			}
			if(DM.HeroManager[0].Stat.CharacterState == CharacterState.DYING)
				DM.m_eGameState = GameState.LOSECEREMONY;
			break;
		case GameState.WINCEREMONY:
			WinCeremony();
			break;
		case GameState.LOSECEREMONY:
			LoseCeremony();
			break;
		}
	}

	void WaveInit()
	{
		DM.GameHeroDataInit(false);
		DM.GameResetDataInit();
		DM.SetGameResult(GameResultType.NONE);
		DM.GameUICountLabelInit();
		// A sword lock lasts until the next wave.
		DM.m_bSwordLockFlag = false;
		AttackButtonSprite.spriteName = "ui_skill_19";
		AttackButton.normalSprite = "ui_skill_19";
		DM.m_eGameState = GameState.PLAY;
		SendTreasure();
		PackageOffer();
	}

	// A wave of at least TreasureActiveMonsterNumber monsters sends the flying chest TreasureMakePercent times in 100.
	void SendTreasure()
	{
		if(DM.m_nWaveInMaxMonsterCount < CH.TreasureActiveMonsterNumber || Random.Range(0, 100) >= CH.TreasureMakePercent)
			return;
		GameObject chest = Instantiate(Resources.Load("Prefab/Game/TreasureObject")) as GameObject;
		chest.transform.parent = transform;
	}

	// At most once an hour of play (GetPackagePopupActivePossible): the highest package not yet bought whose
	// level the best equipment has reached.
	void PackageOffer()
	{
		if(!DM.GetPackagePopupActivePossible())
			return;
		DefineStruct.PackageProductData offer = null;
		for(int i = 0; i < DM.vPackageProductData.Count; i++)
		{
			if(!DM.vPackageProductData[i].bPackageBuyFlag && DM.vPackageProductData[i].nPackageConditionLevel <= DM.GetHighEquipmentLevel())
				offer = DM.vPackageProductData[i];
		}
		if(offer == null)
			return;
		DM.PackagePopupActiveTimeCycle = DM.TotalPlayTime;
		PopupManager.instance.CreatePopup(PopupType.PackagePopup, PopupAddType.Overlap).GetComponent<PackagePopup>().PackageSetting(offer);
	}

	void CreateMonster(DefineStruct.WaveData wData)
	{
		int nIndex = (DM.m_nTotalLevel - 1) * 170 + wData.nMonsterIndex;
		GameObject obj = Instantiate(Resources.Load("Prefab/Monster/Monster"), Vector3.zero, transform.rotation) as GameObject;
		obj.transform.parent = CharacterParent.transform;
		MonsterObject monster = obj.GetComponent<MonsterObject>();
		MonsterStrongType eStrong = wData.eStrongType;
		// A boss stage's boss grows one strength a step (Good, Better, Best).
		if(DM.eGameMode == GameMode.Boss && eStrong != MonsterStrongType.Normal)
			eStrong = (MonsterStrongType)Mathf.Min(DM.m_nBossStep, (int)MonsterStrongType.Best);
		monster.Init(nIndex, eStrong);
		DM.MonsterManager.Add(monster);
		DM.MonsterAttackList.Add(monster);
	}

	void WinCeremony()
	{
		// A boss stage is no wave of the single game: the wave stays and the stage goes a step up.
		if(DM.eGameMode == GameMode.Boss)
		{
			PopupManager.instance.CreatePopup(PopupType.MissionRewardPopup, PopupAddType.Overlap).GetComponent<MissionRewardPopup>().RewardSetting(DM.BossStageClear());
			PopupManager.instance.CreatePopup(PopupType.BossToastPopup, PopupAddType.Overlap);
			DM.SaveDataFile();
			DM.m_eGameState = GameState.INIT;
			return;
		}
		int nClearWave = DM.m_nNowWave;
		DM.m_nNowWave++;
		if(DM.m_nLastPlayWave < DM.m_nNowWave)
			DM.m_nLastPlayWave = DM.m_nNowWave;
		DM.UpAddAchievementCount(AchievementConditionType.WaveClear);

		int nStory = DM.GetShowStoryFlag();
		if(nStory >= 0)
		{
			PopupManager.instance.CreatePopup(PopupType.StoryPopup, PopupAddType.Overlap).GetComponent<StoryPopup>().StorySetting(nStory);
			DM.GamePause(true);
		}
		for(int i = 0; i < DM.vHudleRewardData.Count; i++)
		{
			if(!DM.vHudleRewardData[i].bCompleteFlag && DM.vHudleRewardData[i].nWaveIndex == nClearWave)
			{
				DM.vHudleRewardData[i].bCompleteFlag = true;
				PopupManager.instance.CreatePopup(PopupType.HudleRewardPopup, PopupAddType.Overlap).GetComponent<HudleRewardPopup>().RewardSetting(DM.vHudleRewardData[i].RewardInfo);
			}
		}
		DM.SaveDataFile();
		DM.m_eGameState = GameState.INIT;
	}

	void LoseCeremony()
	{
		DM.HeroManager[0].Stat.CharacterState = CharacterState.DIE;
		DM.SetGameResult(GameResultType.LOSE);
		DM.MonsterAllStop();
		DM.UpAddAchievementCount(AchievementConditionType.Death);
		DM.FairyTipTimeReset(FairyTipType.Die1);
		m_ContinuePopup = PopupManager.instance.CreatePopup(PopupType.ContinuePopup, PopupAddType.Overlap);
		if(DM.GameLoseTreasureBoxFlag)
			PopupManager.instance.CreatePopup(PopupType.TreasurePopup, PopupAddType.Overlap);
		DM.GamePause(true);
		DM.m_eGameState = GameState.WAIT;
	}

	void TimerProcess(float dt)
	{
		// The play time achievement is counted once a second.
		int nSecond = (int)DM.TotalPlayTime;
		DM.TotalPlayTime += dt;
		if((int)DM.TotalPlayTime != nSecond)
			DM.UpAddAchievementCount(AchievementConditionType.TotalPlayTime);
		for(int i = 0; i < DM.FairyTipTime.Length; i++)
			DM.FairyTipTime[i] += dt;

		// The fairy says a tip every FairyTipRepeatTime seconds.
		DM.m_fFiaryTipOpenTime += dt;
		if(DM.m_fFiaryTipOpenTime >= CH.FairyTipRepeatTime)
		{
			DM.m_fFiaryTipOpenTime = 0f;
			FairyTipLabel.text = DM.GetFairyTipText();
		}

		if(DM.PlayRewardAllCompleteFlag)
			return;
		DM.PlayRewardTime += dt;
		bool bAllComplete = true;
		for(int i = 0; i < DM.m_vPlayRewardData.Count; i++)
		{
			DefineStruct.PlayRewardData data = DM.m_vPlayRewardData[i];
			if(!data.bRewardCompleteFlag && data.nPlayTime <= DM.PlayRewardTime)
			{
				data.bRewardCompleteFlag = true;
				PlayReward(data.eRewardType, data.nRewardCount);
			}
			bAllComplete &= data.bRewardCompleteFlag;
		}
		DM.PlayRewardAllCompleteFlag = bAllComplete;
	}

	void PlayReward(PlayRewardType eType, int nCount)
	{
		switch(eType)
		{
		case PlayRewardType.Gold: DM.StoreAndAchievAddGold(nCount); break;
		case PlayRewardType.MagicStone: DM.AddMagicStone(nCount, false); break;
		// Materials 0-3 and buffs follow the StoreBuffType order; buff counts are seconds.
		case PlayRewardType.EquipWeaponMaterial:
		case PlayRewardType.EquipArmorMaterial:
		case PlayRewardType.EquipShieldMaterial:
		case PlayRewardType.EquipHelmet:
			DM.AddDropItem(eType - PlayRewardType.EquipWeaponMaterial, nCount);
			break;
		default:
			DM.UseBuffItem((StoreBuffType)(eType - PlayRewardType.BuffAutoSkill), nCount);
			break;
		}
	}

	// Screens that show the stats are redrawn once another screen raised DataManager's refresh flags.
	void RefreshProcess()
	{
		if(DM.m_bChangeCharacterStatRefreshFlag)
		{
			DM.m_bChangeCharacterStatRefreshFlag = false;
			ListManager.GetInstance().UpgradeAllCell(ListViewType.CharacterStatTab);
		}
		if(DM.m_bEquipStatRefreshFlag || DM.m_bEquipCharacterStatRefreshFlag)
		{
			DM.m_bEquipStatRefreshFlag = false;
			DM.m_bEquipCharacterStatRefreshFlag = false;
			ListManager.GetInstance().UpgradeAllCell(ListViewType.EquipmentAll);
		}
	}

	void AutoProcess(float dt)
	{
		m_fAttackTouchTime += dt;
		m_fHealTouchTime += dt;
		if(m_bAutoAttack)
			AttackButtonClick();
		if(m_bAutoHeal && DM.HeroManager[0].Stat.HP < DM.HeroManager[0].Stat.HPMax)
			HealButtonClick();

		if(DM.AutoSkillCheckFlag)
		{
			for(int i = 0; i < SkillButtonList.Length; i++)
			{
				if(SkillButtonList[i].isComplete())
					SkillButtonList[i].UseSkill();
			}
		}

		m_fAutoSkillTime += dt;
		if(m_bAutoSkillUpgrade && m_fAutoSkillTime >= CH.AIAutoSkillUpgradeTime)
		{
			m_fAutoSkillTime = 0f;
			DM.SkillAutoUpgrade();
		}
		m_fAutoAchievementTime += dt;
		if(m_bAutoAchievement && m_fAutoAchievementTime >= CH.AIAutoAchievementTime)
		{
			m_fAutoAchievementTime = 0f;
			DM.GetCompleteAchievement(gameObject, false);
			ListManager.GetInstance().UpgradeAllCellAchievement(ListViewType.AchievementRefresh, AchievementConditionType.WaveClear);
		}
		m_fAutoStatTime += dt;
		if(m_bAutoStatUpgrade && m_fAutoStatTime >= CH.AIAutoStatUpgradeTime)
		{
			m_fAutoStatTime = 0f;
			// As after a level-up on the Character tab: its rows, its header and the skill unlocks redraw.
			if(DM.HeroStatAutoUpgrade())
			{
				ListManager.GetInstance().UpgradeAllCell(ListViewType.CharacterStatTab);
				ListManager.GetInstance().UpgradeAllCell(ListViewType.SkillUnlockCheck);
			}
		}
		m_fBonusMissileTime += dt;
		if(CH.AiSystemFlag && CH.AIBonusMissileFlag && m_fBonusMissileTime >= CH.AIAutoBonusMissileTime && DM.MonsterManager.Count > 0)
		{
			m_fBonusMissileTime = 0f;
			DM.CreateBonusMissile(AttackerFairy.transform.localPosition, DM.GetNearMonsterPosition());
		}
	}

	/// <summary>
	/// Attack button: the attacker fairy strikes the nearest monster with the sword energy.
	/// </summary>
	public void AttackButtonClick()
	{
		if(m_fAttackTouchTime < CH.TouchAttackPossibleTickTime || DM.m_bSwordLockFlag || DM.m_eGameState != GameState.PLAY)
			return;
		m_fAttackTouchTime = 0f;
		DM.AttackMonster(DM.GetNearMonsterObject());
	}

	/// <summary>
	/// Heal button: the healer fairy heals the hero by its Heal stat.
	/// </summary>
	public void HealButtonClick()
	{
		if(m_fHealTouchTime < CH.TouchHealPossibleTickTime || DM.m_eGameState != GameState.PLAY)
			return;
		m_fHealTouchTime = 0f;
		DM.HeroManager[0].TouchHeal();
	}

	public void AutoAttackBuff(bool flag)
	{
		m_bAutoAttack = flag;
	}

	public void AutoHealBuff(bool flag)
	{
		m_bAutoHeal = flag;
	}

	public void AccSpeedBuff(bool flag)
	{
		DM.GameSpeed = flag ? 2f : 1f;
	}

	void WaveButtonHide()
	{
		WaveButton.SetActive(false);
	}

	void SkillButtonRefresh()
	{
		for(int i = 0; i < SkillButtonList.Length; i++)
			SkillButtonList[i].SkillButtonLockCheck();
	}

	public void ClickHideTab()
	{
		DM.m_bHideFlag = !DM.m_bHideFlag;
		TabObject.SetActive(!DM.m_bHideFlag);
	}

	// Boss button: the boss stage list (closing it ends a boss stage).
	public void BossButtonClick()
	{
		PopupManager.instance.CreatePopup(PopupType.BossStagePopup, PopupAddType.Overlap);
	}

	// Rune button: opens the rune popup.
	public void RuneButtonClick()
	{
		PopupManager.instance.CreatePopup(PopupType.RunePopup, PopupAddType.Overlap);
	}

	// Developer panel (CheetPopup) handlers.
	public void GameInitButton()
	{
		DM.DataAllReset();
		DM.GamePause(false);
		DM.LocalDataRead();
		DM.Storyinitialize();
		DM.LoadDataFileCompleteFlag = true;
		// The reset state is saved and Main is built again, so it comes up as a new game does.
		DM.SaveDataFile();
		UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
	}

	public void GameMoney1000Button()
	{
		DM.AddGold(1000);
	}

	public void GameWaveResetButton()
	{
		DM.GoGameWave(DM.m_nNowWave);
	}

	public void AutoSkillCheck()
	{
		m_bAutoSkillUpgrade = !m_bAutoSkillUpgrade;
	}

	public void AutoAchievementCheck()
	{
		m_bAutoAchievement = !m_bAutoAchievement;
	}

	public void AutoStatUpgradeCheck()
	{
		m_bAutoStatUpgrade = !m_bAutoStatUpgrade;
	}

	// Menu buttons: the popups only the player opens.
	public void CouponButtonClick()
	{
		PopupManager.instance.CreatePopup(PopupType.CouponPopup, PopupAddType.Overlap);
	}

	public void SaveButtonClick()
	{
		PopupManager.instance.CreatePopup(PopupType.SaveDataPopup, PopupAddType.Overlap);
	}

	public void LanguageButtonClick()
	{
		PopupManager.instance.CreatePopup(PopupType.LanguagePopup, PopupAddType.Overlap);
	}

	public void CheetButtonClick()
	{
		PopupManager.instance.CreatePopup(PopupType.CheetPopup, PopupAddType.Overlap);
	}

	public void MailButtonClick()
	{
		PopupManager.instance.CreatePopup(PopupType.EmailSendPopup, PopupAddType.Overlap);
	}
}
