/*
 * Builds an in-memory catalogue of golf bag sets from an XML file, grouping each bag item first by
 * set ID and then by variation ID. Parse reads each Setinfo node and looks up the item through
 * ItemManager. It then passes the result to the manager's AddSetData, which creates the owning
 * GolfBagItemSet the first time that set ID appears. The manager and each set keep one stored
 * enumerator apiece, so GetFirst... must be called before GetNext.... Adding or removing entries
 * between those calls invalidates the walk.
 */
using System.Xml;
using System;
using System.Collections.Generic;


// 골프특수가방 종류.
public class GolfBagItemSetData
{
    /// <summary>
    /// Key within its set; a set returns its variations sorted by this value.
    /// </summary>
    public int m_nVariID;            // 변종 ID.
    public int m_nSetID;             // 세트 ID.

    public int m_nGoodsID;           // 구매 상품 ID.

    // 데이터 정보.
    public string m_sSetName;        // 세트 이름.
    public int    m_nDropSeriesID;   // 드랍아이템 세트 정보.

    /// <summary>
    /// Taken from ItemManager during Parse; a node whose item lookup returns null never becomes an
    /// entry.
    /// </summary>
    public ItemGolfBag m_kGolfBagItem;  // 아이템 정보.
}


// 골프가방 세트정보.
public class GolfBagItemSet
{
    public int m_nID;                   // 세트 ID.
    // 각 변종정보 리스트.
    SortedDictionary<int, GolfBagItemSetData> m_dicVariation = new SortedDictionary<int, GolfBagItemSetData>();
    /// <summary>
    /// Shared cursor for GetFirstVariation and GetNextVariation, so only one walk over a set can be
    /// in progress at a time.
    /// </summary>
    SortedDictionary<int, GolfBagItemSetData>.Enumerator m_itVariation;


    // 해당 데이터 생성.
    public void AddSetData( GolfBagItemSetData kSetData )
    {
        // SortedDictionary.Add throws ArgumentException on a repeated variation ID; the first
        // entry is kept and the duplicate is only logged.
        try
        {
            m_dicVariation.Add( kSetData.m_nVariID, kSetData );
        }
        catch( System.Exception )
        {
            Singleton<LogManager>.Instance.LogUnity( "Duplicated GolfBagSet:SetID:" + kSetData.m_nSetID.ToString() + "VariationID:" + kSetData.m_nVariID.ToString() );
        }
    }

    // 해당 데이터 없앰.
    public void RemoveSetData( GolfBagItemSetData kSetData )
    {
        // Removes by variation ID alone, so a different object that has the same ID is also
        // dropped.
        m_dicVariation.Remove( kSetData.m_nVariID );
    }

    // 전체 가방 변종(Variation)들 데이터 Getter.
    public GolfBagItemSetData GetFirstVariation()
    {
        // Restarts the walk; variations come back in ascending variation ID order, and null means
        // the set is empty.
        m_itVariation = m_dicVariation.GetEnumerator();
        if( m_itVariation.MoveNext() )
            return m_itVariation.Current.Value;
        return null;
    }

    public GolfBagItemSetData GetNextVariation()
    {
        // Returns null once the walk has passed the last variation.
        if( m_itVariation.MoveNext() )
            return m_itVariation.Current.Value;
        return null;
    }

    public GolfBagItemSetData GetVariation( int nVari )
    {
        if( m_dicVariation.ContainsKey( nVari ) )
            return m_dicVariation[nVari];

        return null;
    }

    public int GetVariationCount( int type )
    {
        // Counts every variation in the set.
        return m_dicVariation.Count;
    }
}

// 골프특수가방 세트 정보 관리자.
public class GolfBagItemSetManager : Singleton<GolfBagItemSetManager>
{
    // 세트리스트.
    Dictionary<int, GolfBagItemSet> m_dicSet = new Dictionary<int, GolfBagItemSet>();
    /// <summary>
    /// Cursor for GetFirstSet and GetNextSet; Dictionary enumeration order is not guaranteed, so
    /// sets may come back in any order.
    /// </summary>
    Dictionary<int, GolfBagItemSet>.Enumerator m_itSet;

