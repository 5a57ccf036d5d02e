/*
 * Plain data records for equipment, monsters, hero stats, skills, store items, waves and rewards,
 * plus the enums that type their fields and name game states, effects, popups and tutorials. The
 * structs hold only public fields and no methods. A default instance has zero numbers, null
 * strings and null references. Reading one out of an array or list gives a copy, so changing the
 * copy leaves the stored record unchanged. Many enums end in a Max or MAX member whose value
 * equals the number of members before it, so it can serve as an array length or loop bound.
 */
namespace DefineStruct
{
    public struct EquipmentData
    {
        public int nIndex;
        public int nType;
        public int nTypeIndex;
        public int nGrade;
        public int nAbilityValue;
        /// <summary>
        /// nImageIndex holds a string, unlike the other n-prefixed fields here, which are all int.
        /// </summary>
        public string nImageIndex;
        public int nMaterialsIndex;
        public int nMaterialNeedCount;
        public int nStrengthStep;
        public string strName;
    }

    public struct EquipmentDeactivateData
    {
        public int nIndex;
        public int nType;
        public int nOrder;
        public int nPlusValue;
    }

    public struct MonsterStat
    {
        public int nIndex;
        /// <summary>
        /// eType is typed by MonsterType, declared below, whose members start at SmallDevils = -1.
        /// </summary>
        public DefineEnum.MonsterType eType;
        public int nAtt;
        public float fAttSpeed;
        public float fCoolTime;
        /// <summary>
        /// Monster hit points are a long while HeroStat.nHp is an int, so only monster HP can go
        /// past 2,147,483,647.
        /// </summary>
        public long nHp;
        public int nDef;
        public int nCtp;
        public int nCt;
        public int nDex;
        /// <summary>
        /// nMove and nMoveAniSpeed are floats despite their n prefix.
        /// </summary>
        public float nMove;
        public float nMoveAniSpeed;
        public int nDropItemIndex;
        public int nDropItemCount;
        public int nDropItemPercent;
        public int nGoldMin;
        public int nGoldMax;
        public int nShowMin;
        public int nShowMax;
        public float fMonsterScale;
        public string strMonsterName;
        public string strPrefabName;
        public string strPrefabSkinName;
        public string strMissilePrefabName;
        public string strComment;
        public string strMonsterMent;
        public string strHeroMent;
        public float AttRevisionValue;
        public float HpRevisionValue;
        public float GoldRevisionValue;
    }

    public struct HeroStat
    {
        public int nIndex;
        public int nLevel;    // 레벨
        public int nAtt;    // 공격력
        public int nSwordEnergyAtt;     // 검기공격력
        public float fAttSpeed; // 공격속도
        public float fCoolTime; // 공격 쿨타임
        public int nHp; // 체력
        public int nDef;    // 방어력
        /// <summary>
        /// A float despite its n prefix, unlike the int nCtPercent below it.
        /// </summary>
        public float nCtPower;  // 치명타 데미지
        public int nCtPercent;   // 치명타 확률
        public int nDex;    // 점프율(회피율)
        public int nHeal;   // 회복력 증가
        public string strComment;   // 코멘트
    }

    /// <summary>
    /// Six int values, one per named stat: attack, sword, HP, defence, critical power and heal.
    /// </summary>
    public struct CharacterUpgradeGold
    {
        public int nIndex;
        public int nAttValue;
        public int nSwordValue;
        public int nHpValue;
        public int nDefValue;
        public int nCtPowerValue;
        public int nHealValue;
    }

    public struct FairyTip
    {
        public int nIndex;
        public string strTextCode;
    }

    public struct HeroSkillInfo
    {
        public int nSkillIndex;
        public string strSkillName;
        public string strSkillText;
        public string strSkillNextText;
        public int nSkillType;
        public string strSkillUnlockText;
        public int nSkillUnlockType;
        public int nSkillUnlockCondition;
    }

