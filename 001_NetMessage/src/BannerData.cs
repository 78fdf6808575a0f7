/*
 * Reads one Banner_Info element into public fields; for an inactive banner, Parse returns false
 * early and leaves the other fields unset.
 */
using UnityEngine;
using System;
using System.Xml;

public class BannerData
{
    /// <summary>
    /// 메인 Banner에 있어야되는 요소들...
    /// </summary>
    public bool _bActive;
    public int _nIndex;
    public string _strImage;
    public string _strURL;
    public int _nLimitTime;
    public DateTime _timeStart;
    public DateTime _timeEnd;

    public bool Parse(XmlNode xn)
    {
        XmlElement element = xn as XmlElement;
        int nAtcive = 0;
        // A missing or non-numeric Banner_Active parses to 0, which Convert.ToBoolean turns into
        // false; any non-zero number means active.
        int.TryParse(element.GetAttribute("Banner_Active"), out nAtcive);
        _bActive = Convert.ToBoolean(nAtcive);
        if (!_bActive)
            return false;

        int.TryParse(element.GetAttribute("Banner_Index"), out _nIndex);
        _strImage = element.GetAttribute("Banner_Image");
        _strURL = element.GetAttribute("Banner_URL");
        // BannerManager.Update compares the time it has built up from deltaTime against this
        // limit.
        int.TryParse(element.GetAttribute("Banner_limit_time"), out _nLimitTime);
        _timeStart = CUtil.Instance.ParseDate(element.GetAttribute("Banner_period_start"));
        _timeEnd = CUtil.Instance.ParseDate(element.GetAttribute("Banner_period_end"));
        return true;
    }
}
