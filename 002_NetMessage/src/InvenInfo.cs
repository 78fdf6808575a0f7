/*
 * Reads one inventory step from XML: the current value, the next value, and the price type and
 * amount for moving between them.
 */
using UnityEngine;
using System.Xml;

public class InvenInfo
{
    public int  m_nKey;
    public int  m_nNextKey;
    public gs.PRICE_TYPE m_eType;
    public int  m_nBuy_Value;

    public bool Parse(XmlElement kElement)
    {
        m_nKey              = System.Convert.ToInt32(kElement.GetAttribute("INVENTORY_VALUE_NOW"));
        m_nNextKey          = System.Convert.ToInt32(kElement.GetAttribute("INVENTORY_VALUE_NEXT"));
        m_eType             = ParsePriceType(kElement.GetAttribute("BUY_TYPE"));
        m_nBuy_Value        = System.Convert.ToInt32(kElement.GetAttribute("BUY_VALUE"));
        
        return true;
    }
    gs.PRICE_TYPE ParsePriceType(string str)
    {
        // Matching ignores case. "sp" means cash, while "GP" and any other text, including empty,
        // fall back to game money.
        str = str.ToUpper();
        if (str == "SP")
        {
            return gs.PRICE_TYPE.PRICE_TYPE_CASH;
        }
        else if (str == "GP")
        {
            return gs.PRICE_TYPE.PRICE_TYPE_GAMEMONEY;
        }
        
        return gs.PRICE_TYPE.PRICE_TYPE_GAMEMONEY;
    }
}