    public struct HeroSkillUpgradeInfo
    {
        public int nIndex;
        public int nSkillIndex;
        public int nSkillLevel;
        public int nSkillUpCost;
        /// <summary>
        /// nSkillAbility is a float, while nSkillCoolTime is a whole number, unlike the float cool
        /// times in MonsterStat and HeroStat.
        /// </summary>
        public float nSkillAbility;
        public int nSkillCoolTime;
    }

    public struct AchievementTitleInfo
    {
        public int nIndex;
        public int nNeedAchievementCount;
        public string strText;
    }

    public struct StoreBuffInfo
    {
        public int nIndex;
        /// <summary>
        /// Typed as BuffBuyType, whose members are Ad and Cash, so it holds the payment kind rather
        /// than a StoreBuffType.
        /// </summary>
        public DefineEnum.BuffBuyType nType;
        public int nPrice;
        public int nTime;
        public string strBuffName;
        public string strBuffText;
    }

    public struct StoreCashInfo
    {
        public int nIndex;
        public int nCashBase;
        public int nRewardMagicStone;
        public int nBonusMagicStone;
        /// <summary>
        /// Prices are kept per platform: iOS and Android-US as float, Android as int.
        /// </summary>
        public float fPriceToiOS;
        public int nPriceToAndroid;
        public float fPriceToAndroidUS;
    }

    public struct PackageProductInfo
    {
        public int nPackageIndex;
        public DefineEnum.PackageProductType eProductType;
        /// <summary>
        /// An int despite its e prefix; it holds the amount or value that goes with eProductType.
        /// </summary>
        public int eProductValue;
    }

    public struct RuneData
    {
        public int nCost;
        public float fAbillity;
    }

    public struct StoryStepData
    {
        public int nScenarioIndex;
        public string strImageName;
        public int nPositionY;
    }

    public struct WaveData
    {
        public int nIndex;
        public int nWave;
        public int nMonsterIndex;
        public DefineEnum.MonsterStrongType eStrongType;
        public float fCreateTime;
    }

    /// <summary>
    /// Both fields are Unity object references, so every copy of this struct points at the same
    /// GameObject and Animator.
    /// </summary>
    public struct EffectInfo
    {
        public UnityEngine.GameObject EffectObject;
        public UnityEngine.Animator EffectAnimator;
    }

    public struct HudleRewardInfo
    {
        public int nIndex;
        public DefineEnum.HudleRewardType eRewardType;
        /// <summary>
        /// An int despite its e prefix; it pairs with eRewardType.
        /// </summary>
        public int eRewardValue;
    }
}

namespace DefineEnum
{
    #region Achievement;
    /// <summary>
    /// Max is 16, the number of condition kinds from AchievementClear (0) to WatchAD (15).
    /// </summary>
    public enum AchievementConditionType
    {
        AchievementClear,
        MonsterKill,
        CharacterUpgrade,
        WaveClear,
        SkillUse,
        SkillUpgrade,
        GetTreasureBox,
        TouchHeal,
        DeathAfterLive,
        Death,
        TotalPlayTime,
        GetTotalGold,
        GetItem,
        BuyEquipment,
        BuyMagicStone,
        WatchAD,

        Max
    }

    public enum AchievementRewardType
    {
        GOLD,
        MAGICSTONE,

        MAX
    }

    public enum AchievementType
    {
        Continue,
        Disposable,

        Max
    }
    #endregion

    #region ActiveTabType
    public enum ActiveTabType
    {
        Story,
        Character,
        Skill,
        Equipment,
        Store,
        Achievement
    }
    #endregion

    #region BackgroundType
    /// <summary>
    /// Three backgrounds with an A and a B variant each; Max is 6.
    /// </summary>
    public enum BackgroundType
    {
        Background1A,
        Background1B,
        Background2A,
        Background2B,
        Background3A,
        Background3B,

        Max
    }
    #endregion

