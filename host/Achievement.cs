// The Achievement tab of the "Main" scene (title, progress bar, claim-all button, the reuse grid of achievement rows)
// and its prefab: the achievement row that the grid copies.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildAchievementTab(GameObject root, GameManager gm)
	{
		GameObject tabObject = Obj("AchievementTab", root);
		AchievementTabScript tab = tabObject.AddComponent<AchievementTabScript>();
		tab.ScrollPanel.gameObject.AddComponent<UIScrollView>();
		tab.CellPanel.transform.parent = tab.ScrollPanel.transform;

		// The grid makes its rows from the row prefab; nothing is dragged here, so it keeps a cell for every row.
		tab.ScrollGrid = Add<UIReuseGrid>("ScrollGrid", tab.CellPanel.gameObject);
		tab.ScrollGrid.m_cellPrefab = Resources.Load("Prefab/Cell/AchievementCellObject") as GameObject;
		tab.ScrollGrid.m_nCellCount = 16;

		// The title's progress bar fills its background.
		tab.AchievementCountBackgroundSprite.spriteName = "ui_gauge_bg";
		tab.AchievementCountBackgroundSprite.width = 400;
		tab.AchievementCountSprite.spriteName = "ui_gauge";
		tab.AchievementCountSprite.transform.parent = tab.AchievementCountBackgroundSprite.transform;
		tab.AchievementCountLabel.transform.parent = tab.AchievementCountBackgroundSprite.transform;

		// The claim-all button carries its caption; its lock covers it until wave 21.
		Button(tab.AutoAchievementObject, tab, "AchievementAutoGetButtonClick");
		tab.AutoAchievementObject.AddComponent<UISprite>().spriteName = "ui_button";
		tab.AchievementGetButtonLabel.transform.parent = tab.AutoAchievementObject.transform;
		tab.AchievementAutoUpgradeButtonLock.AddComponent<UISprite>().spriteName = "ui_lock";
		tab.AchievementLockLabel.transform.parent = tab.AchievementAutoUpgradeButtonLock.transform;
		tab.AchievementLockLabel.text = "Wave 21";

		// The tab opens from its toggle; its rows (Cell0..) are built in its first LateUpdate.
		TabButton("AchievementTabButton", root, tabObject);
	}

	static partial void PrefabsAchievement()
	{
		// One achievement row: name, goal text, progress, and one of three states (claim button, disabled button,
		// completed mark).
		Engine.MakePrefab("Prefab/Cell/AchievementCellObject", go =>
		{
			go.AddComponent<UIWidget>();
			AchievementCellObject cell = go.AddComponent<AchievementCellObject>();
			cell.EquipSprite.spriteName = "ui_achievement";
			GameObject button = cell.GetAchievementButton.gameObject;
			Button(button, cell, "GetAchievementButtonClick");
			button.AddComponent<UISprite>().spriteName = "ui_button";
			cell.GetLabel.transform.parent = button.transform;
			cell.GetAchievementLabel.transform.parent = button.transform;
			cell.GoldLabel.transform.parent = button.transform;
			cell.RewardCountLabel.transform.parent = button.transform;
			cell.ImpossibleButton.AddComponent<UISprite>().spriteName = "ui_button_gray";
			cell.ImpossibleLabel.transform.parent = cell.ImpossibleButton.transform;
			cell.AchievementCompleteObject.AddComponent<UISprite>().spriteName = "ui_complete";
			cell.ImpossibleButton.SetActive(false);
			cell.AchievementCompleteObject.SetActive(false);
		});
	}
}
