/*
 * Runs the friendly match waiting countdown and draws its remaining seconds. The constructor
 * starts the first countdown at the room's creation time, using m_MatchStartTime seconds. Each
 * Update sets m_RemainTime to WaitingTime minus the time since m_ResetRoomTime, then moves m_Step
 * from STEP_ONE to STEP_TWO to STEP_THREE. On each change it resets m_ResetRoomTime to now and
 * loads a new WaitingTime from FriendlyMatchManager. When a STEP_TWO or STEP_THREE countdown runs
 * out on the master's client, the lobby is closed (or a message box shown under cheatCourse) and
 * m_Step parks at STEP_MAX.
 */
using UnityEngine;
using System;

using gs;

public class UI_FriendlyMatchCounter : GuiControl
{
	public  TexInfo m_CountBG =  TaiManager.Instance.GetInfo( "world_readynum_bg" );
	public  TexInfo m_RemainBG =  TaiManager.Instance.GetInfo( "friendship_wait_info_bg" );

	/// <summary>
	/// STEP_MAX is both the state before the constructor finishes and the state after a countdown
	/// ends; the ten-player rule in Update can still leave it.
	/// </summary>
	private enum STEP { STEP_ONE, STEP_TWO, STEP_THREE, STEP_MAX };


	private TimeSpan m_RemainTime = TimeSpan.MaxValue;
	private TimeSpan m_CountTime = TimeSpan.MaxValue;
	/// <summary>
	/// Indexed directly by a digit, so entry n must be the texture for digit n.
	/// </summary>
	public TexInfo[] m_CountNum = 
	{TaiManager.Instance.GetInfo("vs_ready_number_0"),TaiManager.Instance.GetInfo("vs_ready_number_1"),TaiManager.Instance.GetInfo("vs_ready_number_2"),
		TaiManager.Instance.GetInfo("vs_ready_number_3"),TaiManager.Instance.GetInfo("vs_ready_number_4"), 
		TaiManager.Instance.GetInfo("vs_ready_number_5"),TaiManager.Instance.GetInfo("vs_ready_number_6"),TaiManager.Instance.GetInfo("vs_ready_number_7"),
		TaiManager.Instance.GetInfo("vs_ready_number_8"),TaiManager.Instance.GetInfo("vs_ready_number_9")};

	private DateTime 	m_CurrTime 		= DateTime.MaxValue;
	private DateTime 	m_CreateRoomTime 	= DateTime.MaxValue;
	/// <summary>
	/// Start of the running countdown; every step change resets it to the current time, and
	/// WaitingTime holds its length.
	/// </summary>
	private DateTime 	m_ResetRoomTime 	= DateTime.MaxValue;
	private TimeSpan 	WaitingTime = TimeSpan.MinValue;
	private STEP m_Step = STEP.STEP_MAX;
	private int mCurrentUser;
	private int mMinUser = 6;

	public UI_FriendlyMatchCounter( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy )
	{
		// In team play the constructor returns before Init, leaving m_Step at STEP_MAX.
		if( Singleton<RoomManager>.Instance.IsTeamPlaying() == true )
		{
			return;
		}

		OriginalInfo aResultInfo = 
			TextureMgr.AdjRect( parent, alignOpt, marginx, marginy, 100f, 100f );
		
		Init( parent, aResultInfo );

		m_Step = STEP.STEP_ONE;

		m_CurrTime		= Singleton<TimeManager>.Instance.GetCurrentTime();
		// Time already spent in the room counts against m_MatchStartTime: 60 seconds configured
		// for a room created 20 seconds ago leaves 40. The creation time is read from
		// RealRoomManager when RoomManager.GameType is null.
		m_ResetRoomTime = Singleton<TimeManager>.Instance.SetTime( 
			Singleton<RoomManager>.Instance.GameType==null ? 
			Singleton<RealRoomManager>.Instance.RoomInfo.roomCreateTime : 
			Singleton<RoomManager>.Instance.RoomInfo.roomCreatTime );

		WaitingTime = TimeSpan.FromSeconds( Singleton<FriendlyMatchManager>.Instance.m_MatchStartTime);

		// Seeds the count, so the first Update compares against the room as it was at construction
		// rather than against zero.
		mCurrentUser = Singleton<RoomManager>.Instance.GetPlayerCount();
	}
	
