/*
 * Drives one list cell (a CellBase) for a single equipment type. It shows the current tier's
 * image, name and ability, a preview of the next tier, and the material count, and it upgrades the
 * item with materials, with magic stones, or through an ad popup. SetEquip stores the type and
 * sets the name and material texts, then calls AllRefresh, which reloads the data, sprites,
 * ability texts and completion state and ends in CountRefresh for the count label and button tint.
 * Update runs a looping fade of the ad widgets and times out the upgrade back light.
 */
using UnityEngine;
using DefineEnum;
using DefineStruct;
using System;
using System.Text;
using System.Collections.Generic;
using HDTextLanguage;
using HDPopup;
using HDSound;

public class EquipCellScript : CellBase
{
	public UILabel EquipNameLabel;

	public UILabel EquipMaterialLabel;
	public UILabel MakeButtonLabel;
	public UILabel ItemCountLabel;

	public UI2DSprite MakeEquipSprite;
	
	public UISprite AdSprite;
	public UILabel AdLabel;
	public UISprite AdShadowSprite;

	public GameObject ExclamationMark;

	/// <summary>
	/// Type this cell displays; UpdateData(0) re-applies it, so it must be set before the list
	/// refreshes the cell.
	/// </summary>
	public EquipmentType eType;

	public UILabel EquipStepLabel;
	public UILabel NowAbilityLabel;
	public UILabel UpgradeAbilityLabel;
	public UILabel UpgradeEquipLabel;

	private float completeTime; 
	
	public UISprite MakeButtonSprite;
	
	public UIButton MakeButton;
	
	public GameObject QuestionMark;
	
	public UI2DSprite Equip2DSprite;
	
	public UISprite RectBasic;

	public UISprite MaterialSprite;

	public GameObject MaterialBackground;

	public GameObject MagicStoneMakeButton;

	public GameObject BackLight;

	public GameObject CompleteStampSprite;

	/// <summary>
	/// Current tier's entry, replaced by SetEquip and AllRefresh; CountRefresh and NormalUpgrade
	/// read nMaterialNeedCount from it, so a stale value gives a wrong cost.
	/// </summary>
	DefineStruct.EquipmentData data;

	/// <summary>
	/// Only AllRefresh writes this, and only to true, when the cell reaches the last entry;
	/// CountRefresh then shows "?" instead of the needed count.
	/// </summary>
	private bool CompleteFlag;
	private float alpha;
	private float updateTime;
	/// <summary>
	/// Phase of the ad fade cycle (0 to 3), with updateTime as seconds spent in the current phase.
	/// </summary>
	private int nStep;

	/// <summary>
	/// While set, Update advances the back light timer until the light is switched off.
	/// </summary>
	private bool CreateEquipmentBackgroudLightFlag;
	private float CreateEquipmentBackgroundLightTime;

	/// <summary>
	/// Gives the four labels declared at the end of the class their localized text, then applies
	/// the language font to every label the cell uses.
	/// </summary>
	private void Awake()
	{
		EquipUseLabel.text = HDTextLanguage.TextManager.instance.GetText("EquipCellUseText");
		EquipAdAfterGetMaterialLabel.text = HDTextLanguage.TextManager.instance.GetText("EquipCellAdAfterMaterialGetText");
		MaterialLabel.text = HDTextLanguage.TextManager.instance.GetText("EquipCellUseMaterial");
		UseMagicStoneLabel.text = HDTextLanguage.TextManager.instance.GetText("EquipCellUseMagicStone");

		HDTextLanguage.TextManager.instance.SetFont(EquipNameLabel);
		HDTextLanguage.TextManager.instance.SetFont(EquipMaterialLabel);
		HDTextLanguage.TextManager.instance.SetFont(MakeButtonLabel);
		HDTextLanguage.TextManager.instance.SetFont(ItemCountLabel);
		HDTextLanguage.TextManager.instance.SetFont(AdLabel);
		HDTextLanguage.TextManager.instance.SetFont(EquipStepLabel);
		HDTextLanguage.TextManager.instance.SetFont(NowAbilityLabel);
		HDTextLanguage.TextManager.instance.SetFont(UpgradeAbilityLabel);
		HDTextLanguage.TextManager.instance.SetFont(UpgradeEquipLabel);

		HDTextLanguage.TextManager.instance.SetFont(EquipUseLabel);
		HDTextLanguage.TextManager.instance.SetFont(EquipAdAfterGetMaterialLabel);
		HDTextLanguage.TextManager.instance.SetFont(MaterialLabel);
		HDTextLanguage.TextManager.instance.SetFont(UseMagicStoneLabel);
		
		HDTextLanguage.TextManager.instance.SetFont(EquipNameLabel);
	}
	
