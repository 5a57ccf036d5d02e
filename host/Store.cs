// The store tab (gems and buffs) and the buff buttons of the Main scene; the store cell, the flying treasure
// chest and the store's popups (PackagePopup, TreasurePopup, GotoStorePopup).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// This configures the store scroll view and grid that GameManager already holds, instead of
	/// building a new tab object through TabButton as the other tabs do.
	/// </summary>
	static partial void BuildStoreTab(GameObject root, GameManager gm)
	{
		// The tab opens from its toggle (GotoStorePopup switches it on too); the grid names its rows Cell0, Cell1, ...
		GameObject view = gm.StoreScrollView.gameObject;
		UIReuseGrid grid = gm.StoreScrollGrid;
		grid.m_cellPrefab = (GameObject)Resources.Load("Prefab/Cell/StoreCellObject");
		// There is one row for each gem product plus one for each buff product. For example, 4
		// cash entries and 3 buff entries give 7 cells.
		grid.m_nCellCount = DataManager.instance.vStoreCashInfo.Count + DataManager.instance.vStoreBuffInfo.Count;
		grid.m_cellWidth = 680;
		grid.m_cellHeight = 120;
		// The view starts hidden, and the handler below keeps it matched to the toggle, so the
		// store is closed until the toggle turns on.
		view.SetActive(false);
		UIToggle toggle = gm.StoreToggleObject;
		// The rename has to come first, because the next line takes the sprite name from
		// toggle.name.
		toggle.name = "StoreTabButton";
		toggle.gameObject.AddComponent<UISprite>().spriteName = toggle.name;
		toggle.onChange.Add(new EventDelegate(() => view.SetActive(toggle.value)));

		// The buff buttons (by StoreBuffType): the time left of each buff; a tap opens the store.
		for (int i = 0; i < gm.BuffButtonTimeLabel.Length; i++)
		{
			// The length of BuffButtonTimeLabel sets how many buttons there are. Button i gets
			// sprite "ui_buff_" + i, so index 0 becomes ui_buff_0.
			GameObject button = Obj("BuffButton" + i, root);
			button.AddComponent<UISprite>().spriteName = "ui_buff_" + i;
			gm.BuffButtonTimeLabel[i].transform.parent = button.transform;
			// The delegate calls the toggle's OnClick by name, so tapping a buff works the same as
			// tapping the store tab button.
			Button(button, toggle, "OnClick");
		}
	}

	static partial void PrefabsStore()
	{
		// This path must match the one BuildStoreTab passes to Resources.Load for the grid's cell
		// prefab.
		Engine.MakePrefab("Prefab/Cell/StoreCellObject", go =>
		{
			go.AddComponent<UISprite>().spriteName = "ui_store_cell";
			StoreCellObject cell = go.AddComponent<StoreCellObject>();
			cell.BuyButton.gameObject.AddComponent<UISprite>().spriteName = "ui_store_button";
			cell.PriceLabel.transform.parent = cell.BuyButton.transform;
			// The price label sits on the buy button, and a tap on that button calls
			// BuyButtonClick on the cell.
			Button(cell.BuyButton.gameObject, cell, "BuyButtonClick");
		});

		// The chest GameManager sends across the screen; a tap opens TreasurePopup.
		Engine.MakePrefab("Prefab/Game/TreasureObject", go =>
		{
			go.AddComponent<UISprite>().spriteName = "treasure_box";
			// The TreasureScript added here is also the object the tap handler calls.
			Button(go, go.AddComponent<TreasureScript>(), "ClickTreasure");
		});

		s_Popups[DefineEnum.PopupType.PackagePopup] = go =>
		{
			// GetComponent finds the popup because RegisterPrefabs adds the popup class before it
			// runs this wiring.
			PackagePopup popup = go.GetComponent<PackagePopup>();
			popup.BackLight.AddComponent<UISprite>().spriteName = "ui_package_light";
			popup.CenterRebonSprite.AddComponent<UISprite>().spriteName = "ui_package_rebon";
			popup.LeftTopSprite.spriteName = "ui_package_lefttop";
			popup.LeftTopRebonLabel.transform.parent = popup.LeftTopSprite.transform;
			popup.ProductSprite1.spriteName = "ui_package_1";
			popup.ProductSprite2.spriteName = "ui_package_2";
			popup.ProductSprite3.spriteName = "ui_package_3";
			// Prices: SaleCostLabel on CostBackground, the struck and sale prices on CostBackgroundKR.
			popup.SaleCostLabel.transform.parent = popup.CostBackground.transform;
			popup.PrevCostLabelKR.transform.parent = popup.CostBackgroundKR.transform;
			popup.SaleCostLabelKR.transform.parent = popup.CostBackgroundKR.transform;
			popup.LowCostSpirteOtherCommentLabel.transform.parent = popup.LowCostOtherObject.transform;
			popup.LowCostSpriteOtherSaleLabel.transform.parent = popup.LowCostOtherObject.transform;
			popup.LowCostCommentSprite.AddComponent<UISprite>().spriteName = "ui_package_comment";
			popup.LowCostCommentSprite2.AddComponent<UISprite>().spriteName = "ui_package_comment2";
			// These objects start inactive, and nothing in this wiring turns them back on.
			foreach (GameObject off in new[] { popup.LowCostCommentSprite, popup.LowCostCommentSprite2, popup.LowCostOtherObject,
				popup.ProductLabel1.gameObject, popup.ProductLabel2.gameObject, popup.ProductLabel3.gameObject })
				off.SetActive(false);
			// Both buttons are created as children of the popup root. The Get label moves onto the
			// buy button.
			GameObject buy = Obj("BuyButton", go);
			buy.AddComponent<UISprite>().spriteName = "ui_package_buy";
			popup.GetLabel.transform.parent = buy.transform;
			Button(buy, popup, "BuyPackage");
			GameObject exit = Obj("ExitButton", go);
			exit.AddComponent<UISprite>().spriteName = "ui_close";
			Button(exit, popup, "ExitButton");
		};

		s_Popups[DefineEnum.PopupType.TreasurePopup] = go =>
		{
			TreasurePopup popup = go.GetComponent<TreasurePopup>();
			popup.ProductSprite.spriteName = "treasure_box_open";
			// Three buttons when the stones cover the open cost, else GetButton2 and ADButton2.
			TreasureButton(popup, popup.MagicStoneButton, popup.MagicStoneButtonLabel, "MagicStoneClick", true);
			TreasureButton(popup, popup.GetButton, popup.GetButtonLabel, "GetButtonClick", true);
			TreasureButton(popup, popup.ADButton, popup.ADButtonLabel, "AdButtonClick", true);
			// GetButton2 and ADButton2 use the same handlers as GetButton and ADButton. Only their
			// starting visibility is different.
			TreasureButton(popup, popup.GetButton2, popup.GetButton2Label, "GetButtonClick", false);
			TreasureButton(popup, popup.ADButton2, popup.AdButton2Label, "AdButtonClick", false);
		};

		s_Popups[DefineEnum.PopupType.GotoStorePopup] = go =>
		{
			GotoStorePopup popup = go.GetComponent<GotoStorePopup>();
			GameObject gotoButton = Obj("GotoButton", go);
			gotoButton.AddComponent<UISprite>().spriteName = "ui_button_yellow";
			popup.GotoButtonLabel.transform.parent = gotoButton.transform;
			Button(gotoButton, popup, "GotoStoreButtonClick");
			GameObject close = Obj("CloseButton", go);
			close.AddComponent<UISprite>().spriteName = "ui_button_gray";
			popup.CloseLabel.transform.parent = close.transform;
			Button(close, popup, "ClosePopup");
		};
	}

	/// <summary>
	/// The sprite name comes from the handler name, so "GetButtonClick" gives
	/// "ui_button_GetButtonClick", and buttons that share a handler also share a sprite.
	/// </summary>
	static void TreasureButton(TreasurePopup popup, GameObject button, UILabel label, string method, bool shown)
	{
		button.AddComponent<UISprite>().spriteName = "ui_button_" + method;
		label.transform.parent = button.transform;
		Button(button, popup, method);
		// Visibility is set last. A hidden button is still fully wired, so turning it on needs
		// nothing else.
		button.SetActive(shown);
	}
}
