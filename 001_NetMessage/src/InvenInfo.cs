/*
 * Reads one inventory row from XML: the current and next INVENTORY_VALUE, and the price type and
 * amount taken from BUY_TYPE and BUY_VALUE.
 */
using System;
using System.Xml;
using gs;

public class InvenInfo
{
    public int m_nKey;
    public int m_nNextKey;

    public PRICE_TYPE m_eType;
    public int m_nBuy_Value;


    public InvenInfo()
    {
  
    }

    public bool Parse(XmlElement kElement)
    {
        // Convert.ToInt32 throws on an empty or non-numeric attribute, so all three numbers are
        // required.
        m_nKey = Convert.ToInt32(kElement.GetAttribute("INVENTORY_VALUE_NOW"));
        m_nNextKey = Convert.ToInt32(kElement.GetAttribute("INVENTORY_VALUE_NEXT")); 
        m_eType = ParsePriceType(kElement.GetAttribute("BUY_TYPE"));
        m_nBuy_Value = Convert.ToInt32(kElement.GetAttribute("BUY_VALUE"));

        return true;
    }

    private PRICE_TYPE ParsePriceType(String str)
    {
        // Upper-casing makes the match case-insensitive; only SP selects SP_PRICE, and GP or any
        // other text gives GP_PRICE.
        str = str.ToUpper();

        if (str == "SP")
            return PRICE_TYPE.SP_PRICE;

        else if (str == "GP")
            return PRICE_TYPE.GP_PRICE;

        else
            return PRICE_TYPE.GP_PRICE;
    }
}
