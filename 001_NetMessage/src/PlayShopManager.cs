/*
 * Record types for play-shop XML rows, each filled from one element by its Parse method. The
 * single and multi shop data read their own attribute first, then hand the node to
 * PlayShopDataBase.Parse and return its result. The buy-set, effect and experience rows stand
 * alone. A missing or non-numeric attribute leaves its int field at 0, because int.TryParse writes
 * 0 on failure.
 */
using UnityEngine; 
using System.Xml;

public class PlayShopDataSingle : PlayShopDataBase
{
    public int _nTournamentIndex;

    #region Public Methods

    public PlayShopDataSingle()
    {

    }

    public override bool Parse(XmlNode xn)
    {
        XmlElement xElement = xn as XmlElement;
        // A missing or bad Tournament_Index sets 0.
        int.TryParse(xElement.GetAttribute("Tournament_Index"), out _nTournamentIndex);
        
        return base.Parse(xn);
    }

    #endregion
}

public class PlayShopDataMulti : PlayShopDataBase
{
    public int _nMinLv;
    public int _nMaxLv;

    #region Public Methods

    public PlayShopDataMulti()
    {

    }

    public override bool Parse(XmlNode xn)
    {
        XmlElement xElement = xn as XmlElement;
        // Level holds "min,max", so "10,20" gives 10 and 20. Any other number of comma parts
        // leaves both fields unchanged.
        string sAttr = xElement.GetAttribute("Level");
        string[] sArr = sAttr.Split(',');
        if (2 == sArr.Length)
        {
            int.TryParse(sArr[0], out _nMinLv);
            int.TryParse(sArr[1], out _nMaxLv);
        }

        return base.Parse(xn);
    }

    #endregion
}

public class PlayShopDataBuySet
{
    public int _nItemId;
    public int _nCount;
    public int _nShopId;

    public bool Parse(XmlNode xn)
    {
        XmlElement xe = xn as XmlElement;
        int.TryParse(xe.GetAttribute("Item_ID"), out _nItemId);
        int.TryParse(xe.GetAttribute("Count"), out _nCount );
        int.TryParse(xe.GetAttribute("Shop_ID"), out _nShopId);

        return true;
    }
}

public class PlayShopDataEffect
{
    /// <summary>
    /// The aliases share the value of the member they name, so either spelling compares equal.
    /// </summary>
    public enum ePlayShopEffect
    {
        eBACK,
        eDISTANCE,
        ePOWER,
        eIMPACT,
        eCONTROL,
        eSTAMINA,

        // spellings other screens ask for the same effects with
        ePLAYSHOP_EFFECT_BACKSPIN = eBACK,
        ePLAYSHOP_EFFECT_DISTANCE = eDISTANCE,
        PSEFF_USE_ITEM_ADD_DRIVERDISTANCE = eDISTANCE,
        PSEffect_DriverAblity = eDISTANCE,
        SHOP_EFFECT_DISTANCEMETER = eDISTANCE,
        ePlayShopEffect_ADDER_ABT_DISTANCE = eDISTANCE,
        eePlayShopEftAddDriverDistance = eDISTANCE,
        PARTS_ABILITY = ePOWER,
    }

    public int _nItemId;
    public ePlayShopEffect _eEffect;
    public int _nValue;

    public bool Parse(XmlNode xn)
    {
        XmlElement xe = xn as XmlElement;

        int.TryParse(xe.GetAttribute("Item_ID"), out _nItemId);
        string sAttr = xe.GetAttribute("Effect");
        sAttr = sAttr.ToUpper();
        // The lookup name is "e" plus the upper-cased Effect text, so "distance" becomes
        // "eDISTANCE".
        gs.XMLUtil.StringToEnum<ePlayShopEffect>("e" + sAttr, ref _eEffect);
        int.TryParse(xe.GetAttribute("Value"), out _nValue);

        return true;
    }
}

public class PlayShopDataExp
{
    public int _nUserExp;
    public int _nShopId;

    public bool Parse(XmlNode xn)
    {
        XmlElement xe = xn as XmlElement;
        // Only this row checks for a non-element node, returning false instead of calling
        // GetAttribute on null.
        if (null == xe)
            return false;

        int.TryParse(xe.GetAttribute("User_Exp"), out _nUserExp );
        int.TryParse(xe.GetAttribute("ShopID"), out _nShopId);

        return true;
    }
}
