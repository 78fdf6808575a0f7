/*
 * Reads one exception item row: an item id and the key of the popup description shown for it.
 * ParseData requires Itemid to be a whole number and copies Popup_Desc_Key unchanged.
 */
using System.Xml;
using UnityEngine;
/// <summary>
/// 팝업메세지 출력정보.
/// </summary>
public class ExceptionItemInfo
{
    public ExceptionItemInfo()
    {

    }

    private int m_iItemID;
    public int ItemID
    {
        get
        {
            return m_iItemID;
        }
    }
    public string m_strComment;
    
    public bool ParseData(XmlElement xe)
    {
        // XML attribute names are case-sensitive, so this row must spell the id attribute
        // "Itemid", unlike the "ITEMID" that the material and support item tables read.
        if (!int.TryParse(xe.GetAttribute("Itemid"), out m_iItemID))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] ExceptionItemInfo Parse error!! - Itemid is " + xe.GetAttribute("Itemid"));
            return false;
        }
        // A missing Popup_Desc_Key is stored as an empty string, and its value is not checked.
        this.m_strComment = xe.GetAttribute("Popup_Desc_Key");
        return true;
    }
}
