// クエスト情報構造体
namespace DefineStruct
{
	/// <summary>
	/// Fields only; bCompleteFlag starts false and strCode null until assigned.
	/// </summary>
	public class GPAchievementInfo
	{
		public int							nIndex;
		public DefineEnum.AchievementType	eType;
		public string						strCode;
		public int							nRewardCondition;
		public bool							bCompleteFlag;

	}
}
