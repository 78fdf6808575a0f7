/*
 * Groups golf bag items from /db/Golfbag_Set into sets keyed by set ID, each holding its
 * variations keyed by variation ID. Parse builds one GolfBagItemSetData for each row whose item
 * exists and hands it to AddSetData, which creates the set on first use. Variations live in a
 * SortedDictionary, so GetFirstVariation and GetNextVariation walk them in ascending variation ID.
 * The sets themselves are walked through a shared Dictionary enumerator. Both walks keep their
 * cursor in a field, so each must start with its GetFirst call and cannot be nested.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using NetMessage;
using Debug = UnityEngine.Debug;

//////////////////////////////////////////////////////////////////////////////////////////
//							골프백 셋 데이터
//////////////////////////////////////////////////////////////////////////////////////////
public class GolfBagItemSetData
{
	public int					m_nVariID;		// 배리에이션 아이디
	public int					m_nSetID;		// 셋아이디
	public int					m_nGoodsID;		// 상품 아이디
	public string				m_sSetName;		// 셋이름 
	public int					m_nDropSeriesID;// 드랍시리즈 아이디
	/// <summary>
	/// The item object from ItemManager; Parse creates the data only when that item is found.
	/// </summary>
	public ItemGolfBag			m_kGolfBagItem;	// 골프백 아이템
};

//////////////////////////////////////////////////////////////////////////////////////////
//							골프백 셋 정보
//////////////////////////////////////////////////////////////////////////////////////////
public class GolfBagItemSet
{
			public int			m_nID;			// 셋아이디
	/// <summary>
	/// Sorted, so variation walks go in ascending ID; for example, variations added as 3, 1, 2 come
	/// out as 1, 2, 3.
	/// </summary>
	private SortedDictionary<int, GolfBagItemSetData>
								m_dicVariation = new SortedDictionary<int, GolfBagItemSetData>();				// ID에 따른 배리에이션 정보들
	private SortedDictionary<int, GolfBagItemSetData>.Enumerator
								m_itVariation = new SortedDictionary<int, GolfBagItemSetData>.Enumerator();
	
	public void AddSetData( GolfBagItemSetData kSetData )
	{
		try
		{
			// A repeated variation ID makes Add throw; the exception is caught and logged, and the
			// first entry stays.
			m_dicVariation.Add( kSetData.m_nVariID, kSetData );
		}
		catch (Exception)
		{
			Singleton<LogManager>.Instance.LogUnity( "Duplicated GolfBagSet:SetID:" + kSetData.m_nSetID + "VariationID:" + kSetData.m_nVariID );
		}
	}
	
	public void RemoveSetData( GolfBagItemSetData kSetData )
	{
		// Removing an unknown variation does nothing.
		m_dicVariation.Remove( kSetData.m_nVariID );
	}
	
	public GolfBagItemSetData GetFirstVariation()
	{
		// Restarts this set's own cursor; adding or removing a variation in the middle of a walk
		// makes the next MoveNext throw.
		m_itVariation = m_dicVariation.GetEnumerator();
		if( m_itVariation.MoveNext() )
			return m_itVariation.Current.Value;
			
		return null;
	}
	
	public GolfBagItemSetData GetNextVariation()
	{
		if( m_itVariation.MoveNext() )
			return m_itVariation.Current.Value;
			
		return null;
	}
	
	public GolfBagItemSetData GetVariation( int nVari )
	{
		if( m_dicVariation.ContainsKey( nVari ) )
		{
			return m_dicVariation[nVari];
		}
		return null;
	}
	
	public int GetVariationCount( int type )
	{
		// Returns the total variation count, whatever type is passed.
		return m_dicVariation.Count;
	}	
};


//////////////////////////////////////////////////////////////////////////////////////////
//							골프백 셋 매니저
//////////////////////////////////////////////////////////////////////////////////////////
public class GolfBagItemSetManager : Singleton<GolfBagItemSetManager>
{
	private Dictionary<int, GolfBagItemSet>
								m_dicSet = new Dictionary<int, GolfBagItemSet>();
	private Dictionary<int, GolfBagItemSet>.Enumerator
								m_itSet = new Dictionary<int, GolfBagItemSet>.Enumerator();
	
	public void AddSetData( GolfBagItemSetData kSetData )
	{
		GolfBagItemSet kSet = GetGolfBagItemSet( kSetData.m_nSetID );
		
		// A set is created by the first variation that names it.
		if( kSet == null )
		{
			kSet = new GolfBagItemSet();
			kSet.m_nID = kSetData.m_nSetID;
			m_dicSet.Add( kSet.m_nID, kSet );
		}
		kSet.AddSetData( kSetData );
	}
	
	public void RemoveSetData( GolfBagItemSetData kSetData )
	{
		GolfBagItemSet kSet;
		
		// Unknown set IDs are ignored, and a set stays in the dictionary even after its last
		// variation is removed.
		if( m_dicSet.TryGetValue( kSetData.m_nSetID, out kSet ) == false )
			return;
			
		kSet.RemoveSetData( kSetData );
	}
	
	public GolfBagItemSet GetFirstSet()
	{
		// Restarts the shared set cursor, losing the position of any walk already in progress.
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
		if( m_dicSet.ContainsKey( nSetID ) == true )
		{
			return m_dicSet[nSetID];
		}
		
		return null;
	}

	public bool Parse( string strFile )
	{
		XMLDoc kXMLDoc = new XMLDoc( strFile, false );
		
		XmlNodeList xmlSetList = kXMLDoc.SelectNodes("/db/Golfbag_Set/Setinfo");

		foreach (XmlNode chileNode in xmlSetList)
		{
			int itemid = 0 ;
			itemid = Convert.ToInt32((chileNode.Attributes["ITEMID"] as XmlNode).Value);
			// A direct cast, so an item of another type throws here, while an unknown ID gives
			// null and the row is skipped.
			ItemGolfBag mItem = (ItemGolfBag)Singleton<ItemManager>.Instance.GetItem(itemid);
			
			if( mItem != null)
			{
				GolfBagItemSetData kData = new GolfBagItemSetData();
				kData.m_kGolfBagItem = mItem;
				kData.m_nSetID = Convert.ToInt32((chileNode.Attributes["SETID"] as XmlNode).Value);
				kData.m_nVariID = Convert.ToInt32((chileNode.Attributes["VARIATION"] as XmlNode).Value);
				kData.m_nDropSeriesID = Convert.ToInt32((chileNode.Attributes["DROPSERIES_ID"] as XmlNode).Value);
				// The set name is optional; when present it is localized at parse time, so
				// m_sSetName holds display text rather than a key.
				string sTempName = chileNode.Attributes["SETNAME_KEY"] != null ? (chileNode.Attributes["SETNAME_KEY"] as XmlNode).Value : null;
				if( sTempName != null )
				{
					kData.m_sSetName = Singleton<LocalizedMgr>.Instance.GetLocalText( sTempName, false );
				}
				kData.m_nGoodsID = Convert.ToInt32((chileNode.Attributes["SHOPID"] as XmlNode).Value);
				AddSetData( kData );
			}

		} // foreach 
		
		return true;
	}
}
