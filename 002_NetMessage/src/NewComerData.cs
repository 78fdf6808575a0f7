/*
 * Loads newcomer-guide settings from the GAMEDATA/NewbieGuideScript XML and answers level, grade
 * and game-mode checks against them. NewcomerManager's constructor runs Init, which calls Parse.
 * Parse fills one NewComerDataDist from the first Maxpower_Control_Info element plus every
 * Maxpower_Item_Info element, and one NewComerDataGreenGuide from the first
 * Greenguide_Control_Info element. Each is stored only if its ParseData returns true.
 * GetNewComerMaxDist and GetNewComerGreenGuide return the stored object of their type, or a fresh
 * default one.
 */
using NetMessage;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class NewComerData
{
    protected int m_iMinLimitedLv;
    protected int m_iMaxLimitedLv;
    protected NetMessage.eCHAR_GRADE m_eMinGrade;
    protected NetMessage.eCHAR_GRADE m_eMaxGrade;
    protected List<NetMessage.eGAME_MODE_> m_lstGameMode;
    protected NEWCOMER_TYPE m_eType = NEWCOMER_TYPE.NEWCOMER_TYPE_END;

    /// <summary>
    /// Subclass constructors run this first, so they start with levels 20 to 100, CHAR_ALL grades
    /// and an empty mode list until ParseData replaces these values.
    /// </summary>
    public NewComerData()
    {
        m_eType = NEWCOMER_TYPE.NEWCOMER_TYPE_MAX_DIST;
        m_iMinLimitedLv = 20;
        m_iMaxLimitedLv = 100;

        m_eMinGrade = NetMessage.eCHAR_GRADE.CHAR_ALL;
        m_eMaxGrade = NetMessage.eCHAR_GRADE.CHAR_ALL;

        if (null == m_lstGameMode)
            m_lstGameMode = new List<eGAME_MODE_>();
        m_lstGameMode.Clear();
    }
    /// <summary>
    /// Unlike the parameterless constructor, this one leaves both grades at eCHAR_GRADE's zero
    /// value instead of CHAR_ALL.
    /// </summary>
    public NewComerData(NEWCOMER_TYPE etype, int min_lv = 20,  int max_lv = 100)
    {
        m_eType = etype;
        m_iMinLimitedLv = min_lv;
        m_iMaxLimitedLv = max_lv;

        if (null == m_lstGameMode)
            m_lstGameMode = new List<eGAME_MODE_>();
        m_lstGameMode.Clear();

    }
    public int LimitedMinLevel { get { return m_iMinLimitedLv; } }
    public int LimitedMaxLevel { get { return m_iMaxLimitedLv; } }

    public NetMessage.eCHAR_GRADE MinGrade{ get { return m_eMinGrade; }  }
    public NetMessage.eCHAR_GRADE MaxGrade { get { return m_eMaxGrade; }  }

    public virtual bool CheckCondition()
    {
        return false;
    }
    /// <summary>
    /// Both bounds are inclusive: with 20 and 100, levels 20 and 100 pass while 19 and 101 fail;
    /// missing level attributes in ParseData leave both bounds at 0.
    /// </summary>
    public bool CheckLevel(int my_lv)
    {
        if ((m_iMinLimitedLv <= my_lv) && (m_iMaxLimitedLv >= my_lv))
            return true;

        return false;
    }
    /// <summary>
    /// CHAR_ALL at both ends accepts any grade; otherwise the grades' enum values are compared
    /// inclusively, and a CHAR_ALL on just one end is compared by its value too.
    /// </summary>
    public bool CheckGrade(NetMessage.eCHAR_GRADE my_grade)
    {
        if (m_eMinGrade == eCHAR_GRADE.CHAR_ALL && m_eMaxGrade == eCHAR_GRADE.CHAR_ALL)
            return true;

        if ((m_eMinGrade <= my_grade) && (m_eMaxGrade >= my_grade))
            return true;

        return false;
    }
    public bool CheckLevelAndGrade(int my_lv, NetMessage.eCHAR_GRADE my_grade)
    {
        if (CheckLevel(my_lv) && CheckGrade(my_grade))
            return true;

        return false;
    }
    /// <summary>
    /// An empty list means no mode qualifies, not that every mode does.
    /// </summary>
    public bool CheckGameMode(NetMessage.eGAME_MODE_ gamemode)
    {
        if (m_lstGameMode.Count <= 0)
            return false;
        
        return m_lstGameMode.Contains(gamemode)  ;
    }
}

