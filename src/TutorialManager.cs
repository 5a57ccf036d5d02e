using UnityEngine;

/// <summary>
/// Tutorial progress: a finished part is recorded in DataManager.m_bTutorialProgress.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	static TutorialManager _instance;
	public static TutorialManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<TutorialManager>();
				if (_instance == null)
					_instance = new GameObject("TutorialManager").AddComponent<TutorialManager>();
			}
			return _instance;
		}
	}

	void OnDestroy()
	{
		if (_instance == this) _instance = null;
	}

	// bSave: write the save file now.
	public void TutorialEnd(DefineEnum.TutorialType type, bool bSave = true)
	{
		DataManager.instance.m_bTutorialProgress[(int)type] = true;
		if (bSave)
			DataManager.instance.SaveDataFile();
	}
}
