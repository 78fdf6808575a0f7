/*
 * Loads purchasable function items from XML in two kinds: buy info per goods ID with a table of
 * ten count values, and UI buttons that point at that buy info by shop ID.
 * FunctionItemManager.Parse reads the buy info first, because each button resolves its buy info
 * through the manager while it parses. At run time SetUseCount records how many have been used,
 * GetBuyCount picks the count value for that usage, and FuncBuyItemInfoClear sets all usage back
 * to 0.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

//== class FunctionItemBtnInfo ==
public class FunctionItemBtnInfo
{
	/// <summary>
	/// Values are button IDs; eFunctionItemBtn_MAX follows StatAdd and so equals 24.
	/// </summary>
	public enum eFunctionItemBtn
	{
		eFunctionItemBtn_StatReset = 1,			// 스텟초기화
		eFunctionItemBtn_StatAdd = 23,			// 스텟추가
		eFunctionItemBtn_MAX,
	}
	
	public int m_nButtonID;
	public FunctionItemBuyInfo m_pBuyInfo;
	public string m_sDesc;

	public bool Parse( XmlElement kElement )
	{
		int nActive = Convert.ToInt32(kElement.GetAttribute("ACTIVE"));				// 사용여부
		// Rows whose ACTIVE is anything other than 1 are rejected and never reach the manager.
		if(nActive != 1)
		{
			return false;
		}

		m_nButtonID = Convert.ToInt32(kElement.GetAttribute("ButtonID"));			// 버튼 아이디
		int nShopID = Convert.ToInt32(kElement.GetAttribute("SHOPID"));				// 구입상품 아이디
		m_pBuyInfo = Singleton<FunctionItemManager>.Instance.GetBuyInfo(nShopID);	// 상품정보
		// A shop ID with no buy info is logged, but the button is still accepted with a null
		// m_pBuyInfo.
		if(m_pBuyInfo == null)
		{
			Debug.LogError("FunctionItem Error : " + nShopID);
		}

		m_sDesc = kElement.GetAttribute("TEXT_KEY");								// 상품설명

		return true;
	}
} 

// == FunctionItemBuyInfo ==
public class FunctionItemBuyInfo
{
	public int m_nGoodsID;
	private int m_nUseCount;

	public int MAX_BUYCOUNT = 10;

	public int[] m_arrCountValue = new int[10];

	public bool Parse( XmlElement kElement )
	{
		m_nGoodsID = Convert.ToInt32(kElement.GetAttribute("SHOPID"));				// 구입상품 아이디
		
		// Reads COUNT_01 through COUNT_10 into indexes 0..9; the {0:00} format pads the number to
		// two digits.
		for (int i = 0; i < 10; ++i )
		{
			string countVal = string.Format("COUNT_{0:00}", (i + 1) );
			m_arrCountValue[i] = Convert.ToInt32(kElement.GetAttribute(countVal));
		}
		return true;
	}

	// 현재 사용한 갯수
	public int USE_COUNT
	{
		set { m_nUseCount = value; }
		get { return m_nUseCount; }
	}

	// 현재 적용중인 수량 정보
	public int GetBuyCount()
	{
		try
		{
			// For example, USE_COUNT 3 gives index 3, which is COUNT_04, and USE_COUNT 15 is
			// capped to 9, which is COUNT_10.
			int nIdx = Math.Min( MAX_BUYCOUNT-1, USE_COUNT );	// 최대로 셋팅된 사용량 Array값 넘어가지 않도록한다.
			int nBuyCount = m_arrCountValue[nIdx];				// Array Index 엔 Count값이 쓰이므로 -1 하지 않는다.
			return nBuyCount; 
		}
		catch
		{
			// A negative USE_COUNT still indexes out of range, lands here, and yields 1.
			Debug.Log("FunctionItemBuyInfo Array Index Over");
			return 1;
		}
	}
}

public class FunctionItemManager : Singleton<FunctionItemManager>
{
	Dictionary<int, FunctionItemBtnInfo> m_dicBtnInfo = new Dictionary<int, FunctionItemBtnInfo>();
	Dictionary<int, FunctionItemBuyInfo> m_dicBuyInfo = new Dictionary<int, FunctionItemBuyInfo>();

	public bool Parse( string sFileName )
	{
		XMLDoc kXMLDoc = new XMLDoc( sFileName, false );

		// == 상품 정보 텍스트 파일 연결
		XmlNodeList xmlFuncBuyList = kXMLDoc.SelectNodes("/db/Function_Count_Set/Function_Buy_Info");
		foreach (XmlNode chileNode in xmlFuncBuyList)
		{
			// 기본정보 파싱
			XmlElement kElement = chileNode as XmlElement;
			FunctionItemBuyInfo kInfo = new FunctionItemBuyInfo();
			if( kInfo.Parse(kElement) )
			{
				// Duplicate shop IDs keep the first row.
				if( !m_dicBuyInfo.ContainsKey(kInfo.m_nGoodsID) )
				{
					m_dicBuyInfo.Add(kInfo.m_nGoodsID, kInfo ) ;
				}
			}
		}

		// == 기능 버튼 텍스트 파일 연결
		xmlFuncBuyList = kXMLDoc.SelectNodes("/db/Function_Button_Set/Function_Buy_Info");
		foreach (XmlNode chileNode in xmlFuncBuyList)
		{
			// 기본정보 파싱
			XmlElement kElement = chileNode as XmlElement;
			FunctionItemBtnInfo kInfo = new FunctionItemBtnInfo();
			if( kInfo.Parse(kElement) )
			{
				// Unlike buy info, a repeated ButtonID makes Add throw.
				m_dicBtnInfo.Add(kInfo.m_nButtonID, kInfo );
			}
		}

		return true ;
	}

	// 스텟초기화권, 스탯추가권 사용량 초기화하기
	public void FuncBuyItemInfoClear()
	{
		Dictionary<int, FunctionItemBuyInfo>.Enumerator itBuyInfo = m_dicBuyInfo.GetEnumerator();
		while( itBuyInfo.MoveNext() )
		{
			// Resets usage for every goods entry, so each GetBuyCount afterwards reads COUNT_01.
			itBuyInfo.Current.Value.USE_COUNT = 0;
		}
	}

	// 버튼
	public FunctionItemBtnInfo GetButtonInfo( int nButtonID )
	{
		if (m_dicBtnInfo.ContainsKey(nButtonID))
		{
			return m_dicBtnInfo[nButtonID];
		}
		return null ;
	}

	// 아이템 정보
	public FunctionItemBuyInfo GetBuyInfo( int nGoodsID )
	{
		if( m_dicBuyInfo.ContainsKey( nGoodsID ) )
		{
			return m_dicBuyInfo[nGoodsID];
		}
		return null ;
	}

	// 버튼 사용량 셋팅
	public void SetUseCount( int nGoodsID, int nUseCount )
	{
		if (m_dicBuyInfo.ContainsKey(nGoodsID))
		{
			m_dicBuyInfo[nGoodsID].USE_COUNT = nUseCount;
		}
	}
}