    #region BuffBuyType
    public enum BuffBuyType
    {
        Ad,
        Cash,

        Max
    }
    #endregion

    #region CharacterState
    /// <summary>
    /// NONE is 0, so a default CharacterState is NONE; MAX comes after POISON.
    /// </summary>
    public enum CharacterState
    {
        NONE,

        ATTACK,
        ATTACKING,
        SWORDATTACK,

        MOVE,
        STOP,

        POSSIBLE,
        IMPOSSIBLE,

        DYING,
        StopAndAttack,
        DIE,

        SHOWCEREMONY,
        STUN,
        POISON,
        MAX
    }
    #endregion

    #region CoinGetType
    public enum CoinGetType
    {
        None,
        Achievement,
        MagicStone,
        Store,
        TreasureBox
    }
    #endregion

    #region Coupon
    /// <summary>
    /// Max is 11, counting the seven reward kinds and the four material kinds.
    /// </summary>
    public enum CouponProductType
    {
        MagicStone,
        Gold,
        AutoSkill,
        AutoSwordAttack,
        AutoHeal,
        GameSpeed,
        GoldAcc,
        SwordMaterial,
        ArmorMaterial,
        ShieldMaterial,
        HelmetMaterial,

        Max
    }
    #endregion

    #region EffectType
    /// <summary>
    /// None is 0, so Max counts None as well. The ten Skill entries from SkillAttackUp to
    /// SkillGoldGetUp appear in the same order as the ten SkillType members.
    /// </summary>
    public enum EffectType
    {
        None,

        DamageText,
        MonsterFairyDamageText,
        HeroDamageText,

        HeroCriticalEffect,
        HeroDashEffect,
        HeroCrashEffect,
        ItemGetEffect,
        HeroMissEffect,

        MonsterMissEffect,
        MonsterCriticalEffect,
        MonsterFairyCriticalEffect,

        HealText,
        CriticalText,
        RunDust,
        HealEffect,
        TreeMissileEffect,
        CactusMissileEffect,
        SuccubusMissileEffect,

        SkillAttackUp,
        SkillSuperAttack,
        SkillAttackSpeed,
        SkillDefenceUp,
        SkillCriticalUp,
        SkillCriticalPercentUp,
        SkillAreaOfEffectAttack,
        SkillAreaOfEffectFreeze,

        SkillAngryFairy,
        SkillGoldGetUp,


        HeroRevival,
        MonsterSkill_Heal,
        Poison,
        MonsterShield,
        MonsterRevival,

        MonsterSuperAttack,
        MonstesrSuicideBombing,

        CharacterUpgradeEffect,
        SkillUseButtonEffect,
        EquipmentUpgrade,
        PotionHeroEffect,
        PotionButtonEffect,
        SkillUseComment,
        MonsterInvinchibleEffect,
        MonsterSuperInvinchibleEffect,
        CriticalParticle,
        SkillUseStartEffect,
        FreezeEffect,
        KeyPress,
        LevelUpEffect,
        SkillUpEffect,
        GameClearEffect,

        BonusMissileEffect,

        Max
    }
    #endregion

    #region EquipGradeType
    /// <summary>
    /// OneStar is 0, so the star count is the value plus one: FiveStar is 4, giving 5 stars, and
    /// Max is 5.
    /// </summary>
    public enum EquipGradeType
    {
        OneStar,
        TwoStar,
        ThreeStar,
        FourStar,
        FiveStar,

        Max
    }
    #endregion

    #region EquipmentBuyPaymentType
    /// <summary>
    /// None is 0, so a default payment type is None, and MAX is 3.
    /// </summary>
    public enum EquipmentBuyPaymentType
    {
        None,
        Gold,
        MagicStone,

        MAX
    }
    #endregion

    #region EquipmentType
    /// <summary>
    /// MAX is 4, one past Helmet (3).
    /// </summary>
    public enum EquipmentType
    {
        Weapon,
        Armor,
        Shield,
        Helmet,

