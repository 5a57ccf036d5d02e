/*
 * Backs one language choice in a list. DataSetting stores a country code, shows the language's
 * name in its own script and restyles the cell when that code is already the current one.
 * ClickButton makes the code current, saves it to a one-value file and to DataManager's save file,
 * then loads the Logo scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LanguageCellObject : MonoBehaviour
{
    public UILabel LanguageLabel;
    public DefineEnum.HDCountryCode CountryCode;
    public UISprite BackgroundSprite;
    public UIButton Button;

    private void Awake()
    {
        // The label is handed to the text manager in Awake, so this runs before DataSetting writes
        // a native-script name into it.
        HDTextLanguage.TextManager.instance.SetForceFont(LanguageLabel);
    }

    public void DataSetting(DefineEnum.HDCountryCode codeType)
    {
        CountryCode = codeType;

        // A code outside these seven cases leaves the label text unchanged.
        switch (CountryCode)
        {
        case DefineEnum.HDCountryCode.US: LanguageLabel.text = "English"; break;
        case DefineEnum.HDCountryCode.ES: LanguageLabel.text = "Español"; break;
        case DefineEnum.HDCountryCode.FR: LanguageLabel.text = "Français"; break;
        case DefineEnum.HDCountryCode.JP: LanguageLabel.text = "日本語"; break;
        case DefineEnum.HDCountryCode.KR: LanguageLabel.text = "한국어"; break;
        case DefineEnum.HDCountryCode.CN: LanguageLabel.text = "简体中文"; break;
        case DefineEnum.HDCountryCode.TW: LanguageLabel.text = "繁體中文"; break;
        }

        // The sprites change only on a match; a cell that doesn't match keeps whatever sprite it
        // already had.
        if (DataManager.instance.m_eCountryCode == CountryCode)
        {
            BackgroundSprite.spriteName = "ui_6";
            Button.normalSprite = "ui_6";
        }
    }

    public void ClickButton()
    {
        DataManager.instance.m_eCountryCode = CountryCode;

        SaveLanguageData();

        DataManager.instance.SaveDataFile();

        // The scene load comes after both saves, so the new code is written before the Logo scene
        // starts.
        SceneManager.LoadScene("Logo");
    }

    public void SaveLanguageData()
    {
        // FileMode.Create replaces any earlier file, so after each write it holds just one
        // four-byte int from BinaryWriter.
        using (var fileStream = new FileStream(Application.persistentDataPath + "/LanguageSave.Data", FileMode.Create))
        using (var writer = new BinaryWriter(fileStream))
        {
            writer.Write((int)DataManager.instance.m_eCountryCode);
        }
    }
}
