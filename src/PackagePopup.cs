/*
 * Shows a purchasable item package, starts its in-app purchase and grants the package contents
 * when the purchase reports success. PackageSetting must run first: it pauses the game, stores the
 * package data in PackageInfo and fills the price, images and description for the package index.
 * BuyPackage and PackagePurchase-side code both read PackageInfo.nPackageIndex to pick the store
 * product. PurchaseDelegator walks PackageInfo's product list to grant each item. On success it
 * calls ExitButton, which unpauses the game and closes the popup.
 */
using HDStore;
using IAP;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class PackagePopup : HDPopup.PopupBase

{
    //------------------------------------------------------------------
    //  unity inspector.
    //------------------------------------------------------------------
    public UISprite ProductSprite1;
    public UISprite ProductSprite2;
    public UISprite ProductSprite3;
    public UILabel TitleLabel;
    public UILabel PackageTitleLabel;
    public UILabel SaleCostLabel;
    public UILabel PackageCommentLabel;

    /// <summary>
    /// Package shown by this popup, set by PackageSetting. BuyPackage and PurchaseDelegator read
    /// it, so neither may run before PackageSetting.
    /// </summary>
    private DefineStruct.PackageProductData PackageInfo;

    public UISprite LeftTopSprite;
    public UnityEngine.GameObject CenterRebonSprite;
    public UnityEngine.GameObject LowCostCommentSprite;
    public UnityEngine.GameObject LowCostCommentSprite2;
    public UILabel GetLabel;
    public UnityEngine.GameObject BackLight;
    public UILabel LeftTopRebonLabel;

    public UnityEngine.GameObject CostBackground;
    public UnityEngine.GameObject CostBackgroundKR;
    public UILabel PrevCostLabelKR;
    public UILabel SaleCostLabelKR;

    public UnityEngine.GameObject LowCostOtherObject;
    public UILabel LowCostSpirteOtherCommentLabel;
    public UILabel LowCostSpriteOtherSaleLabel;

    public UILabel ProductLabel1;
    public UILabel ProductLabel2;
    public UILabel ProductLabel3;

    /// <summary>
    /// Time.realtimeSinceStartup when BuyPackage was last pressed. UpdatePopup compares it with the
    /// current time for its five-second indicator timeout.
    /// </summary>
    private float BuyTime = 0f;
    private bool buyFlag = false;

    /// <summary>
    /// Only the first character, the won sign, is used. PackageSetting compares it with the first
    /// character of a store-localised price.
    /// </summary>
    private string Korean = "₩1,000";

    //------------------------------------------------------------------
    //  initial.
    //------------------------------------------------------------------
    protected override void InitializePopup()
    {
        m_MeObject = this.gameObject;

        m_TweenPosition = GetComponentInChildren<TweenPosition>();
        m_TweenRotation = GetComponentInChildren<TweenRotation>();
        m_TweenScale = GetComponentInChildren<TweenScale>();
        m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
        m_Panel = GetComponent<UIPanel>();

        // Child lookup by the exact name "BackgroundPanel". If the child is renamed, FindChild
        // returns null and reading gameObject throws.
        this.BackgroundObject = this.transform.FindChild("BackgroundPanel").gameObject;

        this.SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

        GetLabel.text = HDTextLanguage.TextManager.instance.GetText("Popup_PackageBuyButtonText");
        LeftTopRebonLabel.text = HDTextLanguage.TextManager.instance.GetText("PackagePopup_LeftTopRebonText");

        HDTextLanguage.TextManager.instance.SetFont(TitleLabel);
        HDTextLanguage.TextManager.instance.SetFont(PackageTitleLabel);
        HDTextLanguage.TextManager.instance.SetFont(SaleCostLabel);
        HDTextLanguage.TextManager.instance.SetFont(PackageCommentLabel);
        HDTextLanguage.TextManager.instance.SetFont(GetLabel);
        HDTextLanguage.TextManager.instance.SetFont(LeftTopRebonLabel);
        HDTextLanguage.TextManager.instance.SetFont(PrevCostLabelKR);
        HDTextLanguage.TextManager.instance.SetFont(SaleCostLabelKR);
        HDTextLanguage.TextManager.instance.SetFont(LowCostSpirteOtherCommentLabel);
        HDTextLanguage.TextManager.instance.SetFont(LowCostSpriteOtherSaleLabel);
        HDTextLanguage.TextManager.instance.SetFont(ProductLabel1);
        HDTextLanguage.TextManager.instance.SetFont(ProductLabel2);
        HDTextLanguage.TextManager.instance.SetFont(ProductLabel3);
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
        // Spins the back light by 20 degrees per real second about Z. With RealTime.deltaTime the
        // spin does not depend on the game's time scale.
        BackLight.transform.Rotate(new Vector3(0, 0, -20) * RealTime.deltaTime);

        // The loading indicator is hidden once buyFlag is set and more than five real seconds have
        // passed since BuyTime.
        if (buyFlag && (Time.realtimeSinceStartup - BuyTime) > 5f)
        {
            buyFlag = false;
            Indicator.instance.SetIndicator(false);
        }
    }
    protected override void LateUpdatePopup()
    {

    }

    /// <summary>
    /// Undoes the GamePause(true) made in PackageSetting before closing, so every close path must
    /// go through here.
    /// </summary>
    public void ExitButton()
    {
        DataManager.instance.GamePause(false);
        ClosePopup();
    }

    /// <summary>
    /// On success, grants every entry of PackageInfo.PackageProductInfo, refreshes the affected
    /// lists, marks the package as bought and closes the popup. On failure it only shows an
    /// overlapping error text, and the popup stays open.
    /// </summary>
    public void PurchaseDelegator(Purchaser.IAPProduct product, bool succeed)
    {
        if (succeed)
        {
            // Entries whose type matches no case are skipped without notice. Each entry's
            // eProductValue is the amount, duration, level count or item value, depending on the
            // case.
            for (int i = 0; i < PackageInfo.PackageProductInfo.Count; i++)
            {
                switch (PackageInfo.PackageProductInfo[i].eProductType)
                {
                    case DefineEnum.PackageProductType.Gold:
                        //골드 보여주기
                        DataManager.instance.StoreAndAchievAddGold(PackageInfo.PackageProductInfo[i].eProductValue);
                        break;
                    case DefineEnum.PackageProductType.GoldBuff:

                        DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.Gold, PackageInfo.PackageProductInfo[i].eProductValue, false);
                        break;
                    case DefineEnum.PackageProductType.EquipArmor:

                        // The first argument of AddDropItem is an equipment slot number: weapon 0,
                        // armor 1, shield 2, helmet 3.
                        DataManager.instance.AddDropItem(1, PackageInfo.PackageProductInfo[i].eProductValue);
                        break;
                    case DefineEnum.PackageProductType.EquipHelmet:

                        DataManager.instance.AddDropItem(3, PackageInfo.PackageProductInfo[i].eProductValue);
                        break;
                    case DefineEnum.PackageProductType.EquipShield:

                        DataManager.instance.AddDropItem(2, PackageInfo.PackageProductInfo[i].eProductValue);
                        break;
                    case DefineEnum.PackageProductType.EquipWeapon:

                        DataManager.instance.AddDropItem(0, PackageInfo.PackageProductInfo[i].eProductValue);
                        break;
                    case DefineEnum.PackageProductType.MagicStone:

                        DataManager.instance.AddMagicStone(PackageInfo.PackageProductInfo[i].eProductValue, true);
                        break;
                    case DefineEnum.PackageProductType.CharacterLevelUp:

                        // Raises each of the six hero stats by the same eProductValue. The calls
                        // that follow recheck skill unlocks, rebuild hero data and redraw the stat
                        // and skill lists, then update the character new-button badge from
                        // isUpgradePossible.
                        DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.Att, PackageInfo.PackageProductInfo[i].eProductValue);
                        DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.Def, PackageInfo.PackageProductInfo[i].eProductValue);
                        DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.Heal, PackageInfo.PackageProductInfo[i].eProductValue);
                        DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.Hp, PackageInfo.PackageProductInfo[i].eProductValue);
                        DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.CtPower, PackageInfo.PackageProductInfo[i].eProductValue);
                        DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.SwordAtt, PackageInfo.PackageProductInfo[i].eProductValue);
                        DataManager.instance.CheckSkillUnlock();
                        DataManager.instance.GameHeroDataInit(true);
                        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTab);
                        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillUnlockCheck);
                        DataManager.instance.SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER, DataManager.instance.isUpgradePossible());
                        break;
                    case DefineEnum.PackageProductType.AttackFairy:

						DataManager.instance.FairyBuy(DefineEnum.FairyType.Attaker, PackageInfo.PackageProductInfo[i].eProductValue);
                        
                        break;
                    case DefineEnum.PackageProductType.HealFairy:

						DataManager.instance.FairyBuy(DefineEnum.FairyType.Healer, PackageInfo.PackageProductInfo[i].eProductValue);
                        
                        break;
                    case DefineEnum.PackageProductType.AutoFairyAttackBuff:
                        DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoSword, PackageInfo.PackageProductInfo[i].eProductValue, false);
                        break;
                    case DefineEnum.PackageProductType.AutoFairyHealBuff:
                        DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoHeal, PackageInfo.PackageProductInfo[i].eProductValue, false);
                        break;
                }
            }

            // Runs once after the loop, whatever the entries were, so equipment granted above
            // shows in the list.
            ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.EquipmentAll);
            PackageInfo.bPackageBuyFlag = true;

            ExitButton();
        }
        else
        {
            // The popup stays open after a failure, so the player can press buy again.
            HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("StoreCell_FailedText"), DefineEnum.PopupAddType.Overlap);
        }
    }

    /// <summary>
    /// Sets the store's buying flag, shows the indicator and records BuyTime before asking the
    /// purchaser to buy. The same index-to-product mapping is repeated in PackageSetting's price
    /// switch.
    /// </summary>
    public void BuyPackage()
    {
        StoreManager.instance.m_bNowBuyFlag = true;
        Indicator.instance.SetIndicator(true);
        BuyTime = Time.realtimeSinceStartup;
        StoreManager.instance.SetPurchaseDelegate();

        // Indexes 4, 5 and 6 map to named products. Any other index is cast to the enum value 7 +
        // index, so index 0 buys product value 7 and index 3 buys value 10.
        if (PackageInfo.nPackageIndex == 4)
            Purchaser.Instance.BuyProduct(Purchaser.IAPProduct.PACKAGE_FAIRY_1);
        else if (PackageInfo.nPackageIndex == 5)
            Purchaser.Instance.BuyProduct(Purchaser.IAPProduct.PACKAGE_EVENT_1);
        else if (PackageInfo.nPackageIndex == 6)
            Purchaser.Instance.BuyProduct(Purchaser.IAPProduct.PACKAGE_FAIRY_2);
        else
            Purchaser.Instance.BuyProduct((Purchaser.IAPProduct)(7 + (PackageInfo.nPackageIndex)));
    }

    /// <summary>
    /// Pauses the game, so the popup must later close through ExitButton. The index must be a valid
    /// position in the CommonHeader cost arrays used below. Index 4 needs at least one product
    /// entry, and indexes 0 to 3 need at least three.
    /// </summary>
    public void PackageSetting(DefineStruct.PackageProductData Data)
    {
        DataManager.instance.GamePause(true);
        PackageInfo = Data;
        TitleLabel.text = Data.strPackageTitle;
        PackageTitleLabel.text = Data.strPackageLittleTitle;
        StringBuilder sb = new StringBuilder();

        // A Korean device language always shows the fixed table prices on the KR background,
        // without asking the store.
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            CostBackground.SetActive(false);
            CostBackgroundKR.SetActive(true);
            // The previous price is a backslash followed by the cost formatted with GoldFormat. It
            // is wrapped in NGUI's [s]...[/s] markup, which strikes the text through.
            sb.Append(@"\");
            sb.Append("[s]");
            sb.Append(string.Format(CommonHeader.GetInstance().GoldFormat, CommonHeader.GetInstance().AndroidPackageSalePrevCost[Data.nPackageIndex]));
            sb.Append("[/s]");
            PrevCostLabelKR.text = sb.ToString();
            // The builder is emptied so it can be reused for the sale price.
            sb.Remove(0, sb.Length);
            sb.Append(@"\");
            sb.Append(string.Format(CommonHeader.GetInstance().GoldFormat, CommonHeader.GetInstance().AndroidPackageSaleCost[Data.nPackageIndex]));
            SaleCostLabelKR.text = sb.ToString();
        }
        else
        {
            CostBackground.SetActive(true);
            CostBackgroundKR.SetActive(false);
            // The store price is used only once the purchaser is initialised. Otherwise the else
            // branch shows table prices instead.
            if (Purchaser.Instance.IsInitialized())
            {
                // Each case below compares the first character of the store's localised price with
                // the won sign. On a match, a backslash is put in front of the whole price. An
                // empty localised price would make Substring(0, 1) throw.
                string isKR = Korean.Substring(0, 1);

                switch (PackageInfo.nPackageIndex)
                {
                    case 4:
                        string rfprice = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_1).Substring(0, 1);
                        if (string.Compare(rfprice, isKR) == 0)
                        {
                            SaleCostLabel.text = @"\" + Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_1);
                        }
                        else
                        {
                            SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_1);
                        }
                        break;

                    case 5:
                        string pesprice = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1).Substring(0, 1);
                        if (string.Compare(pesprice, isKR) == 0)
                        {
                            SaleCostLabel.text = @"\" + Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1);
                        }
                        else
                        {
                            SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1);
                        }
                        break;

                    case 6:
                        string clprice = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_2).Substring(0, 1);
                        if (string.Compare(clprice, isKR) == 0)
                        {
                            SaleCostLabel.text = @"\" + Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_2);
                        }
                        else
                        {
                            SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_2);
                        }
                        break;

                    default:
                        // This uses the same 7 + index product mapping as BuyPackage, so index 2
                        // reads the price of product value 9.
                        string price = Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)(7 + (PackageInfo.nPackageIndex))).Substring(0, 1);
                        if (string.Compare(price, isKR) == 0)
                        {
                            SaleCostLabel.text = @"\" + Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)(7 + (PackageInfo.nPackageIndex)));
                        }
                        else
                        {
                            SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)(7 + (PackageInfo.nPackageIndex)));
                        }
                        break;
                }
            }
            else
            {
                // Falls back to the iOS table prices. It switches back to the KR background, which
                // holds the strike-through previous price, and appends a dollar sign to each
                // price.
                CostBackground.SetActive(false);
                CostBackgroundKR.SetActive(true);
                sb.Append("[s]");
                sb.Append(CommonHeader.GetInstance().iOSPackageSalePrevCost[Data.nPackageIndex]);
                sb.Append("[/s]$");
                PrevCostLabelKR.text = sb.ToString();
                sb.Remove(0, sb.Length);
                sb.Append(CommonHeader.GetInstance().iOSPackageSaleCost[Data.nPackageIndex]);
                sb.Append("$");
                SaleCostLabelKR.text = sb.ToString();
                sb.Remove(0, sb.Length);

            }
        }

        sb.Remove(0, sb.Length);

        // Indexes 0 to 3 share one description format. Its placeholders are filled as {0} = entry
        // 2 value, {1} = entry 0 value, {2} = entry 1 value divided by 60, {3} = the stat upgrade
        // cost. For example, an entry 1 value of 3600 shows as 60. Indexes above 6 leave the
        // description untouched.
        switch (Data.nPackageIndex)
        {
            case 0:
                PackageCommentLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Popup_PackageProductText"),
                Data.PackageProductInfo[2].eProductValue,
                Data.PackageProductInfo[0].eProductValue,
                (Data.PackageProductInfo[1].eProductValue / 60),
                DataManager.instance.GetPackageStatUpgradeCost());
                break;
            case 1:
                PackageCommentLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Popup_PackageProductText"),
                Data.PackageProductInfo[2].eProductValue,
                Data.PackageProductInfo[0].eProductValue,
                (Data.PackageProductInfo[1].eProductValue / 60),
                DataManager.instance.GetPackageStatUpgradeCost());
                break;
            case 2:
                PackageCommentLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Popup_PackageProductText"),
                Data.PackageProductInfo[2].eProductValue,
                Data.PackageProductInfo[0].eProductValue,
                (Data.PackageProductInfo[1].eProductValue / 60),
                DataManager.instance.GetPackageStatUpgradeCost());
                break;
            case 3:
                PackageCommentLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Popup_PackageProductText"),
                Data.PackageProductInfo[2].eProductValue,
                Data.PackageProductInfo[0].eProductValue,
                (Data.PackageProductInfo[1].eProductValue / 60),
                DataManager.instance.GetPackageStatUpgradeCost());
                break;
            case 4:

                // Index 4 keeps the default labels and only swaps the three product images and the
                // description.
                ProductSprite1.spriteName = "ui_package_19";
                ProductSprite2.spriteName = "ui_package_20";
                ProductSprite3.spriteName = "ui_package_21";

                PackageCommentLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Popup_PackageProductText2"), Data.PackageProductInfo[0].eProductValue);

                break;
            case 5:

                // Index 5 hides the centre ribbon and shows text labels for its three products.
                ProductSprite1.spriteName = "ui_packagepopup_2";
                ProductSprite2.spriteName = "ui_packagepopup_3";
                ProductSprite3.spriteName = "ui_packagepopup_1";
                CenterRebonSprite.SetActive(false);

                ProductLabel1.text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_AutoFairyAttack");
                ProductLabel1.gameObject.SetActive(true);
                ProductLabel2.text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_AutoFairyHeal");
                ProductLabel2.gameObject.SetActive(true);
                ProductLabel3.text = @"500,000" + "\n" + HDTextLanguage.TextManager.instance.GetText("Gold");
                ProductLabel3.gameObject.SetActive(true);

                // The comment area depends on the device language and the store price. Korean
                // shows the fixed low-cost sprite and hides the description. An empty localised
                // price shows the comment text in the ordinary description label. Otherwise that
                // label is hidden and LowCostOtherObject shows the comment next to the store
                // price.
                if (Application.systemLanguage == SystemLanguage.Korean)
                {
                    LowCostCommentSprite.SetActive(true);
                    PackageCommentLabel.gameObject.SetActive(false);
                }
                else if (string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1)))
                {
                    PackageCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText1");
                }
                else
                {
                    PackageCommentLabel.gameObject.SetActive(false);
                    LowCostCommentSprite.SetActive(false);
                    LowCostOtherObject.SetActive(true);

                    LowCostSpirteOtherCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText1");
                    LowCostSpriteOtherSaleLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1);
                }

                break;
            case 6:

                ProductSprite1.spriteName = "ui_package2_3";
                ProductSprite2.spriteName = "ui_package2_2";
                ProductSprite3.spriteName = "ui_package2_4";
                CenterRebonSprite.SetActive(false);
                LowCostCommentSprite.SetActive(false);
                ProductLabel1.text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_AutoFairyAttack");
                ProductLabel1.gameObject.SetActive(true);
                ProductLabel2.text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_AutoFairyHeal");
                ProductLabel2.gameObject.SetActive(true);
                ProductLabel3.text = "150" + HDTextLanguage.TextManager.instance.GetText("Common_MagicStone");
                ProductLabel3.gameObject.SetActive(true);

                // The same three-way choice as index 5, but it uses LowCostCommentSprite2, the
                // second comment text and the PACKAGE_FAIRY_2 price.
                if (Application.systemLanguage == SystemLanguage.Korean)
                {
                    LowCostCommentSprite2.SetActive(true);
                    PackageCommentLabel.gameObject.SetActive(false);
                }
                else if (string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_2)))
                {
                    PackageCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText2");
                }
                else
                {
                    PackageCommentLabel.gameObject.SetActive(false);
                    LowCostCommentSprite2.SetActive(false);
                    LowCostOtherObject.SetActive(true);

                    LowCostSpirteOtherCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText2");
                    LowCostSpriteOtherSaleLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_2);
                }

                break;
        }

    }
}
