/// <summary>
/// Data of one row in a UIReuseGrid; Index is its row.
/// </summary>
public interface IReuseCellData
{
	int Index { get; set; }
}
