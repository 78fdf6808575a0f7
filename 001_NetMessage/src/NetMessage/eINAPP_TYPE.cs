namespace NetMessage
{
    /// <summary>
    /// How an in-app product is sold.
    /// </summary>
    public enum eINAPP_TYPE
    {
        INAPP_NORMAL = 0,
        INAPP_MONTHBUY = 1,
        MONTH_BUY = INAPP_MONTHBUY,
        INAPP_BUNDLE_SCROLL = 2,
        INAPP_BUNDLE_MONTHLYBUY = 3,
        RANDOM_GOLF_BALL_SUPER_STAR = 4,
    }
}
