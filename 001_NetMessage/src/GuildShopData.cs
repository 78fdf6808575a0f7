using gs;

/// <summary>
/// A Shop_Item_Info row of the guild shop and how many more of it the guild may buy.
/// </summary>
public class GuildShopData
{
    public int m_nShopIndex;
    public bool m_bActiveSale;
    public int m_nGuild_Level;
    public eGUILD_REWARD_TYPE m_eItemType;
    public int m_nItemValue;
    public int m_nItemCount;
    public int m_nItemPrice;
    public int m_nItemSalePrice;
    public float m_fItemSaleRate;
    public int m_nResetBuyPeriod;
    public int m_nMaxBuyCount;
    public int m_nRemainBuyCount;
}