	/// <summary>
	/// 0 rebuilds the whole cell through SetEquip; 1 only rewrites the count and button tint; any
	/// other value does nothing.
	/// </summary>
	public override void UpdateData(int refreshType)
	{
		switch (refreshType)
		{
			case 0:
				SetEquip(eType);
				break;
			case 1:
				CountRefresh();
				break;
		}
	}
	
	private void Update()
	{
		// Scaled frame time, so this fade slows or stops with Time.timeScale.
		updateTime += Time.deltaTime;

		// Fade in over 3 s: at updateTime 1.5, alpha is 0.5 and the shadow, always kept at half,
		// is 0.25.
		if(nStep == 0)
		{
			alpha = 1.0f * (updateTime / 3.0f);
			
			AdSprite.alpha = alpha;
			AdLabel.alpha = alpha;
			AdShadowSprite.alpha = alpha * 0.5f;

			// The last frame can push updateTime past 3, which would make alpha exceed 1, so the
			// value is pinned at exactly 1 before the hold phase.
			if(updateTime > 3.0f)
			{
				alpha = 1.0f;

				AdSprite.alpha = alpha;
				AdLabel.alpha = alpha;
				AdShadowSprite.alpha = alpha * 0.5f;
				
				nStep = 1;
				updateTime = 0.0f;
			}
		}
		else if(nStep == 1)
		{			
			// Hold fully visible for 2 s.
			if (updateTime > 2.0f)
			{
				nStep = 2;
				updateTime = 0.0f;
			}
		}
		else if(nStep == 2)
		{
			// Fade out over 2 s: at updateTime 0.5, alpha is 1 - 0.25 = 0.75; the end is pinned to
			// 0 for the same reason as the fade in.
			alpha = 1.0f - 1.0f * (updateTime / 2.0f);
			
			AdSprite.alpha = alpha;
			AdLabel.alpha = alpha;
			AdShadowSprite.alpha = alpha * 0.5f;
			
			if(updateTime > 2.0f)
			{
				alpha = 0.0f;

				AdSprite.alpha = alpha;
				AdLabel.alpha = alpha;
				AdShadowSprite.alpha = alpha * 0.5f;

				nStep = 3;
				updateTime = 0.0f;
			}
		}
		else
		{
			// Hidden for 6 s before the cycle restarts, giving a loop of about 13 s.
			if (updateTime > 6.0f)
			{
				nStep = 0;
				updateTime = 0.0f;
			}	
		}		

		// Counts down the back light started by an upgrade; the flag stops the timer once the
		// light is off.
		if(CreateEquipmentBackgroudLightFlag == true)
		{
			EquipmentUpgradeEffectFlagOff();
		}
	}

	public void SetEquip(EquipmentType type)
	{
		eType = type;
		data = DataManager.instance.GetEquipToIndex((int)type);
		// This plain count is overwritten by the colored text that CountRefresh builds at the end
		// of AllRefresh.
		ItemCountLabel.text = DataManager.instance.GetDroptItemCount((int)type).ToString();
		
		StringBuilder strLabel = new StringBuilder();
		
		strLabel.Append(TextManager.instance.GetText(data.strName));
		// Picks the material caption and icon for the type; a type outside these four keeps
		// whatever the cell showed before.
		switch (type)
		{
			case EquipmentType.Weapon:
				EquipMaterialLabel.text = TextManager.instance.GetText("EquipMaterialText1");
				MaterialSprite.spriteName = "equipment_ui_11";
				break;
			case EquipmentType.Armor:
				EquipMaterialLabel.text = TextManager.instance.GetText("EquipMaterialText2");
				MaterialSprite.spriteName = "equipment_ui_12";
				break;
			case EquipmentType.Shield:
				EquipMaterialLabel.text = TextManager.instance.GetText("EquipMaterialText3");
				MaterialSprite.spriteName = "equipment_ui_13";
				break;
			case EquipmentType.Helmet:
				EquipMaterialLabel.text = TextManager.instance.GetText("EquipMaterialText4");
				MaterialSprite.spriteName = "equipment_ui_14";
				break;
		}		
		
		EquipNameLabel.text = strLabel.ToString();
		
		AllRefresh();
	}
	
