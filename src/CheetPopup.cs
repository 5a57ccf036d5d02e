/*
 * Each button handler forwards one call to DataManager or its GM member, and only GameReset also
 * closes the popup.
 */
using UnityEngine;

public class CheetPopup : HDPopup.PopupBase {

	public UILabel EquipmentMaterialLabel;

	protected override void InitializePopup()
	{
		m_MeObject = gameObject;
		SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);
	}
	
	protected override void StartPopup()
	{

	}
	
	protected override void EnablePopup()
	{
		
	}
	
	protected override void DisablePopup()
	{
		
	}
	
	protected override void UpdatePopup()
	{
		
	}
	
	protected override void LateUpdatePopup()
	{

	}		
	
	public void GameReset()
	{
		DataManager.instance.GM.GameInitButton();
		ClosePopup();
	}
	
	public void GoldPlus()
	{
		DataManager.instance.GM.GameMoney1000Button();
	}
		
	public void MagicStonePlus()
	{
		DataManager.instance.GM.GameWaveResetButton();
	}
	
	public void AutoSkill()
	{
		DataManager.instance.GM.AutoSkillCheck();
	}	
	
	public void AutoAI()
	{
		DataManager.instance.GM.AutoAchievementCheck();
	}
	
	public void AutoStatUpgrade()
	{
		DataManager.instance.GM.AutoStatUpgradeCheck();
	}
	
	public void GaugeOnOff()
	{
		// Flips the shared flag, then pushes the new value to every entry in MonsterManager so
		// they all match. If the list is empty, only the flag flips.
		DataManager.instance.GaugeOnOffFlag = DataManager.instance.GaugeOnOffFlag ? false : true;
		for (int a = 0; a < DataManager.instance.MonsterManager.Count; a++)
		{
			DataManager.instance.MonsterManager[a].GaugeOnOff(DataManager.instance.GaugeOnOffFlag);
		}
	}
	
	public void EquipmentMaterial()
	{
		for (int a = 0; a < (int)DefineEnum.EquipmentType.MAX; a++)
		{
			// Every equipment type index from 0 up to, but not including, MAX gets the same
			// amount, read from the label. int.Parse throws if that text is empty or is not a
			// whole number.
			DataManager.instance.AddDropItem(a, int.Parse(EquipmentMaterialLabel.text));
		}		
	}
}
