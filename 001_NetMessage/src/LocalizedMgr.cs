/*
 * Loads localized strings and country-flag records from an XML file into lookup tables, then
 * answers text, flag, font-name and image-name queries for the language held in the current index.
 * Parse or ParseNew must run before lookups; until then every text lookup returns an empty string,
 * because the key check fails first. Setting LocalIndex rebuilds the font-name map, and until it
 * has been set once, font names pass through unchanged. Most methods read the index as a
 * NetMessage.eLANGUAGE_CODE value, while the CDN image helper maps raw index numbers to tags with
 * its own table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class LocalizedMgr : Singleton<LocalizedMgr>
{
    /// <summary>
    /// Language index, cast to eLANGUAGE_CODE by the lookups; 0 until something assigns it.
    /// </summary>
    private int m_nLocalIdx = 0;
    public int LocalIndex
    {
        get { return this.m_nLocalIdx; }
        set 
        { 
            // The font map depends on the language, so every assignment rebuilds it, even an
            // assignment of the same value.
            this.m_nLocalIdx = value;
            this.BuildFontLocale();
        }
    }

    /// <summary>
    /// Text for all seven languages per key. Parse keeps the first entry for a key, while ParseNew
    /// replaces it with the last one.
    /// </summary>
    private Dictionary<string, LocalString> m_dicLocalText = new Dictionary<string, LocalString>();
    /// <summary>
    /// Flag records keyed by country code. The field is public, so other code can read or change
    /// entries directly.
    /// </summary>
    public Dictionary<string, CountryFlag> m_dicCountryFlag = new Dictionary<string, CountryFlag>();
    // key : default font size key (ex. font20), value : locale font size key (ex. font20_KOR)
    private Dictionary<string, string> m_dicFontLocale = new Dictionary<string, string>();

    public void Parse(string filename)
    {
        XMLDoc doc = new XMLDoc(filename, false);

        // Only LocalizedText elements under /db/LocalizedTextSet are read. GetAttribute gives an
        // empty string for a missing attribute, so a language left out of the file yields empty
        // text rather than an error.
        XmlNodeList list = doc.SelectNodes("/db/LocalizedTextSet/LocalizedText");

        foreach (XmlNode xn in list)
        {
            XmlElement element = xn as XmlElement;

            string key = element.GetAttribute("KEY");

            LocalString data = new LocalString();
            data.strKor = element.GetAttribute("KOR");
            data.strEng = element.GetAttribute("ENG");
            data.strJpn = element.GetAttribute("JPN");
            data.strGer = element.GetAttribute("GER");
            data.strFrn = element.GetAttribute("FRN");

#region Language China
  
            data.strZhcn = element.GetAttribute("ZHCN");
            data.strZhtw = element.GetAttribute("ZHTW");
#endregion Language China

            // A repeated KEY keeps the first entry and only logs the later one, so calling Parse
            // again cannot refresh text that is already loaded.
            if (m_dicLocalText.ContainsKey(key))
            {
                LogManager.Instance.LogUnity("Duplicated LocalText Key:" + key);
            }
            else
            {
                m_dicLocalText.Add(key, data);
            }
        }

        list = doc.SelectNodes("/db/CountryFlagSet/CountryFlag");

        foreach (XmlNode xn in list)
        {
            XmlElement element = xn as XmlElement;

            CountryFlag data = new CountryFlag();
            data.strCode = element.GetAttribute("Code");
            // FlagIndex is required: int.Parse throws on an empty or non-numeric attribute, and
            // the exception leaves Parse before the remaining flags are read.
            data.flagIndex = int.Parse(element.GetAttribute("FlagIndex"));
            // Parsing uses the invariant culture and allows thousands separators, so "1,200.5"
            // gives 1200.5. A failed parse leaves the coordinate at 0.
            float.TryParse(element.GetAttribute("PosX"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.location.x);
            float.TryParse(element.GetAttribute("PosY"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.location.y);

            // The first record for a code is kept, and later duplicates are logged and dropped.
            if (m_dicCountryFlag.ContainsKey(data.strCode))
            {
                LogManager.Instance.LogUnity("Duplicated Country flag code : " + data.strCode);
            }
            else
            {
                m_dicCountryFlag.Add(data.strCode, data);
            }
        }
    }

    /// <summary>
    /// Like Parse, but a key that is already loaded takes the new text, so a file can be loaded
    /// again each time it is needed.
    /// </summary>
    public void ParseNew(string filename)
    {
        XMLDoc doc = new XMLDoc(filename, false);

        XmlNodeList list = doc.SelectNodes("/db/LocalizedTextSet/LocalizedText");

        foreach (XmlNode xn in list)
        {
            XmlElement element = xn as XmlElement;

            LocalString data = new LocalString();
            data.strKor = element.GetAttribute("KOR");
            data.strEng = element.GetAttribute("ENG");
            data.strJpn = element.GetAttribute("JPN");
            data.strGer = element.GetAttribute("GER");
            data.strFrn = element.GetAttribute("FRN");
            data.strZhcn = element.GetAttribute("ZHCN");
            data.strZhtw = element.GetAttribute("ZHTW");

            // The indexer overwrites an existing key instead of throwing, as Add would. Country
            // flags are not read by this method.
            m_dicLocalText[element.GetAttribute("KEY")] = data;
        }
    }

    public string GetLocal
    {
        get
        {
            // Maps the index to the tag used in image names. An index outside the seven codes logs
            // an error and falls back to "ENG".
            switch ((NetMessage.eLANGUAGE_CODE)m_nLocalIdx)
            {
                case NetMessage.eLANGUAGE_CODE.LOCALE_KOR:
                    return "KOR";

                case NetMessage.eLANGUAGE_CODE.LOCALE_ENG:
                    return "ENG";

                case NetMessage.eLANGUAGE_CODE.LOCALE_GER:
                    return "GER";

                case NetMessage.eLANGUAGE_CODE.LOCALE_JPN:
                    return "JPN";
                
                case NetMessage.eLANGUAGE_CODE.LOCALE_FRN:
                    return "FRN";

                case NetMessage.eLANGUAGE_CODE.LOCALE_ZHCN:
                    return "ZHCN";
                
                case NetMessage.eLANGUAGE_CODE.LOCALE_ZHTW:
                    return "ZHTW";
                
                default:
                    LogManager.Instance.LogError("Not find localiz num");
                    return "ENG";
            }
        }
    }

    /// <summary>
    /// 파라미터로 받은 언어의 텍스트를 반환.
    /// </summary>
    public string GetLocalTextSelectLang(NetMessage.eLANGUAGE_CODE langCode, string key)
    {
        string strText = string.Empty;

        // An unknown key returns an empty string before the language is examined. An unknown
        // langCode logs an error and also returns an empty string.
        if (m_dicLocalText.ContainsKey(key) == false)
            return strText;

        switch (langCode)
        {
            case NetMessage.eLANGUAGE_CODE.LOCALE_KOR:
                strText = m_dicLocalText[key].strKor;
                break;
            case NetMessage.eLANGUAGE_CODE.LOCALE_ENG:
                strText = m_dicLocalText[key].strEng;
                break;
            case NetMessage.eLANGUAGE_CODE.LOCALE_GER:
                strText = m_dicLocalText[key].strGer;
                break;
            case NetMessage.eLANGUAGE_CODE.LOCALE_JPN:
                strText = m_dicLocalText[key].strJpn;
                break;
            case NetMessage.eLANGUAGE_CODE.LOCALE_FRN:
                strText = m_dicLocalText[key].strFrn;
                break;
            case NetMessage.eLANGUAGE_CODE.LOCALE_ZHCN:
                strText = m_dicLocalText[key].strZhcn;
                break;
            case NetMessage.eLANGUAGE_CODE.LOCALE_ZHTW:
                strText = m_dicLocalText[key].strZhtw;
                break;
            default:
                LogManager.Instance.LogError("Not found localiz num");
                break;
        }
           
        
        return strText;
    }

    public string GetLocalText(string key)
    {
        string strText = string.Empty;

        if (m_dicLocalText.ContainsKey(key) == false)
            return strText;

        // Unlike GetLocal, an unknown index produces empty text rather than English, after the
        // index is logged.
        switch( m_nLocalIdx )
        {
            case (int)NetMessage.eLANGUAGE_CODE.LOCALE_KOR:
                strText = m_dicLocalText[key].strKor;
                break;

            case (int)NetMessage.eLANGUAGE_CODE.LOCALE_ENG:
                strText = m_dicLocalText[key].strEng;
                break;

            case (int)NetMessage.eLANGUAGE_CODE.LOCALE_GER:
                strText = m_dicLocalText[key].strGer;
                break;

            case (int)NetMessage.eLANGUAGE_CODE.LOCALE_JPN:
                strText = m_dicLocalText[key].strJpn;
                break;
            
            case (int)NetMessage.eLANGUAGE_CODE.LOCALE_FRN:
                strText = m_dicLocalText[key].strFrn;
                break;

#region Language China

            case (int)NetMessage.eLANGUAGE_CODE.LOCALE_ZHCN:
                strText = m_dicLocalText[key].strZhcn;
                break;

            case (int)NetMessage.eLANGUAGE_CODE.LOCALE_ZHTW:
                strText = m_dicLocalText[key].strZhtw;
                break;

#endregion Language China

            default:
                LogManager.Instance.LogError("Not find localiz num : " + m_nLocalIdx);
                break;
        }

        return strText;
    }

    /// <summary>
    /// The flag is passed by the newer screens; the text is the same.
    /// </summary>
    public string GetLocalText(string key, bool bNew)
    {
        return GetLocalText(key);
    }

    public TexInfo GetCountryFlag(string countryCode)
    {
        string flagFilename = GetCountryFlagName(countryCode);
        
        // The name from GetCountryFlagName is passed to TaiManager for the texture, including the
        // fallback name used for unknown codes.
        return TaiManager.Instance.GetTexInfo(flagFilename);
    }

    public string GetCountryFlagName(string countryCode)
    {
        if (m_dicCountryFlag.ContainsKey(countryCode) == false)
        {
            // An unknown code uses the fixed idx999 image name.
            return "country/region_flag_idx999";
        }

        int flagIndex = m_dicCountryFlag[countryCode].flagIndex;

        // {0:000} pads to at least three digits. A flagIndex of 7 gives
        // country/region_flag_idx007, while 1234 keeps all four digits.
        return string.Format("country/region_flag_idx{0:000}", flagIndex);
    }

    /// <summary>
    /// Where the country lies on the world map; an unknown code gives the map's origin.
    /// </summary>
    public Vector2 GetCountryLocation(string countryCode)
    {
        if (m_dicCountryFlag.ContainsKey(countryCode) == false)
        {
            return Vector2.zero;
        }

        return m_dicCountryFlag[countryCode].location;
    }

    /// <summary>
    /// The image of the current language: the name with its language tag, e.g. name_ENG.
    /// </summary>
    public string GetLocalImageName(string imageName)
    {
        // GetLocal supplies the tag, so when the index is unknown, the ENG image name is built.
        return imageName + "_" + GetLocal;
    }

    /// <summary>
    /// The language tag of a guild's language code, e.g. KOR.
    /// </summary>
    public string GetLocalGuildLanguage(int languageCode)
    {
        string locale = string.Empty;
        // The method returns whatever EnumToString writes into locale. If nothing is written, the
        // result stays an empty string.
        gs.XMLUtil.EnumToString<NetMessage.eLANGUAGE_CODE>(languageCode, ref locale, "LOCALE_");
        return locale;
    }

    /// <summary>
    /// The culture name of the current language, for prices; empty for an unknown one.
    /// </summary>
    public string GetCultureInfo()
    {
        switch ((NetMessage.eLANGUAGE_CODE)m_nLocalIdx)
        {
            case NetMessage.eLANGUAGE_CODE.LOCALE_KOR: return "ko-KR";
            case NetMessage.eLANGUAGE_CODE.LOCALE_ENG: return "en-US";
            case NetMessage.eLANGUAGE_CODE.LOCALE_GER: return "de-DE";
            case NetMessage.eLANGUAGE_CODE.LOCALE_JPN: return "ja-JP";
            case NetMessage.eLANGUAGE_CODE.LOCALE_FRN: return "fr-FR";
            case NetMessage.eLANGUAGE_CODE.LOCALE_ZHCN: return "zh-CN";
            case NetMessage.eLANGUAGE_CODE.LOCALE_ZHTW: return "zh-TW";
            default: return string.Empty;
        }
    }

    /// <summary>
    /// One language button per language, perRow to a row, starting at (marginX, marginY).
    /// </summary>
    public void BatchLocalizingButton(GuiControl parent, UI_OptionLanguageBtn[] buttons, float marginX, float offsetX, float marginY, float offsetY, int perRow)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            // Button i gets the language code with the same number, so array positions line up
            // with eLANGUAGE_CODE values. The column is i % perRow and the row is i / perRow; for
            // example, perRow 3 and i 4 give (marginX + offsetX, marginY + offsetY). perRow must
            // be above zero because it divides.
            buttons[i] = new UI_OptionLanguageBtn(parent, (NetMessage.eLANGUAGE_CODE)i, marginX + offsetX * (i % perRow), marginY + offsetY * (i / perRow));
        }
    }

    public void BuildFontLocale()
    {
        string locale = string.Empty;
        
        // The map is cleared first because Add throws on a key that already exists, and this
        // method runs on every LocalIndex assignment.
        m_dicFontLocale.Clear();

        // The suffix is whatever EnumToString writes for the current index. If it writes nothing,
        // the mapped names end in a bare underscore, such as font20_.
        gs.XMLUtil.EnumToString<NetMessage.eLANGUAGE_CODE>(m_nLocalIdx, ref locale, "LOCALE_");

        m_dicFontLocale.Add("font20", "font20_" + locale);
        m_dicFontLocale.Add("font30", "font30_" + locale);
        m_dicFontLocale.Add("font55", "font55_" + locale);
    }

    public void GetFontLocale(ref string strFont)
    {
        // Only font20, font30 and font55 are remapped. Any other name is left as passed, and so is
        // every name before the first LocalIndex assignment.
        if( m_dicFontLocale.ContainsKey(strFont) )
        {
            strFont = m_dicFontLocale[strFont];
        }
    }

    public string GetCDNLocalizedImgUrl(string url)
    {
        // A null or empty URL is handed back unchanged.
        if (url == string.Empty || url == null)
        {
            return url;
        }

        // A comma marks a localizable URL, and only the part before the first comma is used to
        // build the result.
        string[] multiLoc = url.Split(',');

        // 다국어 처리가 되여 있지 않은 경우
        if (multiLoc.Length < 2)
        {
            return url;
        }

        // 현재는 3개 이상 지원 안함.
        if (multiLoc.Length > 2)
        {
            Debug.LogError("ERROR : Localized Img Url is wrong.");
            // Callers must handle null here, unlike the unchanged return given for a URL without a
            // comma.
            return null;
        }

        // After splitting on '.', the second-to-last piece is the part just before the extension.
        // For example, img/event/banner.png with index 4 splits into img/event/banner and png, and
        // becomes img/event/banner_ENG.png.
        string[] dot = multiLoc[0].Split('.');
        string result = string.Empty;

        // This table maps the raw index to a tag without going through GetLocal. An index outside
        // 0–6 adds no tag, and the first part is returned as it was.
        switch (LocalizedMgr.Instance.LocalIndex)
        {
            case 0: dot[dot.Length - 2] += "_KOR"; break;
            case 4: dot[dot.Length - 2] += "_ENG"; break;
            case 6: dot[dot.Length - 2] += "_GER"; break;
            case 1: dot[dot.Length - 2] += "_JPN"; break;
            case 5: dot[dot.Length - 2] += "_FRN"; break;
            case 2: dot[dot.Length - 2] += "_ZHCN"; break;
            case 3: dot[dot.Length - 2] += "_ZHTW"; break;
        }

        // Rejoins the pieces with '.' between them, restoring the dots that Split removed.
        for (int i = 0; i < dot.Length; i++)
        {
            result += dot[i];

            if (i != dot.Length - 1)
            {
                result += ".";
            }
        }

        return result;
    }
}
