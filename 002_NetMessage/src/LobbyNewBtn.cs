/*
 * Reads a lobby button's type, new-mark flag and display period from XML attributes, returning
 * false with a logged warning if a required attribute is missing or unreadable.
 */
using UnityEngine;
using System.Xml;
using System;
using gs;

public class LobbyNewBtn
{
	public enum eLobbyNewBtn{ LOBBYICONNOTICE = 0, MAX = 1 };
	public eLobbyNewBtn mLobbyNewBtn;
    public bool mNewIcon;
	public DateTime mStartDateTime, mEndDateTime;
	

	public bool Parse(XmlElement kElement)
    {
        try {
			gs.XMLUtil.StringToEnum( kElement.Attributes["Type_Btn"].Value.ToUpper(), ref mLobbyNewBtn );
            mNewIcon = gs.XMLUtil.ParseBool(kElement.Attributes["NEW_Mark"].Value);
			// The period dates are optional: GetAttribute gives an empty string when the attribute
			// is absent, and a failed TryParse leaves DateTime.MinValue without reaching the
			// catch.
			System.DateTime.TryParse(kElement.GetAttribute ("Period_Start"), out mStartDateTime );
			System.DateTime.TryParse (kElement.GetAttribute ("Period_End"), out mEndDateTime );
        }
        catch( System.Exception ) {
            Singleton<LogManager>.Instance.LogWarning("Failed Parse LobbyNewBtn" );
            return false;
        }
        return true;
	}
}
