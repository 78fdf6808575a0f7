/*
 * Holds an in-app product's price in one currency: its currency code with its sale and regular
 * prices, filled by the constructor.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using gs;
using NetMessage;


public class InAppCurrencyData
{
    public float mSalePrice = 0f;
    public float mPrice = 0f;
    public string mCurrencyCode = string.Empty;

    /// <summary>
    /// The sale price comes before the regular price, so swapping these arguments swaps the two
    /// prices.
    /// </summary>
    public InAppCurrencyData(string currency, float salePrice, float price)
    {
        mCurrencyCode = currency;
        mSalePrice = salePrice;
        mPrice = price;
    }
}
