/*
 * Holds mileage data: point values per earning type read from XML, and shop items registered as
 * regular or limited. Both kinds share one dictionary keyed by shop id, so an id can sit in only
 * one of the two lists. GetInAppDataList merges both lists into one reused list sorted by shop id.
 * Each clear method empties the dictionary but only its own list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Mathf = UnityEngine.Mathf;

public class MileageManager : Singleton<MileageManager>
{
    // 재화 구매용 상품정보
    public GoodsBase        MileageBuyGoods; 
    
    // 마일리지 포인트 정보
    private Dictionary<MileagePointInfo.MileagePointType, MileagePointInfo> m_dicPointInfos = new Dictionary<MileagePointInfo.MileagePointType, MileagePointInfo>();

    // 마일리지 지급 목록
    private Dictionary<int, InAppData> m_dicMileageItems = new Dictionary<int, InAppData>();
    /// <summary>
    /// Regular and limited items are kept apart so each group can be cleared without touching the
    /// other.
    /// </summary>
    private List<InAppData> m_listMileageItems = new List<InAppData>();
    private List<InAppData> m_listLimitedMileageItems = new List<InAppData>();
    /// <summary>
    /// Reused buffer returned by GetInAppDataList.
    /// </summary>
    private List<InAppData> m_mileageList = new List<InAppData>();
    private InAppDataMileageComparer comparer = new InAppDataMileageComparer();
    public MileageManager()
    {
        // empty.
    }
    public bool Parse(string strFile)
    {
        var doc = new XMLDoc(strFile, false);
        // Each Point_Info element becomes one MileagePointInfo.
        var nodes = doc.SelectNodes("/db/Point_Set/Point_Info");

        foreach (XmlNode node in nodes)
        {
            var nodeElement = node as XmlElement;

            var pointInfo = new MileagePointInfo();

            // An unrecognized Type makes Parse return false and the entry is dropped. For a
            // repeated type the first entry wins. An empty Count or Mileage_Point attribute makes
            // Convert.ToInt32 throw.
            if (pointInfo.Parse(nodeElement) && !m_dicPointInfos.ContainsKey(pointInfo.type))
            {
                m_dicPointInfos.Add(pointInfo.type, pointInfo);
            }
        }

        // Returns true even when no entry was added.
        return true;
    }

    // 타입별 마일리지 포인트
    public int GetMileagePoint(MileagePointInfo.MileagePointType type)
    {
        // A type with no configured entry yields 0 points.
        if (m_dicPointInfos.ContainsKey(type))
            return m_dicPointInfos[type].mileagePoint;

        return 0;
    }
    /// <summary>
    /// 인앱아이템 리스트 불러오기
    /// </summary>
    public List<InAppData> GetInAppDataList()
    {
        // The same list instance is rebuilt on every call, so a list kept from an earlier call
        // changes too.
        m_mileageList.Clear();
        m_mileageList.AddRange(m_listMileageItems);
        m_mileageList.AddRange(m_listLimitedMileageItems);
        // For example, regular ids 30 and 10 plus limited id 20 come out as 10, 20, 30.
        m_mileageList.Sort(comparer);
        return m_mileageList;
    }
    // 마일리지 상점 아이템
    public void AddItem(InAppData item)
    {
        // Null items and ids already registered through either method are ignored.
        if (item != null && !m_dicMileageItems.ContainsKey(item._nShopId))
        {
			m_dicMileageItems.Add(item._nShopId, item);
            m_listMileageItems.Add(item);
		}
    }

    /// <summary>
    /// 마일리지 한정 아이템 추가
    /// </summary>
    public void AddLimitedItem(InAppData item)
    {
        if (item != null && !m_dicMileageItems.ContainsKey(item._nShopId))
        {
            m_dicMileageItems.Add(item._nShopId, item);
            m_listLimitedMileageItems.Add(item);
        }
    }

    public void MileageLimitedItemsClear()
    {
        m_dicMileageItems.Clear();
        m_listLimitedMileageItems.Clear();
    }

    public void MileageItemsClear()
    {
        m_dicMileageItems.Clear();
        m_listMileageItems.Clear();
    }
}

public class InAppDataMileageComparer : IComparer<InAppData>
{
    public InAppDataMileageComparer()
    {
    }

    public int Compare(InAppData a, InAppData b)
    {
        ItemBase item1 = Singleton<ItemManager>.Instance.GetItem(a._nItemId);
        ItemBase item2 = Singleton<ItemManager>.Instance.GetItem(b._nItemId);

        // Orders by ascending shop id only.
        if (a._nShopId > b._nShopId)
            return 1;
        else if (a._nShopId < b._nShopId)
            return -1;
        else
            return 0;
    }
}
