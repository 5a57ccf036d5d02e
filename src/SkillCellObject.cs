/*
 * Drives one row of the skill upgrade list. It shows a skill's name, level, current and next
 * ability values, and one of three things: an upgrade button, a locked notice with its unlock
 * condition, or a maxed-out marker. SetSkillCellInfo stores the skill data and info and picks
 * among those states. UnlockCheck and UpdateData re-run it from the stored data when the list
 * refreshes. SkillUpgrade spends gold, asks DataManager to raise the level, and redraws the row
 * for the next level or for the maxed state depending on the result. m_bUpgradeComplete is shared
 * by these paths, and once set, nothing here clears it.
 */
using UnityEngine;
using HDSound;
using HDTextLanguage;

public class SkillCellObject : CellBase
{
	/// <summary>
	/// Skill data last passed to SetSkillCellInfo. Every label, cost check and upgrade in this
	/// class reads from it.
	/// </summary>
	public DefineStruct.HeroSkillData m_SkilLiveData;
	/// <summary>
	/// Text keys and unlock condition for the skill; the labels look their strings up through
	/// TextManager.
	/// </summary>
	public DefineStruct.HeroSkillInfo m_SkillInfo;
	public UILabel LevelLabel;
	public UILabel TextLabel;
	public UIButton UpgradeButton;
	public UISprite UpgradeButtonSprite;
	public UILabel UpgradeButtonLabel;
	public UILabel AbilityNowLabel;
	public UILabel AbilityPlusLabel;
	public UILabel SkillNameLabel;
	public GameObject UnlockSprite;
	public UILabel UnlockLabel;
	public UISprite SkillSprite;
	public string m_strItem1;
	public string m_strItem2;
	/// <summary>
	/// Skill index copied from the data. It picks the icon, e.g. index 0 gives sprite "skill1".
	/// </summary>
	private int index;
	private DataManager DM;
	/// <summary>
	/// Set once the skill has reached its maximum. It hides the button and blocks SkillUpgrade.
	/// </summary>
	private bool m_bUpgradeComplete;
	/// <summary>
	/// Records that an unlock was already seen, so UnlockCheck refreshes the skill badge only the
	/// first time.
	/// </summary>
	private bool m_bUnlockFlag;
	public GameObject LevelUpCompleteSprite;
	public UILabel GoldLabel;

	private void Awake()
	{
		this.DM = DataManager.instance;

		GoldLabel.text = TextManager.instance.GetText("Gold");

		TextManager.instance.SetFont(LevelLabel);
		TextManager.instance.SetFont(TextLabel);
		TextManager.instance.SetFont(UpgradeButtonLabel);
		TextManager.instance.SetFont(AbilityNowLabel);
		TextManager.instance.SetFont(AbilityPlusLabel);
		TextManager.instance.SetFont(SkillNameLabel);
		TextManager.instance.SetFont(UnlockLabel);
		TextManager.instance.SetFont(GoldLabel);
	}

