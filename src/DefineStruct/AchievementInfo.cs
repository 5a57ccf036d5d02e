// クエスト情報構造体
namespace DefineStruct
{
	/// <summary>
	/// Plain holder with public fields and no constructor, so strings are null, counts are zero and
	/// bCompleteFlag is false until a caller fills them.
	/// </summary>
	public class AchievementInfo
	{
		public int							nIndex;
		public DefineEnum.AchievementRewardType eRewardType;
		public DefineEnum.AchievementType	eType;
		public int							nOrder;			// ソート順。
		public int							nRewardCount;
		public string						strName;
		public string						strText;
		public long							nRewardConditionCountMax;
		public long 						nRewardConditionCount;
		public bool							bCompleteFlag;

	}
}
