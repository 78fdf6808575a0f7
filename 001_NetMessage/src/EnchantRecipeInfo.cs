/*
 * Holds one enchant recipe row read from XML: an ID and the stat change applied on success and on
 * failure. Parse reads three integer attributes.
 */
using UnityEngine;
using System.Xml;

public class EnchantRecipeInfo
{
    private int m_ID;
    public int ID
    {
        get
        {
            return m_ID;
        }
    }

    private int m_SUCCESS_STAT_CHANGE;
    public int SUCCESS_STAT_CHANGE
    {
        get
        {
            return m_SUCCESS_STAT_CHANGE;
        }
    }

    private int m_FAIL_STAT_CHANGE;
    public int FAIL_STAT_CHANGE
    {
        get
        {
            return m_FAIL_STAT_CHANGE;
        }
    }

    public EnchantRecipeInfo()
    {

    }

    public bool Parse(XmlNode xn)
    {
        if (null == xn)
        {
            return false;
        }

        XmlElement xe = xn as XmlElement;
        int nResult = 0;

        // Each field is written only when its attribute parses, so a missing or non-numeric value
        // leaves that field at 0 on a fresh object.
        if ( int.TryParse(xe.GetAttribute("ID"), out nResult) == true )
        {
            m_ID = nResult;
        } 
        nResult = 0;

        if (int.TryParse(xe.GetAttribute("SUCCESS_STAT_CHANGE"), out nResult) == true)
        {
            m_SUCCESS_STAT_CHANGE = nResult;
        } 
        nResult = 0;

        if (int.TryParse(xe.GetAttribute("FAIL_STAT_CHANGE"), out nResult) == true)
        {
            m_FAIL_STAT_CHANGE = nResult;
        } 

        return true;
    }
}
