namespace DefineStruct
{
	/// <summary>
	/// A min/max pair (WorldBossMonsterInfo rewards).
	/// </summary>
	public struct M2
	{
		public int nMin;
		public int nMax;
	}
}
