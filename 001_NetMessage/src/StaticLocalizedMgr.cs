/*
 * Keeps its own language index and a table of loading-screen texts read from
 * /db/LoadingTextSet/LoadingText. It answers text, font-name, flag-name and CDN image-name queries
 * the same way LocalizedMgr does, but separately from it. Parse must run before lookups; until
 * then every text lookup returns an empty string. This index and LocalizedMgr's index are set
 * separately, and setting this one also rebuilds this class's own font-name map.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

// 조건부 서버로딩 화면 문구 다국어 처리 class : GKA-11363
public class StaticLocalizedMgr : Singleton<StaticLocalizedMgr>
{
    /// <summary>
    /// Read by the lookups as an eLANGUAGE_CODE value; 0 until something assigns it.
    /// </summary>
    private int m_nLocalIdx = 0;
    public int LocalIndex
    {
        get { return this.m_nLocalIdx; }
        set 
        { 
            // Every assignment rebuilds the font map, so the index should be changed through this
            // property.
            this.m_nLocalIdx = value;
            this.BuildFontLocale();
        }
    }

    /// <summary>
    /// Loading texts by key. Only the first entry for each key is kept.
    /// </summary>
    private Dictionary<string, LocalString> m_dicLocalText = new Dictionary<string, LocalString>();
    /// <summary>
    /// Flag records keyed by country code, read by GetCountryFlagName.
    /// </summary>
    private Dictionary<string, CountryFlag> m_dicCountryFlag = new Dictionary<string, CountryFlag>();
    // key : default font size key (ex. font20), value : locale font size key (ex. font20_KOR)
    private Dictionary<string, string> m_dicFontLocale = new Dictionary<string, string>();

    public void Parse(string filename)
    {
        XMLDoc doc = new XMLDoc(filename, false);

        // Only LoadingText elements are read. A missing language attribute becomes an empty
        // string.
        XmlNodeList list = doc.SelectNodes("/db/LoadingTextSet/LoadingText");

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

            // A repeated KEY is logged and skipped, so reloading a file keeps the old text for
            // keys already present.
            if (m_dicLocalText.ContainsKey(key))
            {
                LogManager.Instance.LogUnity("Duplicated LocalText Key:" + key);
            }
            else
            {
                m_dicLocalText.Add(key, data);
            }
        }
    }

    public string GetLocal
    {
        get
        {
            // An index outside the seven codes logs an error and gives "ENG".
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

        // A missing key gives empty text, and so does an unknown langCode after it is logged.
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
            LogManager.Instance.LogError("Not find localiz num");
            break;
        }
            
        return strText;
    }

    public string GetLocalText(string key)
    {
        string strText = string.Empty;

        if (m_dicLocalText.ContainsKey(key) == false)
            return strText;

        // An unknown index is logged and gives empty text, not the English fallback that GetLocal
        // uses.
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

    public TexInfo GetCountryFlag(string countryCode)
    {
        string flagFilename = GetCountryFlagName(countryCode);
        
        // The flag name, including the fallback name, is passed to TaiManager for the texture.
        return TaiManager.Instance.GetTexInfo(flagFilename);
    }

    public string GetCountryFlagName(string countryCode)
    {
        if (m_dicCountryFlag.ContainsKey(countryCode) == false)
        {
            return "country/region_flag_idx999";
        }

        int flagIndex = m_dicCountryFlag[countryCode].flagIndex;

        // Pads to three digits, so a flagIndex of 42 gives country/region_flag_idx042. An unknown
        // code gives the idx999 name.
        return string.Format("country/region_flag_idx{0:000}", flagIndex);
    }

    public void BuildFontLocale()
    {
        string locale = string.Empty;
        
        // The map is cleared first because Add throws on an existing key, and this method runs on
        // every index change.
        m_dicFontLocale.Clear();

        // The suffix is what EnumToString writes for this class's index. If nothing is written,
        // names end in a bare underscore, such as font20_.
        gs.XMLUtil.EnumToString<NetMessage.eLANGUAGE_CODE>(m_nLocalIdx, ref locale, "LOCALE_");

        m_dicFontLocale.Add("font20", "font20_" + locale);
        m_dicFontLocale.Add("font30", "font30_" + locale);
        m_dicFontLocale.Add("font55", "font55_" + locale);
    }

    public void GetFontLocale(ref string strFont)
    {
        // Only the three mapped names change. Other names are left as passed, and so is every name
        // before LocalIndex is first set.
        if( m_dicFontLocale.ContainsKey(strFont) )
        {
            strFont = m_dicFontLocale[strFont];
        }
    }

    public string GetCDNLocalizedImgUrl(string url)
    {
        if (url == string.Empty || url == null)
        {
            // A null or empty URL comes back unchanged.
            return url;
        }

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
            // More than one comma gives null, so callers must expect null as well as the input
            // URL.
            return null;
        }

        // The tag goes on the piece before the last dot. For example, img/load/bg.png with index 0
        // becomes img/load/bg_KOR.png.
        string[] dot = multiLoc[0].Split('.');
        string result = string.Empty;

        // Reads this class's own index and maps it through a table of raw numbers. Indexes outside
        // 0–6 add no tag.
        switch (StaticLocalizedMgr.Instance.LocalIndex)
        {
        case 0: dot[dot.Length - 2] += "_KOR"; break;
        case 4: dot[dot.Length - 2] += "_ENG"; break;
        case 6: dot[dot.Length - 2] += "_GER"; break;
        case 1: dot[dot.Length - 2] += "_JPN"; break;
        case 5: dot[dot.Length - 2] += "_FRN"; break;
        case 2: dot[dot.Length - 2] += "_ZHCN"; break;
        case 3: dot[dot.Length - 2] += "_ZHTW"; break;
        }

        // Rejoins the pieces with the dots that Split removed.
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