	public override void Update (int timeElapsed)
	{
		TimeSpan TmpResetRoomTime = Singleton<TimeManager>.Instance.GetCurrentTime() - m_ResetRoomTime;
		int lIntOldUserCount = mCurrentUser;

		mCurrentUser = Singleton<RoomManager>.Instance.GetPlayerCount();

		// Computed from the old anchor before any step change below, so a countdown started this
		// frame shows its full length only from the next Update. With WaitingTime at 30 s and 12 s
		// elapsed, this gives 18 s.
		m_RemainTime = WaitingTime.Subtract( TmpResetRoomTime );

		// A count reaching exactly 10 restarts the m_MatchCountFirst countdown once.
		if( mCurrentUser == 10 && ( lIntOldUserCount != 10 || m_Step == STEP.STEP_ONE ) )
		{
			// This check runs ahead of the step branches, so it overrides any step, STEP_MAX
			// included; the STEP_ONE clause also catches a room that already held 10 players at
			// construction.
			m_Step = STEP.STEP_THREE;
			m_ResetRoomTime		= Singleton<TimeManager>.Instance.GetCurrentTime();
			WaitingTime = TimeSpan.FromSeconds( Singleton<FriendlyMatchManager>.Instance.m_MatchCountFirst);

			base.Update (timeElapsed);
			return;
		}

		if( m_Step == STEP.STEP_ONE )
		{
			// With mMinUser at 6, the sixth player ends STEP_ONE even if time is left.
			if( m_RemainTime.TotalSeconds <= 0 || mCurrentUser >= mMinUser )
			{
				m_ResetRoomTime		= Singleton<TimeManager>.Instance.GetCurrentTime();
				WaitingTime = TimeSpan.FromSeconds( Singleton<FriendlyMatchManager>.Instance.m_MatchCountSecond );
				m_Step = STEP.STEP_TWO;
				
				base.Update (timeElapsed);
				return;
			}
		}
		else if( m_Step == STEP.STEP_TWO )
		{
			if( lIntOldUserCount < mCurrentUser )
			{
				// Converting to TimeSpan and back only tests whether the configured seconds are
				// positive; if they are zero or less, the join is ignored and STEP_TWO keeps
				// counting.
				if( TimeSpan.FromSeconds( Singleton<FriendlyMatchManager>.Instance.m_MatchCountFirst ).TotalSeconds > 0)
				{
					m_Step = STEP.STEP_THREE;

					m_ResetRoomTime		= Singleton<TimeManager>.Instance.GetCurrentTime();
					WaitingTime = TimeSpan.FromSeconds( Singleton<FriendlyMatchManager>.Instance.m_MatchCountFirst );
					
					base.Update (timeElapsed);
					return;
				}
			}

			// Only the master's client acts on expiry; on other clients m_RemainTime keeps falling
			// below zero, and Draw does not show negative values.
			if( m_RemainTime.TotalSeconds <= 0 && Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID) )
			{
				if(Singleton<FriendlyMatchManager>.Instance.cheatCourse)
				{
					CUtil.Instance.CreateMessageBoxOK ("Open Room 2", ConstEHeader.EHTYPE.EH_LOBBY_FRIENDLYMATCH_START, null);
				}
				else
				{
					if( UI_LobbyFriendlyMatch.ms_Start != null )
					{
						UI_LobbyFriendlyMatch.ms_Start.Destroy();
					}
				}

				// Parking at STEP_MAX stops this expiry branch from firing again on later frames.
				m_Step = STEP.STEP_MAX;

				base.Update (timeElapsed);
				return;
			}
		}

