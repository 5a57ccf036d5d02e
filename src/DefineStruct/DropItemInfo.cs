/*
 * Public fields carrying an index, two strings and an item count, with no behavior.
 */
namespace DefineStruct
{
	public class DropItemInfo
	{
		public int					nIndex;
		public string				strItemName;
		public string				strItemText;
		public int					nItemCount;
	}
}
