/*
 * Holds one character's or monster's stats: level, health, mana, attack, defence, speed, critical,
 * drop and recovery values, plus cooldown and state flags. The numeric stats sit in EvriRen
 * SecValue wrappers. Each public property reads or writes the wrapper's Value directly. The
 * constructor runs Init, which must build every wrapper before any property is used, and then sets
 * them all to zero. Names, position, flags and enums are plain fields with pass-through
 * properties.
 */
using UnityEngine;
using EvriRen;

/// <summary>
/// Plain data holder with no behaviour beyond defaults. Subclasses can reach the protected fields
/// directly and skip the properties.
/// </summary>
public class Status
{
    // 레벨
    protected SecValueInt32 m_nHpLevel;
    // 캐릭터 체력
    protected SecValueInt64 m_fHP;
    // 캐릭터 최대 체력
    protected SecValueInt64 m_fHPMax;
    // 소드에너지 마력
    protected SecValueFloat m_fMP;
    // 캐릭터 소지금
    protected SecValueInt32 m_nCoin;
    // 감소된 코스튬 시전시간
    protected SecValueFloat m_fCoolTime;
    // 현재 쿨타임
    protected SecValueFloat m_fNowCoolTime;
    // 캐릭터 공격력 레벨
    protected SecValueInt32 m_nAttLevel;
    // 캐릭터 공격력
    protected SecValueFloat m_fAtt;
    // 코스튬 모드에서 추가 되는 캐릭터 공격력
    protected SecValueFloat m_fSwordEnergyAtt;
    //캐릭터 공격속도
    protected SecValueFloat m_fAttSpeed;
    // 캐릭터 방어력 레벨
    protected SecValueInt32 m_nDefLevel;
    // 캐릭터 방어력
    protected SecValueFloat m_fDef;
    // 캐릭터 이동속도
    protected SecValueFloat m_fMoveSpeed;
    // 캐릭터 시간 이동속도
    protected SecValueFloat m_fMoveTimeSpeed;
    // 캐릭터 치명타 레벨
    protected SecValueInt32 m_nCriticalLevel;
    // 캐릭터 치명타 확률
    protected SecValueFloat m_fCritical;
    // 캐릭터 치명타 대미지 증가값
    protected SecValueFloat m_fCriticalPercent;
    // 캐릭터 민첩
    protected SecValueFloat m_fDex;
    // 드롭되는 아이템의 고유번호
    protected SecValueInt32 m_nDropItemIndex;
    // 드롭되는 아이템의 개수
    protected SecValueInt32 m_nDropItemCount;
    // 드롭 되는 아이템의 확률
    protected SecValueFloat m_fDropItemPercent;
    // 몬스터가 드롭되는 골드 최소값
    protected SecValueInt32 m_fDropGoldMin;
    // 몬스터가 드롭되는 골드 최대값
    protected SecValueInt32 m_fDropGoldMax;
    // 캐릭터 이름
    protected string m_strCharacterName;
    // 맞았을때 해당되는 미사일 
    protected string m_MissilePrefabName;
    // 캐릭터 체력 틱 레벨
    protected SecValueInt32 m_nRecoveryLevel;
    // 캐릭터 체력 틱
    protected SecValueFloat m_fRecovery;
    
    /// <summary>
    /// A plain bool, not wrapped, exposed through CoolStop and set false by Init.
    /// </summary>
    protected bool m_bCoolStop;

    /// <summary>
    /// Stays at Vector2's default of zero until assigned, because Init does not touch it.
    /// </summary>
    protected Vector2 m_OriginPosition;

    /// <summary>
    /// Init starts this at CharacterState.NONE.
    /// </summary>
    protected DefineEnum.CharacterState m_eCharacterState;

    /// <summary>
    /// Init clears this directly rather than through the CoolTimeComplete property; both routes
    /// write the same field.
    /// </summary>
    protected bool m_bCoolTimeComplete;

    /// <summary>
    /// Init defaults this to MoveMethod.TimeBase.
    /// </summary>
    protected DefineEnum.MoveMethod m_eCharacterMoveMethod;

    /// <summary>
    /// Every wrapper is created here through Init. A property read before this would dereference a
    /// null wrapper.
    /// </summary>
    public Status()
	{
		Init ();
	}

    #region Properties...

