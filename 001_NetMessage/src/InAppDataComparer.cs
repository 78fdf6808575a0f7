using System.Collections.Generic;

/// <summary>
/// The order of an in-app shop list: the monthly bundle first, then hot products, then by price
/// (cheapest first), then by shop id.
/// </summary>
public class InAppDataComparer : IComparer<InAppData>
{
    public int Compare(InAppData x, InAppData y)
    {
        bool xMonth = x._eInappType == NetMessage.eINAPP_TYPE.INAPP_MONTHBUY;
        bool yMonth = y._eInappType == NetMessage.eINAPP_TYPE.INAPP_MONTHBUY;
        if (xMonth != yMonth)
        {
            return xMonth ? -1 : 1;
        }
        if (x._bHot != y._bHot)
        {
            return x._bHot ? -1 : 1;
        }
        if (x._fPrice != y._fPrice)
        {
            return x._fPrice.CompareTo(y._fPrice);
        }
        return x._nShopId.CompareTo(y._nShopId);
    }
}
