/*
 * Drives one row of the hero stat upgrade list: it shows a stat's level, values, cost and icon,
 * and lets the player buy the next level. CharacterStatCellDataSet binds the row to a stat type
 * and an info object. It must run before a click or a refresh of type 1, because both reuse what
 * it stored. A successful click levels the stat through DataManager and rebinds the row. It then
 * fans out to the info object, the list manager, the character badge, effects, sound and logging.
 * GoldCheckUpdate greys the button whenever the cached cost is more than the player's gold.
 */
using HDSound;
using HDTextLanguage;

public class CharacterCellObject : CellBase
{

	public UILabel LevelLabel;

	public UILabel StatLabel;

	public UILabel CommentLabel;

	public UIButton UpgradeButton;

	public UILabel UpgradeButtonLabel;

	public UISprite EquipSprite;

	public UISprite ButtonSprite;

	/// <summary>
	/// The chosen stat. Every switch in this class keys on it, so the level, texts and sprite all
	/// come from the matching DataManager field.
	/// </summary>
	public DefineEnum.HeroStatType StatType;

	public UnityEngine.GameObject YesMoneyLabel;

	/// <summary>
	/// Cost cached when the row is bound. GoldCheckUpdate compares gold against this value rather
	/// than asking DataManager again, so it only changes on the next bind; before any bind it is 0.
	/// </summary>
	private int UpgradeCost;

	/// <summary>
	/// Set only by CharacterStatCellDataSet. UpgradeButtonClick calls UpdateCell on it, so the row
	/// must be bound before the button can be used.
	/// </summary>
	private CharacerCellUpObject InfoObject;

	public UISprite GoldSprite;

	/// <summary>
	/// Level seen at the last bind, kept so isChangeInfomation can tell whether DataManager's level
	/// has moved since then.
	/// </summary>
	private int m_nLevel;

	/// <summary>
	/// Localized format templates, one per stat, each filled with two DataManager values in
	/// CharacterStatCellDataSet.
	/// </summary>
	private string attackString;
	private string hpString;
	private string defString;
	private string criString;
	private string swordString;
	private string healString;

	public UILabel GoldTextLabel;

	private void Awake()
	{
		// Keeps x and y but pins local z to 0, so the cell sits at depth 0 inside its parent
		// whatever z it was spawned with.
		this.transform.localPosition = new UnityEngine.Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 0f);

		GoldTextLabel.text = TextManager.instance.GetText("Gold");

		// The templates are read once per instance here; nothing else in this class fetches them
		// again.
		attackString = TextManager.instance.GetText("CharacterCell_AttackText");
		hpString = TextManager.instance.GetText("CharacterCell_HpText");
		defString = TextManager.instance.GetText("CharacterCell_DefText");
		criString = TextManager.instance.GetText("CharacterCell_CriticalText");
		swordString = TextManager.instance.GetText("CharacterCell_BlessText");
		healString = TextManager.instance.GetText("CharacterCell_RecoveryText");

