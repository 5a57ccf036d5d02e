/*
 * Pairs a mission type and its completion target with a reward type and its amount.
 */
using DefineStruct;

namespace DefineStruct
{
	public struct SpecialMissionInfo
	{
		public DefineEnum.SpecialMissionType eMissionType;
		public int nMissionCompleteValue;
		public DefineEnum.SpecialMissionRewardType eMissionRewardType;
		public int nMissionRewardValue;
	}
}
