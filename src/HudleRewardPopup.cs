/*
 * Shows a reward popup and grants rewards to the player's data. On initialization it caches its
 * tween and panel components and the BackgroundPanel child, selects the Scale2 appear animation,
 * and fills its four labels with localized text and fonts. RewardSetting is separate from the
 * display: it applies a list of reward entries by type and does not touch the labels. The other
 * lifecycle hooks do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class HudleRewardPopup : HDPopup.PopupBase
{
	public UILabel TitleLabel;
	public UILabel RewardLabel;
	public UILabel TextLabel;
	public UILabel FairyTitleLabel;

	protected override void InitializePopup()
	{
		m_MeObject = this.gameObject;
		m_TweenPosition = this.GetComponentInChildren<TweenPosition>();
		m_TweenRotation = this.GetComponentInChildren<TweenRotation>();
		m_TweenScale = GetComponentInChildren<TweenScale>();
		m_TweenAlpha = this.GetComponentInChildren<TweenAlpha>();
		m_Panel = GetComponent<UIPanel>();
		// If no child named BackgroundPanel exists, FindChild returns null and the .gameObject
		// access throws.
		BackgroundObject = transform.FindChild("BackgroundPanel").gameObject;

		SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

		TitleLabel.text = HDTextLanguage.TextManager.instance.GetText("Popup_HudleTitle");
		HDTextLanguage.TextManager.instance.SetFont(TitleLabel);

		RewardLabel.text = HDTextLanguage.TextManager.instance.GetText("Popup_HudleMainText2");
		HDTextLanguage.TextManager.instance.SetFont(RewardLabel);

		TextLabel.text =HDTextLanguage.TextManager.instance.GetText("Popup_HudleMainText");
		HDTextLanguage.TextManager.instance.SetFont(TextLabel);

		FairyTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("Popup_HudleLittleTitle");
		HDTextLanguage.TextManager.instance.SetFont(FairyTitleLabel);
	}

	/// <summary>
	/// Each entry is applied immediately, in list order, so duplicates add up: Gold entries of 100
	/// and 50 make two StoreAndAchievAddGold calls. An empty list grants nothing, a null list
	/// throws on Count, and any reward type without a case is skipped.
	/// </summary>
	public void RewardSetting(List<DefineStruct.HudleRewardInfo> rewardInfo)
	{
		for(int i=0;i<rewardInfo.Count;i++)
		{
			switch(rewardInfo[i].eRewardType)
			{
				case DefineEnum.HudleRewardType.Gold: DataManager.instance.StoreAndAchievAddGold(rewardInfo[i].eRewardValue); break;

				// The four material types share AddDropItem and differ only in the equipment type,
				// cast to int, that they pass.
				case DefineEnum.HudleRewardType.WeaponMaterial: DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Weapon, rewardInfo[i].eRewardValue); break;
				case DefineEnum.HudleRewardType.ArmorMaterial: DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Armor, rewardInfo[i].eRewardValue); break;
				case DefineEnum.HudleRewardType.ShieldMaterial: DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Shield, rewardInfo[i].eRewardValue); break;
				case DefineEnum.HudleRewardType.HelmetMaterial: DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Helmet, rewardInfo[i].eRewardValue); break;

				case DefineEnum.HudleRewardType.MagicStone: DataManager.instance.AddMagicStone(rewardInfo[i].eRewardValue, false); break;
			}
		}
	}

	/// <summary>
	/// These hooks are empty, so the popup adds no behaviour of its own beyond initialization and
	/// RewardSetting.
	/// </summary>
	protected override void StartPopup(){}
	protected override void EnablePopup(){}
	protected override void DisablePopup(){}
	protected override void UpdatePopup(){}
	protected override void LateUpdatePopup(){}
}
