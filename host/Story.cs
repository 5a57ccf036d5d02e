// The Story tab (StoryTabScript with its story cells), the story pages (Prefab/Story/<name>) and the StoryPopup wiring.
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildStoryTab(GameObject root, GameManager gm)
	{
		// The tab opens from its toggle, which lists the unlocked chapters; the grid names its cells Cell0.. (newest first).
		GameObject tab = Obj("StoryTab", root);
		StoryTabScript script = tab.AddComponent<StoryTabScript>();
		script.ScrollPanel.gameObject.AddComponent<UIScrollView>();
		script.ScrollGrid = Add<UIReuseGrid>("ScrollGrid", script.ScrollPanel.gameObject);
		UnityEngine.Object.DestroyImmediate(script.ScrollGrid.m_cellPrefab);
		script.ScrollGrid.m_cellPrefab = (GameObject)Resources.Load("Prefab/Cell/StoryCellObject");
		// Nothing is dragged here, so the grid keeps a cell for every chapter of the Story table.
		script.ScrollGrid.m_nCellCount = 100;
		TabButton("StoryTabButton", root, tab, script.AddList);
	}

	static partial void PrefabsStory()
	{
		// One page a Story*/ending_* script, under the image names of the Story table; the script's labels are its captions.
		foreach (Type type in typeof(DataManager).Assembly.GetTypes())
		{
			if (type.IsSubclassOf(typeof(MonoBehaviour)) && Regex.IsMatch(type.Name, @"^(Story\d+(_\d+)?|ending_\d+)$"))
				Engine.MakePrefab("Prefab/Story/" + type.Name, go => go.AddComponent(type));
		}

		Engine.MakePrefab("Prefab/Cell/StoryCellObject", go =>
		{
			go.AddComponent<UIWidget>().height = 190;
			StoryCellObject cell = go.AddComponent<StoryCellObject>();
			cell.CompleteLabel.transform.parent = cell.CompleteButton.transform;
			cell.CompleteButton.AddComponent<UISprite>().spriteName = "ui_button";
			Button(cell.CompleteButton, cell, "ClickComplete");
			cell.CompleteObject.AddComponent<UISprite>().spriteName = "ui_complete";
			cell.StoryButton.AddComponent<UISprite>().spriteName = "ui_story";
			Button(cell.StoryButton, cell, "ClickStory");
		});

		// The pages go under the clipped StoryPanel; KR shows StorySprite instead. Next shows from the first page break.
		s_Popups[DefineEnum.PopupType.StoryPopup] = go =>
		{
			StoryPopup popup = go.GetComponent<StoryPopup>();
			popup.StorySprite.transform.parent = popup.StoryPanel.transform;
			popup.StorySprite.gameObject.SetActive(false);
			popup.NextLabel.transform.parent = popup.NextButton.transform;
			popup.NextButton.AddComponent<UISprite>().spriteName = "ui_button";
			Button(popup.NextButton, popup, "NextStory");
			popup.NextButton.SetActive(false);
		};
	}
}
