/*
 * Builds the top-of-screen alarm popups that respond to server announcements: a match-win notice,
 * three timed invitation prompts (friend, gallery and guild match), a room-knock prompt and a
 * world-rank start notice. The first five extend UI_AlarmBase and receive an ANNOUNCE_INFO, from
 * which they fill their text in the constructor or in SetData; the four timed prompts then draw a
 * background, message and seconds countdown each frame. Button presses arrive in RunEvent as
 * "accept", "refuse" or "OK". Accepting an invitation writes flags on
 * LoginProcManager.Instance.m_sInviteLogin, then either leaves a practice room or sends a
 * single-game give-up request; refusing an invitation clears the channel-move info and closes the
 * prompt. The world-rank notice is a standalone GuiControl that slides along y, waits, slides back
 * and destroys itself, clearing ServerAlarmMgr.Instance.UIControl.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Announcement popup that shows a localized win-count message; it passes false as the last
/// base-constructor flag, where the four timed prompts pass true.
/// </summary>
public class UI_AlarmMatchWin : UI_AlarmBase
{
	/// <summary>
	/// Localized text key taken from the AlarmData entry for this announcement; it is left unset
	/// when no entry exists.
	/// </summary>
	private string mText;
	/// <summary>
	/// Win count copied from index2 of the announcement and inserted as the {0} argument of mText.
	/// </summary>
	private int mWinCount;

	// constructor ---------------------------------------------------------------
	public UI_AlarmMatchWin ( GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo )
		: base ( parent, announceinfo, myinfo, false )
	{
		
	}
	
	// method --------------------------------------------------------------------
	public override void Draw ( Material mat )
	{
		// The base draws first so the message text lands on top of whatever the base renders.
		base.Draw ( mat );
		
		// The layout offsets below are design values multiplied by this scale; for example, 220 at
		// scale 1.5 becomes 330.
		float sc = TextureMgr.Instance.SCALE;
		// The localized template receives mWinCount as {0}, so a template "{0} wins" with
		// mWinCount 3 yields "3 wins".
		string showtext = string.Format ( LocalizedMgr.Instance.GetLocalText(mText, false), mWinCount );
		// The text is left-aligned 220 scaled units from the popup's left edge and vertically
		// centred 40 scaled units below its top.
		var rt = TextureMgr.Instance.DrawFont ( "font20", 
			mRect.x + 220.0f * sc, 
			mRect.y + 40.0f * sc, 
			showtext, 
			Color.white, 
			TextureMgr.AlignOPT.LEFT_MID, 
			0, 0.85f 
			);
	}

	/// <summary>
	/// Fills mText and mWinCount from the announcement in mAnnounceInfo.
	/// </summary>
	protected override void SetData ()
	{
		// The announcement's numeric type is cast to eSUCCESS_CATEGORY to look up its AlarmData; a
		// null result leaves mText unchanged.
		AlarmData _announcedata = ServerAlarmMgr.Instance.GetData ( (NetMessage.eSUCCESS_CATEGORY)mAnnounceInfo.type );
		if ( _announcedata != null )
			mText = _announcedata.text1;
	
		CCourseDataEntity course = CCourseData.Instance.GetCourseDataByCourseIndex ( mAnnounceInfo.index1 );
		mWinCount = mAnnounceInfo.index2;
		
		if ( _announcedata != null )
			mText = _announcedata.text1;
	}

	/// <summary>
	/// Accepting opens a UI_MoveToPVP on the root canvas and hands it the same announcement data.
	/// </summary>
	protected override void OKClicked()
	{
		new UI_MoveToPVP ( GuiManager.Instance.Canvas, mAnnounceInfo );
	}

}

/// <summary>
/// Fifteen-second friend invitation prompt with accept and refuse buttons; accepting hands control
/// to the invite-login flow held by LoginProcManager.
/// </summary>
public class UI_AlarmFriendsInvite : UI_AlarmBase
{
	/// <summary>
	/// Countdown length in seconds; it is converted to milliseconds for mViewTime and compared
	/// against realtimeSinceStartup in Draw.
	/// </summary>
	private const float		VIEWTIME					= 15.0f;
	/// <summary>
	/// Real time at which the prompt was created; this is the zero point of the countdown.
	/// </summary>
	private float			m_fAlarmTime;

	/// <summary>
	/// Friend entry matching the inviter's nickname, or null when the inviter is not on the friend
	/// list.
	/// </summary>
	private FriendData		m_pFriendData				= null;
	private TexInfo			m_sFlagImage				= null;
	/// <summary>
	/// Message naming the inviter or the host between "###4" markers; it is built once, in the
	/// constructor.
	/// </summary>
	private string			m_tText;

	private UI_TextBtnMiddle	m_sRefuseBtn			= null;
	private UI_TextBtnMiddle	m_sAcceptBtn			= null;

	/// <summary>
	/// Safe-area rectangle; its y is added to the background height so the background also covers
	/// that inset.
	/// </summary>
	Rect											mSafeAreaRect;
	
	const int RANDOM_COURSE_TOURNAMENT_INDEX_MIN = 10183;
	const int RANDOM_COURSE_TOURNAMENT_INDEX_MAX = 10197;

	// constructor ---------------------------------------------------------------
	public UI_AlarmFriendsInvite ( GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo, string host )
		: base ( parent, announceinfo, myinfo, true )
	{
		// VIEWTIME in seconds is converted to milliseconds: 15.0 gives 15000.
		mViewTime = (int)( VIEWTIME * 1000.0f);
		// realtimeSinceStartup ignores Time.timeScale, so the countdown keeps running even when
		// time scale is set to zero.
		m_fAlarmTime = Time.realtimeSinceStartup;
		
		// The inviter's login id is turned into the nickname used both for the friend lookup and
		// in the message.
		mNick = CUtilPlugin.Instance.MakeString(announceinfo.loginId);
		m_pFriendData = Singleton<FriendManager>.Instance.GetMyFriend( mNick );
		if (m_pFriendData != null)
		{
			m_sFlagImage = TaiManager.Instance.GetCountryFlag( m_pFriendData.strNatinalCode );
		}
		else
		{
			// Inviters who are not friends get the flag for the fixed code "A1".
			m_sFlagImage = TaiManager.Instance.GetCountryFlag( "A1" ); 
		}
		
		// Unlike the accept path, this lookup does not check m_sInviteLogin for null before it is
		// used; an unknown tournament shows the friend title.
		Tournament _tournament = DivisionManager.Instance.GetTournament(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
		// Custom-match tournaments name the host instead of the inviter. A missing tournament, or
		// one that is not a custom match, takes the else branch.
		if(_tournament != null && RoomManager.Instance.IsCustomMatch(_tournament.m_eGameType)	)
		{
			string strHostName = string.Empty;
			CustomConpetitionSystemOpenControlData _System = Singleton<CustomConpetitionMgr>.Instance.GetSystemGameTypeData(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
			if(_System != null)
			{
				// The system entry supplies a localized title as the host name; the name stays
				// empty if neither lookup finds an entry.
				strHostName = LocalizedMgr.Instance.GetLocalText(_System.Title, true);
			}
			
			CustomConpetitionUserOpenControlData _User = Singleton<CustomConpetitionMgr>.Instance.GetUserGameTypeData(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
			if(_User != null)
			{
				// A user-side entry takes precedence, replacing any system title with the host
				// argument passed in by the caller.
				strHostName = host;
			}
			
			// The host name, possibly empty, is wrapped in "###4" markers and inserted as {0} of
			// the Buddy_Match_05 text.
			m_tText	= string.Format(LocalizedMgr.Instance.GetLocalText("Buddy_Match_05"), "###4" + strHostName + "###4" );
		}
		else
		{
			// Ordinary invitations name the inviter by nickname in the Buddy_Match_46 text.
			m_tText	= string.Format(LocalizedMgr.Instance.GetLocalText("Buddy_Match_46"), "###4" + mNick + "###4" );
		}
		
		mSafeAreaRect = CUtil.Instance.GetSafeAreaRect_UGUI();
		
		// Both buttons are anchored RIGHT_TOP, refuse at offset 210 and accept at 62, so accept
		// sits nearer the right edge; their event strings are the values RunEvent tests.
		m_sRefuseBtn = new UI_TextBtnMiddle ( this, 
											  "ios_btn_toppush2_normal", 
											  "ios_btn_toppush2_click",  
											  LocalizedMgr.Instance.GetLocalText("SOURCECODE_974"), 
											  "refuse", 
										      TextureMgr.AlignOPT.RIGHT_TOP, 
											  210.0f, 24.0f, 0.85f );

		m_sAcceptBtn = new UI_TextBtnMiddle ( this, 
										      "ios_btn_toppush2_normal",
										      "ios_btn_toppush2_click",  
											  LocalizedMgr.Instance.GetLocalText("SOURCECODE_975"), 
											  "accept", 
											  TextureMgr.AlignOPT.RIGHT_TOP, 
											  62.0f, 24.0f, 0.85f );
		
		// A one-shot sound announces the prompt as soon as it is built.
		Singleton<EffectSoundManager>.Instance.PlayOneShot( "LIGHT", 1.0f );
	}
	
	// method --------------------------------------------------------------------
	public override void Draw ( Material mat )
	{
		// The source rectangle is mBGImg.Height plus the safe-area inset tall, for example 100 +
		// 44 = 144, so the background also fills the inset.
		TextureMgr.Instance.DrawInfo ( mBGImg,
									   new Vector2 ( mRect.x, mRect.y ), 
									   new Rect( 0.0f, 0.0f, mBGImg.Width, mBGImg.Height + mSafeAreaRect.y ), 
									   Vector2.one, 
									   Color.white, 
									   TextureMgr.AlignOPT.LEFT_TOP );
		
		// The flag is right-aligned at x+60 and the text left-aligned at x+66, which leaves a
		// 6-unit scaled gap between them.
		TextureMgr.Instance.DrawInfo( m_sFlagImage, 
									  mRect.x + 60.0f * GuiControl.SCALE, 
									  mRect.y + 50.0f * GuiControl.SCALE, 
									  new Vector2(0.4f, 0.4f), 
									  Color.white, 
									  TextureMgr.AlignOPT.RIGHT_MID );
		
		TextureMgr.Instance.DrawFont ( "font20", 
									   mRect.x + 66.0f * GuiControl.SCALE, 
									   mRect.y + 50.0f * GuiControl.SCALE, 
									   m_tText, 
									   Color.white,
									   TextureMgr.AlignOPT.LEFT_MID);
		
		// 15초 표시
		int _nTime = Mathf.Max(0, (int)(Mathf.Ceil(m_fAlarmTime + VIEWTIME - Time.realtimeSinceStartup)));
		// Seconds left are rounded up and clamped at zero. A prompt created at 100.0 and drawn at
		// 107.3 shows ceil(7.7) = 8, and from 115.0 onward it shows 0.
		TextureMgr.Instance.DrawFont("font55", 
									 mRect.x + mRect.width * 0.5f + 427.0f * GuiControl.SCALE, 
									 mRect.y + 50.0f * GuiControl.SCALE, 
									 _nTime.ToString(), 
									 new Color(1.0f, 0.7f, 0.0f),
									 TextureMgr.AlignOPT.CENTER_MID, 
									 0, 
									 0.65f);
		
		// The buttons draw last so they sit above the background and text.
		m_sRefuseBtn.Draw ( mat );
		m_sAcceptBtn.Draw ( mat );
	}
	
	/// <summary>
	/// base.RunEvent runs before either button branch is tested.
	/// </summary>
	protected override void RunEvent ( GuiControl sender, string args )
	{
		base.RunEvent ( sender, args );
		
		if ( args == "accept" )
		{
			// Without the invite-login record there is nothing to accept, so the failure is logged
			// and the prompt closed.
			if(LoginProcManager.Instance.m_sInviteLogin == null)
			{
				LogManager.Instance.LogCrash("InviteLogin is NULL");
				Destroy(false);
				return;
			}
			
			Tournament _tournament = DivisionManager.Instance.GetTournament(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
			// For a custom-match tournament, the channel move is marked as entering before the
			// accept flags are set.
			if(_tournament != null && RoomManager.Instance.IsCustomMatch(_tournament.m_eGameType)	)
			{
				// 채널 이동 Accept 상태로 처리
				CustomConpetitionRoomManager.Instance.ChannelMove = true;
				CustomConpetitionRoomManager.Instance.mChannelMoveState = gs.CUSTOMMATCH_CHANNEL_MOVE.CUSTOMMATCH_CHANNEL_MOVE_ENTER;
			}
			// m_bGallery is set to false here, whereas the gallery prompt sets it to true;
			// m_bAccept records the acceptance.
			LoginProcManager.Instance.m_sInviteLogin.m_bGallery = false;
			LoginProcManager.Instance.m_sInviteLogin.m_bAccept = true;
			// From a practice game, the room is exited with a reconnect state set; from any other
			// game, a single-game give-up request is sent. This branch does not destroy the
			// prompt.
			if (RoomManager.Instance.IsSingleGame())
			{
				// 연습게임에서 초대를 수락시 연습모드 종료후 로그인 정보를 가지고 AuthSession을 하여 곧바로 게임시작
                RoomManager.Instance.MyPlayer.ReconnectState = NetMessage.eUSER_STATE.USER_RECONNECT_PREACTICE;
                // The reconnect state is set before leaving the room, so it is already in place
                // when ExitRoom runs.
                CEngine.Instance.ExitRoom();
			}
			else
			{
				CNetwork.Instance.GAME_REQ_SINGLE_GAME_GIVEUP();
			}
		}
		else if ( args == "refuse" )
		{
			// Refusing clears the channel-move info before closing the prompt.
			LoginProcManager.Instance.ResetChannelMoveInfo();
			Destroy (false);
		}
	}
}

/// <summary>
/// Same fifteen-second prompt as the friend invitation, but accepting sets m_bGallery to true.
/// </summary>
public class UI_AlarmGallaryInvite : UI_AlarmBase
{
	private const float		VIEWTIME					= 15.0f;
	private float			m_fAlarmTime;
	
	private FriendData		m_pFriendData				= null;
	private TexInfo			m_sFlagImage				= null;
	private string			m_tText;
	
	private UI_TextBtnMiddle	m_sRefuseBtn			= null;
	private UI_TextBtnMiddle	m_sAcceptBtn			= null;
	
	Rect											mSafeAreaRect;
	
	const int RANDOM_COURSE_TOURNAMENT_INDEX_MIN = 10183;
	const int RANDOM_COURSE_TOURNAMENT_INDEX_MAX = 10197;
	
	// constructor ---------------------------------------------------------------
	public UI_AlarmGallaryInvite ( GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo, string host )
		: base ( parent, announceinfo, myinfo, true )
	{
		mViewTime = (int)( VIEWTIME * 1000.0f);
		m_fAlarmTime = Time.realtimeSinceStartup;
		
		mNick = CUtilPlugin.Instance.MakeString(announceinfo.loginId);
		m_pFriendData = Singleton<FriendManager>.Instance.GetMyFriend( mNick );
		if (m_pFriendData != null)
		{
			m_sFlagImage = TaiManager.Instance.GetCountryFlag( m_pFriendData.strNatinalCode );
		}
		else
		{
			m_sFlagImage = TaiManager.Instance.GetCountryFlag( "A1" ); 
		}
		
		// The custom-match check only chooses the text key: Buddy_Match_45 for custom matches and
		// Buddy_Match_47 otherwise, and both insert the inviter's nickname.
		Tournament _tournament = DivisionManager.Instance.GetTournament(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
		if(_tournament != null && RoomManager.Instance.IsCustomMatch(_tournament.m_eGameType)	)
		{
			string strHostName = string.Empty;
			CustomConpetitionSystemOpenControlData _System = Singleton<CustomConpetitionMgr>.Instance.GetSystemGameTypeData(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
			if(_System != null)
			{
				strHostName = LocalizedMgr.Instance.GetLocalText(_System.Title, true);
			}
			
			CustomConpetitionUserOpenControlData _User = Singleton<CustomConpetitionMgr>.Instance.GetUserGameTypeData(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
			if(_User != null)
			{
				strHostName = host;
			}
			
			m_tText	= string.Format(LocalizedMgr.Instance.GetLocalText("Buddy_Match_45"), "###4" + mNick + "###4" );
		}
		else
		{
			m_tText	= string.Format(LocalizedMgr.Instance.GetLocalText("Buddy_Match_47"), "###4" + mNick + "###4" );
		}
		
		m_sRefuseBtn = new UI_TextBtnMiddle ( this, 
		                                     "ios_btn_toppush2_normal", 
		                                     "ios_btn_toppush2_click",  
		                                     LocalizedMgr.Instance.GetLocalText("SOURCECODE_974"), 
		                                     "refuse", 
		                                     TextureMgr.AlignOPT.RIGHT_TOP, 
		                                     210.0f, 24.0f, 0.85f );
		
		m_sAcceptBtn = new UI_TextBtnMiddle ( this, 
		                                     "ios_btn_toppush2_normal",
		                                     "ios_btn_toppush2_click",  
		                                     LocalizedMgr.Instance.GetLocalText("SOURCECODE_975"), 
		                                     "accept", 
		                                     TextureMgr.AlignOPT.RIGHT_TOP, 
		                                     62.0f, 24.0f, 0.85f );
		
		mSafeAreaRect = CUtil.Instance.GetSafeAreaRect_UGUI();
		
		Singleton<EffectSoundManager>.Instance.PlayOneShot( "LIGHT", 1.0f );
	}
	
	// method --------------------------------------------------------------------
	public override void Draw ( Material mat )
	{
		TextureMgr.Instance.DrawInfo ( mBGImg,
		                              new Vector2 ( mRect.x, mRect.y ), 
		                              new Rect( 0.0f, 0.0f, mBGImg.Width, mBGImg.Height + mSafeAreaRect.y ), 
		                              Vector2.one, 
		                              Color.white, 
		                              TextureMgr.AlignOPT.LEFT_TOP );
		
		TextureMgr.Instance.DrawInfo( m_sFlagImage, 
		                             mRect.x + 60.0f * GuiControl.SCALE, 
		                             mRect.y + 50.0f * GuiControl.SCALE, 
		                             new Vector2(0.4f, 0.4f), 
		                             Color.white, 
		                             TextureMgr.AlignOPT.RIGHT_MID );
		
		TextureMgr.Instance.DrawFont ( "font20", 
		                              mRect.x + 66.0f * GuiControl.SCALE, 
		                              mRect.y + 50.0f * GuiControl.SCALE, 
		                              m_tText, 
		                              Color.white,
		                              TextureMgr.AlignOPT.LEFT_MID);
		
		// 15초 표시
		int _nTime = Mathf.Max(0, (int)(Mathf.Ceil(m_fAlarmTime + VIEWTIME - Time.realtimeSinceStartup)));
		// Same rounded-up, zero-clamped countdown as in the friend prompt; for example, 3.2
		// seconds left shows 4.
		TextureMgr.Instance.DrawFont("font55", 
		                             mRect.x + mRect.width * 0.5f + 427.0f * GuiControl.SCALE, 
		                             mRect.y + 50.0f * GuiControl.SCALE, 
		                             _nTime.ToString(), 
		                             new Color(1.0f, 0.7f, 0.0f),
		                             TextureMgr.AlignOPT.CENTER_MID, 
		                             0, 
		                             0.65f);
		
		m_sRefuseBtn.Draw ( mat );
		m_sAcceptBtn.Draw ( mat );
	}
	
	protected override void RunEvent ( GuiControl sender, string args )
	{
		base.RunEvent ( sender, args );
		
		if ( args == "accept" )
		{
			if(LoginProcManager.Instance.m_sInviteLogin == null)
			{
				LogManager.Instance.LogCrash("InviteLogin is NULL");
				Destroy(false);
				return;
			}
			
			Tournament _tournament = DivisionManager.Instance.GetTournament(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
			if(_tournament != null && RoomManager.Instance.IsCustomMatch(_tournament.m_eGameType)	)
			{
				// 채널 이동 Accept 상태로 처리
				CustomConpetitionRoomManager.Instance.ChannelMove = true;
				CustomConpetitionRoomManager.Instance.mChannelMoveState = gs.CUSTOMMATCH_CHANNEL_MOVE.CUSTOMMATCH_CHANNEL_MOVE_ENTER;
			}
			// Set to true here, where the friend prompt sets false; the rest of the accept path
			// matches the friend prompt.
			LoginProcManager.Instance.m_sInviteLogin.m_bGallery = true;
			LoginProcManager.Instance.m_sInviteLogin.m_bAccept = true;
			if (RoomManager.Instance.IsSingleGame())
			{
				// 연습게임에서 초대를 수락시 연습모드 종료후 로그인 정보를 가지고 AuthSession을 하여 곧바로 게임시작
                RoomManager.Instance.MyPlayer.ReconnectState = NetMessage.eUSER_STATE.USER_RECONNECT_PREACTICE;
                CEngine.Instance.ExitRoom();
			}
			else
			{
				CNetwork.Instance.GAME_REQ_SINGLE_GAME_GIVEUP();
			}
		}
		else if ( args == "refuse" )
		{
			LoginProcManager.Instance.ResetChannelMoveInfo();
			Destroy (false);
		}
	}
}

/// <summary>
/// Fifteen-second prompt that answers a room knock from the player in mNick; accepting, refusing or
/// timing out sends one knock response and closes the prompt.
/// </summary>
public class UI_AlarmRoomRequire : UI_AlarmBase
{
	private const float		VIEWTIME					= 15.0f;
	private float			m_fAlarmTime;

	private TexInfo			m_sFlagImage				= null;
	private string			m_tText;
	
	private UI_TextBtnMiddle	m_sRefuseBtn			= null;
	private UI_TextBtnMiddle	m_sAcceptBtn			= null;

	Rect											mSafeAreaRect;

	const int RANDOM_COURSE_TOURNAMENT_INDEX_MIN = 10183;
	const int RANDOM_COURSE_TOURNAMENT_INDEX_MAX = 10197;

	// constructor ---------------------------------------------------------------
	public UI_AlarmRoomRequire ( GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo )
		: base ( parent, announceinfo, myinfo, true )
	{
		mViewTime = (int)( VIEWTIME * 1000.0f);
		m_fAlarmTime = Time.realtimeSinceStartup;
		
		mNick = CUtilPlugin.Instance.MakeString(announceinfo.loginId);

		// Only the requester's nickname is shown; this prompt draws no flag.
		m_tText = string.Format(LocalizedMgr.Instance.GetLocalText("Buddy_Match_04"), "###4" + mNick + "###4" );
		
		m_sRefuseBtn = new UI_TextBtnMiddle ( this, 
											 "ios_btn_toppush2_normal", 
											 "ios_btn_toppush2_click",  
											 LocalizedMgr.Instance.GetLocalText("SOURCECODE_974"), 
											 "refuse", 
											 TextureMgr.AlignOPT.RIGHT_TOP, 
											 210.0f, 24.0f, 0.85f );

		m_sAcceptBtn = new UI_TextBtnMiddle ( this, 
											 "ios_btn_toppush2_normal",
											 "ios_btn_toppush2_click",  
											 LocalizedMgr.Instance.GetLocalText("SOURCECODE_975"), 
											 "accept", 
											 TextureMgr.AlignOPT.RIGHT_TOP, 
											 62.0f, 24.0f, 0.85f );
		
		mSafeAreaRect = CUtil.Instance.GetSafeAreaRect_UGUI();
		
		Singleton<EffectSoundManager>.Instance.PlayOneShot( "LIGHT", 1.0f );
	}
	
	// method --------------------------------------------------------------------
	public override void Draw ( Material mat )
	{
		TextureMgr.Instance.DrawInfo ( mBGImg,
									   new Vector2 ( mRect.x, mRect.y ), 
									   new Rect( 0.0f, 0.0f, mBGImg.Width, mBGImg.Height + mSafeAreaRect.y ), 
									   Vector2.one, 
									   Color.white, 
									   TextureMgr.AlignOPT.LEFT_TOP );
		
		TextureMgr.Instance.DrawFont ( "font20", 
									   mRect.x + 66.0f * GuiControl.SCALE, 
									   mRect.y + 50.0f * GuiControl.SCALE, 
									   m_tText, 
									   Color.white,
									   TextureMgr.AlignOPT.LEFT_MID);
		
		// 15초 표시
		int _nTime = Mathf.Max(0, (int)(Mathf.Ceil(m_fAlarmTime + VIEWTIME - Time.realtimeSinceStartup)));
		TextureMgr.Instance.DrawFont("font55", 
									 mRect.x + mRect.width * 0.5f + 427.0f * GuiControl.SCALE, 
									 mRect.y + 50.0f * GuiControl.SCALE, 
									 _nTime.ToString(), 
									 new Color(1.0f, 0.7f, 0.0f),
									 TextureMgr.AlignOPT.CENTER_MID, 
									 0, 
									 0.65f);
		
		m_sRefuseBtn.Draw ( mat );
		m_sAcceptBtn.Draw ( mat );
	}

	/// <summary>
	/// The prompt times out on its own: once the rounded-up seconds left reach 0, which happens
	/// 15.0 seconds after creation, the refuse path runs.
	/// </summary>
	public override void Update ( int timeElapsed )
	{
		base.Update ( timeElapsed );
		
		int _nTime = Mathf.Max(0, (int)(Mathf.Ceil(m_fAlarmTime + VIEWTIME - Time.realtimeSinceStartup)));
		if(_nTime <= 0)
		{
			// A timeout is handled exactly like pressing refuse and sends a negative knock
			// response.
			RunEvent(this, "refuse");
		}
	}
	
	/// <summary>
	/// Accept and refuse each send a knock response for mNick, and the prompt is destroyed for any
	/// event string.
	/// </summary>
	protected override void RunEvent ( GuiControl sender, string args )
	{
		base.RunEvent ( sender, args );
		
		if ( args == "accept" )
		{
			CNetwork.Instance.GAME_REQ_ROOM_KNOCK_RESP(mNick, true);
		}
		else if ( args == "refuse" )
		{
			CNetwork.Instance.GAME_REQ_ROOM_KNOCK_RESP(mNick, false);
		}

		Destroy (false);
	}
}

/// <summary>
/// Fifteen-second guild match invitation; accepting follows the invite-login flow without the
/// custom-match channel move or the m_bGallery flag.
/// </summary>
public class UI_AlarmGuildMatchInvite : UI_AlarmBase
{
	private const float		VIEWTIME					= 15.0f;
	private float			m_fAlarmTime;

	private FriendData		m_pFriendData				= null;
	private TexInfo			m_sFlagImage				= null;
	private string			m_tText;

	private UI_TextBtnMiddle	m_sRefuseBtn			= null;
	private UI_TextBtnMiddle	m_sAcceptBtn			= null;

	Rect											mSafeAreaRect;
	
	/// <summary>
	/// Inclusive tournament-index range checked on accept to set the random-room reservation flag.
	/// </summary>
	const int RANDOM_COURSE_TOURNAMENT_INDEX_MIN = 10183;
	const int RANDOM_COURSE_TOURNAMENT_INDEX_MAX = 10197;

	// constructor ---------------------------------------------------------------
	public UI_AlarmGuildMatchInvite ( GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo )
		: base ( parent, announceinfo, myinfo, true )
	{
		mViewTime = (int)( VIEWTIME * 1000.0f);
		m_fAlarmTime = Time.realtimeSinceStartup;
		
		mNick = CUtilPlugin.Instance.MakeString(announceinfo.loginId);
		m_pFriendData = Singleton<FriendManager>.Instance.GetMyFriend( mNick );
		if (m_pFriendData != null)
		{
			m_sFlagImage = TaiManager.Instance.GetCountryFlag( m_pFriendData.strNatinalCode );
		}
		else
		{
			m_sFlagImage = TaiManager.Instance.GetCountryFlag( "A1" ); 
		}
		// The text uses the SOURCECODE_1845 template with the inviter's nickname, wrapped in
		// markers, as {0}.
		m_tText	= string.Format( LocalizedMgr.Instance.GetLocalText("SOURCECODE_1845"), "###4" + mNick + "###4" );
		
		m_sRefuseBtn = new UI_TextBtnMiddle ( this, 
											  "ios_btn_toppush2_normal", 
											  "ios_btn_toppush2_click",  
											  LocalizedMgr.Instance.GetLocalText("SOURCECODE_974"), 
											  "refuse", 
										      TextureMgr.AlignOPT.RIGHT_TOP, 
											  210.0f, 24.0f, 0.85f );

		m_sAcceptBtn = new UI_TextBtnMiddle ( this, 
										      "ios_btn_toppush2_normal",
										      "ios_btn_toppush2_click",  
											  LocalizedMgr.Instance.GetLocalText("SOURCECODE_975"), 
											  "accept", 
											  TextureMgr.AlignOPT.RIGHT_TOP, 
											  62.0f, 24.0f, 0.85f );
		
		mSafeAreaRect = CUtil.Instance.GetSafeAreaRect_UGUI();
		
		Singleton<EffectSoundManager>.Instance.PlayOneShot( "LIGHT", 1.0f );
	}
	
	// method --------------------------------------------------------------------
	public override void Draw ( Material mat )
	{
		TextureMgr.Instance.DrawInfo ( mBGImg,
									   new Vector2 ( mRect.x, mRect.y ), 
									   new Rect( 0.0f, 0.0f, mBGImg.Width, mBGImg.Height + mSafeAreaRect.y ), 
									   Vector2.one, 
									   Color.white, 
									   TextureMgr.AlignOPT.LEFT_TOP );
		
		TextureMgr.Instance.DrawInfo( m_sFlagImage, 
									  mRect.x + 60.0f * GuiControl.SCALE, 
									  mRect.y + 50.0f * GuiControl.SCALE, 
									  new Vector2(0.4f, 0.4f), 
									  Color.white, 
									  TextureMgr.AlignOPT.RIGHT_MID );
		
		TextureMgr.Instance.DrawFont ( "font20", 
									   mRect.x + 66.0f * GuiControl.SCALE, 
									   mRect.y + 50.0f * GuiControl.SCALE, 
									   m_tText, 
									   Color.white,
									   TextureMgr.AlignOPT.LEFT_MID);
		
		// 15초 표시
		int _nTime = Mathf.Max(0, (int)(Mathf.Ceil(m_fAlarmTime + VIEWTIME - Time.realtimeSinceStartup)));
		TextureMgr.Instance.DrawFont("font55", 
									 mRect.x + mRect.width * 0.5f + 427.0f * GuiControl.SCALE, 
									 mRect.y + 50.0f * GuiControl.SCALE, 
									 _nTime.ToString(), 
									 new Color(1.0f, 0.7f, 0.0f),
									 TextureMgr.AlignOPT.CENTER_MID, 
									 0, 
									 0.65f);
		
		m_sRefuseBtn.Draw ( mat );
		m_sAcceptBtn.Draw ( mat );
	}

	protected override void RunEvent ( GuiControl sender, string args )
	{
		base.RunEvent ( sender, args );
		
		if ( args == "accept" )
		{
			if(LoginProcManager.Instance.m_sInviteLogin == null)
			{
				LogManager.Instance.LogCrash("InviteLogin is NULL");
				Destroy(false);
				return;
			}
			
			// 코스 토너먼트 예약시 알람에 난수표시 리셋
			if ((LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex >= RANDOM_COURSE_TOURNAMENT_INDEX_MIN) && 
			    (LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex <= RANDOM_COURSE_TOURNAMENT_INDEX_MAX)) {
				
				// Indexes from 10183 through 10197 inclusive set the flag: 10190 does, 10198 does
				// not.
				RoomManager.Instance.m_bFriendsInviteRandomRoomReserve = true;
			}
				
			// Unlike the friend and gallery prompts, this path leaves m_bGallery untouched.
			LoginProcManager.Instance.m_sInviteLogin.m_bAccept = true;
			if (RoomManager.Instance.IsSingleGame())
			{
				// 연습게임에서 초대를 수락시 연습모드 종료후 로그인 정보를 가지고 AuthSession을 하여 곧바로 게임시작
                RoomManager.Instance.MyPlayer.ReconnectState = NetMessage.eUSER_STATE.USER_RECONNECT_PREACTICE;
                CEngine.Instance.ExitRoom();
			}
			else
			{
				CNetwork.Instance.GAME_REQ_SINGLE_GAME_GIVEUP();
			}
		}
		else if ( args == "refuse" )
		{
			LoginProcManager.Instance.ResetChannelMoveInfo();
			Destroy (false);
		}
	}
}

/// 월드랭킹 시작 알림 
public class UI_AlarmWorldRankStart : GuiControl
{
	/// <summary>
	/// Background chosen by the bigwindow flag; its scaled height plus the safe-area inset sets
	/// both the popup height and its slide distance.
	/// </summary>
	protected TexInfo	mBGImg;
	/// <summary>
	/// Competition whose title is drawn and which the OK button hands to WorldRankManager.
	/// </summary>
	protected WorldRankConpetitionInfo	m_Conpetition = null;

	/// <summary>
	/// Y position right after Init; the slide-back phase ends when y returns to this value.
	/// </summary>
	private float mStartYPos;
	private float mCurPos;
	/// <summary>
	/// Target y of the first slide, Screen.height minus the popup height: 1080 - (100 × 1.5 + 44) =
	/// 886.
	/// </summary>
	private float mMoveDist;

	/// <summary>
	/// Phase 0 slides toward mMoveDist, phase 1 waits and phase 2 slides back to mStartYPos;
	/// ReserveState moves the control from phase 1 to phase 2.
	/// </summary>
	private int mState = 0;

	/// <summary>
	/// Wait between the two slides, passed to ScheduleMgr; the constructor sets it to 5000.
	/// </summary>
	protected int mViewTime;
	protected string mNick;

	private int mLevel = 0;

	Rect											mSafeAreaRect;

	public UI_AlarmWorldRankStart ( GuiControl parent, WorldRankConpetitionInfo pConpetition, bool bigwindow = false )
	{
        mBGImg = TaiManager.Instance.GetInfo(bigwindow ? "ios_img_top_popupbg2" : "ios_img_top_popupbg");
		mSafeAreaRect = CUtil.Instance.GetSafeAreaRect_UGUI();
        // The rectangle is aligned CENTER_BOT with a y offset of minus its own height, and its
        // height includes the safe-area inset.
        OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_BOT, 0, -(mBGImg.Height * TextureMgr.Instance.SCALE + mSafeAreaRect.y), mBGImg.Width, mBGImg.Height * TextureMgr.Instance.SCALE + mSafeAreaRect.y);
		// mRect is read for mStartYPos only after Init has run.
		Init ( parent, rect );

		// Assigned before SetData so an override can already read the competition.
		m_Conpetition = pConpetition;

		SetData ();

		mStartYPos = mRect.y;
		mMoveDist = Screen.height - (mBGImg.Height * TextureMgr.Instance.SCALE + mSafeAreaRect.y);

		mState = 0;
		mViewTime = 5000;

		mLevel = RoomManager.Instance.MyPlayer.m_MyInfo.level;
		mNick = RoomManager.Instance.MyPlayer.m_strNick;

		// The button sends "OK", the only event string RunEvent handles.
		new UI_TextBtn ( this, "ios_btn_toppush_normal", "ios_btn_toppush_click", LocalizedMgr.Instance.GetLocalText("SOURCECODE_1324"), "OK", TextureMgr.AlignOPT.RIGHT_TOP, 20.0f, 15.0f, false, 1.0f );

		// Layer sorting is refreshed on the canvas after this control and its button have been
		// added.
		GuiManager.Instance.Canvas.SetLayerSort();
	}

	public override void Update ( int timeElapsed )
	{
		base.Update ( timeElapsed );

		// Phase 0 moves y down by 0.3 per elapsed unit (16 gives 4.8) and clamps at mMoveDist;
		// reaching it switches to phase 1 and schedules ReserveState.
		if ( mState == 0 
			&& mMoveDist <= mRect.y )
		{
			float steptype01 = mRect.y - (1.0f * 0.3f) * timeElapsed;
			if ( steptype01 <= mMoveDist ) 
			{
				steptype01 = mMoveDist;
				mState = 1;
				// ReserveState is scheduled only once, because mState is no longer 0 on later
				// frames.
				ScheduleMgr.Instance.AddFunc ( ReserveState, mViewTime );
			}
			ResetPosition ( new Vector2 ( mRect.x, steptype01 ) );
		}
		// Phase 2 mirrors phase 0, moving y up by 0.3 per elapsed unit until mStartYPos, where the
		// control destroys itself.
		if ( mState == 2
			&& mStartYPos >= mRect.y )
		{
			float steptype01 = mRect.y + (1.0f * 0.3f) * timeElapsed;
			if ( steptype01 >= mStartYPos ) 
			{
				steptype01 = mStartYPos;
				Destroy(false);
			}
			ResetPosition ( new Vector2 ( mRect.x, steptype01 ) );
		}
	}

	/// <summary>
	/// Run by ScheduleMgr after mViewTime to start the slide back.
	/// </summary>
	private void ReserveState ()
	{
		mState = 2;
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.x, mRect.y), new Rect(0.0f, 0.0f, mBGImg.Width, mBGImg.Height + mSafeAreaRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

		float sc = TextureMgr.Instance.SCALE;
        // SOURCECODE_1323 receives the competition's localized title name as {0}, so m_Conpetition
        // must be non-null by the first Draw.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 20.0f * sc, mRect.y + 55.0f * sc, string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1323"), LocalizedMgr.Instance.GetLocalText(m_Conpetition.m_strTitleName)), Color.white, TextureMgr.AlignOPT.LEFT_MID);
		
		// base.Draw comes last so the OK button appears above the background and text.
		base.Draw(mat);
	}

	/// <summary>
	/// Other event strings are ignored, and base.RunEvent is not called here.
	/// </summary>
	protected override void RunEvent ( GuiControl sender, string args )
	{
		if ( args == "OK" )
		{
			// The target competition and play state are stored before the info request is sent, so
			// both are already set when the request goes out.
			WorldRankManager.Instance.GoConpetition = m_Conpetition;
			WorldRankManager.Instance.ActSelectGameMode = gs.WORLDRANK_PLAY_STATE.PLAY_STATE_ALRAM;
			CNetwork.Instance.GAME_REQ_WORLDRANK_INFO();

			// OKClicked is an empty hook for subclasses and runs before the control is destroyed.
			OKClicked ();

			Destroy ( false );
		}
	}

	protected virtual void OKClicked()
	{

	}

	/// <summary>
	/// Empty hook called once from the constructor, after m_Conpetition is set.
	/// </summary>
	protected virtual void SetData()
	{
	
	}

	public override void onDestroy() {
		// Destroying this control clears ServerAlarmMgr.Instance.UIControl.
		ServerAlarmMgr.Instance.UIControl = null;
	}
};
