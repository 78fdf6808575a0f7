using System.Xml;

/// <summary>
/// How a round earns coupons: in a game mode, a round of s_courseIdx holes gives s_couponCnt
/// coupons.
/// </summary>
public class CouponCondition
{
    public GameModeInfo.eGAME_MODE_INFO s_gameMode;
    public int s_courseIdx;
    public int s_couponCnt;

    public bool Parse(XmlElement kElement)
    {
        if (!gs.XMLUtil.StringToEnum<GameModeInfo.eGAME_MODE_INFO>("eGAME_MODE_" + kElement.GetAttribute("Game_Mode").ToUpper(), ref s_gameMode))
            return false;
        if (!int.TryParse(kElement.GetAttribute("Hole_Count"), out s_courseIdx))
            return false;
        int.TryParse(kElement.GetAttribute("Coupon_Count"), out s_couponCnt);
        return true;
    }
}
