/*
 * Public-field record with no methods; nWantedIndex starts null, and nothing here ties its length
 * to nWantedMaxCount or nWantedNowCount.
 */
namespace DefineStruct
{
	public class StoryInfo
	{
		public int		nIndex;
		public int[]	nWantedIndex;
		public int		nWantedMaxCount;
		public int		nWantedNowCount;
		public int		nBonusGold;
		public int		nScenarioIndex;
		public int		nWorldIndex;
		public string	strTitleText;
		public string	strText;
		public string	strQuestText;
		public string	strProgression;
		public bool		bCompleteFlag;
		public bool		bStoryScenePlayFlag;
		public int		nPortrait;
	}
}