//하수 가이드
public class NewComerDataShotGuide : NewComerData
{
    public NewComerDataShotGuide()
    {
        m_eType = NEWCOMER_TYPE.NEWCOMER_TYPE_SHOT_GUIDE;
    }
} 
public class NewComerDataGreenGuide : NewComerData
{
    public NewComerDataGreenGuide()
    {
        m_eType = NEWCOMER_TYPE.NEWCOMER_TYPE_GREEN_GUIDE;
    }

    /// <summary>
    /// A missing or unparsable level becomes 0, and a missing or unknown grade becomes CHAR_ALL;
    /// game modes are not read, so CheckGameMode stays false. Returns false only for a null
    /// element.
    /// </summary>
    public bool ParseData(System.Xml.XmlElement xeCondition)
    {
        if (null == xeCondition)
            return false;

        if (!xeCondition.HasAttribute("G.MinLevel") || !int.TryParse(xeCondition.GetAttribute("G.MinLevel"), out m_iMinLimitedLv))
            m_iMinLimitedLv = 0;

        if (!xeCondition.HasAttribute("G.MaxLevel") || !int.TryParse(xeCondition.GetAttribute("G.MaxLevel"), out m_iMaxLimitedLv))
            m_iMaxLimitedLv = 0;


        // The value is upper-cased and prefixed, so an attribute value x is looked up as the enum
        // name CHAR_X.
        if (!xeCondition.HasAttribute("G.MinGrade") || !gs.XMLUtil.StringToEnum<NetMessage.eCHAR_GRADE>("CHAR_" + xeCondition.GetAttribute("G.MinGrade").ToUpper(), ref m_eMinGrade))
            m_eMinGrade = NetMessage.eCHAR_GRADE.CHAR_ALL;


        if (!xeCondition.HasAttribute("G.MaxGrade") || !gs.XMLUtil.StringToEnum<NetMessage.eCHAR_GRADE>("CHAR_" + xeCondition.GetAttribute("G.MaxGrade").ToUpper(), ref m_eMaxGrade))
            m_eMaxGrade = NetMessage.eCHAR_GRADE.CHAR_ALL;

        return true;
    }
}

public class NewComerDataDist : NewComerData
{
    public class LimitItem
    {
        gs.ITEM_TYPE m_eType;
        ItemBase m_item;
        int m_iLimited_Enchant;
        int m_iLimited_Min_Enchant;
        float m_fEnchantMaxRatio = 6.4f;

        
        public LimitItem(ItemBase item, int minEnchant = 0, int maxEnchant = 13, float enchantMaxRatio = 6.4f)
        {
            m_item = item;
            m_eType = (null != item) ? m_item.m_eItemType : gs.ITEM_TYPE.ITEM_TYPE_MAX;
            m_iLimited_Enchant = maxEnchant;
            m_iLimited_Min_Enchant = minEnchant;
            m_fEnchantMaxRatio = enchantMaxRatio;
        }

        /// <summary>
        /// Returns the item only when its own type is club, golf bag or club cover and the matching
        /// cast succeeds; any other type, a null item or a failed cast gives null.
        /// </summary>
        public ItemBase BaseItem
        {
            get
            {
                if (m_eType == gs.ITEM_TYPE.ITEM_TYPE_CLUB)
                    return m_item as ItemClub;
                else if (m_eType == gs.ITEM_TYPE.ITEM_TYPE_GOLFBAG)
                    return m_item as ItemGolfBag;
                else if (m_eType == gs.ITEM_TYPE.ITEM_TYPE_CLUBCOVER)
                    return m_item as ItemCover;
                return null;
            }
        }
        public int LimitedEnchant
        {
            get
            {
                return m_iLimited_Enchant;
            }
        }
        public int LimitedMinEnchant
        {
            get
            {
                return m_iLimited_Min_Enchant;
            }
        }
        public float EnchantMaxRatio
        {
            get
            {
                return m_fEnchantMaxRatio;
            }
        }
    }

    /// <summary>
    /// Keyed by the ITEMType read from XML; a second entry of the same type is logged and dropped,
    /// so the first one is kept.
    /// </summary>
    protected Dictionary<gs.ITEM_TYPE, LimitItem> m_dicLimitItem;

    const int DEFAULT_CLUB_ITEMID = 20028;
    const int DEFAULT_GOLFBAG_ITEMID = 50005;
    const int DEFAULT_COVER_ITEMID = 55007;

    bool m_blnActive;

    public bool IsActive { get { return m_blnActive; } }

    public NewComerDataDist()
    {
        m_eType = NEWCOMER_TYPE.NEWCOMER_TYPE_MAX_DIST;
        m_dicLimitItem = new Dictionary<gs.ITEM_TYPE, LimitItem>();
    }

