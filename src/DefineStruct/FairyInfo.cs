/*
 * Public-field record with no logic; only ePurchaseState has a starting value,
 * FairyState.Purchase, while the other fields start at zero or null.
 */
namespace DefineStruct
{
	public class FairyInfo
	{
		public int								nIndex;
		public DefineEnum.FairyType				nFairyType;
		public int								nFairyIndex;
		public int								nFairySkillType;
		public string							strName;
		public string							strSkillComment;
		public DefineEnum.FairyState			ePurchaseState	= DefineEnum.FairyState.Purchase;
		public int								nFairyPrice;
	}
}
