// The Skill tab (SkillTabScript with its cells) and the skill bar (ten SkillButton objects) of the Main scene.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildSkillTab(GameObject root, GameManager gm)
	{
		// The tab opens from its toggle; its cells are built on the first opening and named Cell0..Cell9.
		GameObject tab = Obj("SkillTab", root);
		SkillTabScript script = tab.AddComponent<SkillTabScript>();
		script.ScrollPanel.gameObject.AddComponent<UIScrollView>();
		script.CellObject = (GameObject)Resources.Load("Prefab/Cell/SkillCellObject");
		TabButton("SkillTabButton", root, tab, () =>
		{
			Transform panel = script.ScrollPanel.transform;
			for (int i = 0; i < panel.childCount; i++) panel.GetChild(i).name = "Cell" + i;
		});

		// The skill bar: one button a SkillType, the sprite is the button that casts it.
		gm.SkillButtonList = new SkillButton[(int)DefineEnum.SkillType.Max];
		for (int i = 0; i < gm.SkillButtonList.Length; i++)
		{
			SkillButton button = Add<SkillButton>("SkillButton" + i, root);
			button.m_nSkillIndex = i;
			Button(button.SkillButtonSprite.gameObject, button, "UseSkill");
			gm.SkillButtonList[i] = button;
		}
	}

	static partial void PrefabsSkill()
	{
		Engine.MakePrefab("Prefab/Cell/SkillCellObject", go =>
		{
			go.AddComponent<UIWidget>().height = 120;
			SkillCellObject cell = go.AddComponent<SkillCellObject>();
			// The button's sprite, cost and gold word sit on the button; the unlock text on the lock.
			Transform button = cell.UpgradeButton.transform;
			cell.UpgradeButtonSprite.transform.parent = button;
			cell.UpgradeButtonSprite.spriteName = "ui_6";
			cell.UpgradeButtonLabel.transform.parent = button;
			cell.GoldLabel.transform.parent = button;
			cell.UnlockLabel.transform.parent = cell.UnlockSprite.transform;
			cell.UnlockSprite.AddComponent<UISprite>().spriteName = "lock";
			cell.LevelUpCompleteSprite.AddComponent<UISprite>().spriteName = "max";
			cell.LevelUpCompleteSprite.SetActive(false);
			Button(button.gameObject, cell, "SkillUpgrade");
			button.gameObject.AddComponent<SkillUpButtonAnim>().parentObject = cell;
		});
	}
}
