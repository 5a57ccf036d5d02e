using UnityEngine;

// Equipment window of the equipment tab: its buttons open EquipBuyPopup to buy a random piece with gold
// or with magic stones.
public class EquipWindow : MonoBehaviour
{
	public void GoldBuyButtonClick()
	{
		OpenBuyPopup(DefineEnum.EquipmentBuyPaymentType.Gold);
	}

	public void MagicStoneBuyButtonClick()
	{
		OpenBuyPopup(DefineEnum.EquipmentBuyPaymentType.MagicStone);
	}

	// EquipBuyPopup reads the payment type as it opens.
	void OpenBuyPopup(DefineEnum.EquipmentBuyPaymentType type)
	{
		HDPopup.PopupManager.instance.eEquipmentBuymethod = type;
		HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.EquipBuyPopup, DefineEnum.PopupAddType.Overlap);
	}
}
