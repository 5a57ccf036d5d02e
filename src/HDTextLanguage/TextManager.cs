using UnityEngine;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace HDTextLanguage
{
    public class TextManager : MonoBehaviour
    {
        private Dictionary<string, string> KoreanTextList;
        private Dictionary<string, string> EnglishTextList;
        private Dictionary<string, string> SpainishTextList;
        private Dictionary<string, string> JapaneseTextList;
        private Dictionary<string, string> FrenchTextList;
        private Dictionary<string, string> ChieseSimplifiedTextList;
        private Dictionary<string, string> ChineseTraditionalTextList;
        private Dictionary<string, string> TextList;
        private static TextManager _instance;
        public static TextManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<TextManager>();
                    if (_instance == null)
                    {
                        GameObject newObj = new GameObject("TextManager");
                        DontDestroyOnLoad(newObj);
                        _instance = newObj.AddComponent<TextManager>();
                    }
                }
                return _instance;
            }
        }
        private bool Initialize = false;
        private Font newFont;
        void Awake()
        {
            KoreanTextList  = new Dictionary<string, string>();
            EnglishTextList  = new Dictionary<string, string>();
            SpainishTextList  = new Dictionary<string, string>();
            JapaneseTextList  = new Dictionary<string, string>();
            FrenchTextList  = new Dictionary<string, string>();
            ChieseSimplifiedTextList  = new Dictionary<string, string>();
            ChineseTraditionalTextList  = new Dictionary<string, string>();

            newFont = Resources.Load("Font/NanumGothicBold", typeof(Font)) as Font;
        }

        public void TextInitialize()
        {
            if (DataManager.instance.m_eCountryCode == DefineEnum.HDCountryCode.None)
            {
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Korean:
                        TextList = new Dictionary<string, string>(KoreanTextList);
                        KoreanTextList.Clear();
                        DataManager.instance.m_eCountryCode = DefineEnum.HDCountryCode.KR;
                        break;
                    case SystemLanguage.Spanish:
                        TextList = new Dictionary<string, string>(SpainishTextList);
                        SpainishTextList.Clear();
                        DataManager.instance.m_eCountryCode = DefineEnum.HDCountryCode.ES;
                        break;
                    case SystemLanguage.Japanese:
                        TextList = new Dictionary<string, string>(JapaneseTextList);
                        JapaneseTextList.Clear();
                        DataManager.instance.m_eCountryCode = DefineEnum.HDCountryCode.JP;
                        break;
                    case SystemLanguage.French:
                        TextList = new Dictionary<string, string>(FrenchTextList);
                        FrenchTextList.Clear();
                        DataManager.instance.m_eCountryCode = DefineEnum.HDCountryCode.FR;
                        break;
                    case SystemLanguage.ChineseSimplified:
                        TextList = new Dictionary<string, string>(ChieseSimplifiedTextList);
                        ChieseSimplifiedTextList.Clear();
                        DataManager.instance.m_eCountryCode = DefineEnum.HDCountryCode.CN;
                        break;
                    case SystemLanguage.ChineseTraditional:
                        TextList = new Dictionary<string, string>(ChineseTraditionalTextList);
                        ChineseTraditionalTextList.Clear();
                        DataManager.instance.m_eCountryCode = DefineEnum.HDCountryCode.TW;
                        break;
                    default :
                        TextList = new Dictionary<string, string>(EnglishTextList);
                        EnglishTextList.Clear();
                        DataManager.instance.m_eCountryCode = DefineEnum.HDCountryCode.US;
                        break;
                }
            }
            else
            {
                switch (DataManager.instance.m_eCountryCode)
                {
                    case DefineEnum.HDCountryCode.KR:
                        TextList = new Dictionary<string, string>(KoreanTextList);
                        KoreanTextList.Clear();
                        break;
                    case DefineEnum.HDCountryCode.ES:
                        TextList = new Dictionary<string, string>(SpainishTextList);
                        SpainishTextList.Clear();
                        break;
                    case DefineEnum.HDCountryCode.JP:
                        TextList = new Dictionary<string, string>(JapaneseTextList);
                        JapaneseTextList.Clear();
                        break;
                    case DefineEnum.HDCountryCode.FR:
                        TextList = new Dictionary<string, string>(FrenchTextList);
                        FrenchTextList.Clear();
                        break;
                    case DefineEnum.HDCountryCode.CN:
                        TextList = new Dictionary<string, string>(ChieseSimplifiedTextList);
                        ChieseSimplifiedTextList.Clear();
                        break;
                    case DefineEnum.HDCountryCode.TW:
                        TextList = new Dictionary<string, string>(ChineseTraditionalTextList);
                        ChineseTraditionalTextList.Clear();
                        break;
                    default:
                        TextList = new Dictionary<string, string>(EnglishTextList);
                        EnglishTextList.Clear();
                        break;
                }
            }
            SaveLanguageData();
        }

        public void SaveLanguageData()
        {
        #if UNITY_WEBGL
        #elif UNITY_GAMEAVE
            
        #else
            using (FileStream fs = new FileStream(Application.persistentDataPath + "/" + "LanguageSave" + ".Data", FileMode.Create))
            {
                using (BinaryWriter writer = new BinaryWriter(fs))
                {
                    writer.Write((int)DataManager.instance.m_eCountryCode);
                }
            }
        #endif
        }
        
        public void Reset()
        {
            if (KoreanTextList != null)
            {
                KoreanTextList.Clear();
            }
            if (EnglishTextList != null)
            {
                EnglishTextList.Clear();
            }
            if (SpainishTextList != null)
            {
                SpainishTextList.Clear();
            }
            if (JapaneseTextList != null)
            {
                JapaneseTextList.Clear();
            }
            if (FrenchTextList != null)
            {
                FrenchTextList.Clear();
            }
            if (ChieseSimplifiedTextList != null)
            {
                ChieseSimplifiedTextList.Clear();
            }
            if (ChineseTraditionalTextList != null)
            {
                ChineseTraditionalTextList.Clear();
            }
        }

        public void AddText(DefineEnum.HDCountryCode CountryCode,string title, string text)
        {
            switch (CountryCode)
            {
                case DefineEnum.HDCountryCode.KR:
                    KoreanTextList.Add(title, text);
                    break;
                case DefineEnum.HDCountryCode.US:
                    EnglishTextList.Add(title, text);
                    break;
                case DefineEnum.HDCountryCode.ES:
                    SpainishTextList.Add(title, text);
                    break;
                case DefineEnum.HDCountryCode.JP:
                    JapaneseTextList.Add(title, text);
                    break;
                case DefineEnum.HDCountryCode.FR:
                    FrenchTextList.Add(title, text);
                    break;
                case DefineEnum.HDCountryCode.CN:
                    ChieseSimplifiedTextList.Add(title, text);
                    break;
                case DefineEnum.HDCountryCode.TW:
                    ChineseTraditionalTextList.Add(title, text);
                    break;
            }
        }
        
        public void LoadText()
        {
            if (TextList != null)
            {
                TextList = null;
            }
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Korean:
                    TextList = new Dictionary<string, string>(KoreanTextList);
                    KoreanTextList.Clear();
                    break;
                case SystemLanguage.Spanish:
                    TextList = new Dictionary<string, string>(SpainishTextList);
                    SpainishTextList.Clear();
                    break;
                case SystemLanguage.Japanese:
                    TextList = new Dictionary<string, string>(JapaneseTextList);
                    JapaneseTextList.Clear();
                    break;
                case SystemLanguage.French:
                    TextList = new Dictionary<string, string>(FrenchTextList);
                    FrenchTextList.Clear();
                    break;
                case SystemLanguage.ChineseSimplified:
                    TextList = new Dictionary<string, string>(ChieseSimplifiedTextList);
                    ChieseSimplifiedTextList.Clear();
                    break;
                case SystemLanguage.ChineseTraditional:
                    TextList = new Dictionary<string, string>(ChineseTraditionalTextList);
                    ChineseTraditionalTextList.Clear();
                    break;
                default:
                    TextList = new Dictionary<string, string>(EnglishTextList);
                    EnglishTextList.Clear();
                    break;
            }
        }
        public string GetText(string codeKey)
        {
            if (TextList == null || TextList.Count == 0)
            {
                DataManager.instance.ReadTextData();
            }

            if (TextList.ContainsKey(codeKey))
            {
                return TextList[codeKey];
            }
            return string.Empty;
        }

        public void SetFont(UILabel label)
        {
            if (label == null)
            {
                return;
            }

            switch (DataManager.instance.m_eCountryCode)
            {
                case DefineEnum.HDCountryCode.US:
                case DefineEnum.HDCountryCode.KR:
                    break;

                default:
                    label.trueTypeFont = newFont;
                    break;
            }
        }

        public void SetForceFont(UILabel label)
        {
            if (label == null)
            {
                return;
            }
            label.trueTypeFont = newFont;
        }
    }
}
