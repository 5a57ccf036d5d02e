// The boss button of the Main scene and the boss popups: the stage list (BossStagePopup with its BossStageCellObject
// cells), the boss toast, the special mission reward and the hurdle reward.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildBossButton(GameObject root, GameManager gm)
	{
		UISprite button = Add<UISprite>("BossButton", root);
		button.spriteName = "ui_boss";
		Button(button.gameObject, gm, "BossButtonClick");
	}

	static partial void PrefabsBoss()
	{
		// The stage list copies its inactive CellObject into the scrolled CellPanel, newest stage first.
		s_Popups[DefineEnum.PopupType.BossStagePopup] = go =>
		{
			BossStagePopup popup = go.GetComponent<BossStagePopup>();
			popup.CellPanel.gameObject.AddComponent<UIScrollView>();
			popup.CellObject.AddComponent<UISprite>().spriteName = "ui_boss_cell";
			BossStageCellObject cell = popup.CellObject.AddComponent<BossStageCellObject>();
			cell.NowMark.AddComponent<UISprite>().spriteName = "ui_now";
			Button(popup.CellObject, cell, "ClickStage");
			popup.CellObject.SetActive(false);
			BossPopupClose(go, popup, "ClickClose");
		};

		s_Popups[DefineEnum.PopupType.MissionRewardPopup] = go =>
		{
			MissionRewardPopup popup = go.GetComponent<MissionRewardPopup>();
			popup.RewardSprite.transform.parent = popup.RewardSpriteRectObject.transform;
			popup.RewardSpriteRectObject.width = 200;
		};

		s_Popups[DefineEnum.PopupType.HudleRewardPopup] = go => BossPopupClose(go, go.GetComponent<HudleRewardPopup>(), "ClosePopup");
	}

	static void BossPopupClose(GameObject popup, MonoBehaviour target, string method)
	{
		UISprite close = Add<UISprite>("CloseButton", popup);
		close.spriteName = "ui_close";
		Button(close.gameObject, target, method);
	}
}