        MAX
    }
    #endregion

    #region FairyAbilityType
    /// <summary>
    /// Members share values in pairs: AddHeal10Percent and AddAttack10Percent are both 1, Revival
    /// and SwordCritical 2, AutoHeal and AutoAttack 3. Equality checks cannot tell a pair apart,
    /// and one switch cannot hold both labels of a pair, because duplicate case values do not
    /// compile. No member is 0, so a default FairyAbilityType has no name.
    /// </summary>
    public enum FairyAbilityType
    {
        AddHeal10Percent = 1,
        AddAttack10Percent = 1,
        Revival = 2,
        SwordCritical = 2,
        AutoHeal = 3,
        AutoAttack = 3,

        Max = 4
    }
    #endregion

    #region FairyAnimationType
    public enum FairyAnimationType
    {
        Attack,
        Running,
        Wait,
        Dead
    }
    #endregion

    #region FaierState
    public enum FairyState
    {
        Open,
        Use,
        Purchase,

        Max
    }

    /// <summary>
    /// Max is 15, one past TreasureOpen (14).
    /// </summary>
    public enum FairyTipType
    {
        Equipment,
        Story,
        SkillUse,
        Achievement,

        Die1,
        Die2,

        AttackLevelUp,
        DefLevelUp,
        HpLevelUp,
        DexLevelUp,

        FairyAttackerLevelUp,
        FairyHealerLevelUp,

        SkillLevelUp,

        StoreVisit,
        TreasureOpen,

        Max
    }

    /// <summary>
    /// Healer is 0 and Attaker is 1, so Max is 2.
    /// </summary>
    public enum FairyType
    {
        Healer,
        Attaker,

        Max
    }
    #endregion

    #region GameCountUIType
    public enum GameCountUIType
    {
        GOLD,
        MAGICSTONE,
        WAVE,

        MAX
    }
    #endregion

    #region GameNewButtonUIType
    public enum GameNewButtonUIType
    {
        STORY,
        CHARACTER,
        SKILL,
        EQUIPMENT,
        ACHIEVEMENT,

        MAX
    }
    #endregion


    #region GameResultType
    /// <summary>
    /// NONE is 0, so a default result is NONE rather than WIN or LOSE.
    /// </summary>
    public enum GameResultType
    {
        NONE,
        WIN,
        LOSE,
        TELEPORT,

        MAX
    }
    #endregion

    #region GameState
    /// <summary>
    /// NONE is 0 and PLAY is 1, so a default GameState is NONE, not INIT.
    /// </summary>
    public enum GameState
    {
        NONE,
        PLAY,
        INIT,
        END,
        RESTART,
        WINCEREMONY,
        WINCEREMONING,
        LOSECEREMONY,
        WAIT,

        MAX
    }
    #endregion

    #region GameTouchType
    public enum GameTouchState
    {
        None,
        Heal,
        Attack,

        Max
    }

    /// <summary>
    /// Limit sits before Max, so Max is 3 and counts Limit as a member.
    /// </summary>
    public enum GameTouchType
    {
        Normal,
        Push,

        Limit,
        Max
    }
    #endregion

    #region GoogleCloudDataType
    /// <summary>
    /// Has no sentinel member: SaveData is 0 and CSD is 1.
    /// </summary>
    public enum GoogleCloudDataType
    {
        SaveData,
        CSD,
    }
    #endregion

    #region HeroStat
    public enum HeroSkillUnlockType
    {
        Att,
        SwordAtt,
        Hp,
        Def,
        Critical,
        Recovery,

        Max
    }
    #endregion

    #region HeroStatType
    /// <summary>
    /// The order matches the HeroStat fields from nAtt to nHeal, so Att lines up with nAtt and Heal
    /// (9) with nHeal; Max is 10.
    /// </summary>
    public enum HeroStatType
    {
        Att,
        SwordAtt,
        AttSpeed,
        AttCoolTime,
        Hp,
        Def,
        CtPower,
        CtPercent,
        Dex,
        Heal,

