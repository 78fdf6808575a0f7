/*
 * Reads notice layout entries from XML elements into plain data objects and groups them per page.
 * NoticeData, NoticeScrollData and NoticeControlData each fill their public fields from attributes
 * in Parse. Each returns false for an element whose Active attribute is missing or false, so
 * callers can drop that element. NoticeBalloon parses the reward-icon settings and decides from
 * elapsed time and the local player's level whether the icon shows. NoticePage collects parsed
 * entries keyed by draw order or scroll index and returns them in key order through GetFirst and
 * GetNext calls that share an enumerator field.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

using gs;
using System.Globalization;

public class NoticeData
{
	public NoticeStruct.NOTICE_TYPE				m_eType;
	public TextureMgr.AlignOPT					m_eAlignOpt;
	public int									m_nPageNum;
	public int									m_nDrawOrder;
	public float								m_fScale;
	public Rect									m_rectPos;	// 텍스트에서 이미지 번호로 쓰임
	public string								m_value;	// key 값
	public string								m_fontName;
	public bool									m_bUseScroll;
	public int									m_nScrollIndex;
	public string								m_local;	// 로칼 값


	public virtual bool Parse(XmlElement kElement)
	{
		string attr;

		attr = kElement.GetAttribute("Active");

		// A missing Active attribute and "false" both reject the element. Convert.ToBoolean
		// accepts "true" or "false" in any case and throws FormatException on any other text.
		if (attr == string.Empty || System.Convert.ToBoolean(attr) == false )
		{
			return false;
		}

		m_local = kElement.GetAttribute("Local");

		if( m_local == string.Empty)
		{
			m_local = "ENG";
		}

		attr = kElement.GetAttribute("Ver_Divisoin");

		// Only entries tagged "0.0.0" or the exact client version string are kept. A missing
		// Ver_Divisoin gives an empty string, which matches neither, so the element is rejected.
		if (attr.CompareTo("0.0.0") != 0 && attr.CompareTo(gs.CConst.CL_STR_VERSION_) != 0) 
		{
			return false;
		}

		// The Type attribute is upper-cased and prefixed, so a Type of "abc" is looked up as
		// eNOTICE_ABC. Align is upper-cased with no prefix.
		XMLUtil.StringToEnum<NoticeStruct.NOTICE_TYPE>("eNOTICE_" + kElement.GetAttribute("Type").ToUpper(), ref m_eType);
		XMLUtil.StringToEnum<TextureMgr.AlignOPT>(kElement.GetAttribute("Align").ToUpper(), ref m_eAlignOpt);

		// False default
		attr = kElement.GetAttribute("UseScroll");
		// Each optional flag or number is assigned only when its attribute is present. An absent
		// one keeps the field's current value, which is 0 or false on a new object.
		if (attr != "") m_bUseScroll = System.Convert.ToBoolean(attr);

		attr = kElement.GetAttribute("Scroll_Index");
		if (attr != "") m_nScrollIndex = System.Convert.ToInt32(attr);

		m_value = kElement.GetAttribute("Value");

		attr = kElement.GetAttribute("Page");
		if (attr != "") m_nPageNum = System.Convert.ToInt32(attr);
		
		attr = kElement.GetAttribute("DrawOrder");
		if (attr != "") m_nDrawOrder = System.Convert.ToInt32(attr);

		attr = kElement.GetAttribute("Scale");
		// Invariant culture makes "0.5" parse as one half even on a device whose locale uses a
		// comma as the decimal separator.
		if (attr != "") m_fScale = System.Convert.ToSingle(attr, CultureInfo.InvariantCulture);

		attr = kElement.GetAttribute("Rect");
		if (attr != "") XMLUtil.ParseRect(attr, ref m_rectPos);
		
		m_fontName = kElement.GetAttribute("FontName");
				
		return true;
	}
}

public class NoticeScrollData
{
	public int						m_nIndex;
	public int						m_nPageNum;	
	public Rect						m_rectPos;
	public bool						m_bUseScrollBar;

	public virtual bool Parse(XmlElement kElement)
	{
		string attr;

		attr = kElement.GetAttribute("Active");
		// Uses the same Active rule as NoticeData.Parse, but scroll regions have no version or
		// locale filter.
		if (attr == string.Empty || System.Convert.ToBoolean(attr) == false)
		{
			return false;
		}

		attr = kElement.GetAttribute("Index");
		if (attr != "") m_nIndex = System.Convert.ToInt32(attr);
		
		attr = kElement.GetAttribute("Page");
		if (attr != "") m_nPageNum = System.Convert.ToInt32(attr);

		attr = kElement.GetAttribute("Rect");
		if (attr != "") XMLUtil.ParseRect(attr, ref m_rectPos);

		attr = kElement.GetAttribute("Scroll_IMG");
		if (attr != "") m_bUseScrollBar = System.Convert.ToBoolean(attr);

		return true;
	}
}

public class NoticeControlData
{
	public NoticeStruct.NOTICE_CTRL_TYPE			m_eType;
	public TextureMgr.AlignOPT						m_eAlignOpt;
	public Rect										m_rectPos;
	public string									m_textKey;
	public string									m_value;	// IMG ctrl의 경우 attr 이름이 다르지만 Value로 취급

	public virtual bool Parse(XmlElement kElement)
	{
		string attr;

		attr = kElement.GetAttribute("Active");
		if (attr == string.Empty || System.Convert.ToBoolean(attr) == false)
		{
			return false;
		}

		// Control types use the eNOTICE_CTRL_ prefix, so they resolve into a different enum from
		// the eNOTICE_ names used by NoticeData.
		XMLUtil.StringToEnum<NoticeStruct.NOTICE_CTRL_TYPE>("eNOTICE_CTRL_" + kElement.GetAttribute("Type").ToUpper(), ref m_eType);
		XMLUtil.StringToEnum<TextureMgr.AlignOPT>(kElement.GetAttribute("Align").ToUpper(), ref m_eAlignOpt);

		attr = kElement.GetAttribute("Rect");
		if (attr != "") XMLUtil.ParseRect(attr, ref m_rectPos);

		m_textKey = kElement.GetAttribute("Text_Key");
		m_value = kElement.GetAttribute("Value");

		return true;
	}
}

// 보상 받기 풍선 아이콘에 관한 정의
public class NoticeBalloon
{
	public int									m_iCoolTime;		// 몇분 단위로 노출 되게할 것인지
	public NetMessage.eMONEY_TYPE				m_eRewardType;
	private NetMessage.DBTIMESTAMP				m_RewardRecvTime;	// 마지막으로 노출시킨 시간 체크용
	/// <summary>
	/// Starts at int.MaxValue, so the level check in IsShowIcon fails until Parse stores a level.
	/// </summary>
	public int									m_iMinLevel = int.MaxValue;

	public bool Parse(XmlElement kElement)
	{
		// Attributes are parsed in order and the first failure returns false. int.TryParse writes
		// 0 into its out field on failure, so a bad Min_Level leaves m_iMinLevel at 0 rather than
		// int.MaxValue.
		if (XMLUtil.StringToEnum<NetMessage.eMONEY_TYPE>("MONEY_TYPE_" + kElement.GetAttribute("stReward_Type").ToUpper(), ref m_eRewardType) == false) 
			return false;
		if (int.TryParse(kElement.GetAttribute("Min_Level"), out m_iMinLevel) == false) 
			return false;
		if (int.TryParse(kElement.GetAttribute("nRewardWaitingTime"), out m_iCoolTime) == false) 
			return false;

		return true;
	}

	// 아이콘을 노출시켜야 될 경우 //
	public bool IsShowIcon()
	{
		// A cool time of 0 turns the icon off entirely.
		if (m_iCoolTime == 0)
			return false;

		if (m_RewardRecvTime == null)	// 한번도 갱신 안됬을 경우
			return false;

		// The negated remaining time to the stored timestamp is compared with the cool time in
		// minutes. For example, with m_iCoolTime 30, a negated value of 25 hides the icon and 31
		// passes this check.
		if (-Singleton<TimeManager>.Instance.GetRemainTime(m_RewardRecvTime).TotalMinutes < (float)m_iCoolTime) 
			return false;

		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < m_iMinLevel)
			return false;

		return true;
	}

	public static string GetReawrdImage(string strPre)
	{
		string strPath = string.Empty;

		// Because the method is static, it reads the reward type of the balloon held by
		// NoticeManager, not of any instance. That enum is converted by EnumToString with
		// "MONEY_TYPE" as its third argument, and the result is appended to strPre.
		gs.XMLUtil.EnumToString<NetMessage.eMONEY_TYPE>((int)Singleton<NoticeManager>.Instance.m_NoticeBallon.m_eRewardType, ref strPath, "MONEY_TYPE");

		return strPre + strPath;
	}

	/// <summary>
	/// This write-only property is the only setter of m_RewardRecvTime, so IsShowIcon returns false
	/// until something assigns it.
	/// </summary>
	public NetMessage.DBTIMESTAMP RewardRecvTime
	{
		set	{ m_RewardRecvTime = value; }
	}
}

public class NoticePage
{
	/// <summary>
	/// Keyed by m_nDrawOrder. GetFirstNoticeData walks the key lists in order and flattens them
	/// into m_listNoticeData.
	/// </summary>
	MultiSortedDictionary<int, NoticeData>		m_dicNoticeData = new MultiSortedDictionary<int, NoticeData>();
	List<NoticeData> m_listNoticeData = new List<NoticeData>(); // AddRange /GetRange 사용하기 때문에 별도의 리스트가 필요
	/// <summary>
	/// The struct enumerator is kept in a field so GetNextNoticeData continues where the last call
	/// stopped. It is usable only after GetFirstNoticeData has created it.
	/// </summary>
	List<NoticeData>.Enumerator m_iterNoticeData;

	MultiSortedDictionary<int, NoticeScrollData> m_dicScrollData = new MultiSortedDictionary<int, NoticeScrollData>();
	List<NoticeScrollData> m_listScrollData = new List<NoticeScrollData>(); // AddRange /GetRange 사용하기 때문에 별도의 리스트가 필요
	List<NoticeScrollData>.Enumerator m_iterScrollData;

	public void AddNoticeData(NoticeData noticeData)
	{
		if (noticeData != null)
		{
			m_dicNoticeData.Add(noticeData.m_nDrawOrder, noticeData);
		}		
	}
	public void AddNoticeScrollData(NoticeScrollData scrollData)
	{
		if (scrollData != null)
		{
			m_dicScrollData.Add(scrollData.m_nIndex, scrollData);
		}
	}

	/// <summary>
	/// Rebuilds the flat list from every key's list, restarts the enumerator and returns the first
	/// entry, or null for an empty page. Entries added afterwards show up only after the next call
	/// to this method.
	/// </summary>
	public NoticeData GetFirstNoticeData()
	{
		List<NoticeData> dataList;

		m_listNoticeData.Clear();
		dataList = m_dicNoticeData.GetFirstData();

		while (dataList != null)
		{
			int nCount = dataList.Count;

			if (nCount > 0)
			{
				// GetRange copies the whole key list, and AddRange appends the copy in its stored
				// order.
				m_listNoticeData.AddRange(dataList.GetRange(0, nCount));
			}

			dataList = m_dicNoticeData.GetNextData();
		}

		m_iterNoticeData = m_listNoticeData.GetEnumerator();
		return GetNextNoticeData();
	}

	/// <summary>
	/// Returns null once the list is exhausted, which ends a caller's walk over the page.
	/// </summary>
	public NoticeData GetNextNoticeData()
	{
		if (m_iterNoticeData.MoveNext())
		{
			return m_iterNoticeData.Current;
		}

		return null;
	}

	/// <summary>
	/// Flattens scroll regions the same way as GetFirstNoticeData, ordered by m_nIndex instead of
	/// draw order.
	/// </summary>
	public NoticeScrollData GetFirstScrollData()
	{
		List<NoticeScrollData> dataList;

		m_listScrollData.Clear();
		dataList = m_dicScrollData.GetFirstData();

		while (dataList != null)
		{
			int nCount = dataList.Count;

			if (nCount > 0)
			{
				m_listScrollData.AddRange(dataList.GetRange(0, nCount));
			}

			dataList = m_dicScrollData.GetNextData();
		}

		m_iterScrollData = m_listScrollData.GetEnumerator();
		return GetNextScrollData();
	}

	public NoticeScrollData GetNextScrollData()
	{
		if (m_iterScrollData.MoveNext())
		{
			return m_iterScrollData.Current;
		}

		return null;
	}
}
