/*
 * Lists ad providers between None and a trailing Max entry.
 */
namespace DefineEnum
{
	public enum AdsType
	{
		None,
		Admob,
		UnityAds,

		Max,
	}
}