		else if( m_Step == STEP.STEP_THREE )
		{
			if( lIntOldUserCount < mCurrentUser )
			{
				// In STEP_THREE every further join restarts the countdown with
				// m_MatchCountSecondRe, provided that value is positive.
				if( TimeSpan.FromSeconds( Singleton<FriendlyMatchManager>.Instance.m_MatchCountSecondRe ).TotalSeconds > 0)
				{
					m_Step = STEP.STEP_THREE;

					m_ResetRoomTime		= Singleton<TimeManager>.Instance.GetCurrentTime();
					WaitingTime = TimeSpan.FromSeconds( Singleton<FriendlyMatchManager>.Instance.m_MatchCountSecondRe );

					base.Update (timeElapsed);
					return;
				}
			}

			if( m_RemainTime.TotalSeconds <= 0 && Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID)  )
			{
				if(Singleton<FriendlyMatchManager>.Instance.cheatCourse)
				{
					CUtil.Instance.CreateMessageBoxOK ("Open Room 3", ConstEHeader.EHTYPE.EH_LOBBY_FRIENDLYMATCH_START, null);
				}
				else
				{
					if( UI_LobbyFriendlyMatch.ms_Start != null )
					{
						UI_LobbyFriendlyMatch.ms_Start.Destroy();
					}
				}

				m_Step = STEP.STEP_MAX;

				base.Update (timeElapsed);
				return;
			}
		}

		base.Update (timeElapsed);
	}
	
	public override void Draw (Material mat)
	{
		float pw = TextureMgr.Instance.SCALE;

		if( m_RemainTime.TotalSeconds <= m_RemainTime.TotalSeconds )
		{
			string tmpDrawTime = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1656", true), m_RemainTime.Minutes, m_RemainTime.Seconds, mMinUser );
		}
		
		if( m_RemainTime.TotalSeconds < 100 && m_RemainTime.TotalSeconds >= 0 )
		{
			int lCount;
			if( m_Step == STEP.STEP_TWO || m_Step == STEP.STEP_THREE )
			{
				// Truncates to whole seconds, so 42.7 s draws 42; the Min caps the number at two
				// digits.
				lCount = (int)Mathf.Min((int)m_RemainTime.TotalSeconds, 99);
				DrawNum(lCount, mRect.x, mRect.y);
			}
		}


		base.Draw(mat);
	}

	public void DrawNum( int num, float x, float y )
	{
		float pw = TextureMgr.Instance.SCALE;
		
		int count10 =  num/10;
		int count1  =  num%10;
		
		if( count10 > 10 )
		{
			return;
		}
		
		TextureMgr.Instance.DrawInfo(m_CountBG, x+ 76 * pw,
		                             y+ 67 * pw + (233*pw),
		                             TextureMgr.AlignOPT.CENTER_MID);
		
		
		// A single digit goes at offset 81; with two digits, the tens digit starts at 45 and the
		// ones digit is shifted right by the tens texture's width.
		if( count10 == 0)
		{			
			TextureMgr.Instance.DrawInfo(m_CountNum[count1],
			                             x+ 81 * pw,
			                             y+ 67 * pw + (233*pw),
			                             TextureMgr.AlignOPT.CENTER_MID);

		}
		else
		{
			TextureMgr.Instance.DrawInfo(m_CountNum[count10],
			                             x+ 45 * pw,
			                             y+ 67 * pw + (233*pw),
			                             TextureMgr.AlignOPT.CENTER_MID);


			TextureMgr.Instance.DrawInfo(m_CountNum[count1],
			                             x+ ( 45 + m_CountNum[count10].Width) * pw,
			                             y+ 67 * pw + (233*pw),
			                             TextureMgr.AlignOPT.CENTER_MID);
		}
	}
}