    /// <summary>
    /// Every wrapped property follows this pattern: the getter returns the wrapper's Value and the
    /// setter replaces it, with no range check or clamping.
    /// </summary>
    public int HpLevel

    {
        get { return m_nHpLevel.Value; }
        set { m_nHpLevel.Value = value; }
    }
    /// <summary>
    /// HP and HPMax are long-backed, unlike the other stats, which are int or float. Their values
    /// can therefore exceed the int range.
    /// </summary>
    public long HP
    {
        get { return m_fHP.Value; }
        // Nothing here limits HP to HPMax or to zero and above, so callers must keep that relation
        // themselves.
        set { m_fHP.Value = value; }
    }
    public long HPMax
    {
        get { return m_fHPMax.Value; }
        set { m_fHPMax.Value = value; }
    }

    public float MP
    {
        get { return m_fMP.Value; }
        set { m_fMP.Value = value; }
    }
    public int Coin
    {
        get { return m_nCoin.Value; }
        set { m_nCoin.Value = value; }
    }
    public float CoolTime
    {
        get { return m_fCoolTime.Value; }
        set { m_fCoolTime.Value = value; }
    }
    public float NowCoolTime
    {
        get { return m_fNowCoolTime.Value; }
        set { m_fNowCoolTime.Value = value; }
    }
    public int AttLevel
    {
        get { return m_nAttLevel.Value; }
        set { m_nAttLevel.Value = value; }
    }
    public float Att
    {
        get { return m_fAtt.Value; }
        set { m_fAtt.Value = value; }
    }

    public float SwordEnergyAtt
    {
        get { return m_fSwordEnergyAtt.Value; }
        set { m_fSwordEnergyAtt.Value = value; }
    }

    public float AttSpeed
    {
        get { return m_fAttSpeed.Value; }
        set { m_fAttSpeed.Value = value; }
    }
    public int DefLevel
    {
        get { return m_nDefLevel.Value; }
        set { m_nDefLevel.Value = value; }
    }
    public float Def
    {
        get { return m_fDef.Value; }
        set { m_fDef.Value = value; }
    }
    public float MoveSpeed
    {
        get { return m_fMoveSpeed.Value; }
        set { m_fMoveSpeed.Value = value; }
    }
    public float MoveTimeSpeed
    {
        get { return m_fMoveTimeSpeed.Value; }
        set { m_fMoveTimeSpeed.Value = value; }
    }	
    public int CriticalLevel
    {
        get { return m_nCriticalLevel.Value; }
        set { m_nCriticalLevel.Value = value; }
    }
    public float Critical
    {
        get { return m_fCritical.Value; }
        set { m_fCritical.Value = value; }
    }

    public float CriticalPercent
    {
        get { return m_fCriticalPercent.Value; }
        set { m_fCriticalPercent.Value = value; }
    }

    public float Dex
    {
        get { return m_fDex.Value; }
        set { m_fDex.Value = value; }
    }
    public int DropItemIndex
    {
        get { return m_nDropItemIndex.Value; }
        set { m_nDropItemIndex.Value = value; }
    }
    public int DropItemCount
    {
        get { return m_nDropItemCount.Value; }
        set { m_nDropItemCount.Value = value; }
    }
    public float DropItemPercent
    {
        get { return m_fDropItemPercent.Value; }
        set { m_fDropItemPercent.Value = value; }
    }
    /// <summary>
    /// The backing field has an f prefix but holds an int. The setter does not check that
    /// DropGoldMin stays at or below DropGoldMax.
    /// </summary>
    public int DropGoldMin
    {
        get { return m_fDropGoldMin.Value; }
        set { m_fDropGoldMin.Value = value; }
    }
    public int DropGoldMax
    {
        get { return m_fDropGoldMax.Value; }
        set { m_fDropGoldMax.Value = value; }
    }
    /// <summary>
    /// Init never assigns this, so it stays null until a caller sets it. The same holds for
    /// MissileName.
    /// </summary>
    public string CharacterName
    {
        get { return m_strCharacterName; }
        set { m_strCharacterName = value; }
    }

    public string MissileName
    {
        get { return m_MissilePrefabName; }
        set { m_MissilePrefabName = value; }
    }

