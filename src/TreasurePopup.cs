/*
 * Shows a treasure-chest reward popup that offers gold three ways: a plain collect, a watched ad,
 * or spending magic stones. Each way spawns coin pickups sized from the wave's maximum gold,
 * collects them, unpauses the game and closes the popup. InitializePopup picks the button set by
 * whether the player holds enough magic stones, fills the reward labels, and builds a two-line
 * hint naming the stats the magic-stone payout could upgrade most. The ad path is split:
 * AdButtonClick starts the ad and sets DataManager.AdPlayFlag, and OnAdsShowResultCallBack pays
 * out and clears that flag.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class TreasurePopup : HDPopup.PopupBase
{
    public UILabel AdAfterLabel;
    public UILabel GoldLabel;
    public UILabel AdAfterGoldLabel;
    public UILabel GoldGoldLabel;
    public UILabel MagicStoneUseLabel;
    public UILabel MagicStoneGoldLabel;
    public UISprite ProductSprite;
    public UILabel TitleLabel;
    public UILabel UpgradeLabel;

    public GameObject MagicStoneButton;
    public GameObject GetButton;
    public GameObject ADButton;

    public GameObject TextBackground1;
    public GameObject TextBackground2;

    public UILabel MagicStoneButtonLabel;
    public UILabel GetButtonLabel;
    public UILabel ADButtonLabel;

    public GameObject GetButton2;
    public GameObject ADButton2;
    public GameObject GetMagicStoneBackground;

    public UILabel GetButton2Label;
    public UILabel AdButton2Label;

    public UILabel AdAfterMagicLabel;
    public UILabel MagicLabel;

    /// <summary>
    /// Accumulates the upgrade hint across setUpgrade calls; it is created once in InitializePopup
    /// and never cleared, so the label shows everything appended since then.
    /// </summary>
    StringBuilder StringB;

    /// <summary>
    /// Holds one entry per hero stat, in the order InitializePopup adds them; setUpgrade treats
    /// each list index as the stat to label.
    /// </summary>
    List<UpgrageObject> UpgradeObjectList;

    DataManager DM;
    CommonHeader CM;

    /// <summary>
    /// Only read in this class, never assigned; when false, InitializePopup leaves the labels
    /// untouched and GetButtonClick just unpauses and closes.
    /// </summary>
    bool goldFlag = true;
    protected override void InitializePopup()
    {
        DM = DataManager.instance;
        CM = CommonHeader.GetInstance();

        StringB = new StringBuilder();
        m_MeObject = gameObject;
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

        UpgradeObjectList = new List<UpgrageObject>();

        DataManager.instance.GameLoseTreasureBoxFlag = false;

        if (goldFlag)
        {
            this.TitleLabel.text = HDTextLanguage.TextManager.instance.GetText("TreasurePopup_GoldTitle");

            this.MagicStoneButton.SetActive(true);
            this.GetButton.SetActive(true);
            this.ADButton.SetActive(true);

            // With enough magic stones the three-button layout stays; otherwise the alternate pair
            // GetButton2/ADButton2 replaces it, so no magic-stone option appears.
            if (DataManager.instance.m_nMagicStone >= CommonHeader.GetInstance().TreasureMagicStoneOpenCost)
            {
                this.MagicStoneButtonLabel.text = HDTextLanguage.TextManager.instance.GetText("TreasurePopup_ButtonText3");
                this.GetButtonLabel.text = HDTextLanguage.TextManager.instance.GetText("TreasurePopup_ButtonText1");
                this.ADButtonLabel.text = HDTextLanguage.TextManager.instance.GetText("TreasurePopup_ButtonText2");
            }
            else
            {
                this.GetButton2.SetActive(true);
                this.ADButton2.SetActive(true);

                this.MagicStoneButton.SetActive(false);
                this.GetButton.SetActive(false);
                this.ADButton.SetActive(false);

                this.GetButton2Label.text = HDTextLanguage.TextManager.instance.GetText("TreasurePopup_ButtonText1");
                this.AdButton2Label.text = HDTextLanguage.TextManager.instance.GetText("TreasurePopup_ButtonText2");
            }

            this.GoldLabel.text = HDTextLanguage.TextManager.instance.GetText("TreasurePopup_GetPossibleGold");
            this.GoldGoldLabel.text = DM.m_nWaveInMaxGoldCount.ToString();

            this.AdAfterLabel.text = HDTextLanguage.TextManager.instance.GetText("TreasurePopup_AdAfter");
            // The *10 and *20 suffixes are display text wrapped in NGUI color tags; the amounts
            // actually paid come from CM.TreasureAccGold and CM.TreasureMagicAccGold.
            this.AdAfterGoldLabel.text = DM.m_nWaveInMaxGoldCount.ToString() + "[FC4E1C]*10[-]";

            this.MagicStoneUseLabel.text = HDTextLanguage.TextManager.instance.GetText("TreasurePopup_MagicStoneAfter");
            this.MagicStoneGoldLabel.text = DM.m_nWaveInMaxGoldCount.ToString() + "[FC4E1C]*20[-]";

            UpgradeObjectList.Clear();
            // Each stat is priced against the magic-stone payout, truncated to int; for example
            // 120 max gold with a multiplier of 20 gives 2400 gold to test.
            UpObjectAdd(DM.GetHowManyStatUpgradeToGold(DefineEnum.HeroStatType.Att, (int)(CM.TreasureMagicAccGold * DM.m_nWaveInMaxGoldCount)));
            UpObjectAdd(DM.GetHowManyStatUpgradeToGold(DefineEnum.HeroStatType.SwordAtt, (int)(CM.TreasureMagicAccGold * DM.m_nWaveInMaxGoldCount)));
            UpObjectAdd(DM.GetHowManyStatUpgradeToGold(DefineEnum.HeroStatType.Hp, (int)(CM.TreasureMagicAccGold * DM.m_nWaveInMaxGoldCount)));
            UpObjectAdd(DM.GetHowManyStatUpgradeToGold(DefineEnum.HeroStatType.Def, (int)(CM.TreasureMagicAccGold * DM.m_nWaveInMaxGoldCount)));
            UpObjectAdd(DM.GetHowManyStatUpgradeToGold(DefineEnum.HeroStatType.CtPower, (int)(CM.TreasureMagicAccGold * DM.m_nWaveInMaxGoldCount)));
            UpObjectAdd(DM.GetHowManyStatUpgradeToGold(DefineEnum.HeroStatType.Heal, (int)(CM.TreasureMagicAccGold * DM.m_nWaveInMaxGoldCount)));

            this.UpgradeLabel.text = string.Empty;
            // The order matters. The true call appends the best stat plus an "or" separator, then
            // the false call appends the runner-up and writes the whole builder to UpgradeLabel.
            setUpgrade(true);
            setUpgrade(false);

            HDTextLanguage.TextManager.instance.SetFont(AdAfterLabel);
            HDTextLanguage.TextManager.instance.SetFont(GoldLabel);
            HDTextLanguage.TextManager.instance.SetFont(AdAfterGoldLabel);
            HDTextLanguage.TextManager.instance.SetFont(GoldGoldLabel);
            HDTextLanguage.TextManager.instance.SetFont(MagicStoneUseLabel);
            HDTextLanguage.TextManager.instance.SetFont(MagicStoneGoldLabel);
            HDTextLanguage.TextManager.instance.SetFont(TitleLabel);
            HDTextLanguage.TextManager.instance.SetFont(UpgradeLabel);
            HDTextLanguage.TextManager.instance.SetFont(MagicStoneButtonLabel);
            HDTextLanguage.TextManager.instance.SetFont(GetButtonLabel);
            HDTextLanguage.TextManager.instance.SetFont(ADButtonLabel);
            HDTextLanguage.TextManager.instance.SetFont(GetButton2Label);
            HDTextLanguage.TextManager.instance.SetFont(AdButton2Label);
            HDTextLanguage.TextManager.instance.SetFont(AdAfterMagicLabel);
            HDTextLanguage.TextManager.instance.SetFont(MagicLabel);
        }
    }

    /// <summary>
    /// Wraps one stat's upgrade count as an unused entry so setUpgrade can pick it.
    /// </summary>
    void UpObjectAdd(int count)
    {
        UpgrageObject obj = new UpgrageObject();
        obj.Count = count;
        obj.use = false;
        UpgradeObjectList.Add(obj);
    }

    /// <summary>
    /// Picks the unused entry with the highest count, marks it used, and appends its stat name and
    /// count as NGUI-colored text to StringB.
    /// </summary>
    public void setUpgrade(bool lineflag = false)
    {
        int count = 0;
        int index = 0;

        // Seeds the search with the first unused entry; if every entry is already used, index and
        // count stay 0 and entry 0 is chosen again.
        for (int i = 0; i < UpgradeObjectList.Count; i++)
        {
            if (!UpgradeObjectList[i].use)
            {
                count = UpgradeObjectList[i].Count;
                index = i;
                break;
            }
        }

        for (int i = 0; i < UpgradeObjectList.Count; i++)
        {
            // Strict greater-than keeps the earliest index on ties: with counts 3,7,7,2,0,1 the
            // first call picks index 1 and the second picks index 2.
            if (!UpgradeObjectList[i].use && count < UpgradeObjectList[i].Count)
            {
                count = UpgradeObjectList[i].Count;
                index = i;
            }
        }

        UpgradeObjectList[index].use = true;

        StringB.Append("[000000]");
        // The list index is cast straight to HeroSkillUnlockType, so the stat name shown relies on
        // that enum's order matching the order the entries were added.
        switch ((DefineEnum.HeroSkillUnlockType)index)
        {
            case DefineEnum.HeroSkillUnlockType.Att:
                StringB.Append(HDTextLanguage.TextManager.instance.GetText("Common_CharacterStat_Att"));
                StringB.Append(" ");
                break;
            case DefineEnum.HeroSkillUnlockType.SwordAtt:
                StringB.Append(HDTextLanguage.TextManager.instance.GetText("Common_CharacterStat_FairyAttack"));
                StringB.Append(" ");
                break;
            case DefineEnum.HeroSkillUnlockType.Hp:
                StringB.Append(HDTextLanguage.TextManager.instance.GetText("Common_CharacterStat_Hp"));
                StringB.Append(" ");
                break;
            case DefineEnum.HeroSkillUnlockType.Def:
                StringB.Append(HDTextLanguage.TextManager.instance.GetText("Common_CharacterStat_Def"));
                StringB.Append(" ");
                break;
            case DefineEnum.HeroSkillUnlockType.Critical:
                StringB.Append(HDTextLanguage.TextManager.instance.GetText("Common_CharacterStat_Critical"));
                StringB.Append(" ");
                break;
            case DefineEnum.HeroSkillUnlockType.Recovery:
                StringB.Append(HDTextLanguage.TextManager.instance.GetText("Common_CharacterStat_FairyHeal"));
                StringB.Append(" ");
                break;
        }
        
        // Only the false branch assigns the label, so a true call alone changes nothing on screen.
        if (lineflag)
        {
            StringB.Append(HDTextLanguage.TextManager.instance.GetText("Common_Upgrade"));
            StringB.Append(" [-][FC4E1C]");
            StringB.Append(count);
            StringB.Append(HDTextLanguage.TextManager.instance.GetText("TreasurePopup_UpgradePossible1"));
            StringB.Append("[-][000000]");
            StringB.Append(HDTextLanguage.TextManager.instance.GetText("TreasurePopup_UpgradePossible2"));
            StringB.Append("\nor\n");
            StringB.Append("[-]");
        }
        else
        {
            StringB.Append(HDTextLanguage.TextManager.instance.GetText("Common_Upgrade"));
            StringB.Append(" [-][FC4E1C]");
            StringB.Append(count);
            StringB.Append(HDTextLanguage.TextManager.instance.GetText("TreasurePopup_UpgradePossible1"));
            StringB.Append("[-][000000]");
            StringB.Append(HDTextLanguage.TextManager.instance.GetText("TreasurePopup_UpgradePossible2"));
            StringB.Append("[-]");

            this.UpgradeLabel.text = StringB.ToString();
        }
    }

    /// <summary>
    /// These lifecycle hooks have no behavior; setup happens in InitializePopup and all actions in
    /// the click handlers and the ad callback.
    /// </summary>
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

    public void AdButtonClick()
    {
        AdsManager adsManager = AdsManager.Instance;

        // ShowAd returns false when no ad can start; the payout happens later in
        // OnAdsShowResultCallBack, not here.
        bool bShowAd = adsManager.ShowAd(AdsManager.ADProducts.DontCare, OnAdsShowResultCallBack);
        if (!bShowAd)
        {
            // ad fail
            HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("ADImpossible"), DefineEnum.PopupAddType.Overlap);
            return;
        }
        else
        {
            // Stays set while the ad plays; OnAdsShowResultCallBack clears it whatever the
            // outcome.
            DataManager.instance.AdPlayFlag = true;
        }
    }

    public void MagicStoneClick()
    {
        // The balance check happens in InitializePopup, which shows this button only when the
        // stones cover this cost.
        DataManager.instance.UseMagicStone(CommonHeader.GetInstance().TreasureMagicStoneOpenCost);

        // Four spawns of a quarter each, truncated per spawn: 30 max gold with a multiplier of 3
        // gives int(22.5) = 22 per spawn, 88 in all.
        for (int i = 0; i < 4; i++)
        {
            // Random.Range with int arguments excludes the upper bound, so the third argument is 1
            // to 5.
            DataManager.instance.TreasureCreateCoin(Util.instance.UserToUnityPosition(new Vector3(250.0f, 1000.0f)),
                (int)(DM.m_nWaveInMaxGoldCount * CM.TreasureMagicAccGold / 4.0f),
                Random.Range(1, 6), false);
        }

        // Collects all spawned coins over 2 seconds, then the game resumes and the popup closes.
        DataManager.instance.CoinFastGetAll(2.0f);

        DataManager.instance.GamePause(false);

        HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.MAGIC_CHEST_OPEN, LogEventDetail.NONE, 0);

        ClosePopup();
    }

    public void GetButtonClick()
    {
        if (goldFlag)
        {
            // The second spawn takes the odd gold: 101 gold pays 50 and 51.
            for (int i = 0; i < 2; i++)
            {
                DataManager.instance.TreasureCreateCoin(Util.instance.UserToUnityPosition(new Vector3(250.0f, 1000.0f)),
                    (DM.m_nWaveInMaxGoldCount + i) / 2,
                    Random.Range(1, 6), false);
            }

            DataManager.instance.CoinFastGetAll(2.0f);
        }

        // Runs even when goldFlag is false, so this button resumes the game and closes in every
        // case.
        DataManager.instance.GamePause(false);

        ClosePopup();
    }

    void OnAdsShowResultCallBack(bool finished)
    {
        // Only a finished ad pays out and closes; otherwise the popup stays open so the player can
        // retry or pick another option.
        if (finished)
        {
            DataManager.instance.UpAddAchievementCount(DefineEnum.AchievementConditionType.WatchAD);

            if (goldFlag)
            {
                // Uses the same four-way truncated split as MagicStoneClick, but scaled by
                // TreasureAccGold instead.
                for (int i = 0; i < 4; i++)
                {
                    DataManager.instance.TreasureCreateCoin(Util.instance.UserToUnityPosition(new Vector3(250.0f, 1000.0f)),
                        (int)(DM.m_nWaveInMaxGoldCount * CM.TreasureAccGold / 4.0f),
                        Random.Range(1, 6), false);
                }

                DataManager.instance.CoinFastGetAll(2.0f);
            }

            DataManager.instance.GamePause(false);

            ClosePopup();
        }
        else
        {
            // ad fail
            HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("ADFail"), DefineEnum.PopupAddType.Overlap);
        }

        // Cleared on both outcomes, pairing with the set in AdButtonClick.
        DataManager.instance.AdPlayFlag = false;
    }


    /// <summary>
    /// Per-stat entry: Count holds GetHowManyStatUpgradeToGold's result for the magic-stone payout,
    /// and use marks an entry setUpgrade has already shown.
    /// </summary>
    class UpgrageObject
    {
        public int Count;
        public bool use;
    }
}
