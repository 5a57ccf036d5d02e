/*
 * Public-field record for one skill entry, holding level, cost, ability, cooldown and unlock
 * settings; it has no methods and enforces no ranges on these values.
 */
namespace DefineStruct
{
	//===============================================================================
	public class HeroSkillData
	{
		public int							nIndex;
		public int							nSkillLevel;
		public int							nSkillUpCost;
		public float						fSkillAbility;
		public bool							bSkillUseFlag;			// falseの時は未購入。
		public int							nSkillCoolTime;
		public bool							bSkillUnlockStateFlag;
		public int							nSkillUnlockType;		// 0クリアしていたら開放 1プレイするとHeroクラスから、Heroの方.Unlocked=trueで開放
		public int							nUnlockCount;
	}
}