    // 해당 데이터 생성.
    public void AddSetData( GolfBagItemSetData kSetData )
    {
        // Looks up the set first so that variations sharing a set ID end up in one GolfBagItemSet.
        GolfBagItemSet kSet = GetGolfBagItemSet( kSetData.m_nSetID );
        if( kSet == null )
        {
            kSet = new GolfBagItemSet();
            kSet.m_nID = kSetData.m_nSetID;
            m_dicSet.Add( kSet.m_nID, kSet );
        }

        kSet.AddSetData( kSetData );
    }

    // 해당 데이터 없앰.
    public void RemoveSetData( GolfBagItemSetData kSetData )
    {
        GolfBagItemSet kSet = null;
        // Unknown set IDs are ignored; a set whose last variation is removed stays in m_dicSet,
        // empty.
        if( !m_dicSet.TryGetValue( kSetData.m_nSetID, out kSet ) )
            return;

        kSet.RemoveSetData( kSetData );
    }


    // 가방 세트 정보 Getter.
    public GolfBagItemSet GetFirstSet()
    {
        m_itSet = m_dicSet.GetEnumerator();
        if( !m_itSet.MoveNext() )
            return null;
        return m_itSet.Current.Value;
    }

    public GolfBagItemSet GetNextSet()
    {
        if( !m_itSet.MoveNext() )
            return null;
        return m_itSet.Current.Value;
    }

    public GolfBagItemSet GetGolfBagItemSet( int nSetID )
    {
        if( m_dicSet.ContainsKey( nSetID ) )
            return m_dicSet[nSetID];

        return null;
    }

    // 가방 세트 파일 로드.
    public bool Parse( string strFile )
    {
        XMLDoc xmlDoc = new XMLDoc( strFile, false );
        XmlNodeList xmlSetList = xmlDoc.SelectNodes( "/db/Golfbag_Set/Setinfo" );

        foreach( XmlNode nd in xmlSetList )
        {
            int nItemID = 0;
            // Every attribute read here with .Value, except SETNAME_KEY, is required; if one is
            // missing, Attributes[...] is null and the loop throws rather than skipping the node.
            nItemID = System.Convert.ToInt32( nd.Attributes["ITEMID"].Value );

            // Nodes whose ITEMID is unknown to ItemManager are skipped silently, so ItemManager
            // must be loaded before this runs.
            ItemGolfBag kItem = (ItemGolfBag)Singleton<ItemManager>.Instance.GetItem( nItemID );
            if( kItem != null )
            {
                GolfBagItemSetData kData = new GolfBagItemSetData();
                kData.m_kGolfBagItem    = kItem;
                kData.m_nSetID          = System.Convert.ToInt32( nd.Attributes["SETID"].Value );
                kData.m_nVariID         = System.Convert.ToInt32( nd.Attributes["VARIATION"].Value );
                kData.m_nDropSeriesID   = System.Convert.ToInt32( nd.Attributes["DROPSERIES_ID"].Value );

                // SETNAME_KEY is optional; without it m_sSetName stays null.
                string strTextKey = nd.Attributes["SETNAME_KEY"] != null ? nd.Attributes["SETNAME_KEY"].Value : null;
                if( strTextKey != null )
                {
                    kData.m_sSetName        = Singleton<LocalizedMgr>.Instance.GetLocalText( strTextKey, false );    // 세트이름.
                }

                kData.m_nGoodsID        = System.Convert.ToInt32( nd.Attributes["SHOPID"].Value );

                AddSetData( kData );
            }
        }

        // Returns true whenever the loop finishes; skipped nodes do not change the result.
        return true;
    }
}