        Max
    }
    #endregion

    #region HudleRewardType
    public enum HudleRewardType
    {
        Gold,
        WeaponMaterial,
        ArmorMaterial,
        ShieldMaterial,
        HelmetMaterial,
        MagicStone,

        Max
    }
    #endregion

    #region Listview
    /// <summary>
    /// Has no sentinel member; Rune, the last, is 10.
    /// </summary>
    public enum ListViewType
    {
        FairyAttacker,
        FairyHealer,
        CharacterStatTab,
        CharacterStatTabGoldCheck,
        SkillGoldCheck,
        SkillUnlockCheck,

        EquipmentAll,
        EquipmentItemRefresh,

        AchievementRefresh,
        AchievementSolo,

        Rune
    }
    #endregion

    #region LockType
    public enum LockType
    {
        CharacterTab,
        SkillTab,
        SkillUse,
        EquipmentTab,
        Posion,
        AutoUpgrad,
        AutoEquipment
    }
    #endregion

    #region MonsterMissileType
    public enum MonsterMissileType
    {
        Arc,        // 포물선
        Straight,   // 직선
        StraightYRandom,// 랜덤y

        Max
    }
    #endregion

    #region MonsterStrongtType
    /// <summary>
    /// Has no sentinel member; Normal is 0, so a default strength is Normal.
    /// </summary>
    public enum MonsterStrongType
    {
        Normal,
        Good,
        Better,
        Best
    }
    #endregion

    #region MonsterType
    /// <summary>
    /// SmallDevils is set to -1, so Normal is 0 and MAX is 24, counting only the members from
    /// Normal to SwordClear. A loop from 0 to MAX skips SmallDevils. SmallDevil (20) is a separate
    /// member from SmallDevils.
    /// </summary>
    public enum MonsterType
    {
        SmallDevils = -1,
        Normal,
        LongAttackArc,
        LongAttackStraight,
        GroundUp,
        SkyDown,
        DieWithFriendHeal,
        Poison,
        Stun,
        SwordMissileAbsorb,
        LongAttackYRandom,
        ShowNHide,
        Revival,
        Invinchible,
        Runner,
        SuperAttack,
        Escape,
        AngryMonster,
        EarthQuake,
        SuicideBombing,
        Healer,
        SmallDevil,
        EarthQuakeUpgrade,
        LongAttackSwordLock,
        SwordClear,
        MAX
    }
    #endregion

    #region MoveMethod
    public enum MoveMethod
    {
        TimeBase,
        PhysicsBase,

        Max
    }
    #endregion

    #region PackageProductType
    /// <summary>
    /// Max is 14, one past CharacterLevelUp (13).
    /// </summary>
    public enum PackageProductType
    {
        Gold,
        MagicStone,
        EquipWeapon,
        EquipArmor,
        EquipShield,
        EquipHelmet,
        GoldBuff,
        AutoFairyAttackBuff,
        AutoFairyHealBuff,
        AutoSkillBuff,
        GameSpeed,
        AttackFairy,
        HealFairy,
        CharacterLevelUp,

        Max
    }
    #endregion

    #region PlayRewardType
    /// <summary>
    /// Has no sentinel member; BuffGameGold, the last, is 10.
    /// </summary>
    public enum PlayRewardType
    {
        Gold,
        MagicStone,
        EquipWeaponMaterial,
        EquipArmorMaterial,
        EquipShieldMaterial,
        EquipHelmet,
        BuffAutoSkill,
        BuffAutoSword,
        BuffAutoHeal,
        BuffGameSpeed,
        BuffGameGold
    }
    #endregion

    #region Popup
    /// <summary>
    /// MAX is 3, after Overlap, Push and PrevDelete.
    /// </summary>
    public enum PopupAddType
    {
        Overlap,
        Push,
        PrevDelete,

