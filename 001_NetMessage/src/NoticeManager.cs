/*
 * Loads notice settings, pages and control data from an XML file, decides whether the first notice
 * appears before login, opens and closes the notice message box, and stores a per-login "hide
 * until" deadline in PlayerPrefs. Parse must run before the page and control accessors, because it
 * creates the per-category dictionaries that they index by the category's integer value. Each
 * category has its own page and control enumerators, and both the manager and the UI walk them.
 * GetFirst restarts a walk and GetNext continues it. Closing the box through
 * DestroyNoticeMsgBox(true) chains into the login request when the first-login notice was showing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using UnityEngine;

public class NoticeManager : Singleton<NoticeManager>
{
    /// <summary>
    /// Parse casts the integer Button_function attribute straight to this enum, so 0 reads as FREE
    /// and 1 as FORCED. If the attribute does not parse, FORCED is used.
    /// </summary>
    public enum eCHINA_SMS_BUTTON
    {
        FREE = 0,
        FORCED,
    }

    //-----------------
    NoticeStruct.NOTICE_CATEGORY m_eCurrentCategory = NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_COUNT; // 현재 노티스 카테고리

    //-----------------
    UI_NoticeMsgBox m_uiNoticeMsgBox;
    //-----------------

    string m_strNoticeVersion;
    string m_strVersion;

    bool m_bFirstNotice;
    bool m_bInGameNotice;

    bool m_bActiveUpdateBT;
    bool m_bUpdateBT;

    bool m_bNoticeOpenable;

    //-----------------
    Dictionary<int, NoticePage>[] m_dicNoticePage = new Dictionary<int, NoticePage>[2];     // key : page number
    /// <summary>
    /// Each Dictionary.Enumerator is a struct held in an array slot, so MoveNext on
    /// m_iterNoticePage[i] advances the stored enumerator in place. Copying it into a local first
    /// would leave the stored position unchanged.
    /// </summary>
    Dictionary<int, NoticePage>.Enumerator[] m_iterNoticePage = new Dictionary<int, NoticePage>.Enumerator[2];  // 노티스 이터레이터

    /// <summary>
    /// Each category holds at most one control per NOTICE_CTRL_TYPE value, and AddNoticeCtrlData
    /// keeps the first one it sees.
    /// </summary>
    Dictionary<int, NoticeControlData>[] m_dicNoticeCtrlData = new Dictionary<int, NoticeControlData>[2];  // key : notice control type
    Dictionary<int, NoticeControlData>.Enumerator[] m_iterNoticeCtrlData = new Dictionary<int, NoticeControlData>.Enumerator[2];  // 노티스 이터레이터
    //-----------------
    public bool m_bOnceCheck = false;//공지가 로그인시 한번만 불리도록..
	//-----------------
	
	public NoticeBalloon m_NoticeBallon = new NoticeBalloon();                      // 그냥 이벤트 풍선
	public NoticeBalloon m_DailyMission = new NoticeBalloon();          // 데일리 미션 풍선

	//china SMS Ctrl1
	public eCHINA_SMS_BUTTON m_eButtonFunction = eCHINA_SMS_BUTTON.FORCED;
	/// <summary>
	/// Parse sets this from the Active attribute of each Guest_Control_Info element, so the last
	/// element wins. A missing or empty attribute means false.
	/// </summary>
	public bool m_bActiveChinaSMS = false;

	//--------------------
	// encap
	//--------------------
	public string NoticeVersion
	{
		get { return m_strNoticeVersion; }
	}

	public string Version
	{
		get { return m_strVersion; }
	}

	public bool FirstNotice
	{
		get { return m_bFirstNotice; }
		set { m_bFirstNotice = value; }
	}

	public bool ShowNoticeBalloon
	{
		get
		{
			int nCategoryIndex = (int)NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_MAINMENU;
			// Throws if Parse has not yet created the main-menu dictionary. Otherwise it is true
			// only when in-game notices are enabled and the main menu has at least one page.
			return m_bInGameNotice && ( m_dicNoticePage[nCategoryIndex].Count > 0 );
		}
	}
	
	public bool NoticeOpenable
	{
		get
		{
			int nCategoryIndex = (int)NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_MAINMENU;
			// The getter uses the same test as ShowNoticeBalloon and does not read
			// m_bNoticeOpenable.
			return m_bInGameNotice && ( m_dicNoticePage[nCategoryIndex].Count > 0 );
		}
		
		set
		{
			// Only this setter, OpenNotice and LoadNoticeDeadlineInfo write the field.
			m_bNoticeOpenable = value;
		}
	}
	
	public UI_NoticeMsgBox UINoticeMsgBox
	{
		get { return m_uiNoticeMsgBox; }
		set { m_uiNoticeMsgBox = value; }
	}
	
	public NoticeStruct.NOTICE_CATEGORY CurrentCategory
	{
		get { return m_eCurrentCategory; }
		set { m_eCurrentCategory = value; }
	}
	
	//--------------------
	// function
	//--------------------
	public void DestroyNoticeMsgBox( bool bNextProc )
	{
		// Does nothing when no box is open, so calling it twice is harmless and the follow-up step
		// runs at most once per box.
		if( m_uiNoticeMsgBox != null )
		{
			if( bNextProc )
			{
				// Must run before the box reference is cleared, because NextProcedure reads the
				// box's category.
				NextProcedure();
			}

			m_uiNoticeMsgBox.Destroy(false);
			m_uiNoticeMsgBox = null;
		}
	}
	
	void NextProcedure()
	{
		// Only the first-login category triggers a follow-up: once that notice closes, the login
		// request is sent. Closing a main-menu notice just returns.
		switch( m_uiNoticeMsgBox.m_eCategory )
		{
		case NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_MAINMENU:
			break;
		case NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_FIRST:
            // 초기 공지사항 보여준 후 로그인 서버로 래핑
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.GAME_LOGIN_SEND, string.Empty);
			break;
		}
	}
	
	public void OpenNotice( NoticeStruct.NOTICE_CATEGORY eCategory )
	{
		// Ignores the call while a box is already open, so the category and openable flag keep
		// their current values.
		if( m_uiNoticeMsgBox != null )
		{
			return;
		}
		
		// When no notice is shown, the login request is sent right away. That is the step the
		// first-login notice would otherwise trigger when it closes.
		bool bMakeNotice = CheckFirstNotice( eCategory );
		if (bMakeNotice)
		{
			 Singleton<LogManager>.Instance.LogUnityWarning("bMakeNotice is true");
			 new UI_NoticeMsgBox(eCategory);
		}
		else
		{
			Singleton<LogManager>.Instance.LogUnityWarning("bMakeNotice is false");
			CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.GAME_LOGIN_SEND, string.Empty);
		}

		m_eCurrentCategory = eCategory;

		// notice openable
		m_bNoticeOpenable = false;
	}
	
	bool CheckFirstNotice( NoticeStruct.NOTICE_CATEGORY eCategory )
	{
		if (eCategory == NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_FIRST)
		{
			// Uses the shared page enumerator, so this restarts any walk of this category in
			// progress, and only the first enumerated page is inspected.
			NoticePage pPage = Singleton<NoticeManager>.Instance.GetFirstNoticePage(eCategory);
			if (pPage != null)
			{
				NoticeData data = pPage.GetFirstNoticeData();
				while (data != null)
				{
					if (data.m_eType == NoticeStruct.NOTICE_TYPE.eNOTICE_TEXT_TIME)
					{
						// If TryParse fails, the time stays at default(DateTime) with zero ticks.
						// The shift is then skipped and the later comparison with now is negative.
						DateTime first;
						DateTime last;
						const int encroach = 9;
						// security time, last connect time includes server check
						DateTime.TryParse(Singleton<ConnectMgr>.Instance.FirstTime, out first);
						DateTime.TryParse(Singleton<ConnectMgr>.Instance.LastTime, out last);
						if (first.Ticks > 0) first = first.Subtract(new TimeSpan(encroach, 0, 0)); // encroach time --> korean time --> utc time
						DateTime curTime = DateTime.UtcNow;
						// Example: FirstTime 10:00 shifts to 01:00 UTC. At 00:30 UTC the
						// difference is positive, so no notice is shown and login proceeds.
						if ((first - curTime).Ticks > 0) return false;
						if (last.Ticks > 0) last = last.Subtract(new TimeSpan(encroach, 0, 0)); // encroach time --> korean time --> utc time
						// Only the first eNOTICE_TEXT_TIME entry decides. The notice shows while
						// now is between the shifted first and last times, and a last time already
						// in the past hides it.
						if ((last - curTime).Ticks > 0) return true;
						return false;
					}
					data = pPage.GetNextNoticeData();
				}
			}
		}
		
		// With a category other than first-login, no first page, or no timed entry, the notice is
		// always shown.
		return true;
	}
	
	public bool Parse( string fileName )
	{
		// Recreates every dictionary and resets every enumerator, so calling Parse again drops all
		// earlier pages and controls instead of merging them.
		for( int i = 0, maxCategory = (int)NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_COUNT; i < maxCategory; i++ )
		{
			m_dicNoticePage[i] = new Dictionary<int, NoticePage>();
			m_iterNoticePage[i] = new Dictionary<int, NoticePage>.Enumerator();

			m_dicNoticeCtrlData[i] = new Dictionary<int, NoticeControlData>();
			m_iterNoticeCtrlData[i] = new Dictionary<int, NoticeControlData>.Enumerator();
		}
		
		XMLDoc XDoc = new XMLDoc( fileName, false );
		
		// 1. version information parse
		XmlNodeList root = XDoc.SelectNodes( "/db/Version_Set/Version_Info" );
		bool parsingResult = false;
		foreach (XmlNode xn in root)
		{
			XmlElement xe = xn as XmlElement;
			if (xe != null)
			{
				string nRet;
				string nType = xe.GetAttribute( "NoticeVersion" );
				string nType2 = xe.GetAttribute( "Version" );
				
				// Only a Version_Info whose Version equals the client version string is used. If
				// several match, the last one's attributes win.
				if( nType2.CompareTo( gs.CConst.CL_STR_VERSION_ ) == 0 )
				{
					m_strNoticeVersion = nType;
					m_strVersion = nType2;
					
					nRet = xe.GetAttribute("Active_First_Notice");
					// Empty attributes leave the previous value. Non-empty values must read "true"
					// or "false" in any case, or Convert.ToBoolean throws FormatException.
					if( nRet != string.Empty )
					{
						m_bFirstNotice = Convert.ToBoolean( nRet );
					}
					
					nRet = xe.GetAttribute("Active_InGame_Notice");
					if( nRet != string.Empty )
					{
						m_bInGameNotice = Convert.ToBoolean( nRet );
					}

					nRet = xe.GetAttribute("Active_Update_BT");
					if( nRet != string.Empty )
					{
						m_bActiveUpdateBT = Convert.ToBoolean( nRet );
					}

					nRet = xe.GetAttribute("Update_BT");
					if( nRet != string.Empty )
					{
						m_bUpdateBT = Convert.ToBoolean( nRet );
					}
					
					parsingResult = true;
				}
			}
		}
		
		// With no matching version entry, the notice version becomes "0" and every notice and
		// update-button flag is switched off.
		if( !parsingResult )
		{
			m_strNoticeVersion = "0";
			m_strVersion = gs.CConst.CL_STR_VERSION_;
			
			m_bFirstNotice = false;
			m_bInGameNotice = false;

			m_bActiveUpdateBT = false;
			m_bUpdateBT = false;
		}


		root = XDoc.SelectNodes("/db/Guest_Control_Set/Guest_Control_Info");
		foreach (XmlNode xn in root)
		{
			XmlElement xe = xn as XmlElement;
			if (xe != null)
			{
				string nRet;
				int nbutton;
				nRet = xe.GetAttribute("Active");
				if( string.IsNullOrEmpty(nRet) )
				{
					m_bActiveChinaSMS = false;
				}
				else
				{
					m_bActiveChinaSMS = Convert.ToBoolean(nRet);
				}

				// Any integer is cast, even one outside the enum's values. A missing or
				// non-numeric attribute gives FORCED.
				if( int.TryParse( xe.GetAttribute("Button_function"), out nbutton ) )
				{
					m_eButtonFunction = (eCHINA_SMS_BUTTON)nbutton;

				}
				else
				{
					m_eButtonFunction = eCHINA_SMS_BUTTON.FORCED;
				}
			}
		}


		// first notice parsing
		root = XDoc.SelectNodes("/db/First_Notice_Set/Notice_Info");
		ParseNoticeData(NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_FIRST, root);

		root = XDoc.SelectNodes("/db/First_Scroll_Set/Scroll_Info");
		ParseScrollData(NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_FIRST, root);

		root = XDoc.SelectNodes("/db/First_CTRL_Set/CTRL_Info");
		ParseCtrlData(NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_FIRST, root);
		
		//2. notice information parse
		root = XDoc.SelectNodes("/db/Notice_Set/Notice_Info");
		ParseNoticeData(NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_MAINMENU, root);
		
		//3. scroll information parse
		root = XDoc.SelectNodes("/db/Scroll_Set/Scroll_Info");
		ParseScrollData(NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_MAINMENU, root);
		
		//4. control information parse
		root = XDoc.SelectNodes("/db/CTRL_Set/CTRL_Info");
		ParseCtrlData(NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_MAINMENU, root);

		// Balloon settings come from a separate script file. SelectSingleNode gives null when a
		// node is missing, and that null is passed to the balloon's Parse.
		var xmlEventBalloon = new XMLDoc("GAMEDATA/EventBalloonScript", false);
		XmlElement pEventBalloonInfo = xmlEventBalloon.GetDocument().SelectSingleNode("db/EventBalloon_Set/EventBalloon_Info") as XmlElement;
		m_NoticeBallon.Parse(pEventBalloonInfo);

		XmlElement pDailyMissionInfo = xmlEventBalloon.GetDocument().SelectSingleNode("db/DailyMission_Set/DailyMission_Info") as XmlElement;
		m_DailyMission.Parse(pDailyMissionInfo);

		return true;
	}

	public bool ParseNoticeData( NoticeStruct.NOTICE_CATEGORY eCategory, XmlNodeList xnList )
	{
		foreach (XmlNode idNode in xnList)
		{
			XmlElement noticeElement = idNode as XmlElement;
			NoticeData noticeData = new NoticeData();
			// Only entries whose own Parse succeeds are added, so a bad element is skipped without
			// stopping the loop. The method always returns true.
			if( noticeData.Parse( noticeElement ) )
			{
				AddNoticeData( eCategory, noticeData );
			}
		}
		
		return true;
	}
	
	public bool ParseScrollData( NoticeStruct.NOTICE_CATEGORY eCategory, XmlNodeList xnList )
	{
		foreach (XmlNode idNode in xnList)
		{
			XmlElement noticeScrollElement = idNode as XmlElement;
			NoticeScrollData scrollData = new NoticeScrollData();
			if( scrollData.Parse( noticeScrollElement ) )
			{
				AddNoticeScrollData( eCategory, scrollData );
			}
		}
		
		return true;
	}
	
	public bool ParseCtrlData( NoticeStruct.NOTICE_CATEGORY eCategory, XmlNodeList xnList )
	{
		foreach (XmlNode idNode in xnList)
		{
			XmlElement noticeCtrlElement = idNode as XmlElement;
			NoticeControlData ctrlData = new NoticeControlData();
			if( ctrlData.Parse( noticeCtrlElement ) )
			{
				AddNoticeCtrlData( eCategory, ctrlData );
			}
		}
		
		return true;
	}
	
	public int GetPageCount( NoticeStruct.NOTICE_CATEGORY eCategory )
	{
		int nCategoryIndex = (int)eCategory;
		if( m_dicNoticePage[nCategoryIndex] == null )
		{
			return 0;
		}
		
		// Returns 0 before Parse has created the category's dictionary instead of throwing.
		return m_dicNoticePage[nCategoryIndex].Count;
	}
	
	public bool IsNewestClientVersion()
	{
		string[] versionString = m_strVersion.Split('.');
		string[] clientVersionString = gs.CConst.CL_STR_VERSION_.Split('.');
		
		int versionStringLength = versionString.GetLength(0);
		int clientVersionStringLength = clientVersionString.GetLength(0);
		
		// Compares dot-separated parts as integers, with non-numeric parts read as 0. A different
		// part count returns false.
		if (versionStringLength != clientVersionStringLength)
		{
			return false;
		}
		
		for (int i = 0; i < versionStringLength; i++)
		{
			int nNoticeVersion = 0;
			int.TryParse(versionString[i], out nNoticeVersion);
			
			int nClientVersion = 0;
			int.TryParse(clientVersionString[i], out nClientVersion);
			
			// Each part is checked on its own. Against notice version 1.2.0, client 1.3.0 returns
			// true, and client 1.1.9 fails at the second part.
			if (nClientVersion < nNoticeVersion)
			{
				return false;
			}
		}

		return true;
	}

	public bool GetActiveUpdateBT
	{
		get { return m_bActiveUpdateBT; }
	}

	public bool GetUpdateBT
	{
		get { return m_bUpdateBT; }
	}

	public void AddNoticeData( NoticeStruct.NOTICE_CATEGORY eCategory, NoticeData noticeData )
	{
		if ( noticeData == null )
		{
			return;
		}
		
		int nCategoryIndex = (int)eCategory;
		// Entries with the same page number share one NoticePage, which is created on first use.
		// Requires Parse to have created the dictionary.
		if( !m_dicNoticePage[nCategoryIndex].ContainsKey( noticeData.m_nPageNum ) )
		{
			m_dicNoticePage[nCategoryIndex].Add( noticeData.m_nPageNum, new NoticePage() );
		}
		
		NoticePage pPage = m_dicNoticePage[nCategoryIndex][ noticeData.m_nPageNum ];
		pPage.AddNoticeData( noticeData );
	}
	
	public void AddNoticeScrollData( NoticeStruct.NOTICE_CATEGORY eCategory, NoticeScrollData scrollData )
	{
		if ( scrollData == null )
		{
			return;
		}
		
		int nCategoryIndex = (int)eCategory;
		// Scroll data goes into the same page dictionary as notice data, so one page number can
		// hold both kinds.
		if( !m_dicNoticePage[nCategoryIndex].ContainsKey( scrollData.m_nPageNum ) )
		{
			m_dicNoticePage[nCategoryIndex].Add( scrollData.m_nPageNum, new NoticePage() );
		}
		
		NoticePage pPage = m_dicNoticePage[nCategoryIndex][scrollData.m_nPageNum];
		pPage.AddNoticeScrollData( scrollData );
	}
	
	public void AddNoticeCtrlData( NoticeStruct.NOTICE_CATEGORY eCategory, NoticeControlData ctrlData )
	{
		if( ctrlData == null )
		{
			return;
		}
		
		int nCategoryIndex = (int)eCategory;
		int nCtrlTypeIndex = (int)ctrlData.m_eType;
		// A second control of the same type in the same category is logged and dropped, and the
		// first one stays.
		if( !m_dicNoticeCtrlData[nCategoryIndex].ContainsKey( nCtrlTypeIndex ) )
		{
			m_dicNoticeCtrlData[nCategoryIndex].Add( nCtrlTypeIndex, ctrlData );
		}
		else
		{
			// notice control type duplicate
			Singleton<LogManager>.Instance.LogError( "duplicate notice control category:" + eCategory + "   type : " + ctrlData.m_eType );
		}
	}
	
	public NoticePage GetFirstNoticePage( NoticeStruct.NOTICE_CATEGORY eCategory )
	{
		int nCategoryIndex = (int)eCategory;
		// Pages come back in dictionary enumeration order, not sorted by page number. Adding a
		// page after this call makes the next MoveNext throw InvalidOperationException.
		m_iterNoticePage[nCategoryIndex] = m_dicNoticePage[nCategoryIndex].GetEnumerator();
		
		if( m_iterNoticePage[nCategoryIndex].MoveNext() )
		{
			return m_iterNoticePage[nCategoryIndex].Current.Value;
		}
		
		return null;
	}
	
	public NoticePage GetNextNoticePage( NoticeStruct.NOTICE_CATEGORY eCategory )
	{
		int nCategoryIndex = (int)eCategory;
		// Continues from the last GetFirstNoticePage or GetNextNoticePage for this category and
		// returns null once the pages are used up.
		if( m_iterNoticePage[nCategoryIndex].MoveNext() )
		{
			return m_iterNoticePage[nCategoryIndex].Current.Value;
		}
		
		return null;
	}
	
	public NoticeControlData GetFirstNoticeCtrlData( NoticeStruct.NOTICE_CATEGORY eCategory )
	{
		int nCategoryIndex = (int)eCategory;
		// Same restart-and-continue pattern as the page enumerators, but over the category's
		// controls.
		m_iterNoticeCtrlData[nCategoryIndex] = m_dicNoticeCtrlData[nCategoryIndex].GetEnumerator();
		
		if( m_iterNoticeCtrlData[nCategoryIndex].MoveNext() )
		{
			return m_iterNoticeCtrlData[nCategoryIndex].Current.Value;
		}
		
		return null;
	}
	
	public NoticeControlData GetNextNoticeCtrlData( NoticeStruct.NOTICE_CATEGORY eCategory )
	{
		int nCategoryIndex = (int)eCategory;
		if( m_iterNoticeCtrlData[nCategoryIndex].MoveNext() )
		{
			return m_iterNoticeCtrlData[nCategoryIndex].Current.Value;
		}
		
		return null;
	}
	
	public NoticeControlData GetNoticeControlData( NoticeStruct.NOTICE_CATEGORY eCategory, NoticeStruct.NOTICE_CTRL_TYPE eType )
	{
		int nCategoryIndex = (int)eCategory;
		int nCtrlTypeIndex = (int)eType;
		
		if( m_dicNoticeCtrlData[nCategoryIndex].ContainsKey( nCtrlTypeIndex ) )
		{
			return m_dicNoticeCtrlData[nCategoryIndex][nCtrlTypeIndex];
		}
		
		return null;
	}

	public bool SaveNoticeDeadlineInfo( DateTime deadLine )
	{
		string sOutFile = string.Empty;

		var doc = new XmlDocument();
		XmlNode docNode = doc.DocumentElement;
		XmlDeclaration pXmlDeclare = doc.CreateXmlDeclaration( "1.0", "UTF-8", null );
		XmlElement pRoot = doc.CreateElement( "NoticeDeadlineInfo" );
		doc.AppendChild( pRoot );

		// Stores the current notice version with the deadline, so LoadNoticeDeadlineInfo can drop
		// the deadline once a new notice version arrives.
		pRoot.SetAttribute( "Version", m_strNoticeVersion );
		pRoot.SetAttribute( "Deadline", deadLine.ToString() );
		System.IO.StringWriter sw = new System.IO.StringWriter();
		XmlTextWriter xmlWriter = new XmlTextWriter( sw );
		doc.Save( xmlWriter );
		sOutFile = sw.ToString();
		// The key includes the login ID, so each account on the device keeps its own deadline.
		string key = "NoticeDeadlineInfo_" + Singleton<LoginData>.Instance.GetLoginID();
		PlayerPrefs.SetString( key, sOutFile );

		return true;
	}

	public bool LoadNoticeDeadlineInfo()
	{		
		var doc = new XmlDocument();

		try
		{
			// If the key was never saved, GetString returns an empty string and LoadXml throws
			// XmlException, which is handled below.
			string key = "NoticeDeadlineInfo_" + Singleton<LoginData>.Instance.GetLoginID();
			doc.LoadXml( PlayerPrefs.GetString( key ) );
		}
		catch (XmlException)
		{
			// No saved deadline means the notice may open, and false reports that nothing was
			// loaded.
			m_bNoticeOpenable = true;
			return false;
		}

		XmlNode pRoot = doc.SelectSingleNode("NoticeDeadlineInfo");

		XmlElement xe = pRoot as XmlElement;
		if( xe != null )
		{
			string nValue = xe.GetAttribute( "Version" );
			// A saved deadline from another notice version is ignored, so a new notice shows even
			// inside the old hide period.
			if( nValue != m_strNoticeVersion )
			{
				m_bNoticeOpenable = true;
			}
			else
			{
				nValue = xe.GetAttribute( "Deadline" );
				if( nValue != null )
				{
					DateTime deadLine = Convert.ToDateTime( nValue );
					// Example: the checkbox saved a deadline 24 hours ahead. Until then the notice
					// stays closed, and afterwards it may open again.
					if( Singleton<TimeManager>.Instance.GetCurrentTime().Ticks < deadLine.Ticks )
					{
						m_bNoticeOpenable = false;
					}
					else
					{
						m_bNoticeOpenable = true;
					}
				}
			}
		}

		return true;
	}

	public void SetNoticeBalloonRcvTime (NetMessage.DBTIMESTAMP kTime)
	{
		// Stores the received timestamp on the event balloon only. The daily mission balloon is
		// left unchanged.
		m_NoticeBallon.RewardRecvTime = kTime;
	}
}