    public int RecoveryLevel
    {
        get { return m_nRecoveryLevel.Value; }
        set { m_nRecoveryLevel.Value = value; }
    }
    public float Recovery
    {
        get { return m_fRecovery.Value; }
        set { m_fRecovery.Value = value; }
    }
    public bool CoolStop
    {
        get { return m_bCoolStop; }
        set { m_bCoolStop = value; }
    }
    public Vector2 OriginPosition
    {
        get { return m_OriginPosition; }
        set { m_OriginPosition = value; }
    }

    public DefineEnum.CharacterState CharacterState
    {
        get { return m_eCharacterState; }
        set { m_eCharacterState = value; }
    }


    /// <summary>
    /// Init sets this to false, and it stays false until a caller sets it.
    /// </summary>
    public bool CoolTimeComplete
    {
        get { return m_bCoolTimeComplete; }
        set { m_bCoolTimeComplete = value; }
    }

    public DefineEnum.MoveMethod CharacterMoveMethod
    {
        get { return m_eCharacterMoveMethod; }
        set { m_eCharacterMoveMethod = value; }
    }
    #endregion
    /// <summary>
    /// Each wrapper must be constructed before its property is assigned, because the setter writes
    /// through the wrapper. Reversing any pair would throw a NullReferenceException.
    /// </summary>
    private void Init()
    {
        // The integer wrappers all receive the argument 5, while the float wrappers below are
        // built with no argument.
        m_nHpLevel = new SecValueInt32(5);
        // Setting zero through the property goes through the wrapper's Value setter rather than
        // relying on its construction default.
        HpLevel = 0;

        // The long wrappers for HP and HPMax take the same argument as the int ones.
        m_fHP = new SecValueInt64(5);
        HP = 0;

        m_fHPMax = new SecValueInt64(5);
        HPMax = 0;

        // Float wrappers use the parameterless constructor.
        m_fMP = new SecValueFloat();
        MP = 0;

        m_nCoin = new SecValueInt32(5);
        Coin = 0;

        m_fCoolTime = new SecValueFloat();
        CoolTime = 0;

        m_fNowCoolTime = new SecValueFloat();
        NowCoolTime = 0;

        m_nAttLevel = new SecValueInt32(5);
        AttLevel = 0;

        m_fAtt = new SecValueFloat();
        Att = 0;

        m_fSwordEnergyAtt = new SecValueFloat();
        SwordEnergyAtt = 0;

        m_fAttSpeed = new SecValueFloat();
        AttSpeed = 0;

        m_nDefLevel = new SecValueInt32(5);
        DefLevel = 0;

        m_fDef = new SecValueFloat();
        Def = 0;

        m_fMoveSpeed = new SecValueFloat();
        MoveSpeed = 0;

        m_fMoveTimeSpeed = new SecValueFloat();
        MoveTimeSpeed = 0;

        m_nCriticalLevel = new SecValueInt32(5);
        CriticalLevel = 0;

        m_fCritical = new SecValueFloat();
        Critical = 0;

        m_fCriticalPercent = new SecValueFloat();
        CriticalPercent = 0;

        m_fDex = new SecValueFloat();
        Dex = 0;

        // The drop fields have the same wrapper-then-zero pairing as the stats above, packed
        // without blank lines.
        m_nDropItemIndex = new SecValueInt32(5);
        DropItemIndex = 0;
        m_nDropItemCount = new SecValueInt32(5);
        DropItemCount = 0;

        m_fDropItemPercent = new SecValueFloat();
        // The drop chance starts at 0.0f.
        DropItemPercent = 0.0f;

        // Both gold bounds start at zero, so min equals max until they are configured.
        m_fDropGoldMin = new SecValueInt32(5);
        DropGoldMin = 0;

        m_fDropGoldMax = new SecValueInt32(5);
        DropGoldMax = 0;

        m_nRecoveryLevel = new SecValueInt32(5);
        RecoveryLevel = 0;

        m_fRecovery = new SecValueFloat();
        Recovery = 0;

        // Each flag and enum is reset last. They need no wrapper, so their order relative to the
        // steps above does not matter.
        CoolStop = false;
        m_bCoolTimeComplete = false;

        m_eCharacterState = DefineEnum.CharacterState.NONE;

        m_eCharacterMoveMethod = DefineEnum.MoveMethod.TimeBase;
    }
}
