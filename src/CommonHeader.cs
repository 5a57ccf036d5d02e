public class CommonHeader
{
    public bool HeroInvincibility = false;


    public bool AiSystemFlag = false;

    public bool AIBonusMissileFlag = false;

    /// <summary>
    /// 광고아이디
    /// </summary>
    public string UnityAdId = "YOUR_UNITY_ADS_GAME_ID";

    /// <summary>
    /// 골드,다이아 숫자포맷
    /// </summary>
    public string GoldFormat = "{0:#,##0}";

    //게임 버전
    public int GameVersion = 100;
    public int StoryGap = 10;
    public int StoryShowGap = 100;
    /// <summary>
    /// 스킬중 모든 몬스터 멈추기 효과시간
    /// </summary>
    public float SkillAllMonsterFreezeInScreen = 60;
    public float IamJustAngryAlltheTime = 30;
    public float IamJustHungryAlltheTime = 60;




    public float TouchAttackPossibleTickTime = 0.1f;
    public float TouchHealPossibleTickTime = 0.1f;


    /// <summary>
    /// 스킬 강화 효과 시간.
    /// </summary>
    public float SkillAttackUpTime = 60f;
    /// <summary>
    /// 스킬 강화시 공격속도 증가량
    /// </summary>
    public float SkillAttackSpeedUp = 2.0f;
    /// <summary>
    /// 스킬 강화시 방어력 증가량
    /// </summary>
    public float SkillHeroDefUp = 2.0f;
    /// <summary>
    /// 스킬 강화시 크리티컬 파워 증가량
    /// </summary>
    public float SkillCriticalUp = 2.0f;
    /// <summary>
    /// 스킬 강화시 크리티컬 확률 증가량
    /// </summary>
    public float SkillCriticalPercentUp = 2.0f;
    /// <summary>
    /// 죽고난후 이정도 시간이 지나면 업적 달성
    /// </summary>
    public float DeathAfterLiveAchievementTime = 2.0f;
    /// <summary>
    /// 위 메소드에서 hp 퍼센트가 이것이하면 체력으로 쳐서 업적 달성
    /// </summary>
    public float DeathAfterLiveAchievementPercentMin = 0.2f;
    /// <summary>
    /// 위 메소드에서 hp 퍼센트가 이것이하면 체력으로 쳐서 업적 달성
    /// </summary>
    public float DeathAfterLiveAchievementPercentMax = 0.5f;


    public float MonsterAccSpeed = 0.49f;


    /// <summary>
    /// 장비 비쌀때 등급 1-5 까지 가중치
    /// </summary>
    public int[] BuyEquipGradeAcc = new int[] {
        0,20,10,4,1,
    };
    /// <summary>
    /// 장비 비쌀때 등급 1-5 까지 하이포포인트 - 하한선 백분율
    /// </summary>
    public int[] BuyEquipGradeAccMax = new int[] {
        3000,4000,2000,800,200,
    };
    /// <summary>
    /// 기본 2000 * (골드 * 비율)
    /// </summary>
    public int BuyEquipCostAcc = 1000;


    public int BuyEquipCostToMagicStone = 1000;
    public int UpgradeEquipCostToMagicStone = 30;



    /// <summary>
    /// 이것의 %로 로직 결과값 가중치 제공
    /// </summary>
    public int TreasureMakePercent = 7;
    /// <summary>
    /// 꽝 하나와 골드하나 마방템, 두개와 마방스톤 하나
    /// </summary>
    public int TreasureGoldOrMagicStone = 3;
    /// <summary>
    /// 보물로직의 몬스터 가중치 조건
    /// </summary>
    public int TreasureActiveMonsterNumber = 2;
    /// <summary>
    /// 골드로 판정시 획득량 *(웨이브 * 수치)
    /// </summary>
    public float TreasureAccGold = 10f;
    public float TreasureMagicAccGold= 20f;

    public float StoreBuyGoldAcc = 200f;

    /// <summary>
    /// 보물 오픈 가격
    /// </summary>
    public int TreasureMagicStoneOpenCost = 5;
    /// <summary>
    /// 보물 한스텝 이동시마다 오르는 돈
    /// </summary>
    public int TreasurePrevMagicStone = 1;
    /// <summary>
    /// 보물 다음보물 가기
    /// </summary>
    public int TreasurePassMagicStone = 3;

    
    public int RevivalMagicStoneCost = 5;


    /// <summary>
    /// The d2 format pads to two digits, so 5 and 7 give "05:07". It accepts only integer arguments
    /// and throws FormatException for a float or double.
    /// </summary>
    public string TimeFormat = "{0:d2}:{1:d2}";
    /// <summary>
    /// Three padded fields in the same form, so 1, 2 and 3 give "01:02:03". Integer arguments only,
    /// as with TimeFormat.
    /// </summary>
    public string HourTimeFormat = "{0:d2}:{1:d2}:{2:d2}";

    /// <summary>
    /// 광고 버프주는 시간 5분
    /// </summary>
    public int AdBuffTime = 300;



    /// <summary>
    /// 광고 추가 버프 5가지 각 1분 증여.
    /// </summary>
    public int[] AddBuffTime = new int[] {
        60,
        60,
        60,
        60,
        60,
    };
    /// <summary>
    /// 내가 죽으면 내 동료 치유해주는 수치.
    /// </summary>
    public int DieWithFriendHealPercent = 10;
    /// <summary>
    /// 영웅 기절 확률
    /// </summary>
    public int HeroStunPercent = 5;

    /// <summary>
    /// 영웅 중독 확률
    /// </summary>
    public int HeroPoisonPercent = 20;
    /// <summary>
    /// 영웅 1초당 체력 리젠 마이너스 값 보정
    /// </summary>
    public float HeroPoisonHpPercent = 0.06f;
    /// <summary>
    /// 영웅 기절 시간
    /// </summary>
    public float HeroStunTime = 2f;



    /// <summary>
    /// 영웅 칼 회피미사일 확률
    /// </summary>
    public int HeroSwordMissileAbsorbPercent = 5;

    /// <summary>
    /// 몬스터 타입.5번  확률로 날아가는 미사일
    /// </summary>
    public float MonsterStraightMissileSpeed = 1;

    /// <summary>
    /// 몬스터 6% 확률로 2초간 무적
    /// </summary>
    public int MonsterInvinchiblePercent = 6;
    public float MosnterInvinchibleTime = 2f;
    public float MonsterSuperInvinchibleTime = 3f;

    //몬스터 코칭 타입 20% 확률로 3초간 2배 달림
    public int MonsterRunnerCreatePercent = 20;
    public float MonsterRunnerSecond = 3f;
    public float MonsterRunnerAcc = 2f;

    //몬스터 8% 확률로 스킬 시전
    public int MonsterSuperAttackPercent = 8;

    /// <summary>
    /// 몬스터 40% 확률로 도망감
    /// </summary>
    public int MonsterEscapePercent = 40;

    /// <summary>
    /// 몬스터 체력반값 공격1.5배 공격속도 2배
    /// </summary>
    public int MonsterAngryPercent = 30;
    public float MonsterAngryAttackAcc = 2f;


    /// <summary>
    /// 몬스터 체력10%이하에서 일정 확률 등장 자폭 기술.
    /// </summary>
    public float MonsterSuicideBombingHP = 0.1f;
    public int MonsterSuicideBombingPercent = 100;

    /// <summary>
    /// 첫 몬스터 출현시 일정확률로 등장
    /// </summary>
    public int MonsterHealerPercent = 20;

    /// <summary>
    /// 몬스터 검락시키는 확률
    /// </summary>
    public int MonsterSwordLock = 1;

    /// <summary>
    /// 몬스터 메테오에서 검락시키는 확률
    /// </summary>
    public int MonsterSwordClear = 5;

    public int MonsterSmallMonsterPercent = 30;
    public int MonsterRevivalPercent = 10;
    public float FairyAddHeal = 0.1f;
    public float FairyAddAttack = 0.1f;
    public float RevivalCoolTime = 600f;

    public float FairyCriticalAttackChancePercent = 20f;
    public float FairyCriticalAttackAddPercent = 2f;

    /// <summary>
    /// wave 바뀔때 presationgo가 땅에 붙게 만드는 수치.
    /// </summary>
    public float MonsterScaleToGround = 0.04f;

    /// <summary>
    /// Ai가 내가 처리하고 치유하는 비율
    /// </summary>
    public float AIHealMinPercent = 0.9f;
    /// <summary>
    /// Like AIHealMinPercent, this is written as a fraction of 1, so 0.99 means 99%.
    /// </summary>
    public float AIAttackMaxPercent = 0.99f;
    public float AIAutoAchievementTime = 2f;
    public float AIAutoStatUpgradeTime = 2f;
    public float AIAutoEquipmenetUpgradeTime = 2f;
    public float AIAutoSkillUpgradeTime = 2f;
    /// <summary>
    /// 죽으면 몬스터 프리징 효과.
    /// </summary>
    public float MonsterAllFreezeTime = 1f;
    public float AIAutoBonusMissileTime = 0.1f;


    /// <summary>
    /// 몬스터 본체 액션
    /// </summary>
    public float[] BossMonsterAttackAcc = new float[] {
        2,3.5f,5.5f,
    };
    /// <summary>
    /// The three boss arrays are read by the same index, so they must stay the same length. For
    /// example, index 1 pairs 3.5 in BossMonsterAttackAcc with 3 here and 1.7 in
    /// BossMonstserScaleAcc.
    /// </summary>
    public float[] BossMonsterHpAcc = new float[] {
        2,3f,4f,
    };
    public float[] BossMonstserScaleAcc = new float[] {
        1.5f,1.7f,1.9f,
    };






    public int HeroStatAttackAcc = 12;
    public int HeroStatSwordAttackAcc = 1;
    public int HeroStatHPAcc = 450;
    public int HeroStatDefAcc = 10;
    public float HeroStatCriticalPowerAcc = 0.3f;
    public int HeroStatHealAcc = 10;

    public int HeroUpgradeAttackAcc = 26;
    public int HeroUpgradeSwordAttackAcc = 30;
    public int HeroUpgradeHpAcc = 26;
    public int HeroUpgradeDefAcc = 34;
    public int HeroUpgradeHealAcc = 30;

    /// <summary>
    /// Lower bound of a pair with MonsterGoldMaxAcc; keep it at or below that value.
    /// </summary>
    public int MonsterGoldMinAcc = 10;
    public int MonsterGoldMaxAcc = 25;
    public int MonsterHpAcc = 120;
    public float MonsterAttackRepeatValue1 = 0.3f;
    public float MonsterAttackRepeatValue6_11 = 0.15f;
    public float MonsterAttackRepeatValue16_17 = 0.5f;
    public float MonsterAttackRepeatValueOther = 0.06f;



    /// <summary>
    /// 박스에 +x 보이는 시간, 이것보다 짧으면 보이지도 않음, 이것보다 길어지지도 않음
    /// </summary>
    public float StoryExclamationIconActiveTime = 300f;

    public int[] ReviewPopupViewTime = new int[] {
        20,30,40,
    };


    /// <summary>
    /// 광고 장비 강제 발생 획득 카운트
    /// </summary>
    public int EquipAdAfterAddItemCount = 5;


    /// <summary>
    /// 요정 대사을 일정시간마다 반복
    /// </summary>
    public int FairyTipRepeatTime = 60;
    public int FairyTipChildTime = 300;
    /// <summary>
    /// 장비 개별 잠금
    /// </summary>
    public int[] WaveLockLimit = new int[] {
        3,3,6,7,9,9,11,11,15,21,
        31,
    };


    /// <summary>
    /// 요정 공격용 : 몇마리 때려잡으면 다음 버프를 주는가 
    /// </summary>
    public int FairyAttackAccDamageCount = 10;
    /// <summary>
    /// % 데미지 증가
    /// </summary>
    public float FairyattackAccDamagePercent = 0.02f;

    /// <summary>
    /// The fairy values mix scales. 10 here and 20 in FairyCriticalAttackChancePercent are whole
    /// percents, while FairyattackAccDamagePercent (0.02) and FairyHealAccPercent (0.01) are
    /// fractions of 1. Keep each field in its own scale when tuning.
    /// </summary>
    public float FairyAttackAccGoldPercent = 10f;

    public int FairyHealAccCount = 15;
    public float FairyHealAccPercent = 0.01f;


    /// <summary>
    /// 앱스토어의 초특가 패키지 가격.
    /// </summary>
    public int[] AndroidPackageSalePrevCost = new int[] { 
        17940,50390,113230,276460,6390,17640,31540,
    };
    /// <summary>
    /// Index i in this array, AndroidPackageSalePrevCost, both iOS arrays and both AndroidExt
    /// arrays names the same package. All six hold seven entries, so adding or removing a package
    /// means changing every array at the same position. These Android values are whole numbers,
    /// while the iOS and AndroidExt prices carry two decimals.
    /// </summary>
    public int[] AndroidPackageSaleCost = new int[] { 
        11000,33000,55000,110000,3000,1170,15000,
    };
	/// <summary>
	/// Same seven-package order as the Android arrays. For example, index 0 is 15.37 here and 10.99
	/// in iOSPackageSaleCost.
	/// </summary>
	public float[] iOSPackageSalePrevCost = new float[] {
        15.37f, 43.18f,97.03f,236.89f,5.48f,16.48f,32.50f
		
		
    };

	public float[] iOSPackageSaleCost = new float[] {
        10.99f,32.99f,54.99f,104.49f,3.29f,1.09f,16.49f
		
    };


	public float[] AndroidExtSalePrevCost = new float[] {
        15.37f,43.18f,97.03f,236.89f,5.48f,16.48f,32.50f
    };

    /// <summary>
    /// For example, index 0 sells at 9.49 against 15.37 in AndroidExtSalePrevCost.
    /// </summary>
    public float[] AndroidExtSaleCost = new float[] {
        9.49f,27.99f,46.99f,94.99f,2.49f,0.99f,16.49f
    };

    public int PackageCharacterLevelUpCount = 20;
    public int AutoSkillAllDamageMonsterCount = 3;

    public int RuneSPercent = 5;
    public int RuneCPercent = 5;
    public int RuneEPercent = 5;
    public int RuneAPercent = 5;
    public int RuneHPercent = 5;

    /// <summary>
    /// Vector2 stores both values as floats, so code that needs whole numbers must convert them.
    /// </summary>
    public UnityEngine.Vector2 RuneGamblePercent = new UnityEngine.Vector2(100, 300);
    public int RuneMagicStone = 100;


    /// <summary>
    /// Stays null until the first GetInstance call.
    /// </summary>
    private static CommonHeader pInstance = null;
    /// <summary>
    /// Builds the table on first call and returns that same object to every later caller. Assigning
    /// any public field here therefore changes it for all code that reads the table, and nothing
    /// restores the defaults afterwards.
    /// </summary>
    public static CommonHeader GetInstance()
    {
        if (pInstance == null)
        {
            pInstance = new CommonHeader();
        }
        return pInstance;
    }
}
