/*
 * Plain data holders for fairy level, world boss stage results and special mission progress, plus
 * a generic two-field value pair.
 */
using UnityEngine;

namespace DefineStruct
{
	public class FairyLevelInfo
	{
		public DefineEnum.FairyType nFiaryType;
		public int nFiarySkillType;
		public int nFairyNowLevel;
	}

	public class WorldBossStageData
	{
		public long nBestScore;
		public int nBestStep;
		public bool bStageClearFlag;
	}


	public class SpecialMissionData
	{
		public int nNowMissionIndex;
		public int nNowMissionCompleteValue;
	}
}

namespace DefineStruct
{
	/// <summary>
	/// Being a struct, assigning a Tuple copies both fields into the new variable.
	/// </summary>
	public struct Tuple<T1,T2>{
		public T1 first;
		public T2 second;

		public Tuple( T1 First ,T2 Second)
		{
			this.first = First;
			this.second = Second;
		}

	}
}