		TextManager.instance.SetFont(LevelLabel);
		TextManager.instance.SetFont(StatLabel);
		TextManager.instance.SetFont(CommentLabel);
		TextManager.instance.SetFont(UpgradeButtonLabel);
		TextManager.instance.SetFont(GoldTextLabel);
	}

	/// <summary>
	/// Binds the row to a stat and redraws all of it. Each case reads the level from that stat's
	/// own DataManager field, caches it in m_nLevel and fills StatLabel from two values DataManager
	/// returns for the stat. For example, Att at level 3 shows "LV. 3" with sprite
	/// characterupgrade_1. A stat type with no case leaves the labels as they were but still gets a
	/// cost and tint.
	/// </summary>
	public void CharacterStatCellDataSet(DefineEnum.HeroStatType type, CharacerCellUpObject Info)
	{
		this.StatType = type;
		InfoObject = Info;

		switch (this.StatType)
		{
			case DefineEnum.HeroStatType.Att:

				CommentLabel.text = TextManager.instance.GetText("Character_Comment1");

				this.LevelLabel.text = "LV. " + DataManager.instance.m_nHeroAttLevel;
				this.m_nLevel = DataManager.instance.m_nHeroAttLevel;

				this.StatLabel.text = string.Format(attackString, DataManager.instance.GetHeroStatToLevel(this.StatType), DataManager.instance.GetHeroStatToUpgradeData(this.StatType));
				this.EquipSprite.spriteName = "characterupgrade_1";
				break;

			case DefineEnum.HeroStatType.Hp:
				CommentLabel.text = CommentLabel.text = TextManager.instance.GetText("Character_Comment3");

				this.LevelLabel.text = "LV. " + DataManager.instance.m_nHeroHpLevel;

				this.m_nLevel = DataManager.instance.m_nHeroHpLevel;

				this.StatLabel.text = string.Format(hpString, DataManager.instance.GetHeroStatToLevel(this.StatType), DataManager.instance.GetHeroStatToUpgradeData(this.StatType));
				this.EquipSprite.spriteName = "characterupgrade_2";
				break;

			case DefineEnum.HeroStatType.Def:
				CommentLabel.text = CommentLabel.text = TextManager.instance.GetText("Character_Comment4");

				this.LevelLabel.text = "LV. " + DataManager.instance.m_nHeroDefLevel;

				this.m_nLevel = DataManager.instance.m_nHeroDefLevel;

				this.StatLabel.text = string.Format(defString, DataManager.instance.GetHeroStatToLevel(this.StatType), DataManager.instance.GetHeroStatToUpgradeData(this.StatType));
				this.EquipSprite.spriteName = "characterupgrade_3";
				break;

			case DefineEnum.HeroStatType.CtPower:
				CommentLabel.text = CommentLabel.text = TextManager.instance.GetText("Character_Comment5");

				this.LevelLabel.text = "LV. " + DataManager.instance.m_nHeroCriticalLevel;

				this.m_nLevel = DataManager.instance.m_nHeroCriticalLevel;

				this.StatLabel.text = string.Format(criString, DataManager.instance.GetHeroStatToLevel(), DataManager.instance.GetHeroStatToUpgradeData(this.StatType));
				this.EquipSprite.spriteName = "characterupgrade_4";
				break;

			case DefineEnum.HeroStatType.SwordAtt:
				CommentLabel.text = CommentLabel.text = TextManager.instance.GetText("Character_Comment2");

				this.LevelLabel.text = "LV. " + DataManager.instance.m_nHeroSwordLevel;

				this.m_nLevel = DataManager.instance.m_nHeroSwordLevel;

				this.StatLabel.text = string.Format(swordString, DataManager.instance.GetHeroStatToLevel(this.StatType), DataManager.instance.GetHeroStatToUpgradeData(this.StatType));
				this.EquipSprite.spriteName = "characterupgrade_6";
				break;

			case DefineEnum.HeroStatType.Heal:
				CommentLabel.text = CommentLabel.text = TextManager.instance.GetText("Character_Comment6");

				this.LevelLabel.text = "LV. " + DataManager.instance.m_nHeroRecoveryLevel;

				this.m_nLevel = DataManager.instance.m_nHeroRecoveryLevel;

				this.StatLabel.text = string.Format(healString, DataManager.instance.GetHeroStatToLevel(this.StatType), DataManager.instance.GetHeroStatToUpgradeData(this.StatType));
				this.EquipSprite.spriteName = "characterupgrade_5";
				break;
		}
		// The cost comes from DataManager for this stat and is shown through the shared gold
		// format; GoldCheckUpdate compares gold against the cached copy.
		this.UpgradeCost = DataManager.instance.GetHeroStatToUpgradeCostData(this.StatType, 0);
		this.UpgradeButtonLabel.text = string.Format(CommonHeader.GetInstance().GoldFormat, this.UpgradeCost);

		// Must come after the cost assignment, because the tint is decided from UpgradeCost.
		this.GoldCheckUpdate();
	}

	private void LateUpdate()
	{
	}

	/// <summary>
	/// Returns true when the stored level differs from DataManager's current level for this stat,
	/// e.g. m_nLevel 4 against m_nHeroAttLevel 5. A stat type with no case returns false.
	/// </summary>
	private bool isChangeInfomation()
	{
		switch (StatType)
		{
			case DefineEnum.HeroStatType.Att:
				if (m_nLevel != DataManager.instance.m_nHeroAttLevel)
				{
					return true;
				}
				break;

			case DefineEnum.HeroStatType.SwordAtt:
				if (m_nLevel != DataManager.instance.m_nHeroSwordLevel)
				{
					return true;
				}
				break;
			case DefineEnum.HeroStatType.Hp:
				if (m_nLevel != DataManager.instance.m_nHeroHpLevel)
				{
					return true;
				}
				break;
			case DefineEnum.HeroStatType.Def:
				if (m_nLevel != DataManager.instance.m_nHeroDefLevel)
				{
					return true;
				}
				break;
			case DefineEnum.HeroStatType.CtPower:
				if (m_nLevel != DataManager.instance.m_nHeroCriticalLevel)
				{
					return true;
				}
				break;
			case DefineEnum.HeroStatType.Heal:
				if (m_nLevel != DataManager.instance.m_nHeroRecoveryLevel)
				{
					return true;
				}
				break;
		}

		return false;
	}

	/// <summary>
	/// The affordability test asks DataManager for the cost at click time instead of using
	/// UpgradeCost. When gold is short the method does nothing at all.
	/// </summary>
	public void UpgradeButtonClick()
	{
		if (DataManager.instance.m_nGold >= DataManager.instance.GetHeroStatToUpgradeCostData(StatType, 0))
		{
			DataManager.instance.CharacterStatLevelUp(StatType);
			// Rebinding after the level-up refreshes the labels, m_nLevel, UpgradeCost and the
			// tint from the new level.
			this.CharacterStatCellDataSet(StatType, InfoObject);
			this.UpgradeCost = DataManager.instance.GetHeroStatToUpgradeCostData(StatType, 0);
			UpgradeButtonLabel.text = string.Format(CommonHeader.GetInstance().GoldFormat, UpgradeCost);

			DataManager.instance.UpAddAchievementCount(DefineEnum.AchievementConditionType.CharacterUpgrade);
			// Once the stat has changed, hero data is rebuilt and the info object and the list
			// manager's cells are asked to refresh. The character badge is then set from whether
			// any upgrade is still possible.
			DataManager.instance.GameHeroDataInit(true);
			InfoObject.UpdateCell();
			ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillUnlockCheck);
			DataManager.instance.SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER, DataManager.instance.isUpgradePossible());
			EffectManager.instance.UIEffect(DefineEnum.EffectType.CharacterUpgradeEffect, EquipSprite.transform);
			SoundManager.instance.PlaySound(eSound.SFX_Button_Press, false, 0.6f, 1f);

			// If the last played wave is below 6, this purchase ends the Part6 tutorial.
			if (DataManager.instance.m_nLastPlayWave < 6)
			{
				TutorialManager.instance.TutorialEnd(DefineEnum.TutorialType.Part6, false);
			}

			EffectManager.instance.PlayEffect(DefineEnum.EffectType.LevelUpEffect, DataManager.instance.HeroManager[0].transform.localPosition);
			EffectManager.instance.HudEffect(DefineEnum.EffectType.LevelUpEffect, DataManager.instance.HeroManager[0].transform, 0, false);
			SoundManager.instance.PlaySound(eSound.SFX_Recovery_02, false, 0.6f, 1f);

			// Each stat logs its level read after CharacterStatLevelUp, so the value sent is the
			// new level.
			switch (StatType)
			{
				case DefineEnum.HeroStatType.Att:
					HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_ATTACK, DataManager.instance.m_nHeroAttLevel);
					break;
				case DefineEnum.HeroStatType.Def:
					HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_DEFENCE, DataManager.instance.m_nHeroDefLevel);
					break;
				case DefineEnum.HeroStatType.Hp:
					HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_HP, DataManager.instance.m_nHeroHpLevel);
					break;
				case DefineEnum.HeroStatType.Heal:
					HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_HEAL, DataManager.instance.m_nHeroRecoveryLevel);
					break;
				case DefineEnum.HeroStatType.SwordAtt:
					HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_BREATH, DataManager.instance.m_nHeroSwordLevel);
					break;
				case DefineEnum.HeroStatType.CtPower:
					HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_CRITICAL, DataManager.instance.m_nHeroCriticalLevel);
					break;
			}
		}
	}

	/// <summary>
	/// refreshType 0 only re-tints for the current gold, 1 rebinds everything from the stored
	/// StatType and InfoObject, and any other value is ignored.
	/// </summary>
	public override void UpdateData(int refreshType)
	{
		switch (refreshType)
		{
			case 0:
				this.GoldCheckUpdate();
				break;
			case 1:
				this.CharacterStatCellDataSet(StatType, InfoObject);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// White when gold covers UpgradeCost, otherwise grey at 81/255 (about 0.32) per channel. The
	/// button's default, hover and pressed colors are all set, so hovering or pressing cannot bring
	/// a grey button back to full brightness.
	/// </summary>
	public void GoldCheckUpdate()
	{
		if (DataManager.instance.m_nGold >= UpgradeCost)
		{
			ButtonSprite.color = new UnityEngine.Color(1f, 1f, 1f);
			UpgradeButton.defaultColor = new UnityEngine.Color(1f, 1f, 1f);
			UpgradeButton.hover = new UnityEngine.Color(1f, 1f, 1f);
			UpgradeButton.pressed = new UnityEngine.Color(1f, 1f, 1f);
			GoldSprite.color = new UnityEngine.Color(1f, 1f, 1f);
		}
		else
		{
			ButtonSprite.color = new UnityEngine.Color(81f / 255f, 81f / 255f, 81f / 255f);
			UpgradeButton.defaultColor = new UnityEngine.Color(81f / 255f, 81f / 255f, 81f / 255f);
			UpgradeButton.hover = new UnityEngine.Color(81f / 255f, 81f / 255f, 81f / 255f);
			UpgradeButton.pressed = new UnityEngine.Color(81f / 255f, 81f / 255f, 81f / 255f);
			GoldSprite.color = new UnityEngine.Color(81f / 255f, 81f / 255f, 81f / 255f);
		}
	}
}
