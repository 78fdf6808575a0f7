using System.Xml;

/// <summary>
/// A prize of the coupon event: what it gives (an item, or a named prize of its own with an
/// image), how many coupons one try takes, the tries already made (from the server), and its kind:
/// a coupon draw, a sure prize at 100 coupons, or a scratch.
/// </summary>
public class CouponItem
{
    public enum eCouponItemType
    {
        TYPE_COUPON_ITEM_COUPON = 0,
        TYPE_COUPON_ITEM_100,
        TYPE_COUPON_ITEM_SCRATCH,
    }

    public int s_Index;
    public eCouponItemType s_ItemType = eCouponItemType.TYPE_COUPON_ITEM_COUPON;
    public ItemBase s_Item;
    public int s_ItemCnt;
    public TexInfo s_ItemImg;
    public string s_ItemName = string.Empty;
    public string s_strDecs = string.Empty;
    public int s_NeedCoupon = 1;
    public int s_TryCnt;

    public bool Parse(XmlElement kElement)
    {
        if (!int.TryParse(kElement.GetAttribute("Index"), out s_Index))
            return false;
        gs.XMLUtil.StringToEnum<eCouponItemType>("TYPE_COUPON_ITEM_" + kElement.GetAttribute("Type").ToUpper(), ref s_ItemType);

        int itemId;
        if (int.TryParse(kElement.GetAttribute("Item_ID"), out itemId) && itemId > 0)
            s_Item = Singleton<ItemManager>.Instance.GetItem(itemId);
        int.TryParse(kElement.GetAttribute("Item_Count"), out s_ItemCnt);
        s_ItemImg = TaiManager.Instance.GetInfo(kElement.GetAttribute("Image"));
        s_ItemName = kElement.GetAttribute("Name_Key");
        s_strDecs = kElement.GetAttribute("Desc_Key");
        // a try takes at least one coupon: the tries are counts divided by it
        if (!int.TryParse(kElement.GetAttribute("Need_Coupon"), out s_NeedCoupon) || s_NeedCoupon <= 0)
            s_NeedCoupon = 1;
        return true;
    }
}