    /// <summary>
    /// Returns false only for a null argument, and true even when no item entry was usable.
    /// </summary>
    public bool ParseData(System.Xml.XmlElement xeCondition, System.Xml.XmlNodeList xnItemList)
    {
        if (null == xnItemList || null == xeCondition)
            return false;

        if (!xeCondition.HasAttribute("Active") || !bool.TryParse(xeCondition.GetAttribute("Active"), out m_blnActive))
            m_blnActive = false;

        if (!xeCondition.HasAttribute("P.MinLevel") || !int.TryParse(xeCondition.GetAttribute("P.MinLevel"), out m_iMinLimitedLv))
            m_iMinLimitedLv = 0;
     

        if (!xeCondition.HasAttribute("P.MaxLevel") || !int.TryParse(xeCondition.GetAttribute("P.MaxLevel"), out m_iMaxLimitedLv))
            m_iMaxLimitedLv = 0;


        if (!xeCondition.HasAttribute("P.MinGrade") || !gs.XMLUtil.StringToEnum<NetMessage.eCHAR_GRADE>("CHAR_" + xeCondition.GetAttribute("P.MinGrade").ToUpper(), ref m_eMinGrade))
            m_eMinGrade = NetMessage.eCHAR_GRADE.CHAR_ALL;


        if (!xeCondition.HasAttribute("P.MaxGrade") || !gs.XMLUtil.StringToEnum<NetMessage.eCHAR_GRADE>("CHAR_" + xeCondition.GetAttribute("P.MaxGrade").ToUpper(), ref m_eMaxGrade))
            m_eMaxGrade = NetMessage.eCHAR_GRADE.CHAR_ALL;

        // GetAttribute gives an empty string for a missing attribute, which splits into no
        // entries. Entries are not trimmed: "a,,b" yields a and b, but " b" keeps its space and
        // won't match an enum name.
        string[] sGameMode = xeCondition.GetAttribute("Game_Mode").Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

        foreach(string s in sGameMode)
        {
            eGAME_MODE_ bGameMode = eGAME_MODE_.MAX_GAME_MODE;
            if (gs.XMLUtil.StringToEnum<eGAME_MODE_>("GAME_MODE_" + s.ToUpper(), ref bGameMode) && !m_lstGameMode.Contains(bGameMode))
                m_lstGameMode.Add(bGameMode);
        }

        foreach (System.Xml.XmlNode xn in xnItemList)
        {
            System.Xml.XmlElement xe = xn as System.Xml.XmlElement;
            gs.ITEM_TYPE eItemType = gs.ITEM_TYPE.ITEM_TYPE_MAX;

            if (!xe.HasAttribute("ITEMType") || !gs.XMLUtil.StringToEnum<gs.ITEM_TYPE>("ITEM_TYPE_" + xe.GetAttribute("ITEMType").ToUpper(), ref eItemType))
                continue;

            // This placeholder survives only when subItemID is missing or not an integer and the
            // type has no default below; a failed ItemManager lookup leaves null instead.
            ItemBase item = new ItemBase();

            int iMinEnchant = 0;
            int iMaxEnchant = 13;
            float fEnchantMaxRatio = 6.4f;

            // P.EnchantCount becomes the minimum and G.EnchantCount the maximum; a missing value
            // gives 0, not LimitItem's default maximum of 13.
            if (!xe.HasAttribute("P.EnchantCount") || !int.TryParse(xe.GetAttribute("P.EnchantCount"), out iMinEnchant))
                iMinEnchant = 0;
            if (!xe.HasAttribute("G.EnchantCount") || !int.TryParse(xe.GetAttribute("G.EnchantCount"), out iMaxEnchant))
                iMaxEnchant = 0;
            // The invariant culture makes "6.4" parse with a dot whatever the system locale.
            if (!xe.HasAttribute("variable") || !float.TryParse(xe.GetAttribute("variable"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fEnchantMaxRatio))
                fEnchantMaxRatio = 6.4f;

            int iitemId = DEFAULT_CLUB_ITEMID;

            // Falls back to the type's default item id when subItemID is missing, is not an
            // integer, or is unknown to ItemManager; for a type outside the three cases the item
            // is left as it was.
            if (!xe.HasAttribute("subItemID") || !int.TryParse(xe.GetAttribute("subItemID"), out iitemId) || null == (item = Singleton<ItemManager>.Instance.GetItem(iitemId)))
            {
                switch (eItemType)
                {
                    case gs.ITEM_TYPE.ITEM_TYPE_CLUB:
                        item = Singleton<ItemManager>.Instance.GetItem(DEFAULT_CLUB_ITEMID);
                        break;
                    case gs.ITEM_TYPE.ITEM_TYPE_GOLFBAG:
                        item = Singleton<ItemManager>.Instance.GetItem(DEFAULT_GOLFBAG_ITEMID);
                        break;
                    case gs.ITEM_TYPE.ITEM_TYPE_CLUBCOVER:
                        item = Singleton<ItemManager>.Instance.GetItem(DEFAULT_COVER_ITEMID);
                        break;
                }
            }

            // The LimitItem takes its type from the looked-up item, not from eItemType, so
            // BaseItem follows the item's own m_eItemType even though the dictionary key comes
            // from XML.
            LimitItem Litem = new LimitItem(item, iMinEnchant, iMaxEnchant, fEnchantMaxRatio);
            if (m_dicLimitItem.ContainsKey(eItemType))
            {
                Singleton<LogManager>.Instance.LogCrash("Duplication Item Type ( "+ eItemType.ToString()+" )");
            }
            else
                m_dicLimitItem.Add(eItemType, Litem);
        }        

        return true;
    }

    public LimitItem GetItem(gs.ITEM_TYPE type)
    {
        if (m_dicLimitItem.ContainsKey(type))
            return m_dicLimitItem[type];
        return null;
    }
}

public class NewcomerManager : Singleton<NewcomerManager>
{
    public NewcomerManager()
    {
        // The XML is loaded during construction.
        Init();
    }

