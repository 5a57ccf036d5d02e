using UnityEngine;

/// <summary>
/// One boss of the boss stage list: its number, marked when it is the current one.
/// </summary>
public class BossStageCellObject : MonoBehaviour
{
	public UILabel StageLabel;
	public GameObject NowMark;

	public int m_nBossNumber;

	public void StageSetting(int bossNumber, bool isCurrent)
	{
		m_nBossNumber = bossNumber;
		StageLabel.text = bossNumber.ToString();
		NowMark.SetActive(isCurrent);
	}

	/// <summary>
	/// Starts this boss stage from its first step; the single game's wave waits until the boss
	/// stage list closes.
	/// </summary>
	public void ClickStage()
	{
		DataManager.instance.m_nBossStage = m_nBossNumber;
		DataManager.instance.m_nBossStep = 1;
		DataManager.instance.StartGameMode(DefineEnum.GameMode.Boss);
	}
}
