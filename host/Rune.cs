// The rune button of the "Main" scene and the rune popup: the owned count of each rune and one RuneCellObject card a
// rune type, each with its level-up button.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildRuneButton(GameObject root, GameManager gm)
	{
		GameObject button = Obj("RuneButton", root);
		button.AddComponent<UISprite>().spriteName = "ui_runic";
		Button(button, gm, "RuneButtonClick");
	}

	static partial void PrefabsRune()
	{
		s_Popups[DefineEnum.PopupType.RunePopup] = go =>
		{
			RunePopup popup = go.GetComponent<RunePopup>();
			popup.CellPanel.gameObject.AddComponent<UIScrollView>();

			// The owned counts, one a rune type, each beside its rune picture.
			string[] sprites = { "ui_runic_1", "ui_runic_5", "ui_runic_2", "ui_runic_3", "ui_runic_4" };
			popup.RuneValueLabel = new UILabel[5];
			for (int i = 0; i < 5; i++)
			{
				UISprite rune = Add<UISprite>("Rune" + i, go);
				rune.spriteName = sprites[i];
				popup.RuneValueLabel[i] = Label("Count", rune.gameObject);
			}

			GameObject close = Obj("CloseButton", go);
			Label("Label", close, "X");
			Button(close, popup, "ClosePopup");

			// The card is a prefab of its own, outside the popup (as a prefab asset would be): each copy wakes when
			// it is made, then DataSetting fills it for its rune.
			GameObject card = popup.CellObject;
			card.transform.parent = null;
			card.AddComponent<UIWidget>().height = 150;
			RuneCellObject cell = card.AddComponent<RuneCellObject>();
			cell.UpgradeButton.transform.parent = cell.UpgradeButtonObject.transform;
			Button(cell.UpgradeButton.gameObject, cell, "ButtonClick");
			cell.UpgradeButtonSprite.transform.parent = cell.UpgradeButton.transform;
			cell.RuneBuyLabel.transform.parent = cell.UpgradeButton.transform;
			cell.CompleteObject.AddComponent<UISprite>().spriteName = "ui_complete";
			cell.CompleteObject.SetActive(false);
		};
	}
}
