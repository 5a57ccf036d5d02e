using UnityEngine;
using HDTextLanguage;
using TorsaZa;

/// <summary>
/// Title scene controller: loads the tables, starts the (signed-out) social login and goes to the
/// game on a touch once the server sign check has answered (DataManager.bSignFlag).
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
	}

	public void TouchScreen()
	{
		if(m_bTouchFlag || !DataManager.instance.bSignFlag)
			return;
		m_bTouchFlag = true;
		DataManager.instance.TouchNextScene();
	}
}
