/*
 * Loads a chance-shop configuration XML into lists and dictionaries, then uses that data to filter
 * which draws the player may see, check costs and inventory space, and send draw requests. Parse
 * must run first: it fills the drop types, limits, guides, inventory reserves, item types, fever
 * settings, multi-drop sets and main-menu tips, and it keeps the document in m_Xml because drop
 * lists are read from it again on every GetListDropList call. A draw runs DoChance, then SetInfo
 * (result window, cost, VIP and fever gates), then ChanceProcess (inventory and country gates),
 * then RequestChanceShop. State shared across these steps lives in this singleton: m_PreDropInfo,
 * m_ChanceResult, the VIP box timestamp and the fever thresholds.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using gs;
using ChanceShop;

public class ChanceShopDataManager : Singleton<ChanceShopDataManager>
{
	/// <summary>
	/// Keyed by the 0-based document order of ItemType nodes, not by any ID in the data;
	/// SelectedDropTypeID's setter indexes it the same way.
	/// </summary>
	public Dictionary<int, ChanceItemType> m_DicChanceItemType;
	public List<ChanceDropType> m_ListChanceDropType; 	 
	/// <summary>
	/// Rebuilt by each ParseDropTypeListSet call; one series ID can map to several drop lists, and
	/// the indexer returns all of them as a list.
	/// </summary>
	public MultiSortedDictionary<int, ChanceDropList> m_DicMultidicChanceDropList;
	public List<ChanceGuideInfo>	m_ListChanceGuide = new List<ChanceGuideInfo>();
	public Dictionary<int, MultiDropTypeSet> m_MultiDropDic = new Dictionary<int, MultiDropTypeSet>();
	public List<ChanceInventoryCheckData> m_ListInventoryCheckSetData = new List<ChanceInventoryCheckData>();
	public List<string> m_ListRollingtips;
    public List<MainMenuChanceTip> m_ListMainMenuChanceTip = new List<MainMenuChanceTip>();
    public UIToolTipBubble m_CurrentUIToolTipBubble = null;
	public int m_nCurrentToolTipTextIndex = 0;
	/// <summary>
	/// Sort order used for m_ListChanceDropType after each parse.
	/// </summary>
	public ChanceDropTypeCompare m_Compare = new ChanceDropTypeCompare();
	/// <summary>
	/// Holds the item cost of the last parsed drop type that has an ITEM cost, taken from the first
	/// cost slot if it is ITEM and otherwise from the second.
	/// </summary>
	public int m_nMainItemCostValue = 0;
    public bool m_bChangeRollingTip = false;
	
	/// <summary>
	/// Starts at 101 so that it matches the TYPE_CLUB default of m_eDropType.
	/// </summary>
	protected int m_nSelectedDropTypeID = 101;	
	DropType m_eDropType =  DropType.TYPE_CLUB;
	/// <summary>
	/// One slot per eDROPEFFECT value, indexed by the effect's integer value; InitParticle fills
	/// only the slots that are still null.
	/// </summary>
	public GameObject[]	m_Particles	= new GameObject[5];
	/// <summary>
	/// Kept after Parse because ParseDropTypeListSet reads its DropTypeListSet nodes later, on
	/// demand.
	/// </summary>
	public XMLDoc m_Xml;
	public bool m_bIsNewItem = false;
	public UI_Chance2AniParticle m_ParticleBase = null;

	//fever
	public bool m_bFeverActive = false;
	public int m_nFeverMaxPoint = 0;
	public int m_nFeverChanceCount = 0;
	public float m_nFeverDiffPoint;
	public int m_nFeverPlusPoint;

	/// <summary>
	/// MinValue makes the free VIP box available on first check, because MinValue plus any hour
	/// count is earlier than the current time.
	/// </summary>
	public System.DateTime m_sLastTimeUseFreeVipBox = System.DateTime.MinValue;

	public ChanceShopBase		m_CurrentChanceShopBase		= null;

	public bool m_bGearEvent = false;
	public bool m_bEquipmentEvent = false;
	public bool m_bEnchantEvent = false;
	public bool m_bFashionEvent = false;
	public bool m_bGearLink = false;
	public bool m_bEquipmentLink = false;
	public bool m_bEnchantLink = false;
	public bool m_bFashionLink = false;
	public bool m_bChanceLink = false;
	
	public void Parse( string aFileName )
	{
		// Parse order matters in one place: InitParticle runs last, and every section reads from
		// this same document.
		m_Xml = new XMLDoc(aFileName);
		
		ParseDropTypeSet( m_Xml );
		ParseUseLimitAllSet( m_Xml );
		ParseChanceGuideSet( m_Xml );
		ParseInventoryCheckSet( m_Xml );
		ParseItemTypeSet( m_Xml );
		ParseFeverSet( m_Xml );
		ParseItemTypeSet( m_Xml );
		ParseMultiDropTypeSet( m_Xml );
        ParseMainMenuChanceTip(m_Xml);
		InitParticle();
	}
		
	/// <summary>
	/// Matches on both drop type and multi type and returns null when no row has that pair.
	/// </summary>
	public ChanceInventoryCheckData GetCheckSetData(ChanceDropType.eDROP_TYPE aGrade, ChanceDropType.eMULTI_TYPE aMultiType )
	{
		ChanceInventoryCheckData 	lData = m_ListInventoryCheckSetData.Find(rx => 
			rx.m_eDropType.Equals(aGrade) && rx.m_eMultiType == aMultiType);

		return 	lData;
	}
	
	/// <summary>
	/// Returns the series ID of the first drop type in sorted order with that drop type.
	/// </summary>
	public int GetDropSeriesID( ChanceDropType.eDROP_TYPE aDropType )
	{
		ChanceDropType lChanceType = m_ListChanceDropType.Find( rx => rx.m_eDropType == aDropType );

		return lChanceType.m_nDropSeriesID;
	}
		
	public ChanceDropType GetDropType( ChanceDropType.eDROP_TYPE aDropType )
	{
		ChanceDropType lChanceType = m_ListChanceDropType.Find( rx => rx.m_eDropType == aDropType );

		return lChanceType;
	}

	/// <summary>
	/// Gathers drop types of the given kind that pass IsDropTypeCondition, then removes some by
	/// cost and country. Example: a type whose first cost is ITEM with value X is dropped when the
	/// inventory has no use item X; one with exceptCountry equal to the server country is dropped;
	/// the rest are kept only if their country is "NONE", empty, or equal to the server country.
	/// </summary>
	public List<ChanceDropType> GetDropTypeList( ChanceDropType.eDROP_TYPE aDropType )
	{
		// Fetched once here so that IsDropTypeCondition does not query the unlocked set count
		// again for each candidate.
		int nCollectionCount = Singleton<FashionSetManager>.Instance.GetUnlockSetCount();
		List<ChanceDropType> lResultlist = m_ListChanceDropType.FindAll( rx => rx.m_eDropType == aDropType && IsDropTypeCondition(rx, nCollectionCount));
		List<ChanceDropType> lResult2list = new List<ChanceDropType>();

		for(int i = 0; i < lResultlist.Count; ++i)
		{
			bool bSkip = false;
			for(int k = 1; k <= 2; k++)
			{
				// Only the first cost slot is tested here; a drop type whose ITEM cost sits only
				// in the second slot is not skipped.
				if( k == 1 && lResultlist[i].m_eCostType == eChanceCost.ITEM )
				{
					InvenUseItem Item = Singleton<InvenManager>.Instance.GetUseItemByItemID( lResultlist[i].m_nItemCostValue );

					if( Item == null )
					{
						bSkip = true;
						break;
					}
				}
			}

			if( bSkip )
				continue;

			if(lResultlist[i].m_strExceptCountry.Equals(Singleton<ConnectMgr>.Instance.m_strGameServerCountry))
				continue;

			if(lResultlist[i].m_strCountry.Equals("NONE") || lResultlist[i].m_strCountry.Equals(string.Empty))
			{
				lResult2list.Add(lResultlist[i]);
			}
			else if(lResultlist[i].m_strCountry.Equals(Singleton<ConnectMgr>.Instance.m_strGameServerCountry))
			{
				lResult2list.Add(lResultlist[i]);
			}						
		}
		
		return lResult2list;
	}

	/// <summary>
	/// Checks the club locker first and then the using locker against the reserves configured for
	/// this grade and multi type; the first locker without room selects the matching expansion
	/// type, opens the extension window and returns false.
	/// </summary>
	public bool ItemInventoryCheck( ChanceDropType.eDROP_TYPE aGrade, ChanceDropType.eMULTI_TYPE aMultiType )
	{
		//아이템 인벤이 가득찼다면 
		ChanceInventoryCheckData lCheckData = GetCheckSetData(aGrade, aMultiType);
		
		string strMessage = string.Empty;
		
		if( !CUtil.Instance.CheckInvenCondition( (gs.ITEM_LOCKER_TYPE)gs.ITEM_LOCKER_TYPE.CLUB, lCheckData.m_nReserveClubInventory))
		{
			Singleton<InvenManager>.Instance.ExpensionItemType = (gs.ITEM_LOCKER_EXPENSION_TYPE)gs.ITEM_LOCKER_EXPENSION_TYPE.CLUB;
			UIManager.Instance.CreateInvenExtensionType( gs.ITEM_TYPE.CLUB );
			return false;
		}
		
		if( !CUtil.Instance.CheckInvenCondition( (gs.ITEM_LOCKER_TYPE)gs.ITEM_LOCKER_TYPE.USING, lCheckData.m_nReserveUsingInventory))
		{
			Singleton<InvenManager>.Instance.ExpensionItemType = (gs.ITEM_LOCKER_EXPENSION_TYPE)gs.ITEM_LOCKER_EXPENSION_TYPE.USABLE;
			UIManager.Instance.CreateInvenExtensionType( gs.ITEM_TYPE.USEITEM );
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Keeps only tips whose Print attribute parses as true, then sorts them ascending by Tip_ID.
	/// An unparsable Print leaves false and drops the tip; an unparsable Tip_ID leaves 0 and sorts
	/// it first.
	/// </summary>
	public void ParseMainMenuChanceTip(XMLDoc aXml)
    {
        m_ListMainMenuChanceTip.Clear();

        XmlNodeList lChanceTipNodes = aXml.SelectNodes("/db/MainTipSet/MainTip");

        foreach (XmlNode lNode in lChanceTipNodes)
        {
            XmlElement lElement = lNode as XmlElement;
            MainMenuChanceTip lChanceTip = new MainMenuChanceTip();

            int.TryParse(lNode.Attributes["Tip_ID"].Value, out lChanceTip.m_nOrder);
            bool.TryParse(lNode.Attributes["Print"].Value, out lChanceTip.m_bActive);
            int.TryParse(lNode.Attributes["Print_Time"].Value, out lChanceTip.m_nSecond);
            lChanceTip.m_strImageFilePath = lNode.Attributes["Icon_Image"].Value;
            lChanceTip.m_strTipText = lNode.Attributes["Tip_Text"].Value;

            if (lChanceTip.m_bActive)
                m_ListMainMenuChanceTip.Add(lChanceTip);
        }

        m_ListMainMenuChanceTip.Sort((MainMenuChanceTip a, MainMenuChanceTip b) =>
        {
            if (a.m_nOrder < b.m_nOrder)
                return -1;
            else if (a.m_nOrder > b.m_nOrder)
                return 1;
            else
                return 0;
        });
    }
	
	/// <summary>
	/// Fills the limiter's country and language-code lists in parallel, one entry each per UseLimit
	/// node; int.Parse throws when Lang_Code is not an integer.
	/// </summary>
	public void ParseUseLimitAllSet(XMLDoc aXml)
	{
		Singleton<LuckyBoxLimiter>.Instance.mLimitCountryList.Clear();
		Singleton<LuckyBoxLimiter>.Instance.mLimitLangCodeList.Clear();

		XmlNodeList lLimitACotrolINfoList = aXml.SelectNodes("/db/UseLimit_All_Set/UseLimit");

		foreach(XmlNode Node in lLimitACotrolINfoList)
		{
			XmlElement aElement = Node as XmlElement;

			Singleton<LuckyBoxLimiter>.Instance.mLimitCountryList.Add(Node.Attributes["Limit_ImPossible_Country"].Value);
			Singleton<LuckyBoxLimiter>.Instance.mLimitLangCodeList.Add(int.Parse(Node.Attributes["Lang_Code"].Value));
		}
	}
	
	/// <summary>
	/// Entries whose own Parse returns false are skipped; the list is not cleared here, so each
	/// call appends.
	/// </summary>
	public void ParseChanceGuideSet(XMLDoc aXml)
	{
		XmlNodeList lChanceGuideList = aXml.SelectNodes("/db/Chance_Guide_Set/Chance_Guide_Info");
		
		foreach(XmlNode lNode in lChanceGuideList)
		{
			XmlElement lElement = lNode as XmlElement;
			
			ChanceGuideInfo lInfo = new ChanceGuideInfo();
			
			if(!lInfo.Parse(lElement))
			{
				continue;
			}
			
			m_ListChanceGuide.Add(lInfo);			
		}
	}
	
	/// <summary>
	/// Missing DROP_TYPE or MULTI_TYPE values are left to StringToEnum; reserve counts that fail to
	/// parse stay 0. A node that is not an element ends the whole loop after logging, so later rows
	/// are not read.
	/// </summary>
	public void ParseInventoryCheckSet(XMLDoc aXml )
	{
		XmlNodeList iyList = aXml.SelectNodes( "/db/InventoryCheckSet/InventoryType" );

		foreach ( XmlNode node in iyList )
		{
			XmlElement element = node as XmlElement;

			if ( element == null )
			{
				Singleton<LogManager>.Instance.LogError("DropTypeSet/DropType null");
				return;
			}

			ChanceInventoryCheckData checkData = new ChanceInventoryCheckData();

			string type = element.GetAttribute( "DROP_TYPE" ).ToUpper();
			string typeMulty = element.GetAttribute( "MULTI_TYPE" ).ToUpper();

			gs.XMLUtil.StringToEnum<ChanceDropType.eDROP_TYPE>(type,		ref checkData.m_eDropType );
			gs.XMLUtil.StringToEnum<ChanceDropType.eMULTI_TYPE>(typeMulty,	ref	checkData.m_eMultiType );

			int.TryParse( element.GetAttribute("Club_Inventory").ToUpper(),		out checkData.m_nReserveClubInventory );
			int.TryParse( element.GetAttribute("Use_Inventory").ToUpper(),		out checkData.m_nReserveUsingInventory );

			m_ListInventoryCheckSetData.Add( checkData );
		}
	}
	
	/// <summary>
	/// Rebuilds the index-keyed item type dictionary from scratch, so calling it again over the
	/// same document yields the same keys.
	/// </summary>
	public void ParseItemTypeSet( XMLDoc aXml )
	{
		if ( m_DicChanceItemType != null)
		{
			m_DicChanceItemType.Clear();
			m_DicChanceItemType = null;
		}

		XmlNodeList nodeItems = aXml.SelectNodes( "/db/ItemTypeSet/ItemType" );
		m_DicChanceItemType = new Dictionary<int, ChanceItemType>();

		int count = 0;
		foreach ( XmlNode node in nodeItems )
		{
			ChanceItemType dropItem = new ChanceItemType();
			dropItem.Parse( node );
			m_DicChanceItemType.Add( count, dropItem );

			++count;
		}	
	}

	/// <summary>
	/// Each valid Fever_Info overwrites the three fever fields, so the last valid entry in the
	/// document wins.
	/// </summary>
	public void ParseFeverSet( XMLDoc aXml )
	{
		XmlNodeList iyList = aXml.SelectNodes( "/db/Fever_Set/Fever_Info" );

		foreach( XmlNode node in iyList )
		{
			XmlElement element = node as XmlElement;
			ChanceFeverInfo lFeverInfo = new ChanceFeverInfo();

			if ( lFeverInfo.Parse( element ) )
			{
				m_bFeverActive = lFeverInfo.mActive;
				m_nFeverMaxPoint = lFeverInfo.mMaxPoint;
				m_nFeverChanceCount = lFeverInfo.mChanceCount;
			}
		}
	}

	/// <summary>
	/// Only entries whose Parse succeeds are kept; the finished list is sorted with m_Compare, so
	/// GetDropType and GetDropSeriesID find the first match in that order.
	/// </summary>
	public void ParseDropTypeSet( XMLDoc aXml )
	{
		if ( m_ListChanceDropType != null)
		{
			m_ListChanceDropType.Clear();
		}

		m_ListChanceDropType = new List<ChanceDropType>();

		XmlNodeList iyList = aXml.SelectNodes( "/db/DropTypeSet/DropType" );

		foreach(XmlNode node in iyList)
		{
			ChanceDropType dropType = new ChanceDropType();

			if( dropType.Parse( node ) )
			{
				m_ListChanceDropType.Add( dropType );

				//만약 ItemType 이면
				if( dropType.m_eCostType == eChanceCost.ITEM )
				{
					m_nMainItemCostValue = dropType.m_nItemCostValue;
				}
				else if( dropType.m_eCostType2 == eChanceCost.ITEM )
				{
					m_nMainItemCostValue = dropType.m_nItemCostValue2;
				}
			}
		}

		m_ListChanceDropType.Sort( m_Compare );
	}

	/// <summary>
	/// The drop type is the series ID divided by 1000 with integer division, e.g. 101003 gives 101,
	/// and is passed to each ChanceDropList.Parse so it can accept or reject the node.
	/// </summary>
	public void ParseDropTypeListSet( int aDropSerieseID )
	{
		int nDropType = aDropSerieseID / 1000;

		if( m_DicMultidicChanceDropList != null )
		{
			// The previous dictionary's contents are destroyed before a new one replaces it, so
			// lists returned by an earlier call should not be kept.
			m_DicMultidicChanceDropList.DestroyAll();
		}

		m_DicMultidicChanceDropList = new MultiSortedDictionary<int, ChanceDropList>();

		XmlNodeList iyList = m_Xml.SelectNodes( "/db/DropTypeListSet/DropList" );

		foreach( XmlNode node in iyList )
		{
			ChanceDropList dropList = new ChanceDropList();

			if( dropList.Parse( node, nDropType ) )
			{
				if( dropList.m_bPrintNew)
				{
					// Set to true when any parsed list prints as new and never reset here.
					m_bIsNewItem = true;
				}
				m_DicMultidicChanceDropList.Add( dropList.m_nDropSeriseID , dropList );

			}

		}

	}
	

	/// <summary>
	/// Stops at the first MultiDropType that fails to parse, so entries after it are not loaded;
	/// Add throws on a duplicate series ID.
	/// </summary>
	void ParseMultiDropTypeSet( XMLDoc aXml )
	{
		m_MultiDropDic.Clear();

		XmlNodeList iyList = aXml.SelectNodes( "/db/MultiDropTypeSet/MultiDropType" );

		foreach( XmlNode node in iyList )
		{
			MultiDropTypeSet data = new MultiDropTypeSet();

			if( data.Parse( node ) == false )
			{
				break;
			}

			m_MultiDropDic.Add( data.m_DROPSERIES_ID , data );
		}
	}


    /// <summary>
    /// Re-reads the XML on each call, so the result reflects m_Xml and replaces the previously
    /// built dictionary; null when no list has that series ID.
    /// </summary>
    public List<ChanceDropList> GetListDropList( int aDropSerieseID )
	{
		ParseDropTypeListSet( aDropSerieseID );	

		if ( !m_DicMultidicChanceDropList.ContainsKey( aDropSerieseID ) )
		{
			return null;
		}

		return m_DicMultidicChanceDropList[aDropSerieseID];
	}
	
	public int SelectedDropTypeID
	{
		get
		{
			return m_nSelectedDropTypeID;
		}

		// The value is an index into m_DicChanceItemType, not a type ID; e.g. value 1 reads the
		// second ItemType, and a TypeId of 201 sets TYPE_FASHION. TypeIds other than 101, 201 and
		// 301 leave m_eDropType unchanged.
		set
		{
			m_nSelectedDropTypeID = m_DicChanceItemType[value].TypeId;

			if (m_nSelectedDropTypeID == 101)			{ m_eDropType = DropType.TYPE_CLUB; }
			else if (m_nSelectedDropTypeID == 201)		{ m_eDropType = DropType.TYPE_FASHION; }
			else if (m_nSelectedDropTypeID == 301)		{ m_eDropType = DropType.TYPE_LUCKYBOX; }
		}
	}
	
	/// <summary>
	/// Requires m_CurrentChanceShopBase to be set by the open shop screen.
	/// </summary>
	public void RefreshDropSerise()
	{
		m_CurrentChanceShopBase.OnRefleshData();
	}
	
	/// <summary>
	/// Checks in order: level range, character, unlock rule, time window, fever or cost, day of
	/// week; the first failing check returns false. Example: min level 10, max 50 and a level 60
	/// player fails at the first test.
	/// </summary>
	private bool IsDropTypeCondition( ChanceDropType aDroplist, int aCollectionCount )
	{
		//시간제한이 걸려있나?
		System.TimeSpan	lStartTime	= Singleton<TimeManager>.Instance.GetRemainTime( aDroplist.m_StartTime );
		System.TimeSpan	lEndTime	= Singleton<TimeManager>.Instance.GetRemainTime( aDroplist.m_EndTime );
		
		//제한레벨 최대최소보다 작나 크나?
		if(aDroplist.m_nLevelMax < Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level ||
			aDroplist.m_nLevelMin > Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level )
		{
			return false;
		}
		
		//그 캐릭터가 아니면.. 
		if(aDroplist.m_nCharIndex != 0 && aDroplist.m_nCharIndex != Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType )
		{
			return false;
		}
		
		//캐릭터로 체크하거나 그레이드로 채크할수도 있다. 
		if( aDroplist.m_eUnLockState == eChanceConditon.LEVEL)
		{
			int lCondtion = aDroplist.m_nUnLockValue;
		
			if( Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < lCondtion )
			{
				return false;
			}
		}
		else if( aDroplist.m_eUnLockState == eChanceConditon.GRADE )
		{
			int lCondtion = aDroplist.m_nUnLockValue;

			if( Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade < lCondtion )
			{
				return false;
			}
		}
		else if( aDroplist.m_eUnLockState == eChanceConditon.COLLECTIONID )
		{
			int lCondtion = aDroplist.m_nUnLockValue;

			if( !Singleton<FashionSetManager>.Instance.IsUnlockSet(lCondtion)  )
			{
				return false;
			}
		}
		else if( aDroplist.m_eUnLockState == eChanceConditon.COLLECTIONCOUNT )
		{
			// Uses the unlocked set count computed once by GetDropTypeList.
			if( aCollectionCount < aDroplist.m_nUnLockValue )
			{
				return false;
			}
		}
		
		//시간이 있으면 대조해준다. 
		if(aDroplist.m_bTimeCheck)
		{
			//시작날짜보다 과거면..
			if( System.DateTime.Compare(aDroplist.m_StartTime, Singleton<TimeManager>.Instance.GetCurrentTime() ) > 0 )
			{
				return false;
			}
			
			//끝 날짜보다 미래면..
			if( System.DateTime.Compare(aDroplist.m_EndTime,  Singleton<TimeManager>.Instance.GetCurrentTime() ) < 0 )
			{
				return false;
			}
		}
		
		//드롭타입이 찬스면..
		if( aDroplist.m_eDropType == ChanceDropType.eDROP_TYPE.CHANCE )
		{
			if( IsFeverState() == false )
			{
				return false;
			}
		}
		else
		{
			if( aDroplist.m_eCostType == eChanceCost.NONE && aDroplist.m_eCostType2 == eChanceCost.NONE )
			{
				return false;
			}
		}
			
		//요기서부터 ... Day OF Week 
		if( aDroplist.m_eDayOfWeek != CUtil.Instance.GetDayOfWeek( Singleton<TimeManager>.Instance.GetCurrentTime() ) 
			&& aDroplist.m_eDayOfWeek != gs.eDAYOFWEEK.EVERYDAY )
		{
			return  false;
		}
			
		return true;
	}
	
	/// <summary>
	/// Example: with max point 100 and chance count 3, a player with 120 points and 2 uses is in
	/// fever; with 3 uses the count test fails.
	/// </summary>
	public bool IsFeverState()
	{
		//발동조건 초과 & 횟수 초과 & 활성화
		if( Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint >= m_nFeverMaxPoint  
			&& Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverCount < m_nFeverChanceCount 
			&& m_bFeverActive == true 
			)
		{
			return true;
		}
		
		return false;
	}
		
	/// <summary>
	/// Returns false when the player's balance for the given cost type is below the count. GP and
	/// SP add free and paid balances, e.g. 300 free plus 200 paid GP covers a cost of 450. Cost
	/// types without a check here return true.
	/// </summary>
	public bool CheckTry( eChanceCost aCostItemType, int aCostItemCount, int aCostItemValue )
	{
		if( aCostItemType == eChanceCost.COIN && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < aCostItemCount)
		{
			//돈없어
			return false;
		}
		
		if( aCostItemType == eChanceCost.GP && (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney) < aCostItemCount)
		{
			//돈없어
			return false;
		}

		if( aCostItemType == eChanceCost.SP && (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar ) < aCostItemCount)
		{
			//돈없어
			return false;
		}

		if( aCostItemType == eChanceCost.HEART && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < aCostItemCount)
		{
			//마음없어 
			return false;
		}
		
		// Looked up for every call but only used for the ITEM cost type.
		InvenUseItem item = Singleton<InvenManager>.Instance.GetUseItemByItemID( aCostItemValue );
		
		if( aCostItemType == eChanceCost.ITEM )
		{
			if(item == null || item.m_Inven.itemCount < aCostItemCount)
			{
				// These two item IDs show their own localized notice before the failure is
				// returned; other items fail silently.
				if( aCostItemValue == 40103 )
				{
					CUtil.Instance.CreateMessageBoxOK( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1595", false), ConstEHeader.EHTYPE.MESSAGEBOX_171 );
				}
				
				if( aCostItemValue == 40106 )
				{
					CUtil.Instance.CreateMessageBoxOK( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2672", false), ConstEHeader.EHTYPE.MESSAGEBOX_171 );
				}

				//돈없어.
				return false;
			}
		}

		return true;
	}
	

	public bool IsContainNewItem( int dropTypeID )
	{
		List<ChanceDropList> lListDroplist = GetListDropList( dropTypeID );
		if ( lListDroplist == null ) return false;
		foreach( ChanceDropList lList in lListDroplist )
		{
			if( lList.m_bPrintNew ) return true;
		}		
		return false;
	}
		
	/// <summary>
	/// Country must match exactly; platform must match or the entry must be marked ALL.
	/// </summary>
	public List<ChanceGuideInfo> GetChanceGuideList( string serverCountry,  ChanceGuideInfo.ePlatform platform )
	{
		List<ChanceGuideInfo> resultList = new List<ChanceGuideInfo>();
		ChanceGuideInfo lCountryInfo = null;
		
		for( int i = 0; i < m_ListChanceGuide.Count; i ++ )
		{
			lCountryInfo = m_ListChanceGuide[i];
			if( lCountryInfo.m_Country.Equals( serverCountry ) )
			{
				if( lCountryInfo.m_ePlatform == platform || lCountryInfo.m_ePlatform == ChanceGuideInfo.ePlatform.ALL )
				{
					resultList.Add( lCountryInfo );
				}
			}
		}
		
		return resultList;
	}
	
	string GetChanceGuideKey(int aIndex, string Country)
	{
		// Example: index 3 with country "XX" gives "3_XX".
		string lKeyValue = string.Format("{0}_{1}", aIndex.ToString(), Country );
		return lKeyValue;
	}
	
    /// <summary>
    /// Replaces aResult with a new list and returns true only when that list is not empty.
    /// </summary>
    public bool CountryCheck( string aServerCountry, ChanceGuideInfo.ePlatform aPlatform, ref List<ChanceGuideInfo> aResult )
	{
		bool lReturn = false;
		
        aResult = GetChanceGuideList( aServerCountry,  aPlatform );
		
		
		if( aResult.Count > 0)
		{
			lReturn = true;
		}
				
		return lReturn;
	}
	

	/// <summary>
	/// Slots already loaded are kept, so calling it again only retries slots that are still null.
	/// </summary>
	public void InitParticle()
	{
		for(int i=0; i<m_Particles.Length; i++)
		{
			if(m_Particles[i] == null)
			{
				string aPath = string.Empty;
				
				switch( (ChanceDropType.eDROPEFFECT)i )
				{
				case ChanceDropType.eDROPEFFECT.GOLD:
					aPath = "prefabs/p_chance_ex";
					break;
				case ChanceDropType.eDROPEFFECT.RED:
					aPath = "prefabs/p_chance_fd";
					break;
				case ChanceDropType.eDROPEFFECT.SILVER:
					aPath = "prefabs/p_chance";
					break;
				case ChanceDropType.eDROPEFFECT.GOLD_TEN:
					aPath = "prefabs/p_giftbox_ex";
					break;
				case ChanceDropType.eDROPEFFECT.SILVER_TEN:
					aPath = "prefabs/p_giftbox_ex_white";
					break;
				}
				m_Particles[i]	= ResourceLoader.Load( aPath ) as GameObject;
			}
		}
	}
	

	public UI_Chance2Result m_ChanceResult;
	public bool m_bResultChance = false;

	
	/// <summary>
	/// Returns false, blocking the draw, while fever is active and the draw is not itself a CHANCE
	/// type. In that case the shown fever percentage is reset, the request info is saved in
	/// m_PreDropInfo and an OK/Cancel box is opened; otherwise it returns true with no side
	/// effects.
	/// </summary>
	public bool IsMileageMAX( ChanceDropType aDrop, ChanceItemReqInfo aReqinfo )
	{
		if( IsFeverState() == true && aDrop.m_eDropType != ChanceDropType.eDROP_TYPE.CHANCE )
		{
			if(m_CurrentChanceShopBase != null)
			{	//기존 안쪽에 있는 %정보를 여기서 초기화해줌.
				//%초기화
				m_nFeverDiffPoint = 0;
				m_CurrentChanceShopBase.InitFever();
			}
			//프리정보 저장.
			Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo = aReqinfo;
			string strMessage = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2075",false), new object[]{} );

			UI_MessageBoxOKCancel lui_MessageBoxOKCancel2 = new UI_MessageBoxOKCancel( strMessage,
				ConstEHeader.EHTYPE.MESSAGEBOX_155,
				ConstEHeader.EHTYPE.MESSAGEBOX_172, 
				false, eMsgBoxAlign.CENTER );
			
			return false;
		}
		
		return true;
	}
	
	public bool m_bIsValidFreeVipBoxTime = false;
	public ChanceItemReqInfo m_PreDropInfo;
	
	/// <summary>
	/// Any cost type not listed below, such as NONE, maps to COSTTYPE_DROP_ALL.
	/// </summary>
	public NetMessage.eCHANCE_DROP_TYPE CostToType(eChanceCost aChanceCost)
	{
		NetMessage.eCHANCE_DROP_TYPE lCostType = NetMessage.eCHANCE_DROP_TYPE.COSTTYPE_DROP_ALL;
		
		if( aChanceCost == eChanceCost.VIP 		)	lCostType = NetMessage.eCHANCE_DROP_TYPE.COSTTYPE_VIP;
		else if( aChanceCost == eChanceCost.SP	)	lCostType = NetMessage.eCHANCE_DROP_TYPE.COSTTYPE_SP;
		else if( aChanceCost == eChanceCost.ITEM	)	lCostType = NetMessage.eCHANCE_DROP_TYPE.COSTTYPE_ITEM;	
		else if( aChanceCost == eChanceCost.HOLE )	lCostType = NetMessage.eCHANCE_DROP_TYPE.COSTTYPE_HOLE;	
		else if( aChanceCost == eChanceCost.HEART )	lCostType = NetMessage.eCHANCE_DROP_TYPE.COSTTYPE_HEART;	
		
		else if( aChanceCost == eChanceCost.GP		)	lCostType = NetMessage.eCHANCE_DROP_TYPE.COSTTYPE_GP;			
		else if ( aChanceCost == eChanceCost.COIN		)	lCostType = NetMessage.eCHANCE_DROP_TYPE.COSTTYPE_COIN;	
		else if( aChanceCost == eChanceCost.FEVER	)	lCostType = NetMessage.eCHANCE_DROP_TYPE.COSTTYPE_FEVER;
		
		return lCostType;
	}


	
	/// <summary>
	/// The count and item value come from whichever cost slot of the drop type matches the chosen
	/// cost type; SetInfo can end the flow before any request is made.
	/// </summary>
	public void DoChance(eChanceCost aChanceSot, ChanceDropType aChanceDropType )
	{	
		int lCostItemValue 	= GetCostItemValue(aChanceSot, aChanceDropType);
		int lCostItemCount 	= GetCostItemCount(aChanceSot, aChanceDropType);
		
		if( SetInfo( aChanceDropType, aChanceSot,  lCostItemCount,  lCostItemValue ) == false )
		{
			return;
		}
		
		ChanceProcess(aChanceSot, aChanceDropType);
	}

	
	/// <summary>
	/// The limiter's series, multi type and cost type are set before the country check, so the
	/// limiter holds this draw's values for both IsLimitedCountry and the limit-check request.
	/// </summary>
	public void ChanceProcess(eChanceCost aChanceSot, ChanceDropType aChanceDropType )
	{	
		if( ItemInventoryCheck(aChanceDropType.m_eDropType, aChanceDropType.m_eMultiType) )
		{
			NetMessage.eCHANCE_DROP_TYPE	lChanceCostType	= CostToType(aChanceSot);
		
			Singleton<LuckyBoxLimiter>.Instance.mSeriesID = aChanceDropType.m_nDropSeriesID;
			Singleton<LuckyBoxLimiter>.Instance.mChanceType = aChanceDropType.m_eMultiType;
			Singleton<LuckyBoxLimiter>.Instance.mCostType = lChanceCostType;
		
			//제한 국가 인가?
			if(Singleton<LuckyBoxLimiter>.Instance.IsLimitedCountry() )
			{
				//VIP일 경우 무료 사용 가능
				if(aChanceDropType.m_bVipOpenBox == true && Singleton<ChanceShopDataManager>.Instance.IsAbleUseFreeVipBox() )
				{
					RequestChanceShop( aChanceDropType.m_eMultiType, aChanceDropType.m_nDropSeriesID, lChanceCostType);
				}
				else
				{
					//제한 국과 OTP 체크
					Singleton<CNetwork>.Instance.GAME_REQ_CHANCESHOP_LIMIT_CHECK(aChanceDropType.m_nDropSeriesID ,lChanceCostType);
				}
			}
			else
			{
				RequestChanceShop( aChanceDropType.m_eMultiType, aChanceDropType.m_nDropSeriesID, lChanceCostType);
			}
		}
	}
	
	/// <summary>
	/// SINGLE draws use GAME_REQ_CHANCESHOP and MULTI draws use GAME_REQ_CHANCESHOP_GET; any other
	/// multi type sends nothing after the GUI switch.
	/// </summary>
	public void RequestChanceShop(ChanceDropType.eMULTI_TYPE lType, int aDropSeriesID, NetMessage.eCHANCE_DROP_TYPE aChanceCostType )
	{	
		//사전에 Vip를 신청 가능한 타임을 체크 하기때문에 리퀘시점부터 VIP 시간을 셋해줌.
		if(Singleton<ChanceShopDataManager>.Instance.IsAbleUseFreeVipBox() && aChanceCostType == NetMessage.eCHANCE_DROP_TYPE.COSTTYPE_VIP)
		{
			Singleton<ChanceShopDataManager>.Instance.m_sLastTimeUseFreeVipBox = Singleton<TimeManager>.Instance.GetCurrentTime();
		}

		UIManager.Instance.SetSwitchGUIEnable( UIManager.eGUIType.OLDGUI, true );
		
		if( lType == ChanceDropType.eMULTI_TYPE.SINGLE)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_CHANCESHOP( aDropSeriesID, aChanceCostType);
		}
		
		else if( lType == ChanceDropType.eMULTI_TYPE.MULTI )
		{
			Singleton<CNetwork>.Instance.GAME_REQ_CHANCESHOP_GET( aDropSeriesID, aChanceCostType);
		}
	}
	
	/// <summary>
	/// Fails while a result window is open, since m_ChanceResult is cleared only by ResultClose. A
	/// VIP box in its free window skips the cost check; otherwise CheckTry must pass. The built
	/// request is stored in m_PreDropInfo before the fever check, so it is available even when
	/// IsMileageMAX stops the draw.
	/// </summary>
	public bool SetInfo( ChanceDropType aChanceDropType, eChanceCost aChanceCost, int aCostItemCount, int aCostItemValue)
	{
		//결과창이 닫히지 않았을 때는 넘어가지 않습니다.
		if(Singleton<ChanceShopDataManager>.Instance.m_ChanceResult != null)	
			return false;
		
		ChanceItemReqInfo lReqinfo = new ChanceItemReqInfo();
		
		lReqinfo.m_bVipOpenBox = aChanceDropType.m_bVipOpenBox;			
		lReqinfo.m_bIsVipAble = false;
		
		//VIP이고 VIP 무료 가능 시간이라면 ?
		if(aChanceDropType.m_bVipOpenBox && Singleton<ChanceShopDataManager>.Instance.IsAbleUseFreeVipBox() )
		{
			lReqinfo.m_bIsVipAble = true;
		}
		
		//VIP무료 체크 후 넘어온 상태이거나 돈이 있으면 플로우 계속.
		else if( Singleton<ChanceShopDataManager>.Instance.CheckTry(aChanceCost, aCostItemCount, aCostItemValue ) == false )
		{
			//돈이 없으면 플로우 체인지 
			return false;
		}
						
		lReqinfo.m_ChanceDropType = aChanceDropType;
		lReqinfo.m_nItemCostCount = aCostItemCount;
		lReqinfo.m_nItemCostValue = aCostItemValue;
		lReqinfo.m_eCostType = aChanceCost;
		lReqinfo.m_DropType = aChanceDropType.m_eDropType;
		lReqinfo.m_MultiType = aChanceDropType.m_eMultiType;
		
		Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo = lReqinfo;

		//maxpoint인가?
		if( Singleton<ChanceShopDataManager>.Instance.IsMileageMAX( aChanceDropType, lReqinfo ) == false )
		{
			UIManager.Instance.SetSwitchGUIEnable( UIManager.eGUIType.OLDGUI, true );
			return false;
		}
		return true;
	}	
	
	/// <summary>
	/// The first slot wins when both slots have the same cost type; 0 is returned when neither
	/// matches.
	/// </summary>
	public int GetCostItemCount(eChanceCost aChanceCost, ChanceDropType aChanceDropType)
	{
		//Arg로 들어온 타입과  테이블에 있는 타입중 1번째가 같으면 0번째 아이템타입
		if(aChanceCost == aChanceDropType.m_eCostType)
		{
			return aChanceDropType.m_nItemCostCount;
		}
		
		//Arg로 들어온 타입과  테이블에 있는 타입중 2번째가 같으면 1번째 아이템타입
		else if(aChanceCost == aChanceDropType.m_eCostType2)
		{
			return aChanceDropType.m_nItemCostCount2;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Mirrors GetCostItemCount, returning the item value of the matching slot, or 0.
	/// </summary>
	public int GetCostItemValue(eChanceCost aChanceCost, ChanceDropType aChanceDropType)
	{
		//Arg로 들어온 타입과  테이블에 있는 타입중 1번째가 같으면 0번째 아이템타입
		if(aChanceCost == aChanceDropType.m_eCostType)
		{
			return aChanceDropType.m_nItemCostValue;
		}
		
		//Arg로 들어온 타입과  테이블에 있는 타입중 2번째가 같으면 1번째 아이템타입	
		else if(aChanceCost == aChanceDropType.m_eCostType2)
		{
			return aChanceDropType.m_nItemCostValue2;
		}
		
		return 0;
	}
	
	//VIP상자 사용가능한지 체크
	public bool IsAbleUseFreeVipBox()
	{
		//vip인지 체크
		if( Singleton<VIPManager>.Instance.IsVipMember() == true )
		{
			System.DateTime lCurrnetTime = Singleton<TimeManager>.Instance.GetCurrentTime();
			// Example: with a 24-hour interval and a last use at 10:00, the box is available again
			// from 10:00 the next day, not at 09:59.
			System.DateTime lLastTimePlusOneDay 	= m_sLastTimeUseFreeVipBox.AddHours( CVipScript.Instance.GetVipBoxHour() );
			
			if(lCurrnetTime >= lLastTimePlusOneDay)
			{
				return true;
			}			
		}
		
		return false;
	}
	
	//VIP박스 카운트 리턴
	public string GetFreeVipBoxRemainTimeString()
	{
		//현재시간 
		System.DateTime lCurrentTime = Singleton<TimeManager>.Instance.GetCurrentTime();
		//마지막 상자 구입시간 
		System.DateTime lLastTimeWithOneDay = m_sLastTimeUseFreeVipBox.AddHours( CVipScript.Instance.GetVipBoxHour() );
		//카운팅..
		System.TimeSpan lTimeSpan = lLastTimeWithOneDay - lCurrentTime;
		
		if( lTimeSpan.TotalSeconds <= 0)
		{
			lTimeSpan = new System.TimeSpan(0,0,0);
			return string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1668", false), lTimeSpan.Hours, lTimeSpan.Minutes, lTimeSpan.Seconds  );
		}
		else
		{
			if(lTimeSpan.Days <= 0)
			{
				return string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1668", false), lTimeSpan.Hours, lTimeSpan.Minutes, lTimeSpan.Seconds  );
			}
			else
			{
				return string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1670", false), lTimeSpan.Days, lTimeSpan.Hours, lTimeSpan.Minutes, lTimeSpan.Seconds  );
			}
		}
	}
	
	/// <summary>
	/// Type 6 is resolved through GoodsManager's entry and its m_Item; every other type is resolved
	/// directly through ItemManager.
	/// </summary>
	public ItemBase CHANCEITEMtoItemBase(NetMessage.CHANCEITEM  aCHANCEITEM )
	{
		ItemBase lItemBase = null;
		if(aCHANCEITEM.type == 6)
		{
			lItemBase = Singleton<GoodsManager>.Instance.GetGoods(aCHANCEITEM.itemId).m_Item;
		}
		else
		{
			lItemBase = Singleton<ItemManager>.Instance.GetItem(aCHANCEITEM.itemId);
		}
		
		return lItemBase ;
	}
	
	/// <summary>
	/// Clearing m_ChanceResult here is what lets SetInfo accept the next draw; calling it with no
	/// open result only logs a warning.
	/// </summary>
	public void ResultClose()
	{
		if(m_ChanceResult != null)
		{
			m_ChanceResult.Destroy(false);
			m_ChanceResult = null;
		}
				
		else
			Singleton<LogManager>.Instance.LogWarning("ResultClose");
	}	
	
	//뒤로가기를 누르면 어떻게 돌아갈 것인가?
	public void BackToChanceMenu(bool aDoReflesh = false)
	{
		if(Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase != null )
		{
			UIManager.Instance.SetSwitchGUIEnable( UIManager.eGUIType.UGUI, true );
			
			if( aDoReflesh == true )
			{
				Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase.OnReflesh();
			}
		}
	}
	
	public bool m_bInitFeverPoint =false;
}
