/*
 * Parses one in-app shop entry: its billing service type and the bundle sold under the second shop
 * id, with that bundle's images, period group and optional sale window.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using gs;
using NetMessage;

/// </summary>
public class ShopInAppData
{
    public NetMessage.eBILLING_SERVICE_TYPE billingservicetype;

    public int monthbuyshopid;
    public string monthbuyshopimage;
    public string monthbuyinappimage;
    public bool monthbuytimelimit;
    public DateTime monthbuystarttime;
    public DateTime monthbuyendtime;
    public int monthbuygroup;

    public ShopInAppData()
    {
    }

    public bool Parse(XmlNode xn)
    {
        XmlElement element = xn as XmlElement;

        // An Object_Set that does not convert makes Parse return false before any other field is
        // set.
        if (!gs.XMLUtil.StringToEnum(element.GetAttribute("Object_Set"), ref billingservicetype))
        {
            return false;
        }

        monthbuyshopid = int.Parse(element.GetAttribute("ShopID_2"));
        monthbuyshopimage = element.GetAttribute("ShopID_2_Image_1");
        monthbuyinappimage = element.GetAttribute("ShopID_2_Image_2");
        // The bundle's period group: a bundle may be bought once per group (InAppManager.IsInAppMonthBuy).
        int.TryParse(element.GetAttribute("ShopID_2_Group"), out monthbuygroup);

        string stime = element.GetAttribute("ShopID_2_STime");
        string etime = element.GetAttribute("ShopID_2_ETime");

        // The sale window applies only when neither time is "0"; otherwise the start and end times
        // keep their previous values.
        monthbuytimelimit = (stime != "0" && etime != "0") ? true : false;

        if (monthbuytimelimit)
        {
            monthbuystarttime = DateTime.Parse(stime);
            monthbuyendtime = DateTime.Parse(etime);
        }

        return true;
    }
}
