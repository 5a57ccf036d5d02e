using UnityEngine;

/// <summary>
/// Tutorial progress: a finished part is recorded in DataManager.m_bTutorialProgress.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	static TutorialManager m_Instance;
	public static TutorialManager instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = FindObjectOfType<TutorialManager>();
				if (m_Instance == null)
					m_Instance = new GameObject("TutorialManager").AddComponent<TutorialManager>();
			}
			return m_Instance;
		}
	}

	void OnDestroy()
	{
		if (m_Instance == this) m_Instance = null;
	}

	// bSave: write the save file now.
	public void TutorialEnd(DefineEnum.TutorialType type, bool bSave = true)
	{
		DataManager.instance.m_bTutorialProgress[(int)type] = true;
		if (bSave)
			DataManager.instance.SaveDataFile();
	}
}
