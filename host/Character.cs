// The Character tab of the "Main" scene (hero stat rows, fairy rows) and its prefabs: the header cell and the
// fairy popups (FairyChangePopup with its fairy cards, FairyUpgradePopup).
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildCharacterTab(GameObject root, GameManager gm)
	{
		GameObject tabObject = Obj("CharacterTab", root);
		CharacterTabScript tab = tabObject.AddComponent<CharacterTabScript>();
		tab.CellPanel.gameObject.AddComponent<UIScrollView>();

		// The row templates are active objects kept under an inactive holder: they never wake themselves, and
		// each copy the tab makes wakes when it is made (CharacterCellObject reads its texts in Awake).
		GameObject templates = Obj("Templates", tabObject);
		templates.SetActive(false);
		tab.CellObject.transform.parent = templates.transform;
		tab.PetObject.transform.parent = templates.transform;

		GameObject cellObject = tab.CellObject;
		cellObject.AddComponent<UIWidget>().height = 150;
		CharacterCellObject cell = cellObject.AddComponent<CharacterCellObject>();
		UpgradeButton(cell.UpgradeButton, cell, cell.ButtonSprite, cell.UpgradeButtonLabel, cell.GoldSprite, cell.GoldTextLabel);
		cell.UpgradeButton.gameObject.AddComponent<StatUpButtonAnim>().parentObject = cell;

		GameObject petObject = tab.PetObject;
		petObject.AddComponent<UIWidget>().height = 220;
		PetCellObject pet = petObject.AddComponent<PetCellObject>();
		UpgradeButton(pet.UpgradeButton, pet, pet.ButtonSprite, pet.UpgradeButtonLabel, pet.GoldSprite, pet.GoldTextLabel);
		pet.UpgradeButton.gameObject.AddComponent<PetStatupButtonAnim>().parentObject = pet;
		pet.PetBackgroundRect.width = 120;
		pet.FairySkillSprite = new UISprite[5];
		pet.FairySkillLabel = new UILabel[5];
		for (int i = 0; i < 5; i++)
		{
			pet.FairySkillSprite[i] = Add<UISprite>("FairySkill" + i, petObject);
			pet.FairySkillLabel[i] = Add<UILabel>("Label", pet.FairySkillSprite[i].gameObject);
		}
		// The fairy picture opens the change popup; the change label sits on it.
		Button(pet.PetSprite.gameObject, pet, "FairyChangePopupClick");
		pet.SkinChangeLabel.transform.parent = pet.PetSprite.transform;

		// The tab opens from its toggle; its rows are built on the first opening and named after their stat
		// ("Info" for the header), and the fairy cards of a change popup opened from a row after their index.
		TabButton("CharacterTabButton", root, tabObject, () =>
		{
			Transform panel = tab.CellPanel.transform;
			for (int i = 0; i < panel.childCount; i++)
			{
				GameObject row = panel.GetChild(i).gameObject;
				if (!row.name.EndsWith("(Clone)")) continue;
				if (row.GetComponent<CharacterCellObject>() != null) row.name = row.GetComponent<CharacterCellObject>().StatType.ToString();
				else if (row.GetComponent<PetCellObject>() != null)
				{
					row.name = row.GetComponent<PetCellObject>().StatType.ToString();
					row.GetComponent<PetCellObject>().PetSprite.GetComponent<UIButton>().onClick.Add(new EventDelegate(NameFairyCards));
				}
				else row.name = "Info";
			}
		});
	}

	// Names the cards of the top fairy change popup "Fairy0".."Fairy5".
	static void NameFairyCards()
	{
		FairyChangePopup[] popups = HDPopup.PopupManager.instance.GetComponentsInChildren<FairyChangePopup>();
		if (popups.Length == 0) return;
		foreach (FairyCellObject card in popups[popups.Length - 1].CellPanel.GetComponentsInChildren<FairyCellObject>())
			card.name = "Fairy" + card.m_nIndex;
	}

	// The upgrade button carries its sprite, the price and the gold icon with its text.
	static void UpgradeButton(UIButton button, MonoBehaviour cell, UISprite sprite, UILabel price, UISprite gold, UILabel goldText)
	{
		Button(button.gameObject, cell, "UpgradeButtonClick");
		sprite.transform.parent = button.transform;
		sprite.spriteName = "ui_button";
		price.transform.parent = button.transform;
		gold.transform.parent = button.transform;
		gold.spriteName = "ui_12";
		goldText.transform.parent = gold.transform;
	}

	static partial void PrefabsCharacter()
	{
		Engine.MakePrefab("Prefab/Cell/CharacterCellObjectUp", go =>
		{
			go.AddComponent<UIWidget>().height = 200;
			go.AddComponent<CharacerCellUpObject>();
		});

		s_Popups[DefineEnum.PopupType.FairyChangePopup] = go =>
		{
			FairyChangePopup popup = go.GetComponent<FairyChangePopup>();
			popup.CellPanel.gameObject.AddComponent<UIScrollView>();
			popup.SkillSprite = new UISprite[5];
			popup.SkillLabel = new UILabel[5];
			for (int i = 0; i < 5; i++)
			{
				popup.SkillSprite[i] = Add<UISprite>("Skill" + i, go);
				popup.SkillLabel[i] = Add<UILabel>("Label", popup.SkillSprite[i].gameObject);
			}
			GameObject close = Obj("CloseButton", go);
			Label("Label", close, "X");
			Button(close, popup, "ClosePopup");

			// The card template stays inactive; DataSetting runs on each copy before it is switched on.
			GameObject card = popup.CellObject;
			card.SetActive(false);
			card.AddComponent<UIWidget>().height = 260;
			FairyCellObject fairy = card.AddComponent<FairyCellObject>();
			fairy.FairyBackgroundRect.width = 160;
			fairy.FairyBackgroundEffect.AddComponent<UISprite>().spriteName = "fairy_effect";
			fairy.FairyBackgroundEffect.SetActive(false);
			fairy.FairyNormalLabel.transform.parent = fairy.FirstFairyTextLabelObject.transform;
			// The buy/equip button: its sprite, the "equip" text and the stone price.
			Button(fairy.FairyButton, fairy, "ButtonClick");
			fairy.ButtonSprite.transform.parent = fairy.FairyButton.transform;
			fairy.FairyButtonLabel.transform.parent = fairy.FairyButton.transform;
			fairy.FairyButtonLabel.text = "Equip";
			fairy.MGSprite.transform.parent = fairy.FairyButton.transform;
			fairy.MGSprite.spriteName = "ui_14";
			fairy.MGLabel.transform.parent = fairy.FairyButton.transform;
			// The level-up button opens FairyUpgradePopup for this fairy; it sits on what the card shows for an owned
			// fairy (the equip text, the equipped mark).
			foreach (UILabel owned in new[] { fairy.FairyButtonLabel, fairy.FairyUseButtonLabel })
			{
				GameObject levelUp = Obj("UpgradeButton", owned.gameObject);
				Label("Label", levelUp, "Lv +");
				Button(levelUp, fairy, "UpgradePopupClick");
			}
		};

		s_Popups[DefineEnum.PopupType.FairyUpgradePopup] = go =>
		{
			FairyUpgradePopup popup = go.GetComponent<FairyUpgradePopup>();
			GameObject upgrade = Obj("UpgradeButton", go);
			Button(upgrade, popup, "ClickUpgrade");
			Add<UISprite>("MagicStone", upgrade).spriteName = "ui_14";
			popup.PriceLabel.transform.parent = upgrade.transform;
			GameObject cancel = Obj("CancelButton", go);
			Button(cancel, popup, "ClosePopup");
			popup.CancelLabel.transform.parent = cancel.transform;
			popup.CancelLabel.text = "Cancel";
		};
	}
}