	/// <summary>
	/// Colors the count and tints the button by whether the owned drop count covers the need. With
	/// a need of 10 and 7 owned, the label is "[ff430f]7[-][000000]/10[-]" in NGUI color tags and
	/// the button is gray. The tint is only visual; NormalUpgrade checks the count again.
	/// </summary>
	public void CountRefresh()
	{
		int count = DataManager.instance.GetDroptItemCount((int)eType);
		StringBuilder strTemp = new StringBuilder ();
		
		if(data.nMaterialNeedCount <= count)
		{
			MakeButtonSprite.color = new Color (1, 1, 1);
			MakeButton.defaultColor = new Color (1, 1, 1);
			MakeButton.hover = new Color (1, 1, 1);
			MakeButton.pressed = new Color (1, 1, 1);
			ExclamationMark.SetActive(true);
			MakeEquipSprite.gameObject.SetActive(true);
			// The next-tier preview is loaded and sized only when it is shown, so it stays hidden
			// and unloaded while the cell lacks materials.
			NextEquipSpriteSizeRefresh ();
			QuestionMark.SetActive(false);
			strTemp.Append("[000000]");
		}
		else
		{
			MakeButtonSprite.color = new Color (0.3176f, 0.3176f, 0.3176f);
			MakeButton.defaultColor = new Color (0.3176f, 0.3176f, 0.3176f);
			MakeButton.hover = new Color (0.3176f, 0.3176f, 0.3176f);
			MakeButton.pressed = new Color (0.3176f, 0.3176f, 0.3176f);
			ExclamationMark.SetActive(false);
			MakeEquipSprite.gameObject.SetActive(false);
			QuestionMark.SetActive(true);
			strTemp.Append("[ff430f]");
		}

		strTemp.Append(count);
		strTemp.Append("[-]");

		strTemp.Append("[000000]");
		strTemp.Append("/");		
		if(CompleteFlag == false)
		{
			strTemp.Append(data.nMaterialNeedCount);
		}
		else
		{
			strTemp.Append("?");
		}
		
		// Only for the KR country code is a counting word added after the needed amount, inside
		// the black color tag.
		if(DataManager.instance.m_eCountryCode == HDCountryCode.KR)
		{
			strTemp.Append(HDTextLanguage.TextManager.instance.GetText("Common_Count"));
		}
		strTemp.Append("[-]");

		ItemCountLabel.text = strTemp.ToString();
	}
	
	/// <summary>
	/// MakePixelPerfect first resets the sprite to its native size, so the scale depends only on
	/// that size. With RectBasic 100 wide and a native 200 x 200 sprite, the rate is 0.5 - 0.05 =
	/// 0.45, giving 90 x 90 with the aspect ratio kept. The per-type factors in AllRefresh are
	/// applied on top of this.
	/// </summary>
	private void EquipSpriteSetting()
	{
		Equip2DSprite.MakePixelPerfect ();
		float sizeRate = ((float)RectBasic.width / (float)Equip2DSprite.width) - 0.05f;
		Equip2DSprite.width = (int)(Equip2DSprite.width * sizeRate);
		Equip2DSprite.height = (int)(Equip2DSprite.height * sizeRate);
	}

	/// <summary>
	/// Same fit-to-RectBasic sizing as EquipSpriteSetting, applied to the next-tier preview.
	/// </summary>
	private void EquipNextSpriteSetting()
	{
		MakeEquipSprite.MakePixelPerfect ();
		float sizeRate = ((float)RectBasic.width / (float)MakeEquipSprite.width) - 0.05f;
		MakeEquipSprite.width = (int)(MakeEquipSprite.width * sizeRate);
		MakeEquipSprite.height = (int)(MakeEquipSprite.height * sizeRate);
	}

