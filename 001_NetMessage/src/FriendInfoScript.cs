/*
 * Parses friend-info screen configuration from XML: PageInfo describes a page and maps its title
 * to a FriendsInfoType, and BaseInfo describes one entry and maps Info_Type to a BaseInfoType.
 * Both Parse methods return false for inactive entries as well as for errors, so a false result
 * alone does not tell the two apart.
 */
using gs;
using System;
using UnityEngine;
using System.Xml;

public class PageInfo
{
    public bool                 mActive;
    public int                  mPageIndex;
    public string               mPageTitle;
    public FriendsInfoType      mInfoType;

    public PageInfo() { }

    /// <summary>
    /// Reads Active first and stops at once when it is false, leaving index, title and type unset;
    /// conversion errors show a message box and also return false.
    /// </summary>
    public bool Parse(XmlElement kElement)
    {
        try
        {
            mActive 		= Convert.ToBoolean(kElement.GetAttribute("Active"));
            if (mActive == false) { return false; }
            mPageIndex 		= Convert.ToInt32(kElement.GetAttribute("Page_Index"));
            mPageTitle 		= kElement.GetAttribute("Page_Title");
            mInfoType       = getType(mPageTitle); 
        }
        catch (Exception)
        {
            new UI_MessageBoxOK("Friendinfoscript PageInfo Parsing error",ConstEHeader.EHTYPE.EH_NONE);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Matches the page title exactly and case-sensitively; any other title gives NONE.
    /// </summary>
    private FriendsInfoType getType(string title)
    {
        if (title == "BaseInfo")
            return FriendsInfoType.BASE_INFO;
        else if (title == "RecordInfo")
            return FriendsInfoType.RECORD_INFO;
        else if (title == "TrophyInfo")
            return FriendsInfoType.TROPHYINFO;

        return FriendsInfoType.NONE;
    }
}


public class BaseInfo
{
    public bool                 mActive;
    public int                  mInfoIndex;
    public string               mInfoTitleKey;
    public string               mInfoCountKey;
    public BaseInfoType         mInfoType;

    public BaseInfo() { }

    /// <summary>
    /// Stops early for inactive entries in the same way as PageInfo.Parse.
    /// </summary>
    public bool Parse(XmlElement kElement)
    {
        try
        {
            mActive 		= Convert.ToBoolean(kElement.GetAttribute("Active"));
            if (mActive == false) { return false; }
            mInfoIndex 		= Convert.ToInt32(kElement.GetAttribute("Info_Index"));
            mInfoTitleKey 	= kElement.GetAttribute("Info_Title_KEY");
            mInfoCountKey 	= kElement.GetAttribute("Info_Count_KEY");
            // Info_Type is upper-cased and prefixed, so "abc" is looked up as "BASE_INFO_ABC"; a
            // failed lookup is logged as a warning and falls back to NONE without failing the
            // parse.
            if (false == XMLUtil.StringToEnum<BaseInfoType>("BASE_INFO_" + kElement.GetAttribute("Info_Type").ToUpper(), ref mInfoType))
            {
                Singleton<LogManager>.Instance.LogWarning("failed to make  BaseInfoType : " + kElement.GetAttribute("Info_Type"));
                mInfoType = BaseInfoType.NONE;
            }
        }
        catch(Exception)
        {
            new UI_MessageBoxOK("Friendinfoscript BaseInfo Parsing error",ConstEHeader.EHTYPE.EH_NONE);
            return false;
        }
        return true;
    }
}
