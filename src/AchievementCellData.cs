/// <summary>
/// Record for one achievement row of the reuse grid; m_bRefreshFlag asks the row to redraw.
/// </summary>
public class AchievementCellData : IReuseCellData
{
	public int m_Index;
	public int Index
	{
		get { return m_Index; }
		set { m_Index = value; }
	}
	public DefineEnum.AchievementConditionType AchieveType;
	public DefineStruct.AchievementInfo m_AchievementInfo;
	public bool m_bRefreshFlag;
	public string ConditionCountText;
}
