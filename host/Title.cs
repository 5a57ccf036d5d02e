// The "Title" scene builder and the Title's popups (AppUpdatePopup, BackupLoadPopup).
using UnityEngine;
using DefineEnum;

public static partial class Scenes
{
	/// <summary>
	/// The root stays inactive while TitleManager and its children are added, and is switched on
	/// only when everything is in place.
	/// </summary>
	static void BuildTitle()
	{
		GameObject root = Obj("Title");
		root.SetActive(false);
		TitleManager title = root.AddComponent<TitleManager>();
		// A tap anywhere on TouchArea calls TouchScreen on TitleManager.
		Button(Obj("TouchArea", root), title, "TouchScreen");
		Add<UISprite>("IndicatorObject", root).spriteName = "indicator";
		root.SetActive(true);
	}

	// A popup's buttons are its labels' objects: tap "PopupManager/<Popup>/<Label>".
	static partial void PrefabsTitle()
	{
		s_Popups[PopupType.AppUpdatePopup] = go =>
		{
			AppUpdatePopup popup = go.GetComponent<AppUpdatePopup>();
			// Button adds a UIButton to each label's object when it has none, so the labels
			// themselves act as the buttons.
			Button(popup.OkLabel.gameObject, popup, "UpdateGoGo");
			Button(popup.CancelLabel.gameObject, popup, "Cancel");
		};
		s_Popups[PopupType.BackupLoadPopup] = go =>
		{
			BackupLoadPopup popup = go.GetComponent<BackupLoadPopup>();
			Button(popup.OkButtonLabel.gameObject, popup, "ClickBackupData");
			Button(popup.CloseButtonLabel.gameObject, popup, "ClosePopup");
		};
	}
}
