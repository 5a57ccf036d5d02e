// The Main scene's menu (coupon, cloud save and load, language, developer panel, mail) and those popups.
using UnityEngine;
using DefineEnum;

public static partial class Scenes
{
	// "Main/Menu/<Button>": each opens its popup through GameManager; the cloud load asks SocialManager.
	static partial void BuildMisc(GameObject root, GameManager gm)
	{
		GameObject menu = Obj("Menu", root);
		MenuButton(menu, "Coupon", gm, "CouponButtonClick");
		MenuButton(menu, "CloudSave", gm, "SaveButtonClick");
		MenuButton(menu, "CloudLoad", TorsaZa.SocialManager.instance, "GooglePlayDataLoad");
		MenuButton(menu, "Language", gm, "LanguageButtonClick");
		MenuButton(menu, "Cheat", gm, "CheetButtonClick");
		MenuButton(menu, "Mail", gm, "MailButtonClick");
	}

	static void MenuButton(GameObject parent, string name, MonoBehaviour target, string method)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UISprite>().spriteName = "menu_" + name.ToLower();
		Button(go, target, method);
	}

	// A button child with a sprite, for popups whose buttons have no label of their own.
	static void SpriteButton(GameObject parent, string name, MonoBehaviour target, string method)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UISprite>().spriteName = "btn_" + name.ToLower();
		Button(go, target, method);
	}

	// A label typed into: "type PopupManager/<Popup>/<Label> TEXT".
	static void TypedLabel(UILabel label)
	{
		UIInput input = label.gameObject.AddComponent<UIInput>();
		Object.DestroyImmediate(input.label.gameObject);
		input.label = label;
	}

	// A popup's buttons are its labels' objects where it has them: tap "PopupManager/<Popup>/<Label>".
	static partial void PrefabsMisc()
	{
		s_Popups[PopupType.CouponPopup] = go =>
		{
			CouponPopup popup = go.GetComponent<CouponPopup>();
			TypedLabel(popup.CouponLabel);
			Button(popup.OkLabel.gameObject, popup, "CouponOkClick");
			Button(popup.CancelLabel.gameObject, popup, "ClosePopup");
		};
		s_Popups[PopupType.SaveDataPopup] = go =>
		{
			SaveDataPopup popup = go.GetComponent<SaveDataPopup>();
			Button(popup.OkLabel.gameObject, popup, "SaveClick");
			Button(popup.CancelLabel.gameObject, popup, "ClosePopup");
		};
		s_Popups[PopupType.LanguagePopup] = go =>
		{
			LanguagePopup popup = go.GetComponent<LanguagePopup>();
			popup.CellPanel.gameObject.AddComponent<UIScrollView>();
			// The cell template stays hidden; CreateInit makes the 7 cells from it under CellPanel.
			UIWidget widget = popup.CellObject.AddComponent<UIWidget>();
			widget.height = 80;
			LanguageCellObject cell = popup.CellObject.AddComponent<LanguageCellObject>();
			Button(cell.Button.gameObject, cell, "ClickButton");
			popup.CellObject.SetActive(false);
			SpriteButton(go, "Close", popup, "ClosePopup");
		};
		s_Popups[PopupType.CheetPopup] = go =>
		{
			CheetPopup popup = go.GetComponent<CheetPopup>();
			TypedLabel(popup.EquipmentMaterialLabel);
			foreach (string method in new[] { "GameReset", "GoldPlus", "MagicStonePlus", "AutoSkill", "AutoAI", "AutoStatUpgrade", "GaugeOnOff", "EquipmentMaterial", "ClosePopup" })
				SpriteButton(go, method, popup, method);
		};
		s_Popups[PopupType.TextPopup] = go =>
		{
			HDPopup.TextPopup popup = go.GetComponent<HDPopup.TextPopup>();
			popup.OkButton.gameObject.AddComponent<UISprite>().spriteName = "btn_ok";
			popup.OkLabel.transform.parent = popup.OkButton.transform;
		};
		s_Popups[PopupType.ContinuePopup] = go =>
		{
			ContinuePopup popup = go.GetComponent<ContinuePopup>();
			Button(popup.ContinueLabel.gameObject, popup, "ContinueButton");
		};
		s_Popups[PopupType.EmailSendPopup] = go =>
		{
			EmailSendPopup popup = go.GetComponent<EmailSendPopup>();
			SpriteButton(go, "Send", popup, "SendMailClick");
		};
	}
}