	private void NextEquipSpriteSizeRefresh()
	{
		// At nTypeIndex 169 or above, no next entry is fetched; only the exclamation mark is shown
		// and the preview keeps its previous sprite.
		if(data.nTypeIndex + 1 > 169)
		{
			ExclamationMark.SetActive(true);
			return;
		}

		EquipmentData nextdata = DataManager.instance.GetEquipLocalData((EquipmentType)data.nType, data.nTypeIndex + 1);

		// The preview loads from the type's Resources folder by image index, then gets the same
		// treatment as the main sprite: weapons are rotated 45 degrees, while armor, shield and
		// helmet are scaled to 0.6, 0.7 and 0.8 after fitting.
		switch (eType)
		{
		case EquipmentType.Weapon:
			if(MakeEquipSprite.sprite2D == null || MakeEquipSprite.sprite2D.name.Equals(nextdata.nImageIndex) == false)
			{
				MakeEquipSprite.sprite2D = (Sprite)Resources.Load("Sprite/Equipment/weapon/" + nextdata.nImageIndex ,typeof(Sprite));	
			}			
			EquipNextSpriteSetting ();
			MakeEquipSprite.transform.eulerAngles = new Vector3(0, 0, 45);
			break;
		case EquipmentType.Armor:
			if(MakeEquipSprite.sprite2D == null || MakeEquipSprite.sprite2D.name.Equals(nextdata.nImageIndex) == false)
			{
				MakeEquipSprite.sprite2D = (Sprite)Resources.Load("Sprite/Equipment/armor/" + nextdata.nImageIndex ,typeof(Sprite));
			}
			EquipNextSpriteSetting ();
			MakeEquipSprite.width = (int)(MakeEquipSprite.width * 0.6f);
			MakeEquipSprite.height = (int)(MakeEquipSprite.height * 0.6f);
			break;
		case EquipmentType.Shield:
			if(MakeEquipSprite.sprite2D == null || MakeEquipSprite.sprite2D.name.Equals(nextdata.nImageIndex) == false)
			{
				MakeEquipSprite.sprite2D = (Sprite)Resources.Load("Sprite/Equipment/shield/" + nextdata.nImageIndex ,typeof(Sprite));
			}
			EquipNextSpriteSetting ();
			MakeEquipSprite.width = (int)(MakeEquipSprite.width * 0.7f);
			MakeEquipSprite.height = (int)(MakeEquipSprite.height * 0.7f);
			break;
		case EquipmentType.Helmet:
			if(MakeEquipSprite.sprite2D == null || MakeEquipSprite.sprite2D.name.Equals(nextdata.nImageIndex) == false)
			{
				MakeEquipSprite.sprite2D = (Sprite)Resources.Load("Sprite/Equipment/helmet/" + nextdata.nImageIndex ,typeof(Sprite));
			}	
			EquipNextSpriteSetting ();
			MakeEquipSprite.width = (int)(MakeEquipSprite.width * 0.8f);
			MakeEquipSprite.height = (int)(MakeEquipSprite.height * 0.8f);
			break;
		}		
	}
	
