/*
 * Picks a random shop ID for a player level from level bands read out of XML. Each MainShop_Info
 * element becomes a MainShopInfo holding an inclusive S_Level to E_Level range and its positive
 * ShopID_n values. GetMainShopShopID uses the first band, in file order, that contains the level.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;

public class MainShopInfo
{
    public int m_startLevel; // 구간 시작
    public int m_endLevel; // 구간 끝
    public List<int> m_listShopId = new List<int>();   // 상점 ID들

    public MainShopInfo() { }

    public bool Parse( XmlElement pElement )
    {
        string parse = pElement.GetAttribute( "S_Level" );
        int.TryParse( parse, out m_startLevel );
        parse = pElement.GetAttribute( "E_Level" );
        int.TryParse( parse, out m_endLevel );
        int id = 1;
        // Reads ShopID_1, ShopID_2 and so on until an attribute comes back empty, since
        // GetAttribute returns an empty string for a missing attribute. Zero, negative or
        // non-numeric values are skipped without ending the loop.
        while( ( parse ) != string.Empty )
        {
            int tmpId = 0;
            parse = pElement.GetAttribute( "ShopID_" + id.ToString() );
            int.TryParse( parse, out tmpId );
            if (tmpId > 0)
                m_listShopId.Add( tmpId );
            id++;
        }
        return true;
    }

    public bool CheckCondition(int level)
    {
        // Both ends are inclusive: a band of 1 to 10 accepts levels 1 and 10.
        if( m_startLevel <= level && m_endLevel >= level )
        {
            return true;
        }
        return false;
    }

    public int GetRandomShopID()
    {
        if( null == m_listShopId)
        {
            return 0;
        }

        int count = m_listShopId.Count;
        if (count <= 0)
            return 0;

        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
        // count-1.
        return m_listShopId[UnityEngine.Random.Range(0, count)];
    }
}


public partial class MainShopManager : Singleton<MainShopManager>
{
    private List<MainShopInfo> m_listMainShopInfo = new List<MainShopInfo>();

    
    public bool Parse( string strFile )
    {
        XMLDoc doc = new XMLDoc( strFile );


        XmlNodeList kNodeList = doc.SelectNodes( "/db/MainShop_Set/MainShop_Info" );
        XmlElement kElement = null;
        MainShopInfo mainShopInfo = null;
        foreach( XmlNode kNode in kNodeList )
        {
            kElement = kNode as XmlElement;
            mainShopInfo = new MainShopInfo();
            if( mainShopInfo.Parse( kElement ) == true )
            {                
                m_listMainShopInfo.Add( mainShopInfo );
            }
        }
                
       return true;
    }

    public int GetMainShopShopID( int myLevel )
    {
        // Bands are not checked for overlap, so the earliest match wins, and 0 is returned when
        // none match.
        foreach( MainShopInfo itemInfo in m_listMainShopInfo )
        {
            if( itemInfo.CheckCondition( myLevel ) == true )
            {
                return itemInfo.GetRandomShopID();
            }
        }
        return 0;
    }

}
