// The Equipment tab of the "Main" scene (stat panel, equipment window, one row a slot), the slot sprites the hero
// wears, and the equipment popups (EquipBuyPopup, EquipGamblePopup, EquipAdPopup).
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildEquipTab(GameObject root, GameManager gm)
	{
		// EquipmentManager dresses the hero through these children, one a slot.
		for (int i = 0; i < (int)DefineEnum.EquipmentType.MAX; i++)
			Add<UISprite>(((DefineEnum.EquipmentType)i).ToString(), gm.Hero.gameObject);

		// The tab opens from its toggle; its rows are built on the first opening and named after their slot.
		GameObject tab = Obj("EquipTab", root);
		EquipCharacterScript script = tab.AddComponent<EquipCharacterScript>();
		script.CellPanel.gameObject.AddComponent<UIScrollView>();

		// The equipment window: the two buttons that buy a random piece.
		GameObject window = script.EquipWindow;
		window.AddComponent<UIWidget>().height = 200;
		script.EquipInfoObject = window.AddComponent<EquipWindow>();
		GameObject gold = Obj("GoldBuyButton", window);
		Label("Label", gold, "Buy (gold)");
		Button(gold, script.EquipInfoObject, "GoldBuyButtonClick");
		GameObject stone = Obj("MagicStoneBuyButton", window);
		Label("Label", stone, "Buy (magic stones)");
		Button(stone, script.EquipInfoObject, "MagicStoneBuyButtonClick");
		window.SetActive(false);

		// The row template stays inactive; SetEquip runs on each copy before it is switched on.
		GameObject cellObject = script.CellObject;
		cellObject.AddComponent<UIWidget>().height = 200;
		EquipCellScript cell = cellObject.AddComponent<EquipCellScript>();
		cell.RectBasic.spriteName = "equipment_ui_1";
		cell.Equip2DSprite.transform.parent = cell.RectBasic.transform;
		cell.MaterialBackground.AddComponent<UISprite>().spriteName = "equipment_ui_2";
		cell.MaterialSprite.transform.parent = cell.MaterialBackground.transform;
		cell.EquipMaterialLabel.transform.parent = cell.MaterialBackground.transform;
		// The material button: its sprite, caption, the materials and the next piece (a question mark until enough).
		Button(cell.MakeButton.gameObject, cell, "NormalUpgrade");
		cell.MakeButtonSprite.spriteName = "ui_button";
		foreach (Component c in new Component[] { cell.MakeButtonSprite, cell.MakeButtonLabel, cell.MaterialLabel, cell.ItemCountLabel, cell.MakeEquipSprite })
			c.transform.parent = cell.MakeButton.transform;
		cell.ExclamationMark.AddComponent<UISprite>().spriteName = "equipment_ui_exclamation";
		cell.QuestionMark.AddComponent<UISprite>().spriteName = "equipment_ui_question";
		cell.ExclamationMark.transform.parent = cell.MakeButton.transform;
		cell.QuestionMark.transform.parent = cell.MakeButton.transform;
		Button(cell.MagicStoneMakeButton, cell, "MagicStoneUpgrade");
		Add<UISprite>("MagicStone", cell.MagicStoneMakeButton).spriteName = "ui_14";
		cell.UseMagicStoneLabel.transform.parent = cell.MagicStoneMakeButton.transform;
		// The ad offer (fading in and out) is the ad button.
		Button(cell.AdSprite.gameObject, cell, "AdUpgrade");
		cell.AdSprite.spriteName = "equipment_ui_ad";
		cell.AdShadowSprite.spriteName = "equipment_ui_ad_shadow";
		foreach (Component c in new Component[] { cell.AdShadowSprite, cell.AdLabel, cell.EquipAdAfterGetMaterialLabel })
			c.transform.parent = cell.AdSprite.transform;
		cell.BackLight.AddComponent<UISprite>().spriteName = "equipment_ui_light";
		cell.BackLight.SetActive(false);
		cell.CompleteStampSprite.AddComponent<UISprite>().spriteName = "equipment_ui_complete";
		cell.CompleteStampSprite.SetActive(false);
		cellObject.SetActive(false);

		TabButton("EquipTabButton", root, tab, () =>
		{
			Transform panel = script.CellPanel.transform;
			for (int i = 0; i < panel.childCount; i++)
			{
				EquipCellScript row = panel.GetChild(i).GetComponent<EquipCellScript>();
				if (row != null) row.gameObject.name = row.eType.ToString();
			}
		});
	}

	static partial void PrefabsEquip()
	{
		// The stat panel: twelve stat rows (base stat, then its equipment or fairy bonus) and the story bonus.
		Engine.MakePrefab("Prefab/Cell/EquipCharacter", go =>
		{
			go.AddComponent<UIWidget>().height = 400;
			EquiplCharacterStat stat = go.AddComponent<EquiplCharacterStat>();
			stat.StatLabelList = new UILabel[12];
			for (int i = 0; i < 12; i++) stat.StatLabelList[i] = Label("Stat" + i, go);
		});

		s_Popups[DefineEnum.PopupType.EquipBuyPopup] = go =>
		{
			EquipBuyPopup popup = go.GetComponent<EquipBuyPopup>();
			EquipPopupButton(go, "OKButton", popup.OKLabel, "OK", popup, "BuyEquipGamble");
			EquipPopupButton(go, "CancelButton", popup.CancelLabel, "Cancel", popup, "ClosePopup");
		};

		s_Popups[DefineEnum.PopupType.EquipGamblePopup] = go =>
		{
			EquipGamblePopup popup = go.GetComponent<EquipGamblePopup>();
			Button(popup.UseButtonObject, popup, "useEquip");
			popup.UseButtonLabel.transform.parent = popup.UseButtonObject.transform;
			popup.UseButtonLabel.text = "Equip";
			Button(popup.WasteButtonObject, popup, "wasteEquip");
			popup.WasteButtonLabel.transform.parent = popup.WasteButtonObject.transform;
			popup.WasteButtonLabel.text = "Break down";
			Button(popup.WasteOkButtonObject, popup, "WasteOkButton");
			Label("Label", popup.WasteOkButtonObject, "OK");
			popup.WasteOkButtonObject.SetActive(false);
		};

		s_Popups[DefineEnum.PopupType.EquipAdPopup] = go =>
		{
			EquipAdPopup popup = go.GetComponent<EquipAdPopup>();
			EquipPopupButton(go, "CloseButton", Label("Label", go), "Close", popup, "ClosePopup");
		};
	}

	// A button object on a popup holding its label.
	static void EquipPopupButton(GameObject go, string name, UILabel label, string text, MonoBehaviour target, string method)
	{
		GameObject button = Obj(name, go);
		label.transform.parent = button.transform;
		label.text = text;
		Button(button, target, method);
	}
}
