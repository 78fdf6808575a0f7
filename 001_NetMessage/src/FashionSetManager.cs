/*
 * Builds fashion sets from the /db/Fashion_Set XML by looking up each slot's item in ItemManager.
 * A singleton keeps the sets by set ID and answers lookup and unlock queries against InvenManager.
 * Each FashionSet holds up to five items in an array indexed by the item's own fashion type, so
 * the slot comes from the item and not from which XML attribute listed it. Two display flags,
 * sunglass and head, are saved per login ID in PlayerPrefs as small XML strings, and LoadData
 * reads them back. SetFashionMesh applies a forced set to the out-game avatar once, after first
 * laying down the room's first set. Every set walk uses one shared enumerator, so GetFirstSet must
 * start each walk and walks cannot be nested.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using NetMessage;
using Debug = UnityEngine.Debug;
using System.IO;
using Random = UnityEngine.Random;

/////////////////////////////////////////////////////////////////////////////////////////////////////////
//								패션셋 관련 정보

// 패션 셋 정보
public class FashionSet
{
	/// <summary>
	/// Key in FashionSetManager's dictionary, and the value Parse writes into each member item's
	/// m_iSetID.
	/// </summary>
	public int m_iID;							// 셋아이디
	public string m_strSetName;					// 셋이름 키
	public string m_strSetImgName;				// 셋이미지
	public int m_iGoodsID;						// 샵아이디
	public int m_iDropSeriesID;					// 드랍시리즈 아이디
	public eCHAR_NUMBER m_eCharType;			// 캐릭터 타입
	/// <summary>
	/// Filled by the second pass of Parse from FashionAbt entries; stays 0 for sets that have no
	/// such entry.
	/// </summary>
	public int m_iAbtPoint;
	
	public short[] m_AddAbility = new short[4];	// 추가적인 능력치
	
	/// <summary>
	/// True unless SETCHANGE says otherwise; GetSetChange also answers true for IDs that have no
	/// set.
	/// </summary>
	public bool m_bSetChange = true;

	/// <summary>
	/// Slot index is the item's fashion type cast to int, so types must fall in 0..4;
	/// SetFashionMesh treats 3 as head and 4 as sunglass.
	/// </summary>
	private ItemFashion[] m_SetList = new ItemFashion[5];	// 패션셋에 들어가있는 각 패션 아이템-Cap이 0~~
	
	// 셋아이템 추가
	public void AddItem( ItemFashion kItem  )
	{
		// A filled slot is kept: a second item of the same type is logged and dropped, so the
		// first one parsed wins.
		if( m_SetList[(int)kItem.m_eFashionType ] != null )
		{
			Singleton<LogManager>.Instance.LogUnity( "Duplicated FashionSet: ItemID:" + kItem.m_iID +  "SetID:" + kItem.m_iSetID );
			return ;
		}

		m_SetList[(int)kItem.m_eFashionType ] = kItem;
	}

	// 셋 아이템 지우기
	public void RemoveItem( ItemFashion kItem )
	{
		// Clears the slot by the item's type without checking which item it held, so whatever item
		// of that type is in the set is removed.
		m_SetList[(int)kItem.m_eFashionType ] = null;
	}

	// 패션 타입에 해당되는 아이템 리턴 Cap이 0
	public ItemFashion GetItemByFashionType( int type )
	{
		return m_SetList[type];
	}

	// 패션 타입에 해당되는 아이템 리턴 Cap이 0
	public int GetItemIdByFashionType( int type = 0 )
	{
		// An empty slot yields 0.
		if (m_SetList[type] != null)
		{
			return m_SetList[type].m_iID;
		}

		return 0;
	}

	// 패션 타입에 해당되는 메쉬 리턴 Cap이 0 ( 0이 비어있을때만 1이 되게 한다)
	public int GetItemMeshByFashionType( int type )
	{
		if( m_SetList[type] != null )
		{
			return m_SetList[type].m_iMeshIndex ;
		}

		// An empty slot falls back to index 1; for example, a set with no head item reports mesh 1
		// for type 3.
		return 1;
	}

	// 패션 타입에 해당되는 Texture 리턴 Cap이 0
	public int GetItemTextureByFashionType( int type )
	{
		if( m_SetList[type] != null )
		{
			return m_SetList[type].m_iTextureIndex;
		}

		// Same fallback of 1 as the mesh lookup when the slot is empty.
		return 1 ;
	}

	// 패션 아이탬이 있는지?
	public bool Contains( int itemID )
	{
		// Linear scan over all five slots that skips empty ones and returns on the first ID match.
		for ( int i = 0 ; i < 5 ; ++i )
		{
			if( m_SetList[i] != null )
			{
				if( m_SetList[i].m_iID == itemID )
				{
					return true ;
				}
			}
		}

		return false ;
	}
}


/// <summary>
/// Singleton that owns every parsed FashionSet by set ID, plus the sunglass and head display flags
/// and a one-shot forced set ID used for preview.
/// </summary>
class FashionSetManager : Singleton<FashionSetManager>
{
	// 패션셋 리스트
	protected Dictionary<int, FashionSet> m_dicSet = new Dictionary<int, FashionSet>();
	/// <summary>
	/// Shared cursor for GetFirstSet and GetNextSet. Any walk resets it, including the walks inside
	/// GetUnlockSetCount and the save methods. Adding a set in the middle of a walk makes the next
	/// MoveNext throw.
	/// </summary>
	protected Dictionary<int, FashionSet>.Enumerator m_itSet = new Dictionary<int, FashionSet>.Enumerator();

	// 패션보기 실습용
	protected int			m_iSetID;					// 강제하고 싶은 셋아이디
	/// <summary>
	/// Sentinel meaning no forced set is pending; SetFashionMesh returns at once while m_iSetID
	/// holds it.
	/// </summary>
	protected const int		m_nullID = -999;			// 오브젝트매니져 스타트에서 들어오기 위한 nullValue

	/// <summary>
	/// Each flag is a single value for all sets; every save writes the same value under every set
	/// ID.
	/// </summary>
	public bool				m_bSunglass = true;			// 선글라스
	public bool				m_bHead = true;				// 익스트림 시 머리
	
	public FashionSet GetFirstSet()
	{
		// Restarts the shared cursor, so calling this while another walk is in progress loses that
		// walk's position.
		m_itSet = m_dicSet.GetEnumerator();
		if( !m_itSet.MoveNext() )
			return null ;

		return m_itSet.Current.Value ;
	}
	
	public FashionSet GetNextSet()
	{
		// Expects GetFirstSet to have started the walk; returns null once the sets run out.
		if( !m_itSet.MoveNext() )
			return null ;

		return m_itSet.Current.Value ;
	}

	/// <summary>
	/// Returns null for unknown IDs instead of throwing.
	/// </summary>
	public FashionSet GetFashionSet( int nSetID )
	{
		if( m_dicSet.ContainsKey( nSetID ) == true )
		{
			return m_dicSet[nSetID];
		}

		return null ;
	}

	// SetID로 셋찾기
	public FashionSet GetSet( int iSetID )
	{
		if( m_dicSet.ContainsKey( iSetID ) == true )
		{
			return m_dicSet[iSetID];
		}

		return null ;
	}

	/// <summary>
	/// Makes two passes over one XMLDoc. The first builds every set from Fashion_Set and the second
	/// attaches ABT_POINT values, so the second pass can only reach sets built in the first.
	/// </summary>
	public bool Parse( string strFile )
	{
		XMLDoc kXMLDoc = new XMLDoc( strFile, false );

		XmlNodeList xmlSetList = kXMLDoc.SelectNodes("/db/Fashion_Set/SetItemScript");
		foreach (XmlNode chileNode in xmlSetList)
		{	
			FashionSet mSet = new FashionSet();

			// The reads below assume each attribute exists. A missing required attribute makes the
			// as-cast null, and .Value then throws, which aborts the whole parse.
			mSet.m_iID = Convert.ToInt32((chileNode.Attributes["SETID"] as XmlNode).Value);
			mSet.m_iDropSeriesID = Convert.ToInt32((chileNode.Attributes["DROPSERIES_ID"] as XmlNode).Value);
			// The CHARACTER value gets the suffix _CHAR before enum conversion; for example, an
			// attribute value X is looked up as X_CHAR.
			gs.XMLUtil.StringToEnum((chileNode.Attributes["CHARACTER"] as XmlNode).Value + "_CHAR" , ref mSet.m_eCharType );
			// Name key and image are optional together: both are read only when SETNAME_KEY
			// exists, and otherwise both stay null.
			if( chileNode.Attributes["SETNAME_KEY"] != null )
			{
				mSet.m_strSetName = (chileNode.Attributes["SETNAME_KEY"] as XmlNode).Value;
				mSet.m_strSetImgName = (chileNode.Attributes["IMAGE"] as XmlNode).Value;
			}
			mSet.m_iGoodsID = Convert.ToInt32((chileNode.Attributes["SHOPID"] as XmlNode).Value);
			mSet.m_bSetChange = gs.XMLUtil.ParseBool((chileNode.Attributes["SETCHANGE"] as XmlNode).Value);


			int setitemid = 0 ;
			setitemid = Convert.ToInt32((chileNode.Attributes["CLOTHES"] as XmlNode).Value);

			// An item ID that ItemManager doesn't know, or that isn't a fashion item, gives null
			// and leaves the slot empty; the same step repeats for the four attributes below.
			ItemFashion mItem = Singleton<ItemManager>.Instance.GetItem(setitemid) as ItemFashion;

			if( mItem != null)
			{
				// Writes the set ID back into the shared item object, so an item listed by two
				// sets ends up with the later set's ID; IsUnlockSet reads this value.
				mItem.m_iSetID = mSet.m_iID;
				mSet.AddItem(mItem);
			}
			
			setitemid = Convert.ToInt32((chileNode.Attributes["HAND"] as XmlNode).Value);
			mItem = Singleton<ItemManager>.Instance.GetItem(setitemid) as ItemFashion;
			if( mItem != null)
			{
				mItem.m_iSetID = mSet.m_iID;
				mSet.AddItem(mItem);
			}


			setitemid = Convert.ToInt32((chileNode.Attributes["SHOES"] as XmlNode).Value);
			mItem = Singleton<ItemManager>.Instance.GetItem(setitemid) as ItemFashion;
			if( mItem != null)
			{
				mItem.m_iSetID = mSet.m_iID;
				mSet.AddItem(mItem);
			}


			setitemid = Convert.ToInt32((chileNode.Attributes["HEAD"] as XmlNode).Value);
			mItem = Singleton<ItemManager>.Instance.GetItem(setitemid) as ItemFashion;
			if( mItem != null)
			{
				mItem.m_iSetID = mSet.m_iID;
				mSet.AddItem(mItem);
			}

			setitemid = Convert.ToInt32((chileNode.Attributes["SUNGLASS"] as XmlNode).Value);

			mItem = Singleton<ItemManager>.Instance.GetItem(setitemid) as ItemFashion;

			if( mItem != null)
			{
				mItem.m_iSetID = mSet.m_iID;
				mSet.AddItem(mItem);
			}
			
			// Add throws on a repeated SETID, so set IDs in the file must be unique.
			m_dicSet.Add( mSet.m_iID , mSet );
		}

		XmlNodeList xmlAbtList = kXMLDoc.SelectNodes("/db/FashionAbt_Set/FashionAbt");

		foreach (var node in xmlAbtList) 
		{
			XmlElement kElement = node as XmlElement;
			int iSetID = Convert.ToInt32(kElement.GetAttribute("SETID"));
			FashionSet kSet = GetSet(iSetID);

			// ABT entries for unknown sets are skipped.
			if(kSet == null) continue;

			kSet.m_iAbtPoint = int.Parse(kElement.GetAttribute("ABT_POINT"));
		}

		return true ;
	}

	// 현재 계정에 존재하는 세트 갯수
	public int GetUnlockSetCount()
	{
		int iCount = 0;
		// Counts only sets that have a slot-0 item and that the inventory reports as owned. It
		// uses the shared cursor, so it must not run inside another set walk.
		for( FashionSet kSet = GetFirstSet() ; kSet != null ; kSet = GetNextSet() )
		{
			ItemFashion kItem = kSet.GetItemByFashionType(0);
			if( kItem != null && Singleton<InvenManager>.Instance.ContainsFashionSet( kSet.m_iID ) == true )
			{
				iCount ++;
			}
		}
		return iCount;
	}

	// 현재 계정에 해금된 세트?
	public bool IsUnlockSet( int nSetID )
	{
		FashionSet kSet = GetFashionSet(nSetID);
		if( kSet == null )
		{
			return false;
		}
		
		ItemFashion kItem = kSet.GetItemByFashionType(0);
		// Checks ownership by the slot-0 item's m_iSetID rather than the set's own ID; the two
		// differ only when a later set in Parse claimed the same item.
		if( kItem != null && Singleton<InvenManager>.Instance.ContainsFashionSet( kItem.m_iSetID ) == true )
		{
			return true;
		}
		return false;
	}
	
	public int GetFashionSetCount()
	{
		return m_dicSet.Count;
	}

	// 해당세트에 세트체인지 가능한지?
	public bool GetSetChange( int nSetId )
	{
		// Unknown set IDs answer true.
		if( m_dicSet.ContainsKey(nSetId ) )
			return m_dicSet[nSetId].m_bSetChange;
		return true;
	}

	/////////////////////////////선글라스
	// 선글라스 숨기기
	public void SunglassEnable( int nSetID , bool bEnable )
	{
		// nSetID only gates the call: an unknown set leaves the flag and the stored data
		// unchanged, while a known one changes the flag for every set.
		FashionSet kSet = GetSet(nSetID);
		if(kSet == null )
		{
			return ;
		}

		m_bSunglass = bEnable;

		string strData = string.Empty;

		SaveSunglassData(ref strData);

		// The key is per login ID, so each account keeps its own flag; LoadData reads the same
		// key.
		string key = "FashionSet_Sunglass_" + Singleton<LoginData>.Instance.GetLoginID();
		PlayerPrefs.SetString(key, strData);
	}


	// 세이브
	void SaveSunglassData( ref string strData )
	{
		///////////////XML DOM////////////////////////////////
		XmlDocument xmlDoc = new XmlDocument();
		XmlNode docNode = xmlDoc.DocumentElement;
		XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

		XmlElement rootNode = xmlDoc.CreateElement("Sunglass");
		xmlDoc.AppendChild(rootNode);

		// Writes one Set element per known set, each carrying the same global flag as True or
		// False from bool.ToString().
		for( FashionSet kSet = GetFirstSet() ; kSet != null ; kSet = GetNextSet() )
		{
			XmlElement setNode = xmlDoc.CreateElement("Set");
			rootNode.AppendChild(setNode);
			
			setNode.SetAttribute("Enable", m_bSunglass.ToString());
			setNode.SetAttribute("ID", kSet.m_iID.ToString() );
		}

		// Serializes the document to a string that the caller stores in PlayerPrefs.
		StringWriter strwriter = new StringWriter();
		XmlTextWriter writer = new XmlTextWriter(strwriter);
		xmlDoc.Save(writer);
		
		strData = strwriter.ToString();
		////////////////////////////////////////////////
	}

	///////////////////////////// 머리
	// 머리 숨기기
	public void HeadEnable( int nSetID , bool bEnable )
	{
		// Same flow as SunglassEnable, applied to the head flag under the FashionSet_Head_ key.
		FashionSet kSet = GetSet(nSetID);
		if(kSet == null )
		{
			return ;
		}
		
		m_bHead = bEnable;

		string strData = string.Empty;

		SaveHeadData(ref strData);

		string key = "FashionSet_Head_" + Singleton<LoginData>.Instance.GetLoginID();
		PlayerPrefs.SetString(key, strData);
	}

	// 세이브
	void SaveHeadData( ref string strData )
	{
		///////////////XML DOM////////////////////////////////
		XmlDocument xmlDoc = new XmlDocument();
		XmlNode docNode = xmlDoc.DocumentElement;
		XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

		XmlElement rootNode = xmlDoc.CreateElement("Head");
		xmlDoc.AppendChild(rootNode);

		// Walks the shared cursor like the sunglass save, so it must not run inside another set
		// walk.
		for( FashionSet kSet = GetFirstSet() ; kSet != null ; kSet = GetNextSet() )
		{
			XmlElement setNode = xmlDoc.CreateElement("Set");
			rootNode.AppendChild(setNode);
			
			setNode.SetAttribute("Enable", m_bHead.ToString());
			setNode.SetAttribute("ID", kSet.m_iID.ToString() );
		}
		
		StringWriter strwriter = new StringWriter();
		XmlTextWriter writer = new XmlTextWriter(strwriter);
		xmlDoc.Save(writer);
		
		strData = strwriter.ToString();
		////////////////////////////////////////////////
	}

	// 데이터 로드
	public void LoadData()
	{
		string key = "FashionSet_Sunglass_" + Singleton<LoginData>.Instance.GetLoginID();
		// PlayerPrefs.GetString returns an empty string for a missing key, and the loaders treat
		// that as nothing saved.
		string strData = PlayerPrefs.GetString(key);
		LoadSunglassData(strData);

		key = "FashionSet_Head_" + Singleton<LoginData>.Instance.GetLoginID();
		strData = PlayerPrefs.GetString(key);
		LoadHeadData(strData);
	}

	void LoadSunglassData( string strData )
	{
		// With no saved data the flag keeps its current value, which is true at start.
		if (strData == string.Empty)
		{
			return ;
		}
		
		XmlDocument xmlDoc = new XmlDocument();
		// Turns off external resource resolution before parsing the stored text.
		xmlDoc.XmlResolver = null;
		try
		{
			xmlDoc.LoadXml(strData);
		}
		catch(XmlException)
		{
			// Saved data that doesn't parse is ignored, and the flag stays as it was.
			return ;
		}
		
		
		XmlNodeList xmlSetList = xmlDoc.SelectNodes("Sunglass");
		xmlSetList = xmlDoc.SelectNodes("Sunglass/Set");

		foreach (XmlNode chileNode in xmlSetList)
		{
			XmlElement xmlElement = chileNode as XmlElement;
			
			FashionSet mSet = GetSet(Convert.ToInt32(xmlElement.GetAttribute("ID")));

			if(mSet == null ) continue ;
			
			// Each Set naming a known set overwrites the one flag, so the last match wins. Saves
			// write the same value everywhere, so this restores the saved flag; if no ID matches a
			// current set, nothing changes.
			m_bSunglass = gs.XMLUtil.ParseBool( xmlElement.GetAttribute("Enable") ) ;			
		}
	}

	void LoadHeadData( string strData )
	{
		if (strData == string.Empty)
		{
			return ;
		}
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		try
		{
			xmlDoc.LoadXml(strData);
		}
		catch(XmlException)
		{
			return ;
		}
		
		
		XmlNodeList xmlSetList = xmlDoc.SelectNodes("Head");
		xmlSetList = xmlDoc.SelectNodes("Head/Set");
		
		foreach (XmlNode chileNode in xmlSetList)
		{
			XmlElement xmlElement = chileNode as XmlElement;
			
			FashionSet mSet = GetSet(Convert.ToInt32(xmlElement.GetAttribute("ID")));
			
			if(mSet == null ) continue ;
			
			// Same last-match-wins rule as the sunglass load, applied to the head flag.
			m_bHead = gs.XMLUtil.ParseBool( xmlElement.GetAttribute("Enable") ) ;			
		}
	}

	/// <summary>
	/// Checks only the first entry of the goods' package list. Returns true when that entry
	/// resolves to a fashion item whose set the inventory holds.
	/// </summary>
	public bool HasFashionItem(GoodsBase mGoodsBase)
	{
		bool bBefore = false;
		GoodsBase mPackage = Singleton<GoodsManager>.Instance.GetGoods( mGoodsBase.m_iPackage[0] );
		if( mPackage != null )
		{
			if( mPackage.m_Item.m_eItemType == gs.ITEM_TYPE.FASHION )
			{
				var mItem = mPackage.m_Item as ItemFashion;
				if( Singleton<InvenManager>.Instance.ContainsFashionSet( mItem.m_iSetID ) )
				{
					bBefore = true;
				}	
			}
			
		}
		return bBefore;
	}

	/// <summary>
	/// Writing a set ID here arms SetFashionMesh; writing m_nullID (-999) disarms it.
	/// </summary>
	public int ISetID 
	{
		set{ m_iSetID = value; }
		get{ return m_iSetID ;}
	}

	// 셋테스트 킬때만 쓰임 강제로 순서 뒤바뀜 방지
	public void SetFashionMesh()
	{
		if( m_iSetID == m_nullID )
			return ;

		FashionSet kSet = GetFashionSet(m_iSetID);
		// The forced ID is consumed before use, so each assignment through ISetID applies at most
		// once, even when the ID is unknown.
		m_iSetID = m_nullID ;

		if( kSet != null )
		{
			// Lays down the room's first set first, so slots the forced set leaves empty show the
			// first set's items.
			ResetFashion();

			for(int i=0;i<5;i++)
			{
				// Slot 4 is skipped when sunglasses are hidden and slot 3 when the head is hidden.
				// For example, with m_bHead false, slot 3 keeps the item ResetFashion placed
				// there.
				if( i == 4 && m_bSunglass == false ) continue ;
				if( i == 3 && m_bHead == false ) continue ;
		
				var mItem = kSet.GetItemByFashionType( i );
				if( mItem == null ) continue ;

				Singleton<OutGameEntityManager>.Instance.SetFashion(
					(eEQ_FASHION_TYPE)i, mItem.m_iMeshIndex, mItem.m_iTextureIndex);
			}

			// Refreshes the avatar once, after all slots are set.
			Singleton<OutGameEntityManager>.Instance.ShowAvatar(null, null);
			
		}
	}

	// Set로 변경될 패션 아이템들의 경우 메쉬 번호가 순차적으로 돌아오는게 아니라, 여기서 셋정보로 non_sequence 처리해야함.
	// 이유는 기존에 장착중인 Set 패션 아이템 정보가 저장되있기때문.
	private void ResetFashion()
	{
		//1. 화면 로딩된후 강제로 첫번째 패션셋으로 셋팅함.
		FashionSet firstSet = Singleton<FashionSetManager>.Instance.GetFashionSet(Singleton<RoomManager>.Instance.FirstFashionSet);

		// Applies every non-empty slot of the set whose ID RoomManager.FirstFashionSet gives; that
		// ID is expected to be a parsed set.
		for(int i=0;i<5;i++)
		{
			var firstItem = firstSet.GetItemByFashionType(i);

			if(firstItem == null) continue;

			Singleton<OutGameEntityManager>.Instance.SetFashion(
				(eEQ_FASHION_TYPE)i, firstItem.m_iMeshIndex, firstItem.m_iTextureIndex);
		}

	}
}