    List<NewComerData> m_lstNewcomerData;
    public List<NewComerData> ListNewcomerData
    {
        get
        {
            if (null == m_lstNewcomerData)
            {
                m_lstNewcomerData = new List<NewComerData>();
                m_lstNewcomerData.Clear();
            }
            return m_lstNewcomerData;
        }
    }


    void Init()
    {
        // Must exist before Parse, which clears this list and adds to it.
        m_lstNewcomerData = new List<NewComerData>();
        if (!Parse("GAMEDATA/NewbieGuideScript"))
        {
            Singleton<LogManager>.Instance.LogError("NewcomerManager] There is not file.");
        }
    }
    /// <summary>
    /// Returns false only when XMLDoc reports the file missing, and true otherwise, even if neither
    /// section was stored. It clears the list first, so calling it again replaces the data;
    /// afterwards the list holds at most one Dist entry followed by at most one green-guide entry.
    /// </summary>
    public bool Parse(string filename)
    {
        XMLDoc xml = new XMLDoc(filename, false);
 
        if (xml.FileNotFount)
            return false;

        m_lstNewcomerData.Clear();

        System.Xml.XmlNodeList xnMaxpowerItemList = xml.SelectNodes("/db/Maxpower_Item_Set/Maxpower_Item_Info");
        //하수수첩 파싱
        System.Xml.XmlNodeList xnMaxpowerInfo = xml.SelectNodes("/db/Maxpower_Control_Set/Maxpower_Control_Info");
        // Only the first control element is used; if there is none, the indexer yields null,
        // ParseData returns false and nothing is added.
        System.Xml.XmlElement xnMaxInfo = xnMaxpowerInfo[0] as System.Xml.XmlElement;
        NewComerDataDist dataDist = new NewComerDataDist();
        if (dataDist.ParseData(xnMaxInfo, xnMaxpowerItemList))
            m_lstNewcomerData.Add(dataDist);


        //퍼팅 가이드
        System.Xml.XmlNodeList xnGreenGuideInfo = xml.SelectNodes("/db/Greenguide_Control_Set/Greenguide_Control_Info");   
        System.Xml.XmlElement xnGreenInfo = xnGreenGuideInfo[0] as System.Xml.XmlElement;
        NewComerDataGreenGuide data = new NewComerDataGreenGuide();
        if(data.ParseData(xnGreenInfo))
            m_lstNewcomerData.Add(data);

        return true;
    }

    /// <summary>
    /// Returns the first green-guide entry in list order. With none stored, it returns a new object
    /// with the base defaults (levels 20 to 100, CHAR_ALL grades) that is not stored, so each such
    /// call builds a new one.
    /// </summary>
    public NewComerDataGreenGuide GetNewComerGreenGuide()
    {

        foreach (NewComerData data in m_lstNewcomerData)
        {
            NewComerDataGreenGuide retData = data as NewComerDataGreenGuide;
            if (null != retData)
                return retData;
        }

        return new NewComerDataGreenGuide();
    }
    /// <summary>
    /// Uses the same search for the Dist entry; the fallback is inactive and has no limit items or
    /// game modes, so GetItem returns null and CheckGameMode returns false.
    /// </summary>
    public NewComerDataDist GetNewComerMaxDist()
    {
        foreach (NewComerData data in m_lstNewcomerData)
        {
            NewComerDataDist retData = data as NewComerDataDist;
            if (null != retData)
                return retData;
        }
        return new NewComerDataDist();
    }
}//Class : NewcomerManager

