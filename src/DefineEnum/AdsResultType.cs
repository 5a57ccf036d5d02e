/*
 * Lists ad result and loading states; Max equals the count of members before it.
 */
namespace DefineEnum
{
	public enum AdsResultType
	{
		None,
		Success,
		Failed,
		Loading,
		LoadAfterPlay,
		Ready,
		LoadingFailed,
		Play,
		Playing,

		Max,
	}
}
