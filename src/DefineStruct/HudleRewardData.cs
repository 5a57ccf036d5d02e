/*
 * Record pairing a wave index and completion flag with a list; RewardInfo stays null until
 * assigned.
 */
using System.Collections.Generic;

namespace DefineStruct
{
	//===============================================================================
	public class HudleRewardData
	{
		public int							nWaveIndex;
		public bool							bCompleteFlag;
		public List<HudleRewardInfo>		RewardInfo;
	}
}
