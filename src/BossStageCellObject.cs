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
}
