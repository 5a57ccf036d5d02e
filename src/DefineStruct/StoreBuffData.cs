/*
 * Groups a float time value with an in-use flag as one record.
 */
using UnityEngine;

namespace DefineStruct
{
	public class StoreBuffData
	{
		public float fTime;
		public bool bUseFlag;
	}
};
