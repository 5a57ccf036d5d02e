/*
 * Translates the log enums into short lowercase string keys through static overloads picked by the
 * argument's enum type, so callers use the one name Get for categories, items, details and values.
 * Every overload is a switch that falls through to string.Empty for any value it does not list.
 * GetApi sorts the LogValues cases into a coarser group key, so one value yields both a specific
 * name and its group.
 */
using UnityEngine;

public class LogStringHelper
{
	public static string Get( LogEventCategory category )
	{
		switch( category )
		{
		case LogEventCategory.BUFF: return "buff";
		case LogEventCategory.DEAD: return "dead";
		case LogEventCategory.GEM: return "gem";
		case LogEventCategory.PLAY_REWARD: return "play_reward";
		case LogEventCategory.NO_ADS: return "no_more_ads";
		case LogEventCategory.COUPON: return "coupon";
		case LogEventCategory.ERROR_REPORT: return "error";
		}
		
		// An unmapped category yields an empty string rather than an exception, so callers must
		// treat an empty result as "no key".
		return string.Empty;
	}

	/// <summary>
	/// Item keys carry no category prefix, so the coupon results come back as just "succeed" or
	/// "failed" and only read meaningfully beside the key from Get(LogEventCategory).
	/// </summary>
	public static string Get( LogEventItem item )
	{
		switch( item )
		{
		case LogEventItem.BUFF_AUTOATTACK: return "buff_attack";
		case LogEventItem.BUFF_AUTOHEAL: return "buff_heal";
		case LogEventItem.BUFF_AUTOSKILL: return "buff_skill";
		case LogEventItem.BUFF_GOLD2X: return "buff_gold";
		case LogEventItem.BUFF_SPEED2X: return "buff_speed";

		case LogEventItem.DEAD_WAVE: return "deadwave";

		case LogEventItem.MAGIC_CHEST_OPEN: return "magic_chest_open";

		case LogEventItem.PURCHASE_BUFF: return "purchase_buff";
		case LogEventItem.PURCHASE_EQUIMENT_MATERIAL: return "purchase_equipment_material";
		case LogEventItem.PURCHASE_EQUIPMENT: return "purchase_equipment";
		case LogEventItem.PURCHASE_FAIRY: return "purchase_fairy";
		case LogEventItem.PURCHASE_GOLD: return "purchase_gold";
		case LogEventItem.PURCHASE_POTION: return "purchase_potion";

		case LogEventItem.REVIVE: return "revive";

		// NONE maps to a real key, "default", so it stays distinguishable from an unmapped item,
		// which yields string.Empty.
		case LogEventItem.NONE: return "default";

		case LogEventItem.COUPON_SUCCEED: return "succeed";
		case LogEventItem.COUPON_FAILED: return "failed";
		}
		
		return string.Empty;
	}

	/// <summary>
	/// Detail keys differ from item keys even where the enum member names match. For example,
	/// LogEventDetail.BUFF_GOLD2X gives "buff_gold_2x" while LogEventItem.BUFF_GOLD2X gives
	/// "buff_gold", so the two overloads are not interchangeable.
	/// </summary>
	public static string Get( LogEventDetail detail )
	{
		switch( detail )
		{
		case LogEventDetail.BUFF_AUTOATTACK: return "buff_auto_attack";
		case LogEventDetail.BUFF_AUTOHEAL: return "buff_auto_heal";
		case LogEventDetail.BUFF_AUTOSKILL: return "buff_auto_skill";
		case LogEventDetail.BUFF_GOLD2X: return "buff_gold_2x";
		case LogEventDetail.BUFF_SPEED2X: return "buff_speed_2x";
		case LogEventDetail.BUFF_PURCHASE_ADS: return "buff_purchase_ads";
		case LogEventDetail.BUFF_PURCHASE_GEM: return "buff_purchase_gem";
			
		case LogEventDetail.EQUIPMENT_MATERIAL_ARMOR: return "material_armor";
		case LogEventDetail.EQUIPMENT_MATERIAL_HELM: return "material_helm";
		case LogEventDetail.EQUIPMENT_MATERIAL_SHIELD: return "material_shield";
		case LogEventDetail.EQUIPMENT_MATERIAL_WEAPON: return "material_weapon";

		// The tier number at the end of the member name is carried to the end of the key, so
		// FAIRY_HEAL_3 becomes "fairy_heal_3".
		case LogEventDetail.FAIRY_ATTACK_1: return "fairy_attack_1";
		case LogEventDetail.FAIRY_ATTACK_2: return "fairy_attack_2";
		case LogEventDetail.FAIRY_ATTACK_3: return "fairy_attack_3";
		case LogEventDetail.FAIRY_ATTACK_4: return "fairy_attack_4";
		case LogEventDetail.FAIRY_ATTACK_5: return "fairy_attack_5";

		case LogEventDetail.FAIRY_HEAL_1: return "fairy_heal_1";
		case LogEventDetail.FAIRY_HEAL_2: return "fairy_heal_2";
		case LogEventDetail.FAIRY_HEAL_3: return "fairy_heal_3";
		case LogEventDetail.FAIRY_HEAL_4: return "fairy_heal_4";
		case LogEventDetail.FAIRY_HEAL_5: return "fairy_heal_5";
		}

		return string.Empty;
	}

