/// <summary>
/// Enums used to categorise, itemise and detail logged game events, plus a set of purchase failure
/// reasons. Values are implicit apart from NONE and the two START aliases. Members with the same
/// name in LogEventDetail and LogEventItem, such as BUFF_AUTOSKILL, hold different numbers (7 and
/// 9), so casting one enum to the other does not give the matching member.
/// </summary>
public enum LogEventDetail
{
    // -- NONE -- //
    NONE = 0,

    // -- EQUIMENT MATERIAL -- //
    EQUIPMENT_MATERIAL_WEAPON,
    EQUIPMENT_MATERIAL_SHIELD,
    EQUIPMENT_MATERIAL_HELM,
    EQUIPMENT_MATERIAL_ARMOR,

    // -- BUFF --//
    BUFF_PURCHASE_GEM,          // gem == magic_stone / cash
    BUFF_PURCHASE_ADS,

    // -- RESTORE -- //
    BUFF_AUTOSKILL,
    BUFF_AUTOHEAL,
    BUFF_AUTOATTACK,
    BUFF_GOLD2X,
    BUFF_SPEED2X,

    // -- FAIRY -- //
    // ATTACKER
    FAIRY_ATTACK_1,
    FAIRY_ATTACK_2,
    FAIRY_ATTACK_3,
    FAIRY_ATTACK_4,
    FAIRY_ATTACK_5,
    // HEALER
    FAIRY_HEAL_1,
    FAIRY_HEAL_2,
    FAIRY_HEAL_3,
    FAIRY_HEAL_4,
    FAIRY_HEAL_5,

    // START + purchased fairy index (1..5) gives FAIRY_ATTACK_n / FAIRY_HEAL_n.
    PURCHASE_FAIRY_ATTACK_START = FAIRY_ATTACK_1 - 1,
    /// <summary>
    /// The START aliases are 11 and 16, the same values as BUFF_SPEED2X and FAIRY_ATTACK_5, so
    /// ToString or a switch on those values cannot tell them apart. As an example, heal fairy 3
    /// gives 16 + 3 = 19, which is FAIRY_HEAL_3.
    /// </summary>
    PURCHASE_FAIRY_HEAL_START = FAIRY_HEAL_1 - 1,
}
public enum LogEventCategory
{
    BUFF,
    DEAD,
    GEM,
    PLAY_REWARD,
    NO_ADS,
    COUPON,
    ERROR_REPORT,
}
public enum LogEventItem
{
    PURCHASE_EQUIMENT_MATERIAL,
    PURCHASE_BUFF,
    REVIVE,
    
    // magic_chest == magic_stone
    MAGIC_CHEST_OPEN,
    
    // cash == magic_stone 
    PURCHASE_GOLD,
    PURCHASE_EQUIPMENT,
    PURCHASE_FAIRY,
    PURCHASE_POTION,

    DEAD_WAVE,

    // -- RESTORE -- //
    BUFF_AUTOSKILL,
    BUFF_AUTOHEAL,
    BUFF_AUTOATTACK,
    BUFF_GOLD2X,
    BUFF_SPEED2X,

    // -- COUPON -- //
    COUPON_SUCCEED,
    COUPON_FAILED,

    /// <summary>
    /// NONE comes last, at 13, so a default LogEventItem is PURCHASE_EQUIMENT_MATERIAL (0), not
    /// NONE.
    /// </summary>
    NONE,
}
public enum LogValues
{
    /// <summary>
    /// MAX_WAVE is the first value (0) and does not act as a sentinel.
    /// </summary>
    MAX_WAVE,
    // -- CHARACTER -- //
    CHARACTER_UPGRADE_ATTACK,
    CHARACTER_UPGRADE_HP,
    CHARACTER_UPGRADE_DEFENCE,
    CHARACTER_UPGRADE_BREATH,
    CHARACTER_UPGRADE_CRITICAL,
    CHARACTER_UPGRADE_HEAL,

    // -- SKILL -- //
    SKILL_UPGRADE_DAMAGE,
    SKILL_UPGRADE_SMASH,
    SKILL_UPGRADE_ATTACKSPEED,
    SKILL_UPGRADE_DEFENCE,
    SKILL_UPGRADE_CRITICAL_DAMAGE,
    SKILL_UPGRADE_CRITICAL_RATE,
    SKILL_UPGRADE_AOE,
    SKILL_UPGRADE_FREEZE,
    SKILL_UPGRADE_BREATH,
    SKILL_UPGRADE_GOLD,

    // -- GOLD -- //
    GEM,

    // -- EQUIPMENTS -- //
    EQUIPMENT_WEAPON_LEVEL,
    EQUIPMENT_SHIELD_LEVEL,
    EQUIPMENT_ARMOR_LEVEL,
    EQUIPMENT_HELM_LEVEL
}
public enum PurchaseFailureReason
{
    PurchasingUnavailable,

    ExistingPurchasePending,

    ProductUnavailable,

    SignatureInvalid,

    UserCancelled,

    PaymentDeclined,

    Unknown
}
