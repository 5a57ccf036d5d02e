/*
 * Pairs a SkillUseDataSaveState value with an int nWaitTime and holds no logic.
 */
using UnityEngine;
using DefineEnum;

namespace DefineStruct
{
	public class SkillUsedInfo
	{
		public SkillUseDataSaveState	eNowUsedState;
		public int						nWaitTime;
	}
}
