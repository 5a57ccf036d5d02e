using UnityEngine;
using HDTextLanguage;

/// <summary>
/// One chapter of the story tab: its title, its wanted-monster mission with the progress, the gold
/// bonus the mission gives, the button that completes it and the button that replays the chapter's
/// story.
/// </summary>
public class StoryCellObject : UIReuseScrollViewCell
{
	public StoryCellData m_CellData = null;

	public UILabel TitleLabel;
	public UILabel TextLabel;
	public UILabel QuestLabel;
	public UILabel ProgressLabel;
	public UILabel BonusLabel;
	public GameObject CompleteButton;
	public UILabel CompleteLabel;
	public GameObject CompleteObject;
	public GameObject StoryButton;

	private void Awake()
	{
		CompleteLabel.text = TextManager.instance.GetText("Common_Get");

		TextManager.instance.SetFont(TitleLabel);
		TextManager.instance.SetFont(TextLabel);
		TextManager.instance.SetFont(QuestLabel);
		TextManager.instance.SetFont(ProgressLabel);
		TextManager.instance.SetFont(BonusLabel);
		TextManager.instance.SetFont(CompleteLabel);
	}

	public override void UpdateData(IReuseCellData CellData)
	{
		m_CellData = CellData as StoryCellData;
		CellUpdate();
	}

	// Kills count while the tab is open, so the progress is redrawn every frame.
	void LateUpdate()
	{
		if (m_CellData != null)
			CellUpdate();
	}

	void CellUpdate()
	{
		DefineStruct.StoryInfo info = m_CellData.m_StoryInfo;
		int index = m_CellData.m_nStoryIndex;

		TitleLabel.text = TextManager.instance.GetText(info.strTitleText);
		TextLabel.text = TextManager.instance.GetText(info.strText);
		QuestLabel.text = TextManager.instance.GetText(info.strQuestText);
		ProgressLabel.text = TextManager.instance.GetText(info.strProgression) + " " + DataManager.instance.GetStoryMissionCount(index) + "/" + info.nWantedMaxCount + " (" + DataManager.instance.GetStoryMissionPercent(index) + "%)";
		BonusLabel.text = TextManager.instance.GetText("Gold") + " +" + info.nBonusGold + "%";

		// A finished mission is completed by hand; a completed one only shows its mark.
		CompleteButton.SetActive(!info.bCompleteFlag && info.nWantedNowCount >= info.nWantedMaxCount);
		CompleteObject.SetActive(info.bCompleteFlag);
		// Only chapters that open with a scene can replay it.
		StoryButton.SetActive(info.nScenarioIndex != 0);
	}

	/// <summary>
	/// Completes the chapter's mission: its gold bonus joins the story gold bonus.
	/// </summary>
	public void ClickComplete()
	{
		DataManager.instance.CompeleteStory(m_CellData.m_nStoryIndex);
		DataManager.instance.SetNewButtonActive(DefineEnum.GameNewButtonUIType.STORY, DataManager.instance.isStoryPossible());
		CellUpdate();
	}

	/// <summary>
	/// Replays the chapter's scene; the game waits until the story popup closes.
	/// </summary>
	public void ClickStory()
	{
		HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.StoryPopup, DefineEnum.PopupAddType.Overlap).GetComponent<StoryPopup>().StorySetting(m_CellData.m_StoryInfo.nScenarioIndex - 1);
		DataManager.instance.GamePause(true);
	}
}
