/*
 * Builds a friend entry from a JSON object returned for a hub or Facebook friend. For hub data
 * every field is optional and falls back to an empty string, -1 or false. The other branch reads
 * "uid" as the Facebook id, takes the nickname from the first non-empty of username, email and
 * name, and cuts the locale to its part after the underscore. Both constructors set the invite
 * time to tick 0.
 */
using System;
using System.Collections.Generic;


public class FriendHubData
{
	public enum TYPE_FRIEND
	{
		FRIEND_TYPE_HUB,
		FRIEND_TYPE_FACEBOOK,
		FRIEND_TYPE_MAX,
		/// <summary>
		/// DEFAULT aliases HUB, so MAX still counts only the two real types.
		/// </summary>
		FRIEND_TYPE_DEFAULT = FRIEND_TYPE_HUB,
	};
	public long					uid;
	public string				strUserNick	= string.Empty;
	public string				strName		= string.Empty;
	public string				strNatinalCode;
	public string				strProImgURL = string.Empty;

	public string				m_assnet;
	public int					m_testAccount;

	public bool					bGolfstarUser;
	public string				strFBuid = string.Empty;

	public bool					m_isFaceBook;
	public bool					m_isHive;
	public bool					m_isGame;
	public bool					m_isContact;


	public DateTime			tInvitePossibleTime;
	public TYPE_FRIEND			eFriendType;

	public FriendHubData()
	{
		uid			= 0;
		strUserNick	= string.Empty;
		strNatinalCode	= "A1";
		strProImgURL	= string.Empty;
		bGolfstarUser	= false;
		strFBuid		= string.Empty;
		
 		tInvitePossibleTime = new DateTime(0);
		eFriendType = TYPE_FRIEND.FRIEND_TYPE_HUB;
	}

	public FriendHubData( long uID, JSONObject jObject, TYPE_FRIEND eType )
	{
		uid = uID;

		if(eType == TYPE_FRIEND.FRIEND_TYPE_HUB)
		{
			// Each key is checked with HasField first, so a missing key gives an empty string
			// instead of a field read.
			strUserNick = (jObject.HasField("id"))? jObject.GetField("id").str :string.Empty;
			strName = (jObject.HasField("name"))? jObject.GetField("name").str :string.Empty;

			strFBuid = (jObject.HasField("fbid"))? jObject.GetField("fbid").str :string.Empty;
			strProImgURL = (jObject.HasField("picture"))? jObject.GetField("picture").str :string.Empty;
			strNatinalCode = (jObject.HasField("country"))? jObject.GetField("country").str :string.Empty;
			m_assnet = (jObject.HasField("assnet"))? jObject.GetField("assnet").str :string.Empty;
			// -1 when the key is absent, distinct from any value the JSON gives.
			m_testAccount = (jObject.HasField("is_test_account"))? (int)jObject.GetField("is_test_account").n :-1;

			bGolfstarUser = false;
			// True only when the key exists and its boolean is true.
			if(jObject.HasField("game_friend") && jObject.GetField("game_friend").b)
				bGolfstarUser = true;
			m_isFaceBook = (jObject.HasField("is_facebook")  && jObject.GetField("is_facebook").b) ? true : false;
			m_isHive 	 = (jObject.HasField("is_hive")  && jObject.GetField("is_hive").b) ? true : false;
			m_isGame 	 = (jObject.HasField("is_game")  && jObject.GetField("is_game").b) ? true : false;
			m_isContact  = (jObject.HasField("is_contact")  && jObject.GetField("is_contact").b) ? true : false;
		}
		else
		{
			strFBuid = jObject.GetField("uid").str;

			strUserNick = (jObject.HasField("username"))? jObject.GetField("username").str :string.Empty;
			// Fallback chain: username, then email, then name; the first non-empty value wins.
			if( string.IsNullOrEmpty(strUserNick) )
				strUserNick = (jObject.HasField("email"))? jObject.GetField("email").str :string.Empty;
			if( string.IsNullOrEmpty(strUserNick) )
				strUserNick = (jObject.HasField("name"))? jObject.GetField("name").str :string.Empty;

			strProImgURL = (jObject.HasField("picture"))? jObject.GetField("picture").str :string.Empty;
			strNatinalCode = (jObject.HasField("locale"))? jObject.GetField("locale").str :string.Empty;
			
			bGolfstarUser = false;

			// For "en_US" the underscore is at index 2, so Remove(0, 3) leaves "US"; a locale
			// without an underscore is kept as it is.
			int coIndex = strNatinalCode.IndexOf('_');
			if( 0 <= coIndex )
				strNatinalCode = strNatinalCode.Remove(0, coIndex+1);

			Singleton<LogManager>.Instance.Log("devlog] FriendHubData[Facebook] : strFBuid(" + strFBuid + ") / strUserNick(" + strUserNick + ")");
		}
		// Set after either branch, so the type always matches the eType passed in.
		eFriendType = eType;
		tInvitePossibleTime = new DateTime(0);
	}
}
