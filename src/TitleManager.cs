using UnityEngine;
using HDTextLanguage;
using HDPopup;
using TorsaZa;

/// <summary>
/// Title scene controller: loads the tables, starts the (signed-out) social login and goes to the
/// game on a touch once the server sign check has answered (DataManager.bSignFlag). A save that
/// cannot be read offers its backup (BackupLoadPopup).
/// </summary>
public class TitleManager : MonoBehaviour
{
	public UILabel TouchLabel;
	bool m_bTouchFlag = false;

	void Start()
	{
		DataManager.instance.DataAllReset();
		DataManager.instance.LocalDataRead();
		SocialManager.instance.Initialize();
		SocialManager.instance.Login();
		Indicator.instance.SetIndicator(false);

		TouchLabel.text = TextManager.instance.GetText("Title_TouchText");
		TextManager.instance.SetFont(TouchLabel);

		// The sign answer may come during the logo, whose popups went with that scene.
		if(!DataManager.instance.bSignFlag && !string.IsNullOrEmpty(DataManager.instance.marketURL))
			PopupManager.instance.CreatePopup(DefineEnum.PopupType.AppUpdatePopup, DefineEnum.PopupAddType.Overlap);
		if(Util.instance.ExistsFileDataToDataPath("SuperSaveData.Back") && !SaveDataReadable())
			PopupManager.instance.CreatePopup(DefineEnum.PopupType.BackupLoadPopup, DefineEnum.PopupAddType.Overlap);
	}

	// Reads the save as the game will (FinalReadDataFile); no save counts as readable.
	bool SaveDataReadable()
	{
		if(!Util.instance.ExistsFileDataToDataPath("SuperSaveData.Data"))
			return true;
		try
		{
			DataManager.instance.FinalReadDataFile();
		}
		catch(System.Exception)
		{
			return false;
		}
		return true;
	}

	public void TouchScreen()
	{
		if(m_bTouchFlag || !DataManager.instance.bSignFlag)
			return;
		m_bTouchFlag = true;
		DataManager.instance.TouchNextScene();
	}
}
