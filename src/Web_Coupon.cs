/*
 * Builds the coupon request, reads the server's reply and applies the reward. Request sends the
 * install id from Util.GetUniqueID with couponText, so couponText must be set before the request
 * goes out. Receive hides the indicator, decides the outcome from the reply and the local
 * used-coupon record, grants through Grant, then reports to callback whether anything was granted.
 */
using UnityEngine;
using LitJson;
using System.Text;

/// <summary>
/// Sends a coupon code to the server (coupon/coupon). A valid code, not used before on this device, grants its
/// reward once; other answers show a text popup.
/// </summary>
public class Web_Coupon : NetworkBase
{
    /// <summary>
    /// Called at the end of Receive with true only when a reward was granted; null is allowed.
    /// </summary>
    HDNetwork.NetworkCallBack callback;
    /// <summary>
    /// Sent as typed, and also the key for the local used-coupon record.
    /// </summary>
    public string couponText;

    public Web_Coupon(HDNetwork.NetworkCallBack del)
    {
        callback = del;
    }

    public override string GetURL()
    {
        return HDNetwork.NetworkManager.instance.DefaultURL + "coupon/coupon";
    }

    public override string Request()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);

        writer.WriteObjectStart();
        writer.WritePropertyName("uuid");
        // The id is kept in a file in persistentDataPath, so one install sends the same id on
        // every run.
        writer.Write(Util.instance.GetUniqueID());
        writer.WritePropertyName("coupon");
        writer.Write(couponText);
        writer.WriteObjectEnd();

        return sb.ToString();
    }

    // Reply: {"result":0,"type":<CouponProductType>,"count":n} for a known code, {"result":1} otherwise.
    public override void Receive(int nResultCode, string strResult, string strError)
    {
        Indicator.instance.SetIndicator(false);

        bool bGranted = false;
        // A non-zero nResultCode shows the same wrong-code text as an unknown code, so the player
        // cannot tell the two apart.
        if (nResultCode == 0)
        {
            JsonData jsonData = JsonMapper.ToObject(strResult);
            // Only a result of 0 means the server knows the code; any other value counts as wrong.
            if (int.Parse(jsonData["result"].ToString()) != 0)
            {
                ShowText("Popup_Coupon_WrongText");
            }
            else if (DataManager.instance.isUsedCoupon(couponText))
            {
                // Reached only after the server accepted the code, so a known code used before on
                // this device shows the used text.
                ShowText("Popup_Coupon_UsedText");
            }
            else
            {
                // Granted before useCoupon, whose save then holds the reward.
                Grant((DefineEnum.CouponProductType)int.Parse(jsonData["type"].ToString()), int.Parse(jsonData["count"].ToString()));
                DataManager.instance.useCoupon(couponText);
                ShowText("Popup_Coupon_SuccessText");
                bGranted = true;
            }
        }
        else
        {
            ShowText("Popup_Coupon_WrongText");
        }

        // bGranted stays false for wrong, used and failed replies.
        if (callback != null)
            callback(bGranted);
    }

    void ShowText(string key)
    {
        HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText(key), DefineEnum.PopupAddType.Overlap);
    }

    // Buff counts are seconds; material slots are weapon 0, armor 1, shield 2, helmet 3.
    void Grant(DefineEnum.CouponProductType eType, int nCount)
    {
        // The type is the reply's int cast to the enum; a value matching no case grants nothing,
        // yet the coupon is still recorded as used and the success text shown.
        switch (eType)
        {
            case DefineEnum.CouponProductType.MagicStone: DataManager.instance.AddMagicStone(nCount, false); break;
            case DefineEnum.CouponProductType.Gold: DataManager.instance.StoreAndAchievAddGold(nCount); break;
            case DefineEnum.CouponProductType.AutoSkill: DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoSkill, nCount); break;
            case DefineEnum.CouponProductType.AutoSwordAttack: DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoSword, nCount); break;
            case DefineEnum.CouponProductType.AutoHeal: DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoHeal, nCount); break;
            case DefineEnum.CouponProductType.GameSpeed: DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.GameSpeed, nCount); break;
            case DefineEnum.CouponProductType.GoldAcc: DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.Gold, nCount); break;
            case DefineEnum.CouponProductType.SwordMaterial: DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Weapon, nCount); break;
            case DefineEnum.CouponProductType.ArmorMaterial: DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Armor, nCount); break;
            case DefineEnum.CouponProductType.ShieldMaterial: DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Shield, nCount); break;
            case DefineEnum.CouponProductType.HelmetMaterial: DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Helmet, nCount); break;
        }
    }
}
