using UnityEngine;

/// <summary>
/// Confirmation popup for buying a random equipment draw; the payment type is read from
/// PopupManager.eEquipmentBuymethod both when the text is built and when the cost is taken.
/// </summary>
public class EquipBuyPopup : HDPopup.PopupBase
{
    public UILabel TextLabel;
    public UILabel OKLabel;
    public UILabel CancelLabel;
    protected override void InitializePopup ()
    {
        m_MeObject = this.gameObject;
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);
        switch( HDPopup.PopupManager.instance.eEquipmentBuymethod )
        {
            case DefineEnum.EquipmentBuyPaymentType.Gold:
                // The shown price is read from the same fields that BuyEquipGamble checks and
                // deducts, so text and charge stay in step.
                TextLabel.text = "엄청 비싼데 아이템 뽑을래 말래\n" + "(골드 " + DataManager.instance.m_nBuyEquipCost + "원)";
                break;
            case DefineEnum.EquipmentBuyPaymentType.MagicStone:
                TextLabel.text = "엄청 비싼데 아이템 뽑을래 말래\n" + "(마법석 " + CommonHeader.GetInstance().BuyEquipCostToMagicStone + "개)";
                break;
        }
        HDTextLanguage.TextManager.instance.SetFont(TextLabel);
        HDTextLanguage.TextManager.instance.SetFont(OKLabel);
        HDTextLanguage.TextManager.instance.SetFont(CancelLabel);
    }

    protected override void StartPopup ()
    {
    }

    protected override void EnablePopup()
    {
        
    }

    protected override void DisablePopup()
    {
    }

    protected override void UpdatePopup ()
    {
    }

    protected override void LateUpdatePopup ()
    {
    }

    /// <summary>
    /// Takes the cost for the chosen payment type, then opens EquipGamblePopup. When the balance is
    /// short it shows an overlapping text popup and returns without charging. Equal balance is
    /// enough, since the check is strictly less-than.
    /// </summary>
    public void BuyEquipGamble()
    {
        switch( HDPopup.PopupManager.instance.eEquipmentBuymethod )
        {
            case DefineEnum.EquipmentBuyPaymentType.Gold:
                if( DataManager.instance.m_nGold < DataManager.instance.m_nBuyEquipCost )
                {
                    HDPopup.PopupManager.instance.CreateTextPopup("돈없으면 꺼져", DefineEnum.PopupAddType.Overlap);
                    return;
                }

                // Charged only after the balance check passes, so gold never goes below zero here.
                DataManager.instance.UseGold(DataManager.instance.m_nBuyEquipCost);
                break;
            case DefineEnum.EquipmentBuyPaymentType.MagicStone:
                if( DataManager.instance.m_nMagicStone < CommonHeader.GetInstance().BuyEquipCostToMagicStone )
                {
                    HDPopup.PopupManager.instance.CreateTextPopup("돈없으면 꺼져", DefineEnum.PopupAddType.Overlap);
                    return;
                }

                DataManager.instance.UseMagicStone(CommonHeader.GetInstance().BuyEquipCostToMagicStone);
                break;
        }

        // The gamble draws the type as it opens; the piece is one of that type in a grade drawn by the
        // weights of CommonHeader.BuyEquipGradeAcc (grades 1-5 are table grades 0-4).
        EquipGamblePopup gamble = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.EquipGamblePopup, DefineEnum.PopupAddType.Overlap).GetComponent<EquipGamblePopup>();
        int[] nWeight = CommonHeader.GetInstance().BuyEquipGradeAcc;
        int nRandom = Random.Range(0, System.Linq.Enumerable.Sum(nWeight)), nGrade = 0;
        while (nRandom >= nWeight[nGrade]) nRandom -= nWeight[nGrade++];
        gamble.m_nEquipIndex = DataManager.instance.GetEquipLocalDataToGade(gamble.eType, nGrade);
    }
}
