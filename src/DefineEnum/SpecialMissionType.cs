/*
 * Special mission kinds numbered from zero, with Max equal to eleven, the count of members before
 * it.
 */
namespace DefineEnum
{
	public enum SpecialMissionType
	{
		TouchAttack,
		TouchHeal,
		WaveClear,
		CharUpgrade,
		Rune,
		EquipMaterial,
		MonsterHunt,
		HeroAttack,
		HeroDamage,
		BossHunt,
		SkillUse,
		Max
	}
}
