/*
 * Fields-only record; bRewardCompleteFlag starts false and every number starts at zero.
 */
namespace DefineStruct
{
	public class PlayRewardData
	{
		public int nIndex;
		public int nPlayTime;
		public DefineEnum.PlayRewardType eRewardType;
		public int nRewardCount;
		public bool bRewardCompleteFlag;
	}
}
