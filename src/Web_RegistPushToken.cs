/*
 * Describes the push-token registration request that NetworkManager sends. NetworkManager calls
 * GetURL and Request to build the POST, then passes the result to Receive. The body is a JSON
 * object holding the app name, platform, game version, device unique id, stored token and, for
 * known countries, a country code. Receive either sets bSignFlag or, when the server reports
 * result 1, stores the market URL and opens the app update popup.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class Web_RegistPushToken : NetworkBase
{
    HDNetwork.NetworkCallBack callback;
    public int nScore = 0;

    public Web_RegistPushToken(HDNetwork.NetworkCallBack del)
    {
        callback = del;
    }

    public override string GetURL()
    {
        return HDNetwork.NetworkManager.instance.DefaultURL + "sign/sign";
    }

    public override string Request()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);

        writer.WriteObjectStart();
        writer.WritePropertyName("app");
        writer.Write("heroprotect");
        writer.WritePropertyName("os");
        writer.Write("and");
        writer.WritePropertyName("AppVersion");
        writer.Write(CommonHeader.GetInstance().GameVersion);
        writer.WritePropertyName("uuid");
        writer.Write(Util.instance.GetUniqueID());
        writer.WritePropertyName("token");
        writer.Write(DataManager.instance.m_strToken);
        // The saved country picks the code that is sent, for example KR writes "ko" and US writes
        // "us"; any value not listed here leaves the country property out of the JSON entirely.
        switch (DataManager.instance.m_eCountryCode)
        {
            case DefineEnum.HDCountryCode.KR:
                {
                    writer.WritePropertyName("country");
                    writer.Write("ko");
                    break;
                }
            case DefineEnum.HDCountryCode.CN:
                {
                    writer.WritePropertyName("country");
                    writer.Write("cn");
                    break;
                }
            case DefineEnum.HDCountryCode.ES:
                {
                    writer.WritePropertyName("country");
                    writer.Write("es");
                    break;
                }
            case DefineEnum.HDCountryCode.FR:
                {
                    writer.WritePropertyName("country");
                    writer.Write("fr");
                    break;
                }
            case DefineEnum.HDCountryCode.JP:
                {
                    writer.WritePropertyName("country");
                    writer.Write("jp");
                    break;
                }
            case DefineEnum.HDCountryCode.TW:
                {
                    writer.WritePropertyName("country");
                    writer.Write("tw");
                    break;
                }
            case DefineEnum.HDCountryCode.US:
                {
                    writer.WritePropertyName("country");
                    writer.Write("us");
                    break;
                }
        }
        writer.WriteObjectEnd();

        return sb.ToString();
    }

    public override void Receive(int nResultCode, string strResult, string strError)
    {
        // Code -1 covers no network, a timeout and a transfer error; nothing is parsed, and the
        // flag is set just as it is for a result other than 1.
        if(nResultCode == -1)
        {
            DataManager.instance.bSignFlag = true;
            return;
        }

        JsonData jsonData = JsonMapper.ToObject(strResult);
        // The value is parsed from its string form, so a non-numeric result makes int.Parse throw.
        int nResult = int.Parse(jsonData["result"].ToString());
        // On result 1 the market URL is saved for the update popup, and bSignFlag is left unset on
        // this path.
        if(nResult == 1)
        {
            DataManager.instance.marketURL = jsonData["marketURL"].ToString();
            HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.AppUpdatePopup, DefineEnum.PopupAddType.Overlap);
        }
        else
        {
            DataManager.instance.bSignFlag = true;
        }
    }
}