	/// <summary>
	/// Re-reads the current entry and fetches the next one (even at the last index), then rebuilds
	/// both sprites and both ability texts. It calls CountRefresh last, so the count label sees the
	/// CompleteFlag set here.
	/// </summary>
	private void AllRefresh()
	{
		data = DataManager.instance.GetEquipToIndex((int)eType);	
		EquipmentData nextdata = DataManager.instance.GetEquipLocalData((EquipmentType)data.nType, data.nTypeIndex + 1);
		switch (eType)
		{
		case EquipmentType.Weapon:
			Equip2DSprite.sprite2D = (Sprite)Resources.Load("Sprite/Equipment/weapon/" + data.nImageIndex ,typeof(Sprite));
			EquipSpriteSetting ();
			Equip2DSprite.transform.eulerAngles = new Vector3(0, 0, 45);
			NextEquipSpriteSizeRefresh ();
			break;
		case EquipmentType.Armor:
			Equip2DSprite.sprite2D = (Sprite)Resources.Load("Sprite/Equipment/armor/" + data.nImageIndex ,typeof(Sprite));			
			EquipSpriteSetting ();
			Equip2DSprite.width = (int)(Equip2DSprite.width * 0.6f);
			Equip2DSprite.height = (int)(Equip2DSprite.height * 0.6f);
			NextEquipSpriteSizeRefresh ();
			break;
		case EquipmentType.Shield:
			Equip2DSprite.sprite2D = (Sprite)Resources.Load("Sprite/Equipment/shield/" + data.nImageIndex ,typeof(Sprite));
			EquipSpriteSetting ();
			Equip2DSprite.width = (int)(Equip2DSprite.width * 0.7f);
			Equip2DSprite.height = (int)(Equip2DSprite.height * 0.7f);
			NextEquipSpriteSizeRefresh ();
			break;
		case EquipmentType.Helmet:
			Equip2DSprite.sprite2D = (Sprite)Resources.Load("Sprite/Equipment/helmet/" + data.nImageIndex ,typeof(Sprite));	
			EquipSpriteSetting ();
			Equip2DSprite.width = (int)(Equip2DSprite.width * 0.8f);
			Equip2DSprite.height = (int)(Equip2DSprite.height * 0.8f);	
			NextEquipSpriteSizeRefresh ();
			break;
		}		

		StringBuilder sbTemp = new StringBuilder();

		// Helmet values are stored in thousandths and shown with two decimals: 1500 becomes
		// "1.50"; the other types append the raw integer. Every type then gets a "%" sign.
		switch (eType)
		{
			case EquipmentType.Weapon:
				sbTemp.Append(TextManager.instance.GetText("Common_CharacterStat_Att"));
				sbTemp.Append(data.nAbilityValue);
				break;
			case EquipmentType.Armor:
				sbTemp.Append(TextManager.instance.GetText("Common_CharacterStat_Hp"));
				sbTemp.Append(data.nAbilityValue);
				break;
			case EquipmentType.Shield:
				sbTemp.Append(TextManager.instance.GetText("Common_CharacterStat_Def"));
				sbTemp.Append(data.nAbilityValue);
				break;
			case EquipmentType.Helmet:
				sbTemp.Append(TextManager.instance.GetText("Common_CharacterStat_Critical"));
				sbTemp.Append(string.Format("{0:#,##0.00}", data.nAbilityValue * 0.001f));
				break;
		}

		sbTemp.Append("%");
		NowAbilityLabel.text = sbTemp.ToString();

		int maxcount = DataManager.instance.GetEquipDataCount(eType);
		// With 10 entries, only the last, index 9, takes this branch. It hides both upgrade buttons and
		// sets CompleteFlag, which CountRefresh reads to show "?" as the needed count.
		if(data.nTypeIndex + 1 > maxcount - 1)
		{
			UpgradeAbilityLabel.text = string.Empty;
			UpgradeEquipLabel.text = TextManager.instance.GetText("EquipmentUpgradeCompleteText");
			MakeButton.gameObject.SetActive(false);
			MagicStoneMakeButton.SetActive(false);
			CompleteStampSprite.SetActive(true);
			CompleteFlag = true;
		}
		else
		{
			// Clears the builder so it can be reused for the next tier's text.
			sbTemp.Remove(0, sbTemp.Length);

			switch (eType)
			{
				case EquipmentType.Weapon:
					sbTemp.Append(TextManager.instance.GetText("Common_CharacterStat_Att"));
					sbTemp.Append(nextdata.nAbilityValue);
					break;
				case EquipmentType.Armor:
					sbTemp.Append(TextManager.instance.GetText("Common_CharacterStat_Hp"));
					sbTemp.Append(nextdata.nAbilityValue);
					break;
				case EquipmentType.Shield:
					sbTemp.Append(TextManager.instance.GetText("Common_CharacterStat_Def"));
					sbTemp.Append(nextdata.nAbilityValue);
					break;
				case EquipmentType.Helmet:
					sbTemp.Append(TextManager.instance.GetText("Common_CharacterStat_Critical"));
					sbTemp.Append(string.Format("{0:#,##0.00}", nextdata.nAbilityValue * 0.001f));
					break;
			}
			
			sbTemp.Append("%");
		
			UpgradeAbilityLabel.text = sbTemp.ToString();
			UpgradeEquipLabel.text = TextManager.instance.GetText(nextdata.strName);
		}
		
		CountRefresh ();
	}