	/// <summary>
	/// refreshType 0 only swaps the button sprite for the current gold, 1 runs UnlockCheck, and any
	/// other value is ignored.
	/// </summary>
	public override void UpdateData(int refreshType)
	{
		switch (refreshType)
		{
			case 0:
				this.GoldCheckUpdate();
				break;
			case 1:
				this.UnlockCheck();
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Compares gold with the stored skill cost. It sets both the sprite and the button's normal
	/// sprite to ui_6 when affordable and to buttonpress otherwise, so the button returns to the
	/// same look after its state changes.
	/// </summary>
	public void GoldCheckUpdate()
	{
		if (DataManager.instance.m_nGold >= this.m_SkilLiveData.nSkillUpCost)
		{
			this.UpgradeButtonSprite.spriteName = "ui_6";
			UpgradeButton.normalSprite = "ui_6";
		}
        else
        {
			this.UpgradeButtonSprite.spriteName = "buttonpress";
			UpgradeButton.normalSprite = "buttonpress";
        }

	}

	/// <summary>
	/// A locked skill is left untouched. An unlocked one is redrawn on every call, but the skill
	/// badge is refreshed only the first time this cell sees it unlocked.
	/// </summary>
	public void UnlockCheck()
	{
		if (this.m_SkilLiveData.bSkillUnlockStateFlag && !this.m_bUnlockFlag)
		{
			SetSkillCellInfo(m_SkilLiveData, m_SkillInfo);
			m_bUnlockFlag = true;
			this.DM.SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL, this.DM.isSkillUpgradePossible());
		}
		else if (m_SkilLiveData.bSkillUnlockStateFlag)
		{
			SetSkillCellInfo(m_SkilLiveData, m_SkillInfo);
		}
	}

	public void SetSkillCellInfo(DefineStruct.HeroSkillData SkillData, DefineStruct.HeroSkillInfo SkillInfo)
	{
		this.m_SkilLiveData = SkillData;
		this.m_SkillInfo = SkillInfo;
		// Stored levels are zero-based for display, so nSkillLevel 0 shows "LV.1".
		this.LevelLabel.text = "LV." + (this.m_SkilLiveData.nSkillLevel + 1).ToString();
		this.TextLabel.text = TextManager.instance.GetText(this.m_SkillInfo.strSkillText);
		this.SkillNameLabel.text = TextManager.instance.GetText(this.m_SkillInfo.strSkillName);
		this.index = this.m_SkilLiveData.nIndex;
		this.SkillSprite.spriteName = "skill" + (this.index + 1).ToString();
		this.UpgradeButtonLabel.text = string.Format(CommonHeader.GetInstance().GoldFormat, this.m_SkilLiveData.nSkillUpCost);

		// The skill counts as maxed when the table's maximum for this index equals the displayed
		// level, e.g. SkillUpgradeMax 10 with nSkillLevel 9.
		if (this.DM.SkillUpgradeMax[this.m_SkilLiveData.nIndex] == this.m_SkilLiveData.nSkillLevel + 1)
		{
			this.m_bUpgradeComplete = true;
		}

		if (this.m_bUpgradeComplete)
		{
			this.m_bUpgradeComplete = true;

			this.LevelLabel.text = "LV." + (this.m_SkilLiveData.nSkillLevel + 1).ToString();
			this.TextLabel.text = TextManager.instance.GetText(this.m_SkillInfo.strSkillText);

			// The freeze skill's value is formatted as returned, keeping any fraction. Other
			// skills are cast to int, which drops the fraction, e.g. 12.7 shows as 12. The same
			// split recurs in every ability label below.
			if (this.m_SkilLiveData.nIndex == (int)DefineEnum.SkillType.AreaOfEffectFreeze)
			{
				this.AbilityNowLabel.text = string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 1));

			}
			else
			{
				this.AbilityNowLabel.text = string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), (int)this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 1));
			}


			this.UpgradeButtonLabel.text = string.Format(CommonHeader.GetInstance().GoldFormat, this.m_SkilLiveData.nSkillUpCost);

			this.DM.SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL, this.DM.isSkillUpgradePossible());

			// In the maxed state only the complete marker shows. The button and the lock notice
			// are hidden and no next-level preview is given.
			this.UnlockSprite.SetActive(false);
			this.LevelUpCompleteSprite.SetActive(true);
			this.UpgradeButton.gameObject.SetActive(false);
			this.AbilityPlusLabel.text = string.Empty;
		}
		else
		{
			// Unlocked skills also preview the next level. AbilityPlusLabel shows the value at
			// nSkillLevel + 2 after a ▶ marker, while AbilityNowLabel uses nSkillLevel + 1.
			if (this.m_SkilLiveData.bSkillUnlockStateFlag)
			{
				if (this.m_SkilLiveData.nIndex == (int)DefineEnum.SkillType.AreaOfEffectFreeze)
				{
					this.AbilityNowLabel.text = string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 1));
					this.AbilityPlusLabel.text = "▶" + string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 2));
				}
				else
				{
					this.AbilityNowLabel.text = string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), (int)this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 1));
					this.AbilityPlusLabel.text = "▶" + string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), (int)this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 2));

				}
			}
			else
			{
				// Locked skills show only the current value, with an empty preview.
				if (this.m_SkilLiveData.nIndex == (int)DefineEnum.SkillType.AreaOfEffectFreeze)
				{
					this.AbilityNowLabel.text = string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 1));
					this.AbilityPlusLabel.text = string.Empty;

				}
				else
				{
					this.AbilityNowLabel.text = string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), (int)this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 1));
					this.AbilityPlusLabel.text = string.Empty;

				}
			}

			// Unlocked rows get the button, and locked ones get the lock notice, whose text is
			// filled with the skill's unlock condition value. LevelUpCompleteSprite is not touched
			// on this path.
			if (this.m_SkilLiveData.bSkillUnlockStateFlag && !this.m_bUpgradeComplete)
			{
				this.UnlockSprite.SetActive(false);
				this.UpgradeButton.gameObject.SetActive(true);
			}
			else if (!this.m_bUpgradeComplete)
			{
				this.UpgradeButton.gameObject.SetActive(false);
				this.UnlockSprite.SetActive(true);
				this.UnlockLabel.text = string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillUnlockText), this.m_SkillInfo.nSkillUnlockCondition);

			}
		}
	}

	/// <summary>
	/// Does nothing when the skill is maxed or gold is below the stored cost. Gold is spent before
	/// DM.SkillUpgrade is called with the next displayed level. Its result decides whether the row
	/// is redrawn for more upgrades or switched to the maxed state.
	/// </summary>
	public void SkillUpgrade()
	{
		if (this.m_bUpgradeComplete == false && this.DM.m_nGold >= this.m_SkilLiveData.nSkillUpCost)
		{
			this.DM.UseGold(this.m_SkilLiveData.nSkillUpCost);
			EffectManager.instance.UIEffect(DefineEnum.EffectType.CharacterUpgradeEffect, SkillSprite.transform);
			SoundManager.instance.PlaySound(eSound.SFX_Button_Press, false, 0.6f, 1f);
			bool UpgradeCheck = this.DM.SkillUpgrade(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 1);

			// Indexes 0 to 9 each log to their own key, with the level read from the stored data;
			// any other index is not logged.
			switch (this.m_SkilLiveData.nIndex)
			{
				case 0:
					HDLogger.Instance.Value(LogValues.SKILL_UPGRADE_DAMAGE, this.m_SkilLiveData.nSkillLevel);
					break;

				case 1:
					HDLogger.Instance.Value(LogValues.SKILL_UPGRADE_SMASH, this.m_SkilLiveData.nSkillLevel);
					break;

				case 2:
					HDLogger.Instance.Value(LogValues.SKILL_UPGRADE_ATTACKSPEED, this.m_SkilLiveData.nSkillLevel);
					break;

				case 3:
					HDLogger.Instance.Value(LogValues.SKILL_UPGRADE_DEFENCE, this.m_SkilLiveData.nSkillLevel);
					break;

				case 4:
					HDLogger.Instance.Value(LogValues.SKILL_UPGRADE_CRITICAL_DAMAGE, this.m_SkilLiveData.nSkillLevel);
					break;

				case 5:
					HDLogger.Instance.Value(LogValues.SKILL_UPGRADE_CRITICAL_RATE, this.m_SkilLiveData.nSkillLevel);
					break;

				case 6:
					HDLogger.Instance.Value(LogValues.SKILL_UPGRADE_AOE, this.m_SkilLiveData.nSkillLevel);
					break;

				case 7:
					HDLogger.Instance.Value(LogValues.SKILL_UPGRADE_FREEZE, this.m_SkilLiveData.nSkillLevel);
					break;

				case 8:
					HDLogger.Instance.Value(LogValues.SKILL_UPGRADE_BREATH, this.m_SkilLiveData.nSkillLevel);
					break;

				case 9:
					HDLogger.Instance.Value(LogValues.SKILL_UPGRADE_GOLD, this.m_SkilLiveData.nSkillLevel);
					break;
			}


			// On true, the labels and next-level preview are redrawn from the stored data, the
			// badge is refreshed and the level-up effects play.
			if (UpgradeCheck)
			{
				this.LevelLabel.text = "LV." + (this.m_SkilLiveData.nSkillLevel + 1).ToString();
				this.TextLabel.text = TextManager.instance.GetText(this.m_SkillInfo.strSkillText);

				if (this.m_SkilLiveData.nIndex == (int)DefineEnum.SkillType.AreaOfEffectFreeze)
				{
					this.AbilityNowLabel.text = string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 1));
					this.AbilityPlusLabel.text = "▶" + string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 2));
				}
				else
				{
					this.AbilityNowLabel.text = string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), (int)this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 1));
					this.AbilityPlusLabel.text = "▶" + string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), (int)this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 2));


				}

				this.UpgradeButtonLabel.text = string.Format(CommonHeader.GetInstance().GoldFormat, this.m_SkilLiveData.nSkillUpCost);

				DM.SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL, DM.isSkillUpgradePossible());

				EffectManager.instance.PlayEffect(DefineEnum.EffectType.LevelUpEffect, DataManager.instance.HeroManager[0].transform.localPosition);
				EffectManager.instance.HudEffect(DefineEnum.EffectType.SkillUpEffect, DataManager.instance.HeroManager[0].transform, 0, false);
				SoundManager.instance.PlaySound(eSound.SFX_Recovery_02, false, 0.6f, 1f);
			}
			else
			{
				// False is treated as the skill reaching its maximum. The flag is set so later
				// calls are blocked, and the row shows the same maxed layout as SetSkillCellInfo.
				this.m_bUpgradeComplete = true;

				this.LevelLabel.text = "LV." + (this.m_SkilLiveData.nSkillLevel + 1).ToString();
				this.TextLabel.text = TextManager.instance.GetText(this.m_SkillInfo.strSkillText);

				if (this.m_SkilLiveData.nIndex == (int)DefineEnum.SkillType.AreaOfEffectFreeze)
				{
					this.AbilityNowLabel.text = string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 1));

				}
				else
				{
					this.AbilityNowLabel.text = string.Format(TextManager.instance.GetText(this.m_SkillInfo.strSkillNextText), (int)this.DM.GetSkillAbilityNow(this.m_SkilLiveData.nIndex, this.m_SkilLiveData.nSkillLevel + 1));
				}

				this.AbilityPlusLabel.text = string.Empty;

				this.UpgradeButtonLabel.text = string.Format(CommonHeader.GetInstance().GoldFormat, this.m_SkilLiveData.nSkillUpCost);

				this.DM.SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL, this.DM.isSkillUpgradePossible());

				this.UnlockSprite.SetActive(false);
				this.LevelUpCompleteSprite.SetActive(true);
				this.UpgradeButton.gameObject.SetActive(false);
				this.AbilityPlusLabel.text = string.Empty;
			}

			// Runs on both outcomes, so the button sprite reflects the gold left after spending.
			this.GoldCheckUpdate();
		}
	}
}
