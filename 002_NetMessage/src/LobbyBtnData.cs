/*
 * Fills a lobby button's type and sort order from XML attributes; Parse reports failure by
 * returning false and logging a warning, not by throwing.
 */
using UnityEngine;
using System.Xml;
using System;

public class LobbyBtnData
{
	public enum eLobbyType {VIP, LOGIN, WELCOME, LEVELUP, STAR, LIMITED, LINK, COUPON, TEAMMISSION, MAX};
    public eLobbyType LobbyType;
    public int mSort;
    
    /// <summary>
    /// 파싱.
    /// </summary>
    /// <param name="kElement">엘리먼트.</param>
    public bool Parse( XmlElement kElement )
    {
        try {
			gs.XMLUtil.StringToEnum( kElement.Attributes["Type_Btn"].Value, ref LobbyType );
            // A missing or non-numeric line_Index throws here, and the catch then returns false
            // even though LobbyType may already have been set.
            mSort = int.Parse( kElement.Attributes["line_Index"].Value );
        }
        catch( Exception ) {
            Singleton<LogManager>.Instance.LogWarning("Failed Parse LobbyBtnData" );
            return false;
        }
        return true;
    }
}
