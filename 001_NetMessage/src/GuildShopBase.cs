using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The guild shop screen of the current mission group: a row for each good of the guild shop
/// (GuildManager.m_ListGuildShopData: the goods, the price and the buys left), whose button buys it.
/// </summary>
public class GuildShopBase : UIAutoLinkBase
{
    public GameObject m_GroupItems = null;

    public override void OnEnter()
    {
        base.OnEnter();
        OnReflesh();
    }

    public override void OnExit()
    {
        base.OnExit();
        Singleton< GuildManager >.Instance.m_CurrentGuildShopBaseUI = null;
    }

    public override void OnReflesh()
    {
        base.OnReflesh();
        for( int i = m_GroupItems.transform.childCount - 1; i >= 0; --i )
        {
            Destroy( m_GroupItems.transform.GetChild( i ).gameObject );
        }

        foreach( GuildShopData aGuildShopData in Singleton< GuildManager >.Instance.m_ListGuildShopData )
        {
            GameObject lNode = Instantiate( ResourceLoader.Load( "UIPrefab/Guild/GuildShopNode" ) as GameObject );
            lNode.transform.SetParent( m_GroupItems.transform );
            lNode.transform.Find( "m_TextItem" ).GetComponent< UIText >().text = aGuildShopData.m_eItemType.ToString().Replace( "REWARD_TYPE_", "" ) + " x" + aGuildShopData.m_nItemCount;
            // on sale (Sale_Rate) the sale price is asked
            lNode.transform.Find( "m_TextPrice" ).GetComponent< UIText >().text = ( aGuildShopData.m_fItemSaleRate > 0 ? aGuildShopData.m_nItemSalePrice : aGuildShopData.m_nItemPrice ).ToString();
            lNode.transform.Find( "m_TextRemainCount" ).GetComponent< UIText >().text = aGuildShopData.m_nRemainBuyCount + "/" + aGuildShopData.m_nMaxBuyCount;
            int lShopIndex = aGuildShopData.m_nShopIndex;
            lNode.GetComponent< Button >().onClick.AddListener( () => Singleton< CNetwork >.Instance.GAME_REQ_GUILD_SHOP_BUY( lShopIndex ) );
        }
    }
}