	/// <summary>
	/// Acts only if enough drops are owned. UseItem runs while data still holds the current tier,
	/// so the cost taken is that tier's nMaterialNeedCount; SetEquip then loads the new tier.
	/// UpgradeAllCell refreshes every equipment cell, and the equipment "new" button is updated
	/// from isEquipUpgradePossible.
	/// </summary>
	public void NormalUpgrade()
	{
		if(DataManager.instance.GetDroptItemCount((int)eType) >= data.nMaterialNeedCount)
		{
			DataManager.instance.UseItem((int)eType, data.nMaterialNeedCount);
			DataManager.instance.UpgradeEquip (eType);
			SetEquip (eType);
			DataManager.instance.GameHeroDataInit(true);
			ListManager.GetInstance().UpgradeAllCell(ListViewType.EquipmentAll);
			DataManager.instance.UpAddAchievementCount(AchievementConditionType.BuyEquipment);
			AllRefresh();
			DataManager.instance.SetNewButtonActive(GameNewButtonUIType.EQUIPMENT, DataManager.instance.isEquipUpgradePossible());
			
			// Either way the flag and timer are reset and the light turned on, so a repeat upgrade
			// restarts the full 5 s light.
			if(BackLight.activeSelf == false)
			{
				CreateEquipmentBackgroudLightFlag = true;
				CreateEquipmentBackgroundLightTime = 0.0f;

				BackLight.SetActive(true);
			}
			else
			{
				CreateEquipmentBackgroudLightFlag = true;
				CreateEquipmentBackgroundLightTime = 0.0f;

				BackLight.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Uses NGUI's RealTime delta rather than the scaled Time.deltaTime, so the light's 5 s ignores
	/// the time scale, unlike the ad fade.
	/// </summary>
	private void EquipmentUpgradeEffectFlagOff()
	{
		CreateEquipmentBackgroundLightTime += RealTime.deltaTime;
		if(CreateEquipmentBackgroundLightTime >= 5.0f)
		{
			BackLight.SetActive(false);
			CreateEquipmentBackgroudLightFlag = false;
		}
	}

	/// <summary>
	/// Opens an overlapping ad popup and passes it this cell through MaterialSetting; no upgrade or
	/// material change happens in this method.
	/// </summary>
	public void AdUpgrade ()
	{
		GameObject addPopup = PopupManager.instance.CreatePopup (PopupType.EquipAdPopup, PopupAddType.Overlap);
		EquipAdPopup equipAdPopup = addPopup.GetComponent<EquipAdPopup>();
		equipAdPopup.MaterialSetting(this);
	}

	/// <summary>
	/// Compares the magic stone balance with the shared upgrade cost from CommonHeader. Here the
	/// upgrade runs before UseMagicStone takes the stones, and no drop materials are used. With too
	/// few stones, a store popup opens instead.
	/// </summary>
	public void MagicStoneUpgrade()
	{
		if(DataManager.instance.m_nMagicStone >= CommonHeader.GetInstance().UpgradeEquipCostToMagicStone)
		{
			DataManager.instance.UpgradeEquip (eType);
			SetEquip (eType);
			DataManager.instance.GameHeroDataInit(true);
			DataManager.instance.UseMagicStone(CommonHeader.GetInstance().UpgradeEquipCostToMagicStone);
			ListManager.GetInstance().UpgradeAllCell(ListViewType.EquipmentAll);
			DataManager.instance.UpAddAchievementCount(AchievementConditionType.BuyEquipment);
			HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_EQUIPMENT, LogEventDetail.NONE, 0);
			AllRefresh();
			DataManager.instance.SetNewButtonActive(GameNewButtonUIType.EQUIPMENT, DataManager.instance.isEquipUpgradePossible());
			
			if(BackLight.activeSelf == false)
			{
				CreateEquipmentBackgroudLightFlag = true;
				CreateEquipmentBackgroundLightTime = 0.0f;

				BackLight.SetActive(true);
			}
			else
			{
				CreateEquipmentBackgroudLightFlag = true;
				CreateEquipmentBackgroundLightTime = 0.0f;
				
				BackLight.SetActive(true);
			}
		}
		else
		{
			PopupManager.instance.CreatePopup (PopupType.GotoStorePopup, PopupAddType.Overlap);
		}
	}

	/// <summary>
	/// These four labels get their localized text only once, in Awake.
	/// </summary>
	public UILabel EquipUseLabel;
	public UILabel EquipAdAfterGetMaterialLabel;
	public UILabel MaterialLabel;
	public UILabel UseMagicStoneLabel;
}