	/// <summary>
	/// Names the specific tracked value, while GetApi gives its group. For example,
	/// SKILL_UPGRADE_FREEZE gives "skil_up_frz" here and "skill" from GetApi, and GEM gives
	/// "gem_remain" here but "gem" there.
	/// </summary>
	public static string Get( LogValues item )
	{
		switch( item )
		{
		case LogValues.CHARACTER_UPGRADE_ATTACK: return "char_up_att";
		case LogValues.CHARACTER_UPGRADE_BREATH: return "char_up_brth";
		case LogValues.CHARACTER_UPGRADE_DEFENCE: return "char_up_def";
		case LogValues.CHARACTER_UPGRADE_HEAL: return "char_up_heal";
		case LogValues.CHARACTER_UPGRADE_HP: return "char_up_hp";
		case LogValues.CHARACTER_UPGRADE_CRITICAL: return "char_up_crit";
			
		case LogValues.MAX_WAVE: return "max_wave";

		case LogValues.SKILL_UPGRADE_AOE: return "skil_up_aoe";
		case LogValues.SKILL_UPGRADE_ATTACKSPEED: return "skil_up_attspeed";
		case LogValues.SKILL_UPGRADE_BREATH: return "skil_up_brth";
		case LogValues.SKILL_UPGRADE_CRITICAL_DAMAGE: return "skil_up_critdmg";
		case LogValues.SKILL_UPGRADE_CRITICAL_RATE: return "skil_up_critrate";
		case LogValues.SKILL_UPGRADE_DAMAGE: return "skil_up_dmg";
		case LogValues.SKILL_UPGRADE_DEFENCE: return "skil_up_def";
		case LogValues.SKILL_UPGRADE_FREEZE: return "skil_up_frz";
		case LogValues.SKILL_UPGRADE_GOLD: return "skil_up_gold";
		case LogValues.SKILL_UPGRADE_SMASH: return "skil_up_smash";

		case LogValues.GEM: return "gem_remain";

		case LogValues.EQUIPMENT_WEAPON_LEVEL: return "weapon_level";
		case LogValues.EQUIPMENT_SHIELD_LEVEL: return "shield_level";
		case LogValues.EQUIPMENT_ARMOR_LEVEL: return "armor_level";
		case LogValues.EQUIPMENT_HELM_LEVEL: return "helm_level";
		}
		
		return string.Empty;
	}

	/// <summary>
	/// The six character upgrades share "char", the ten skill upgrades share "skill" and the four
	/// equipment levels share "equip". MAX_WAVE and GEM each get their own group. This switch lists
	/// the same members as Get(LogValues), so any value named there also has a group here.
	/// </summary>
	public static string GetApi( LogValues item )
	{
		switch( item )
		{
		case LogValues.CHARACTER_UPGRADE_ATTACK: return "char";
		case LogValues.CHARACTER_UPGRADE_BREATH: return "char";
		case LogValues.CHARACTER_UPGRADE_DEFENCE: return "char";
		case LogValues.CHARACTER_UPGRADE_HEAL: return "char";
		case LogValues.CHARACTER_UPGRADE_HP: return "char";
		case LogValues.CHARACTER_UPGRADE_CRITICAL: return "char";
			
		case LogValues.MAX_WAVE: return "wave";

		case LogValues.SKILL_UPGRADE_AOE: return "skill";
		case LogValues.SKILL_UPGRADE_ATTACKSPEED: return "skill";
		case LogValues.SKILL_UPGRADE_BREATH: return "skill";
		case LogValues.SKILL_UPGRADE_CRITICAL_DAMAGE: return "skill";
		case LogValues.SKILL_UPGRADE_CRITICAL_RATE: return "skill";
		case LogValues.SKILL_UPGRADE_DAMAGE: return "skill";
		case LogValues.SKILL_UPGRADE_DEFENCE: return "skill";
		case LogValues.SKILL_UPGRADE_FREEZE: return "skill";
		case LogValues.SKILL_UPGRADE_GOLD: return "skill";
		case LogValues.SKILL_UPGRADE_SMASH: return "skill";

		case LogValues.GEM: return "gem";

		case LogValues.EQUIPMENT_WEAPON_LEVEL: return "equip";
		case LogValues.EQUIPMENT_SHIELD_LEVEL: return "equip";
		case LogValues.EQUIPMENT_ARMOR_LEVEL: return "equip";
		case LogValues.EQUIPMENT_HELM_LEVEL: return "equip";
		}
		
		// Unlisted values give string.Empty, the same fallback as Get(LogValues).
		return string.Empty;
	}

}
