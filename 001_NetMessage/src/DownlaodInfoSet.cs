/*
 * Collects DownloadInfo entries parsed from XML and filters them by app version.
 */
using System.Xml;
using UnityEngine;	
using System.Collections.Generic;

public class DownlaodInfoSet
{
    private List<DownloadInfo> infoList = new List<DownloadInfo>();

    public bool AddInfo(XmlElement kElement)
    {
        DownloadInfo info = new DownloadInfo();
        // Entries whose SetInfo fails are dropped, and the false result tells the caller.
        if (info.SetInfo(kElement))
        {
            infoList.Add(info);
            return true;
        }
        return false;
    }

    public List<DownloadInfo> GetAvailDownloadList(string appver)
    {
        // Returns a new list on each call, possibly empty, in insertion order.
        List<DownloadInfo> list = new List<DownloadInfo>();
        foreach (DownloadInfo info in infoList)
        {
            if (info.IsAvailable(appver))
            {
                list.Add(info);
            }
        }

        return list;
    }

    public int InfoListCount
    {
        get { return infoList.Count; }
    }
};