        MAX
    }

    public enum PopupAnimationType
    {
        UpDown,
        Scale1,
        Scale2,
        Left,
        Right,
        DownUp,
        Toast,
        BossToast,

        MAX
    }

    // One member per popup prefab, named like its class (Resources "Prefab/Popup/" + name).
    public enum PopupType
    {
        AppUpdatePopup,
        BackupLoadPopup,
        BossStagePopup,
        BossToastPopup,
        CheetPopup,
        ContinuePopup,
        CouponPopup,
        EmailSendPopup,
        EquipAdPopup,
        EquipBuyPopup,
        EquipGamblePopup,
        FairyChangePopup,
        FairyUpgradePopup,
        GotoStorePopup,
        HudleRewardPopup,
        LanguagePopup,
        MissionRewardPopup,
        PackagePopup,
        RunePopup,
        SaveDataPopup,
        StoryPopup,
        TextPopup,
        ToastPopup,
        TreasurePopup,
    }

    /// <summary>
    /// Tap is 0, so a default UpgradeType is Tap.
    /// </summary>
    public enum UpgradeType
    {
        Tap,
        Gold,
    }

    public enum PopupStyle
    {
        Ok,
        OKCancle
    }
    #endregion

    #region RuneType
    /// <summary>
    /// Max is 5, one past Heal (4).
    /// </summary>
    public enum RuneType
    {
        Speed,
        Critical,
        Escape,
        Attack,
        Heal,

        Max
    }
    #endregion

    #region SkillCollTimeType
    /// <summary>
    /// Holds both End (4) and Max (5), so Max counts End as a member.
    /// </summary>
    public enum SkillCollTimeType
    {
        None,
        SkillUsing,
        SkillWaiting,
        SkillAllWays,
        End,

        Max
    }
    #endregion

    #region SkillType
    /// <summary>
    /// Max is 10, one past GoldUp (9).
    /// </summary>
    public enum SkillType
    {
        AttackUp,
        SuperAttack,
        AttackSpeedUp,
        HeroDefUp,
        CriticalUp,
        CriticalPercentUp,
        AreaOfEffectAttack,
        AreaOfEffectFreeze,
        SwordisAngry,
        GoldUp,
        Max
    }
    #endregion

    #region SkillUseDataSaveState
    /// <summary>
    /// NotUse is 0, so a default state is NotUse.
    /// </summary>
    public enum SkillUseDataSaveState
    {
        NotUse,
        Using,
        CoolTimeWait,
        UseWait
    }
    #endregion

    #region SocialType
    public enum SocialType
    {
        GooglePlay,
        GameCenter,
        Facebook,
        Kakao
    }
    #endregion

    #region StoreBuffType
    /// <summary>
    /// Max is 5, after the four auto and speed buffs and Gold.
    /// </summary>
    public enum StoreBuffType
    {
        AutoSkill,
        AutoSword,
        AutoHeal,
        GameSpeed,
        Gold,

        Max
    }
    #endregion

    #region StoreType
    /// <summary>
    /// Max is 5, one past Rune (4).
    /// </summary>
    public enum StoreType
    {
        Cash,
        Buff,
        Equipment,
        Gold,
        Rune,

        Max
    }
    #endregion

    #region TutorialType
    /// <summary>
    /// Part1 to Part6 take 0 to 7, so WaveNLevelUp has the value 7 + N, as with Wave3LevelUp = 10,
    /// and NextStage is 14.
    /// </summary>
    public enum TutorialType
    {
        Part1,
        Part2_1,
        Part2_2,
        Part2_3,
        Part3,
        Part4,
        Part5,
        Part6,
        Wave1LevelUp,
        Wave2LevelUp,
        Wave3LevelUp,
        Wave4LevelUp,
        Wave5LevelUp,
        Wave6LevelUp,
        NextStage
    }
    #endregion
}
