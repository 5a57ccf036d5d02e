/*
 * Mutable value struct pairing a fairy type and level with its price and ability.
 */
using DefineEnum;

namespace DefineStruct
{
	public struct FairyLevelData
	{
		public int nIndex;
		public FairyType nFairyType;
		public int nFairySkillType;
		public int nFairyLevel;
		public int nFairyPrice;
		public int nFairyAbility;
	}
}
