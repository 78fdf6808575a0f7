using System;
using System.Xml;

/// <summary>
/// The running coupon event: when it starts and ends, the lobby badge's animation and info button
/// look, and the prize its tip shows (and for how many seconds).
/// </summary>
public class CouponEvent
{
    public DateTime StartTime;
    public DateTime EndTime;
    public IKAniState s_topAni;
    public string s_InfoBtn = string.Empty;
    public int s_iItemIdx;
    public int s_tipTime;
    public string s_itemName = string.Empty;
    public TexInfo s_tipItemImg;

    public bool Parse(XmlElement kElement)
    {
        if (!DateTime.TryParse(kElement.GetAttribute("Start_Time"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out StartTime))
            return false;
        if (!DateTime.TryParse(kElement.GetAttribute("End_Time"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out EndTime))
            return false;
        s_topAni = new IKAniState(kElement.GetAttribute("Top_Ani"), true);
        s_InfoBtn = kElement.GetAttribute("Info_Btn");
        int.TryParse(kElement.GetAttribute("Tip_Item_Index"), out s_iItemIdx);
        int.TryParse(kElement.GetAttribute("Tip_Time"), out s_tipTime);
        return true;
    }
}
