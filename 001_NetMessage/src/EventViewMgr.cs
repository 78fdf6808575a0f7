/*
 * Loads EventViewData entries from the EventviewScript XML when the singleton is constructed and
 * serves them by key or through a first/next walk. Each Eventview_Info node is parsed separately;
 * nodes that fail to parse are dropped, and for a repeated key the first entry kept wins.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Xml;

public class EventViewMgr : Singleton<EventViewMgr>
{
	private Dictionary<EventViewData.eEVENTVIEW_KEY, EventViewData> _dicDatas = new Dictionary<EventViewData.eEVENTVIEW_KEY, EventViewData>();
	private Dictionary<EventViewData.eEVENTVIEW_KEY, EventViewData>.Enumerator _dicDatasIter;

	public EventViewMgr()
	{
		Parse("GAMEDATA/EventviewScript");
	}

	public bool Parse(string strFile)
	{
		XMLDoc xml = new XMLDoc(strFile);
		XmlNodeList nodes = xml.SelectNodes("/db/Eventview_Set/Eventview_Info");

		foreach (XmlNode node in nodes)
		{
			EventViewData data = new EventViewData();
			if (data.Parse(node) == true)
			{
				if (!_dicDatas.ContainsKey(data.eKey))
				{
					_dicDatas.Add(data.eKey, data);
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Resets the enumerator that GetNextEventViewData advances; both return null past the end, and
	/// lookups by an unknown key return null.
	/// </summary>
	public EventViewData GetFirstEventViewData()
	{
		_dicDatasIter = _dicDatas.GetEnumerator();
		if (_dicDatasIter.MoveNext() == true)
		{
			return _dicDatasIter.Current.Value;
		}
		return null;
	}

	public EventViewData GetNextEventViewData()
	{
		if (_dicDatasIter.MoveNext() == true)
		{
			return _dicDatasIter.Current.Value;
		}
		return null;
	}

	public EventViewData GetEventViewData(EventViewData.eEVENTVIEW_KEY key)
	{
		if (_dicDatas.ContainsKey(key) == true)
		{
			return _dicDatas[key];
		}
		return null;
	}
}
