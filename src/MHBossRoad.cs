/*
 * Four NGUI popups built on HDPopup.PopupBase, each fetching its tweens, panel and
 * "BackgroundPanel" child in InitializePopup before filling its labels through the TextManager and
 * DataManager singletons. BossStagePopup stacks one scroll-view cell per boss stage reached, and
 * leaves Boss mode for Single when closed. BossToastPopup and MissionRewardPopup drift upward,
 * fade out after about a second and destroy themselves. FairyUpgradePopup must be given a fairy
 * through FairySetting before ClickUpgrade can spend magic stones on that fairy's level.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossStagePopup : HDPopup.PopupBase {

	public UIPanel CellPanel;
	public GameObject CellObject;

	/// <summary>
	/// Ordered from the highest stage at index 0 down to stage 1; CellRePosition depends on this
	/// order to stack the cells top to bottom.
	/// </summary>
	private List<GameObject> CellObjectList;

	public UILabel BossTitleLabel;
	public UILabel BossTicketLabel;

	// Use this for initialization
	protected override void InitializePopup() {
		
		m_MeObject = gameObject;
		m_TweenPosition = GetComponentInChildren<TweenPosition>();
		m_TweenRotation = GetComponentInChildren<TweenRotation>();
		m_TweenScale = GetComponentInChildren<TweenScale>();
		m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
		m_Panel = GetComponent<UIPanel>();
		// Transform.Find returns null when no child has this name, so reading .gameObject would
		// throw and stop initialization here.
		BackgroundObject = transform.Find("BackgroundPanel").gameObject;

		SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);
		

		DeleteDelegate = new CloseDelegate(DeleteMethod);

		// The cells are built before the labels below are filled, and they read the same
		// DataManager state.
		ScrollViewInitailize();

		HDTextLanguage.TextManager.instance.SetFont(BossTicketLabel);
		HDTextLanguage.TextManager.instance.SetFont(BossTitleLabel);

		BossTicketLabel.text = ": " + DataManager.instance.BossTicket;
		BossTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("BossStagePopup_TitleText");

		
	}

	protected override sealed void StartPopup() {

	}
	protected override sealed void EnablePopup() {

	}
	protected override sealed void DisablePopup() {
	}
	protected override sealed void UpdatePopup() {
	}
	protected override sealed void LateUpdatePopup() {
	}

	/// <summary>
	/// Only Boss mode is switched back to Single; any other mode is left untouched, the same check
	/// ClickClose makes.
	/// </summary>
	public void DeleteMethod() {
		if (DataManager.instance.eGameMode == DefineEnum.GameMode.Boss) {
			DataManager.instance.StartGameMode( DefineEnum.GameMode.Single);
		}
	}

	public void ScrollViewInitailize() {

		CellObjectList = new List<GameObject>();
		// Float division feeds CeilToInt, so a partly reached hundred counts as a whole stage:
		// wave 250 gives 3 + 1 = 4 cells, wave 100 gives 2, and wave 0 gives 1.
		int BossNum = Mathf.CeilToInt(DataManager.instance.m_nLastPlayWave / 100.0f) + 1;
		// Counting down puts stage BossNum first in the list, and only that first cell gets true
		// as the second StageSetting argument.
		for (int i = BossNum; i > 0; i--) {
			GameObject cell = Instantiate(CellObject);
			cell.SetActive(true);
			// Setting transform.parent keeps the world transform, so the local scale is reset next
			// so each cell keeps its prefab size under the panel.
			cell.transform.parent = CellPanel.transform;
			cell.transform.localScale = Vector3.one;
			// Every cell starts at the origin; CellRePosition moves all but the first one
			// afterward.
			cell.transform.localPosition = new Vector3(0, 0, 0);
			// Each cell is 95% of a 720-unit width scaled by FixedRatio: with a ratio of 1 that is
			// (int)684.
			cell.GetComponent<UIWidget>().width = (int)(720 * Util.instance.FixedRatio * 0.95f);
			cell.GetComponent<BossStageCellObject>().StageSetting( i, (i == BossNum));

			CellObjectList.Add(cell);
		}
		// ResetPosition runs while every cell still sits at the origin, before the stacking below.
		CellPanel.GetComponent<UIScrollView>().ResetPosition();

		CellRePosition();

	}

	/// <summary>
	/// The first cell keeps its position; each later cell goes below the previous one by half of
	/// each height plus a 7-unit gap. With two 100-high cells, the second lands at y = 0 - 50 - 50
	/// - 7 = -107. An empty or one-cell list moves nothing.
	/// </summary>
	void CellRePosition() {
		for (int i = 1; i < CellObjectList.Count; i++) {
			CellObjectList[i].transform.localPosition = new Vector3(
						0,
						CellObjectList[i - 1].transform.localPosition.y - (CellObjectList[i - 1].GetComponent<UIWidget>().height * 0.5f) - (CellObjectList[i].GetComponent<UIWidget>().height * 0.5f) - 7,
						0
						);
		}
	}

	public void ClickClose() {
		if (DataManager.instance.eGameMode == DefineEnum.GameMode.Boss) {
			DataManager.instance.StartGameMode( DefineEnum.GameMode.Single);
		}

		// The mode check runs first, so the game mode is already Single when ClosePopup is called.
		ClosePopup();
	}
}

public class BossToastPopup : HDPopup.PopupBase {

	public UILabel TextLabel1;
	public UILabel TextLabel2;

	/// <summary>
	/// Seconds this toast has lived, counted in fixed steps from zero; it drives both the hold and
	/// the fade in UpdatePopup.
	/// </summary>
	private float DeleteTime;

	// Use this for initialization
	protected override void InitializePopup() {
		
		m_MeObject = gameObject;
		m_TweenPosition = GetComponentInChildren<TweenPosition>();
		m_TweenRotation = GetComponentInChildren<TweenRotation>();
		m_TweenScale = GetComponentInChildren<TweenScale>();
		m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
		m_Panel = GetComponent<UIPanel>();
		BackgroundObject = transform.Find("BackgroundPanel").gameObject;

		SetAppearAnimationType(DefineEnum.PopupAnimationType.BossToast);

		HDTextLanguage.TextManager.instance.SetFont(TextLabel1);
		HDTextLanguage.TextManager.instance.SetFont(TextLabel2);
	}

	protected override sealed void StartPopup() {
		TextLabel1.text = HDTextLanguage.TextManager.instance.GetText("BossIngame_LevelUpText");
		TextLabel2.text = HDTextLanguage.TextManager.instance.GetText("BossIngame_RewardUpText");
	}
	protected override sealed void EnablePopup() {
	}
	protected override sealed void DisablePopup() {
	}
	/// <summary>
	/// Each call adds Time.fixedDeltaTime, so the 1-second hold and 0.3-second fade count calls
	/// times the fixed step, not real elapsed time.
	/// </summary>
	protected override void UpdatePopup() {

		DeleteTime += Time.fixedDeltaTime;

		// Rises 40 units per accumulated second; with a 0.02 fixed step that is 0.8 units per
		// call.
		this.transform.localPosition = new Vector3(transform.localPosition.x , transform.localPosition.y + (40 * Time.fixedDeltaTime), transform.localPosition.z);
		// The labels copy the background alpha as it stood before this call changes it, so they
		// trail the fade by one step.
		TextLabel1.alpha = BackgroudnSprite.alpha;
		TextLabel2.alpha = BackgroudnSprite.alpha;

		if (DeleteTime >= 1f) {

			//inner 1
			float innerTime = (DeleteTime - 1f) / (0.3f * 1f);
			// After the first second, innerTime ramps from 0 to 1 over 0.3 seconds: at DeleteTime
			// 1.15 it is 0.5, so the alpha is 0.5.
			BackgroudnSprite.alpha = 1f - (1f * innerTime);

			//end inner 1
			if (innerTime >= 1f) {
				// Destroy only takes effect at the end of the frame, so every alpha is zeroed now
				// so nothing is drawn half-faded in between.
				BackgroudnSprite.alpha = 0f;
				TextLabel1.alpha = 0f;
				TextLabel2.alpha = 0f;

				//delete
				Destroy(this.gameObject);
			}
		}
	}
	protected override void LateUpdatePopup() {
	}

}
public class FairyUpgradePopup : HDPopup.PopupBase {

	public UILabel TitleLabel;
	public UILabel TextLabel;
	public UILabel CancelLabel;
	public UILabel PriceLabel;

	public DefineEnum.FairyType eType;
	public int FairyIndex;


	/// <summary>
	/// Set only by FairySetting; until then ClickUpgrade works on a default struct and a null mFco.
	/// </summary>
	private DefineStruct.FairyInfo m_FairyInfo;

	FairyCellObject mFco;

	/// <summary>
	/// Stores the fairy and the cell that opened the popup, then shows the title, the upgrade price
	/// and the ability change.
	/// </summary>
	public void FairySetting(DefineStruct.FairyInfo FairyInfo, FairyCellObject fco) {
		m_FairyInfo = FairyInfo;

		mFco = fco;

		TitleLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("PetUpgradePopupTitle"), HDTextLanguage.TextManager.instance.GetText(m_FairyInfo.strName));
		PriceLabel.text = DataManager.instance.GetFairyUpgradePrice(m_FairyInfo.nFairyType, m_FairyInfo.nFairyIndex).ToString();

		if (m_FairyInfo.nFairyType == DefineEnum.FairyType.Attaker) {
			// Offsets 0 and 1 ask for the current and next level values, each scaled by 100 and
			// rounded up: 0.123 shows as 13.
			int curNum = Mathf.CeilToInt(DataManager.instance.GetFairyLevelAbility(m_FairyInfo.nFairyType, m_FairyInfo.nFairyIndex, 0) * 100f);
			int nexNum = Mathf.CeilToInt(DataManager.instance.GetFairyLevelAbility(m_FairyInfo.nFairyType, m_FairyInfo.nFairyIndex, 1) * 100f);
			// The same localized format is filled twice, joined by a line break and an arrow
			// colored through an NGUI [rrggbb]…[-] tag.
			TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(m_FairyInfo.strSkillComment + "_1"), curNum) + "\n[fe410c]→[-]" + string.Format(HDTextLanguage.TextManager.instance.GetText(m_FairyInfo.strSkillComment + "_1"), nexNum);
		} else {
			int curNum = Mathf.CeilToInt(DataManager.instance.GetFairyLevelAbility(m_FairyInfo.nFairyType, m_FairyInfo.nFairyIndex, 0) * 100f);
			int nexNum = Mathf.CeilToInt(DataManager.instance.GetFairyLevelAbility(m_FairyInfo.nFairyType, m_FairyInfo.nFairyIndex, 1) * 100f);
			TextLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText(m_FairyInfo.strSkillComment + "_1"), curNum) + "\n[fe410c]→[-]" + string.Format(HDTextLanguage.TextManager.instance.GetText(m_FairyInfo.strSkillComment + "_1"), nexNum);
		}
	}

	protected override void InitializePopup() {
		
		m_MeObject = gameObject;
		m_TweenPosition = GetComponentInChildren<TweenPosition>();
		m_TweenRotation = GetComponentInChildren<TweenRotation>();
		m_TweenScale = GetComponentInChildren<TweenScale>();
		m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
		m_Panel = GetComponent<UIPanel>();
		BackgroundObject = transform.Find("BackgroundPanel").gameObject;

		SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

		HDTextLanguage.TextManager.instance.SetFont(TitleLabel);
		HDTextLanguage.TextManager.instance.SetFont(TextLabel);
		HDTextLanguage.TextManager.instance.SetFont(CancelLabel);
		HDTextLanguage.TextManager.instance.SetFont(PriceLabel);
	}

	protected override sealed void StartPopup() {

	}
	protected override sealed void EnablePopup() {
	}
	protected override sealed void DisablePopup() {
	}
	protected override void UpdatePopup() {
	}
	protected override void LateUpdatePopup() {
	}

	/// <summary>
	/// The price is fetched again rather than read back from PriceLabel; a balance exactly equal to
	/// it is enough.
	/// </summary>
	public void ClickUpgrade() {

		int price = DataManager.instance.GetFairyUpgradePrice(m_FairyInfo.nFairyType, m_FairyInfo.nFairyIndex);

		if (price <= DataManager.instance.m_nMagicStone) {
			DataManager.instance.UseMagicStone(price);
			DataManager.instance.LevelupFairy(m_FairyInfo.nFairyType, m_FairyInfo.nFairyIndex);

			// The stone is spent and the level raised before the opening cell and the
			// CharacterStatTab cells redraw, so they show the new level.
			mFco.CellUpdate();

			ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTab);
			ClosePopup();
		} else {
			HDPopup.PopupManager.instance.CreateToast(HDTextLanguage.TextManager.instance.GetText("MagicStoneLack"));
		}
	}

}

public class MissionRewardPopup : HDPopup.PopupBase {
	
	public UILabel TextLabel;
	public UILabel TitleLabel;
	public UIWidget RewardSpriteRectObject;
	public UISprite RewardSprite;

	private float DeleteTime;

	// Use this for initialization
	protected override void InitializePopup() {
		
		m_MeObject = gameObject;
		m_TweenPosition = GetComponentInChildren<TweenPosition>();
		m_TweenRotation = GetComponentInChildren<TweenRotation>();
		m_TweenScale = GetComponentInChildren<TweenScale>();
		m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
		m_Panel = GetComponent<UIPanel>();
		BackgroundObject = transform.Find("BackgroundPanel").gameObject;

		SetAppearAnimationType(DefineEnum.PopupAnimationType.Toast);

		HDTextLanguage.TextManager.instance.SetFont(TextLabel);
		HDTextLanguage.TextManager.instance.SetFont(TitleLabel);
	}

	/// <summary>
	/// Picks the reward icon by reward type; a type without a case leaves the sprite name
	/// unchanged. The text shows the reward value before the localized suffix.
	/// </summary>
	public void RewardSetting(DefineStruct.SpecialMissionInfo vSMI) {
		switch (vSMI.eMissionRewardType) {
			case DefineEnum.SpecialMissionRewardType.Gold:
				RewardSprite.spriteName = "ui_12";
				break;
			case DefineEnum.SpecialMissionRewardType.MagicStone:
				RewardSprite.spriteName = "ui_14";
				break;
			case DefineEnum.SpecialMissionRewardType.EquipWeaponMaterial:
				RewardSprite.spriteName = "equipment_ui_11";
				break;
			case DefineEnum.SpecialMissionRewardType.EquipArmorMaterial:
				RewardSprite.spriteName = "equipment_ui_12";
				break;
			case DefineEnum.SpecialMissionRewardType.EquipHelmetMaterial:
				RewardSprite.spriteName = "equipment_ui_14";
				break;
			case DefineEnum.SpecialMissionRewardType.EquipShieldMaterial:
				RewardSprite.spriteName = "equipment_ui_13";
				break;
			case DefineEnum.SpecialMissionRewardType.BuffAutoSwordAttack:
				RewardSprite.spriteName = "ui_store_4";
				break;
			case DefineEnum.SpecialMissionRewardType.BuffAutoSkill:
				RewardSprite.spriteName = "ui_store_3";
				// This case resizes the icon at once; StartPopup resizes every icon again later.
				EquipNextSpriteSetting();
				break;
			case DefineEnum.SpecialMissionRewardType.BuffAutoHeal:
				RewardSprite.spriteName = "ui_store_5";
				break;
			case DefineEnum.SpecialMissionRewardType.BuffGameSpeed2X:
				RewardSprite.spriteName = "ui_store_6";
				break;
			case DefineEnum.SpecialMissionRewardType.BuffGold2X:
				RewardSprite.spriteName = "ui_store_7";
				break;
			case DefineEnum.SpecialMissionRewardType.RuneA:
				RewardSprite.spriteName = "ui_runic_3";
				break;
			case DefineEnum.SpecialMissionRewardType.RuneC:
				RewardSprite.spriteName = "ui_runic_5";
				break;
			case DefineEnum.SpecialMissionRewardType.RuneE:
				RewardSprite.spriteName = "ui_runic_2";
				break;
			case DefineEnum.SpecialMissionRewardType.RuneH:
				RewardSprite.spriteName = "ui_runic_4";
				break;
			case DefineEnum.SpecialMissionRewardType.RuneS:
				RewardSprite.spriteName = "ui_runic_1";
				break;
		}

		TextLabel.text = vSMI.nMissionRewardValue.ToString() + " " + HDTextLanguage.TextManager.instance.GetText("MissionRewardGetText");
		TitleLabel.text = HDTextLanguage.TextManager.instance.GetText("SpecialMissionTitle") + " " + HDTextLanguage.TextManager.instance.GetText("SpecialMissionRewardTitle");
		
	}

	protected override sealed void StartPopup() {
		EquipNextSpriteSetting();
	}
	protected override sealed void EnablePopup() {
	}
	protected override sealed void DisablePopup() {
	}
	protected override void UpdatePopup() {

		DeleteTime += Time.fixedDeltaTime;

		this.transform.localPosition = new Vector3(transform.localPosition.x , transform.localPosition.y + (40 * Time.fixedDeltaTime), transform.localPosition.z);
		// Dividing by 0.733 brings the text and icon to full opacity when the background is at its
		// 0.733 peak: a background alpha of 0.3665 gives 0.5.
		TextLabel.alpha = BackgroudnSprite.alpha / 0.733f;
		RewardSprite.alpha = BackgroudnSprite.alpha / 0.733f;
		TitleLabel.alpha = TextLabel.alpha;

		if (DeleteTime >= 1f) {

			//inner 1
			float innerTime = (DeleteTime - 1f) / (0.3f * 1f);
			// Fades the background from 0.733 down to 0 over the same 0.3 seconds as the boss
			// toast.
			BackgroudnSprite.alpha = 0.733f - (0.733f * innerTime);

			//end inner 1
			if (innerTime >= 1f) {
				BackgroudnSprite.alpha = 0f;
				TextLabel.alpha = 0f;
				TitleLabel.alpha = TextLabel.alpha;
				RewardSprite.alpha = 0f;

				//delete
				Destroy(this.gameObject);
			}
		}
	}
	protected override void LateUpdatePopup() {
	}

	/// <summary>
	/// MakePixelPerfect first resets the sprite to its native size, so repeated calls give the same
	/// result. The icon is then scaled uniformly to 60% of the frame's width: a 200-wide frame and
	/// an 80-wide sprite give a ratio of 1.5, so the sprite becomes 120 wide.
	/// </summary>
	void EquipNextSpriteSetting() {
		RewardSprite.MakePixelPerfect();

		float fRatio = RewardSpriteRectObject.width * 0.6f / (float)RewardSprite.width;

		RewardSprite.width = (int)(RewardSprite.width * fRatio);
		RewardSprite.height = (int)(RewardSprite.height * fRatio);
	}
}
