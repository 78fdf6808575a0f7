/*
 * Handles the client side of several server request/response pairs: the hole-ready answer, the CDN
 * version check, daily and returning-player missions, level rewards, the team event, the
 * term-based VIP notice and the boost features. Each request method builds a packet struct with
 * OnError as its error hook and serializes it onto m_CClient. The matching On... handler parses
 * packet.data, checks err or ack, and shows a message box on failure. On success it writes the
 * results into singleton managers and usually calls UIManager.OnReflesh. Two fields each hold one
 * pending callback, m_ReqMissionCallback and m_ReqTeamEventCallback, which a handler invokes once
 * and then clears. The team event info and individual reward requests share
 * m_ReqTeamEventCallback, so a second request sent before the first answer arrives replaces the
 * earlier callback.
 */
using UnityEngine;
using gs;
using NetMessage;
using Interface;
using System.Collections.Generic;
using System.Text;

public partial class CNetwork : Singleton<CNetwork>
{
	#region 게임 - 대회

	/// <summary>
	/// Success needs no client work here; only a nonzero err is acted on, by showing the server
	/// error in an OK box.
	/// </summary>
	public void OnGameAnsGameHoleReady( object o, CPacketWrapper packet )
	{
		sGAME_ANS_GAME_HOLE_READY recvData = new sGAME_ANS_GAME_HOLE_READY( OnError );
		recvData.ParseByteStream( ref packet.data );

		if ( recvData.err != 0 )
		{
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}
	}

	/// <summary>
	/// Clears the aiPlayer flag on the local player's join info and pushes it back through
	/// RoomManager.UpdatePlayer. PvP, gamble and long-putting or near-pin rules only reset the
	/// player instance. Every other mode also restarts the turn, replays the last stored shot and
	/// resets the item button images.
	/// </summary>
	private void UpdatePlayer()
	{
		if(	Singleton<PvpMatchMgr>.Instance.IsPvpMatch( ) ||
			Singleton<RoomManager>.Instance.IsGambleMatchMode( ) ||
			Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule( ) )
		{
			var playerInfo						= Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo;
			playerInfo.aiPlayer					= false;
			
			// 재접속 시 AI Human 으로 되었는지에 대한 상태값이 유지 됨
			// AI Human 처리에 의해 false 로 값 변경 됨
			// AI Human 에 대한 상태값 reset
			Singleton<RoomManager>.Instance.UpdatePlayer( playerInfo );
			// In this branch the player instance is reset only when it exists, and no turn is
			// started.
			if( CPlayerManager.MyPlayerInstance( ) != null )
				CPlayerManager.MyPlayerInstance( ).Reset( );
		}
		else
		{
			var playerInfo						= Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo;
			playerInfo.aiPlayer					= false;
			// 재접속 시 AI Human 으로 되었는지에 대한 상태값이 유지 됨
			// AI Human 처리에 의해 false 로 값 변경 됨
			Singleton<RoomManager>.Instance.UpdatePlayer( playerInfo );

			if( CPlayerManager.MyPlayerInstance( ) != null )
			{
				CPlayerManager.MyPlayerInstance( ).Reset( );
				// Reset runs before StartTurn, and the stored last shot is applied only after the
				// turn has started. When mLastShotInfo is null, only the shot replay is skipped.
				CPlayerManager.MyPlayerInstance( ).StartTurn( );
				
				if ( Singleton<RoomManager>.Instance.mLastShotInfo != null)
				{
					CPlayerManager.MyPlayerInstance().ShotInfoSetting(Singleton<RoomManager>.Instance.mLastShotInfo);
					CPlayerManager.MyPlayerInstance().StartObserveShot(false);
               }
			}
				
			// The static controller instance is checked because it can be null when that UI is not
			// present.
			if (UI_InGameUseItemController.m_Instance != null)
						UI_InGameUseItemController.m_Instance.ResetBtnImage();
		}
	}

	#endregion

	#region CDN 버전 체크
	public void CDN_REQ_CDN_VER_INFO()
	{
		sCDN_REQ_CDN_VER_INFO sendData = new sCDN_REQ_CDN_VER_INFO( OnError );
		sendData.MakeByteStream( m_CClient );
	}

	/// <summary>
	/// Cuts a string at its first NUL character. "abc\0\0" gives "abc", "\0xyz" gives an empty
	/// string, and a string with no NUL (IndexOf returns -1) comes back unchanged.
	/// </summary>
	public string AlignString( string str )
	{
		int nRet = str.IndexOf( '\0' );
		if( nRet == 0 )
		{
			return string.Empty;
		}
		else if( 0 < nRet )
		{
			return str.Substring( 0, nRet );
		}

		return str;
	}

	/// <summary>
	/// Only ack == 1 is handled; any other ack returns with no message. Only the first versionInfo
	/// entry is read. Its byte-array fields are decoded as ASCII and passed through AlignString, so
	/// anything after the first NUL is dropped.
	/// </summary>
	public void OnCdnAnsCdnVerInfo( object o, CPacketWrapper packet )
	{
		sCDN_ANS_CDN_VER_INFO recvData = new sCDN_ANS_CDN_VER_INFO( OnError );
		recvData.ParseByteStream( ref packet.data );

		if( recvData.ack == 1 )
		{
			string cdnUrl = AlignString( Encoding.ASCII.GetString( recvData.versionInfo[0].CDNUrl ) );
			string fileName = AlignString( Encoding.ASCII.GetString( recvData.versionInfo[0].Filename ) );
			string clientType = AlignString( Encoding.ASCII.GetString( recvData.versionInfo[0].ClientType ) );
			int fileSize = recvData.versionInfo[0].filsSize;
			string md5Key = AlignString( Encoding.ASCII.GetString( recvData.versionInfo[0].checkData ) );
			
			// PC 버전에서만 Version Log 한줄씩 출력위해 추가
			Singleton<LogMgrEX>.Instance.AddLog( "CDN DOWNLOAD url = " + cdnUrl, "verinfo" );
			Singleton<LogMgrEX>.Instance.AddLog( "CDN DOWNLOAD FileName = " + fileName, "verinfo" );
			Singleton<LogMgrEX>.Instance.AddLog( "CDN DOWNLOAD clientType = " + clientType, "verinfo" );
			Singleton<LogMgrEX>.Instance.AddLog( "CDN DOWNLOAD FileSize = " + fileSize, "verinfo" );
			Singleton<LogMgrEX>.Instance.AddLog( "CDN DOWNLOAD MD5KEY = " + md5Key, "verinfo" );
			
			// The CDN data is stored before the disconnect and the bundle check below, so both
			// steps run after CDNChecker already has the values.
			CDNChecker.Instance.SetData(cdnUrl, fileName, clientType, fileSize, md5Key );

			DisconnetServer( 15000 );
			
			// Clears the ASMgr download error flag and message before a bundle check can start.
			Singleton<ASMgr>.Instance.mWWWError = false;
			Singleton<ASMgr>.Instance.mErrorMsg = string.Empty;

			// On the first bundle the checker is ended directly. Otherwise BundleManager runs its
			// own bundle check.
			if( BundleManager.Instance.IsFirstBundle )
			{
				CDNChecker.Instance.SetEnd();
			}
			else
			{
				BundleManager.Instance.CheckBundle();
			}
		}
	}
	#endregion

	#region 일일미션
	/// <summary>
	/// The callback is stored before the packet is sent. OnGameAnsMissionInfo runs it once after
	/// the mission data is stored. A second call before the answer arrives overwrites the earlier
	/// callback.
	/// </summary>
	public void GAME_REQ_MISSION_INFO( UnityEngine.Events.UnityAction callback = null )
	{
		sGAME_REQ_MISSION_INFO sendData = new sGAME_REQ_MISSION_INFO( OnError );
		m_ReqMissionCallback = callback;
		sendData.MakeByteStream( m_CClient );
	}

	public void OnGameAnsMissionInfo( object o, CPacketWrapper packet )
	{
		sGAME_ANS_MISSION_INFO recvData = new sGAME_ANS_MISSION_INFO( OnError );
		recvData.ParseByteStream( ref packet.data );

		// On error the method returns early, so a pending m_ReqMissionCallback stays stored and is
		// not invoked.
		if( recvData.err != 0 )
		{
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}

		Singleton<NoticeManager>.Instance.m_DailyMission.RewardRecvTime													= recvData.freeRewardRecvDate;

		Singleton<DailyMissionMgr>.Instance.SetRegressorInfo( recvData.comebackMission );
		// The progress list is cleared and then rebuilt. The loop uses dailyMissionCount, not the
		// array length, so only the first dailyMissionCount entries are applied.
		Singleton<DailyMissionMgr>.Instance.ClearProgressDailyMission();
		for ( int i = 0; i < recvData.dailyMissionCount; ++i )
		{
			Singleton<DailyMissionMgr>.Instance.SetProgressDailyMission( recvData.dailyMission[ i ] );
		}

		// The callback runs after the mission lists are rebuilt, so it sees the new data. It is
		// nulled afterwards so a later answer does not fire it again.
		if ( m_ReqMissionCallback != null )
		{
			m_ReqMissionCallback();
			m_ReqMissionCallback = null;
		}

        ScheduleMgr.Instance.CancelLocalNotification(80000); // 일일미션 보너스 리마인드
    }

	public void GAME_REQ_MISSION_STATUS()
	{
		sGAME_REQ_MISSION_STATUS sendData = new sGAME_REQ_MISSION_STATUS( OnError );
		sendData.MakeByteStream( m_CClient );
	}

	public void OnGameAnsMissionStatus( object o, CPacketWrapper packet )
	{
		sGAME_ANS_MISSION_STATUS recvData = new sGAME_ANS_MISSION_STATUS( OnError );
		recvData.ParseByteStream( ref packet.data );

		if( recvData.err != 0 )
		{
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}

		// Copies the status fields into DailyMissionMgr one to one, with no other processing.
		Singleton<DailyMissionMgr>.Instance.dayOfWeek			= recvData.dayOfWeek;
		Singleton<DailyMissionMgr>.Instance.guildActive			= recvData.guildActive;
		Singleton<DailyMissionMgr>.Instance.vipActive			= recvData.vipActive;
		Singleton<DailyMissionMgr>.Instance.grade				= recvData.grade;
		Singleton<DailyMissionMgr>.Instance.rewardCount			= recvData.rewardCount;
	}

	/// <summary>
	/// The notice body is parsed but none of its fields are read. It only raises rewardCount, which
	/// OnGameAnsMissionReward lowers again, never below zero.
	/// </summary>
	public void OnGameNotMissionComplete( object o, CPacketWrapper packet )
	{
		sGAME_NOT_MISSION_COMPLETE recvData = new sGAME_NOT_MISSION_COMPLETE( OnError );
		recvData.ParseByteStream( ref packet.data );

		++Singleton<DailyMissionMgr>.Instance.rewardCount;
	}

	/// <summary>
	/// The mission is identified by its type, id and date. The answer's missionType selects the
	/// daily or regressor branch.
	/// </summary>
	public void GAME_REQ_MISSION_REWARD( byte missionType, short missionId, int missionDate )
	{
		sGAME_REQ_MISSION_REWARD sendData = new sGAME_REQ_MISSION_REWARD( OnError );
		sendData.missionType = missionType;
		sendData.missionId = missionId;
		sendData.missionDate = missionDate;
		sendData.MakeByteStream( m_CClient );
	}

	public void OnGameAnsMissionReward( object o, CPacketWrapper packet )
	{
		sGAME_ANS_MISSION_REWARD recvData = new sGAME_ANS_MISSION_REWARD( OnError );
		recvData.ParseByteStream( ref packet.data );

		// Error 399 does not stop the handler. It shows a localized notice and then continues with
		// the reward popups and state updates below, like a success. Any other nonzero err returns
		// early.
		if( recvData.err != 0 && recvData.err != 399 ) // 399 일 때는 스페셜(보너스) 미션 중복 생성남..
		{
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}
		else if( recvData.err == 399 )
		{
			CUtil.Instance.CreateMessageBoxOK( Singleton<LocalizedMgr>.Instance.GetLocalText( "Dmission_Info_Error1", false ) );
		}


		switch ( recvData.missionType )
		{
		// Looks up the mission definition by id and walks its reward slots. ITEM slots show
		// nothing. MONEY shows a popup with the count formatted as "x{n}".
		case ( byte )eMissionType.TYPE_DAILY :
			List<DailyMissionSet> dailyMissionList = Singleton<DailyMissionMgr>.Instance.GetDailyMissionList();
			DailyMissionSet dailyMission = dailyMissionList.Find( rx => rx.mMissionID == recvData.missionId );
			for ( int i = 0; i < dailyMission.mRewardType.Length; ++i )
			{
				if (dailyMission.mRewardType[i] == NetMessage.eQUEST_REWARD.ITEM)
					continue;
					
				switch ( dailyMission.mRewardType[ i ] )
				{
				case NetMessage.eQUEST_REWARD.MONEY:
					UIManager.Instance.OnItemColorYes( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_424" ), gs.eREWARD_TYPE.MONEY, dailyMission.mRewardValue[ i ], string.Format( "x{0}", dailyMission.mRewardCount[ i ] ), Singleton<LocalizedMgr>.Instance.GetLocalText( "Dmission_Info_Error2" ) );
					break;
				// SETID resolves the goods first. A fashion set shows the set popup. A lucky pack
				// shows nothing, because the break leaves the inner switch. Any other goods opens
				// the package UI.
				case NetMessage.eQUEST_REWARD.SETID:
					GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods( dailyMission.mRewardValue[ i ] );
					if ( goods != null )
					{
						FashionSet fashion = Singleton<FashionSetManager>.Instance.GetSet( goods.m_iSetID );
						if ( fashion != null )
							UIManager.Instance.OnItemColorYes( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_424" ), gs.eREWARD_TYPE.SETID, dailyMission.mRewardValue[ i ], Singleton<LocalizedMgr>.Instance.GetLocalText( "Dmission_Info_Error2" ) );
						else if ( Singleton<PackageExpansionManager>.Instance.IsLuckyPack( goods.m_iGoodsID ) )
						{
							// 스핀팩은 창이 2개 떠서 특별 취급해서 알럿이 안뜨게 수정함
							break;
						}
						else if (goods != null)           // 팩 이나 다른 아이템의 경우, 팝업창을 보여줌
							UIManager.Instance.CreatePackageUI(goods, true);
						
					}
					break;
				}
			}
			// After the popups, the progress entry for this mission has recvReward set to 2.
			Singleton<DailyMissionMgr>.Instance.GetProgressDailyMission( recvData.missionId ).recvReward = 2;

            // 7. For Golf Pro season1, 일일미션 보기 (재)
            DailyMissionSet changeToThree = dailyMissionList.Find(rx => rx.mMissionType == eMissionType.TYPE_CHANGE_TO_THREE_STAR_RATING);
            if (changeToThree != null)
            {
                NetMessage.MISSION_INFO miss3 = Singleton<DailyMissionMgr>.Instance.GetProgressDailyMission(changeToThree.mMissionID);
                if (miss3 != null)
                {
                    if (miss3.progressVal < (int)changeToThree.mMissionCount)
                    {
                        ++miss3.progressVal;

                        // If progressed, give reward for free.
                        if (miss3.progressVal >= (int)changeToThree.mMissionCount)
                        {
                            miss3.recvReward = (byte)NetMessage.eMISSION_RECV.WAITING;
                        }
                    }
                }
            }

            break;
		case ( byte )eMissionType.TYPE_REGRESSOR:	
                
			// Regressor rewards use the same popup rules as the daily branch, except that a
			// fashion set popup here also shows the "x{n}" count. If no regressor info matches the
			// id, the popups are skipped but the state updates below still run.
			RegressorInfo regressorInfo = Singleton<DailyMissionMgr>.Instance.GetRegressorInfo( recvData.missionId );
			if ( regressorInfo != null )
			{
				for ( int i = 0; i < regressorInfo.mRewardType.Length; ++i )
				{
                    // 7. For Golf Pro Season1, eQUEST_REWARD.ITEM 이므로, 기존코드 적용 X
                    if (regressorInfo.mRewardType[i] == NetMessage.eQUEST_REWARD.ITEM)
                        continue;
					
					switch ( regressorInfo.mRewardType[ i ] )
					{
					case NetMessage.eQUEST_REWARD.MONEY:
						UIManager.Instance.OnItemColorYes( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_424" ), gs.eREWARD_TYPE.MONEY, regressorInfo.mRewardValue[ i ], string.Format( "x{0}", regressorInfo.mRewardCount[ i ] ), Singleton<LocalizedMgr>.Instance.GetLocalText( "Dmission_Info_Error2" ) );
						break;
					case NetMessage.eQUEST_REWARD.SETID:
						GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods( regressorInfo.mRewardValue[ i ] );
						if ( goods != null )
						{
							FashionSet fashion = Singleton<FashionSetManager>.Instance.GetSet( goods.m_iSetID );
							if ( fashion != null )
								UIManager.Instance.OnItemColorYes( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_424" ), gs.eREWARD_TYPE.SETID, regressorInfo.mRewardValue[ i ], string.Format( "x{0}", regressorInfo.mRewardCount[ i ] ), Singleton<LocalizedMgr>.Instance.GetLocalText( "Dmission_Info_Error2" ) );
							else if ( Singleton<PackageExpansionManager>.Instance.IsLuckyPack( goods.m_iGoodsID ) )
							{
								// 스핀팩은 창이 2개 떠서 특별 취급해서 알럿이 안뜨게 수정함
								break;
							}
							else if (goods != null)
								UIManager.Instance.CreatePackageUI(goods, true);
							
						}
						break;
					}
				}
			}

			// The current regressor mission is reset and moved to the next id. For example,
			// claiming id 4 sets missionId to 5 with progress and recvReward at 0.
			Singleton<DailyMissionMgr>.Instance.CurrentRegressorInfo.progressVal								= 0;
			Singleton<DailyMissionMgr>.Instance.CurrentRegressorInfo.recvReward									= 0;
			
            // For Golf Pro season1, 복귀자 미션 한개씩 넘기기.
            Singleton<DailyMissionMgr>.Instance.CurrentRegressorInfo.missionId                                  += 1;
            List<RegressorInfo> regressorList                                                                    = Singleton<DailyMissionMgr>.Instance.GetRegressorList();
            // When the claimed entry is the last one in the regressor list, date and id are both
            // set to 0. This overrides the increment above. For example, in a 5-entry list,
            // claiming index 4 zeroes both values.
            if ( regressorList.IndexOf( regressorInfo ) == ( regressorList.Count - 1 ) )
			{
				Singleton<DailyMissionMgr>.Instance.CurrentRegressorInfo.missionDate							= 0;
				Singleton<DailyMissionMgr>.Instance.CurrentRegressorInfo.missionId								= 0;
			}
			break;
		}

		// This runs after either branch, and also for a 399 answer or an unmatched missionType.
		// The check stops rewardCount from going below zero.
		if ( Singleton<DailyMissionMgr>.Instance.rewardCount > 0 )
		{
			--Singleton<DailyMissionMgr>.Instance.rewardCount;
		}

		UIManager.Instance.OnReflesh();
	}

	public void GAME_REQ_MISSION_FREE_REWARD()
	{
		sGAME_REQ_MISSION_FREE_REWARD sendData = new sGAME_REQ_MISSION_FREE_REWARD( OnError );
		sendData.MakeByteStream( m_CClient );
	}

	/// <summary>
	/// Only ack == 1 is handled. The new receive date replaces RewardRecvTime and the UI is
	/// refreshed. Any other ack does nothing.
	/// </summary>
	public void OnGameAnsMissionFreeReward( object o, CPacketWrapper packet )
	{
		sGAME_ANS_MISSION_FREE_REWARD recvData = new sGAME_ANS_MISSION_FREE_REWARD( OnError );
		recvData.ParseByteStream( ref packet.data );

		if ( recvData.ack == 1 )
		{
			Singleton<NoticeManager>.Instance.m_DailyMission.RewardRecvTime = recvData.recvDate;

			UIManager.Instance.OnReflesh();
		}
	}
	#endregion

	#region 레벨보상
	/// <summary>
	/// This server notice carries the same payload shape as the two level reward answers below, and
	/// is applied in the same way but with no err check.
	/// </summary>
	private void OnGameNotLevelRewardInfo( object o, CPacketWrapper packet )
	{
		sGAME_NOT_LEVEL_REWARD_INFO recvData = new sGAME_NOT_LEVEL_REWARD_INFO( OnError );
		recvData.ParseByteStream( ref packet.data );

		Singleton<LevelPackageMgr>.Instance.newReward = recvData.newReward;

		// The level reward list is replaced as a whole: it is cleared and then refilled from every
		// element of levelRewardInfo.
		Singleton<LevelPackageMgr>.Instance.ClearLevelReward();
		for ( int i = 0; i < recvData.levelRewardInfo.Length; ++i )
		{
			Singleton<LevelPackageMgr>.Instance.SetLevelReward( recvData.levelRewardInfo[ i ] );
		}

		UIManager.Instance.OnReflesh();
	}

	public void GAME_REQ_LEVEL_REWARD_INFO()
	{
		sGAME_REQ_LEVEL_REWARD_INFO sendData = new sGAME_REQ_LEVEL_REWARD_INFO( OnError );
		sendData.MakeByteStream( m_CClient );
	}

	public void OnGameAnsLevelRewardInfo( object o, CPacketWrapper packet )
	{
		sGAME_ANS_LEVEL_REWARD_INFO recvData = new sGAME_ANS_LEVEL_REWARD_INFO( OnError );
		recvData.ParseByteStream( ref packet.data );

		if ( recvData.err != 0 )
		{
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}

		Singleton<LevelPackageMgr>.Instance.newReward = recvData.newReward;

		Singleton<LevelPackageMgr>.Instance.ClearLevelReward();
		for ( int i = 0; i < recvData.levelRewardInfo.Length; ++i )
		{
			Singleton<LevelPackageMgr>.Instance.SetLevelReward( recvData.levelRewardInfo[ i ] );
		}

		UIManager.Instance.OnReflesh();
	}

	/// <summary>
	/// The reward type sent is the key LevelPackageMgr derives from the package index and give
	/// type. listIdx is sent as the index within that package.
	/// </summary>
	public void GAME_REQ_LEVEL_REWARD_GAIN( int packgeIdx, LevelPackageItem.eGiveType type, int listIdx )
	{
		sGAME_REQ_LEVEL_REWARD_GAIN sendData = new sGAME_REQ_LEVEL_REWARD_GAIN( OnError );
		sendData.rewardType = Singleton<LevelPackageMgr>.Instance.GetLevelPackageKey( packgeIdx, type );
		sendData.rewardIndex = listIdx;
		sendData.MakeByteStream( m_CClient );
	}

	/// <summary>
	/// A successful gain returns the full reward state, which replaces the local list in the same
	/// way as the info answer.
	/// </summary>
	public void OnGameAnsLevelRewardGain( object o, CPacketWrapper packet )
	{
		sGAME_ANS_LEVEL_REWARD_GAIN recvData = new sGAME_ANS_LEVEL_REWARD_GAIN( OnError );
		recvData.ParseByteStream( ref packet.data );

		if ( recvData.err != 0 )
		{
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}

		Singleton<LevelPackageMgr>.Instance.newReward = recvData.newReward;

		Singleton<LevelPackageMgr>.Instance.ClearLevelReward();
		for ( int i = 0; i < recvData.levelRewardInfo.Length; ++i )
		{
			Singleton<LevelPackageMgr>.Instance.SetLevelReward( recvData.levelRewardInfo[ i ] );
		}

		UIManager.Instance.OnReflesh();
	}
	#endregion

	#region 팀이벤트
	/// <summary>
	/// The callback is stored in the shared team event field that OnGameAnsTeamEventInfo invokes
	/// once.
	/// </summary>
	public void GAME_REQ_TEAM_EVENT_INFO( UnityEngine.Events.UnityAction callback = null )
	{
		sGAME_REQ_TEAM_EVENT_INFO sendData = new sGAME_REQ_TEAM_EVENT_INFO( OnError );
		m_ReqTeamEventCallback = callback;
		sendData.MakeByteStream( m_CClient );
	}

	public void OnGameAnsTeamEventInfo( object o, CPacketWrapper packet )
	{
		sGAME_ANS_TEAM_EVENT_INFO recvData = new sGAME_ANS_TEAM_EVENT_INFO( OnError );
		recvData.ParseByteStream( ref packet.data );

		if ( recvData.err != 0 )
		{
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}

		Singleton<TeamEventManager>.Instance.mMyTeam						= ( eSLOT_TEAM )recvData.team;
		Singleton<TeamEventManager>.Instance.mIndividualGoalIndex			= recvData.individualGoalIndex;
		Singleton<TeamEventManager>.Instance.mMissionPoint					= recvData.missionPoint;
		Singleton<TeamEventManager>.Instance.mTotalPoint					= recvData.totalPoint;
		Singleton<TeamEventManager>.Instance.mMyRank						= recvData.myRank;
		// The proceeding point and team info fields are set from the same received values as the
		// current ones.
		Singleton<TeamEventManager>.Instance.mTeamEventTeamInfo				= recvData.teamEventTeamInfo;

		// ReSharper disable once RedundantAssignment
		Singleton<TeamEventManager>.Instance.mProceedingMissionPoint		= recvData.missionPoint;
		// ReSharper disable once RedundantAssignment
		Singleton<TeamEventManager>.Instance.mProceedingTeamInfo			= recvData.teamEventTeamInfo;

		if ( m_ReqTeamEventCallback != null )
		{
			m_ReqTeamEventCallback();
			m_ReqTeamEventCallback = null;
		}

		// The completion flag is set last, after the callback has run, so anything watching it
		// sees the fully stored data.
		Singleton<TeamEventManager>.Instance.mTeamEventInfoReceiveComplete	= true;
	}

	public void GAME_REQ_TEAM_EVENT_BEFORE_MISSION( int missionIndex )
	{
		sGAME_REQ_TEAM_EVENT_BEFORE_MISSION sendData = new sGAME_REQ_TEAM_EVENT_BEFORE_MISSION( OnError );
		sendData.missionIndex = missionIndex;
		sendData.MakeByteStream( m_CClient );
	}

	public void OnGameAnsTeamEventBeforeMission( object o, CPacketWrapper packet )
	{
		sGAME_ANS_TEAM_EVENT_BEFORE_MISSION recvData = new sGAME_ANS_TEAM_EVENT_BEFORE_MISSION( OnError );
		recvData.ParseByteStream( ref packet.data );

		if ( recvData.err != 0 )
		{
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}
		// Updates points, rank and team info, then resets the popup's mission display for the
		// sequence of the round being shown.
		Singleton<TeamEventManager>.Instance.mMissionPoint									= recvData.missionPoint;
		Singleton<TeamEventManager>.Instance.mMyRank										= recvData.myRank;
		Singleton<TeamEventManager>.Instance.mTeamEventTeamInfo								= recvData.teamEventTeamInfo;

		Singleton<TeamEventManager>.Instance.mTeamEventPopup.TeamMissionReset( Singleton<TeamEventManager>.Instance.ShowRound.mSequence );
	}

	public void GAME_REQ_TEAM_EVENT_JOIN_TEAM()
	{
		sGAME_REQ_TEAM_EVENT_JOIN_TEAM sendData = new sGAME_REQ_TEAM_EVENT_JOIN_TEAM( OnError );
		sendData.MakeByteStream( m_CClient );
	}

	public void OnGameAnsTeamEventJoinTeam( object o, CPacketWrapper packet )
	{
		sGAME_ANS_TEAM_EVENT_JOIN_TEAM recvData = new sGAME_ANS_TEAM_EVENT_JOIN_TEAM( OnError );
		recvData.ParseByteStream( ref packet.data );

		if ( recvData.err != 0 )
		{
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}

		// The team from the answer is stored before the roulette spin starts, so the spin runs
		// with the assigned team already set.
		Singleton<TeamEventManager>.Instance.mMyTeam					= ( eSLOT_TEAM )recvData.team;
		Singleton<TeamEventManager>.Instance.mTeamEventPopup.RulleteSpin();
	}

	/// <summary>
	/// This uses the same callback field as GAME_REQ_TEAM_EVENT_INFO, so whichever request was sent
	/// last owns the pending callback.
	/// </summary>
	public void GAME_REQ_TEAM_EVENT_INDIVIDUAL_REWARD( UnityEngine.Events.UnityAction callback = null )
	{
		sGAME_REQ_TEAM_EVENT_INDIVIDUAL_REWARD sendData = new sGAME_REQ_TEAM_EVENT_INDIVIDUAL_REWARD( OnError );
		m_ReqTeamEventCallback = callback;
		sendData.MakeByteStream( m_CClient );
	}

	public void OnGameAnsTeamEventIndividualReward( object o, CPacketWrapper packet )
	{
		sGAME_ANS_TEAM_EVENT_INDIVIDUAL_REWARD recvData = new sGAME_ANS_TEAM_EVENT_INDIVIDUAL_REWARD( OnError );
		recvData.ParseByteStream( ref packet.data );

		if ( recvData.err != 0 )
		{
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}

		// On success only the individual goal index is updated, and then the pending callback runs
		// once and is cleared.
		Singleton<TeamEventManager>.Instance.mIndividualGoalIndex = recvData.individualGoalIndex;

		if ( m_ReqTeamEventCallback != null )
		{
			m_ReqTeamEventCallback();
			m_ReqTeamEventCallback = null;
		}
	}
    #endregion

    #region VIP 그레이스 기간 

    /// <summary>
    /// Stores the item id and the end time (converted through TimeManager.SetTime) in VIPManager,
    /// then immediately sends the chance-shop request.
    /// </summary>
    private void OnGameNotTermBasedMembershipInfo( object o, CPacketWrapper packet )
	{
		sGAME_NOT_TERM_BASED_MEMBERSHIP_INFO recvData = new sGAME_NOT_TERM_BASED_MEMBERSHIP_INFO( OnError );
		recvData.ParseByteStream( ref packet.data );

		// VIP 유효기간제 종료 아이디 및 시간 저장 (85258: VIP 회원권(유효기간제))
		Singleton<VIPManager>.Instance.SetPeriodVIP( recvData.itemId, Singleton<TimeManager>.Instance.SetTime( recvData.endDate ) );

		// VIP 유효기간제 종료에 맞춘 상점 연출
		GAME_REQ_CHANCESHOP_WHEN_LAST_VIPBOX_US();
	}
	#endregion

	#region Golf Pro Season1
	/// <summary>
	/// A block reservation is set before the packet is sent.
	/// </summary>
	public void GAME_REQ_BOOST_TICKET_RECV()
	{
		SetBlockReservation( 22587, true );

		sGAME_REQ_BOOST_TICKET_RECV sendData	= new sGAME_REQ_BOOST_TICKET_RECV( OnError );
		sendData.MakeByteStream( m_CClient );
	}

	public void OnGameAnsBoostTicketRecv( object o, CPacketWrapper packet )
	{
		sGAME_ANS_BOOST_TICKET_RECV recvData = new sGAME_ANS_BOOST_TICKET_RECV( OnError );
		recvData.ParseByteStream( ref packet.data );
		
		if ( recvData.ack == 1 )
		{
			// The last boost reward time is the converted server date plus 5 seconds. For example,
			// a date that converts to 12:00:00 is stored as 12:00:05. The unconverted date is kept
			// in MyInfo.
			Singleton<GradeWeeklyRewardManager>.Instance.m_LastRewardReceivedTime_Boost		= Singleton<TimeManager>.Instance.SetTime( recvData.boostTicketRecvDate );
			Singleton<GradeWeeklyRewardManager>.Instance.m_LastRewardReceivedTime_Boost		= Singleton<GradeWeeklyRewardManager>.Instance.m_LastRewardReceivedTime_Boost.AddSeconds( 5 );

			Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.boostTicketRecvDate				= recvData.boostTicketRecvDate;
			
			BoostGradeTicketData boostGradeTicketData		= Singleton<BoostManager>.Instance.GetMyBoostGradeTicketData();
			// The reward popup appears only when the player has boost ticket data. The UI refresh
			// happens either way.
			if ( boostGradeTicketData != null )
			{
				UIManager.Instance.OnItemYes(	Singleton<LocalizedMgr>.Instance.GetLocalText( "Grade_Reward_Get", true ),
												boostGradeTicketData.m_eRewardType, 
												boostGradeTicketData.m_nItemValue, 
												"x " + boostGradeTicketData.m_nItemBonusCount.ToString() );
			}

			UIManager.Instance.OnReflesh();
		}
		else
		{
			// The failure branch depends on ack rather than err. The box is still built from err.
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
		}
	}

	public void GAME_REQ_BOOST_INFO()
	{
		SetBlockReservation( 22581, true );

		sGAME_REQ_BOOST_INFO sendData	= new sGAME_REQ_BOOST_INFO( OnError );
		sendData.MakeByteStream( m_CClient );
	}

	private void OnGameAnsBoostInfo( object o, CPacketWrapper packet )
	{
		sGAME_ANS_BOOST_INFO recvData = new sGAME_ANS_BOOST_INFO( OnError );
		recvData.ParseByteStream( ref packet.data );

		// On error the code number is logged before the message box appears, and the stored boost
		// state is left unchanged.
		if ( recvData.err != 0 )
		{
			Singleton<LogManager>.Instance.LogUnity( "NetMsg Error : " + recvData.err );
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}

		// Any boostAttend value above zero counts as attending.
		Singleton<BoostManager>.Instance.MyAttend	= recvData.boostAttend > 0 ? true : false;
		Singleton<BoostManager>.Instance.SetMyBoostInfo( recvData );

		UIManager.Instance.OnReflesh();
	}

	public void GAME_REQ_BOOST_ATTEND( bool attend )
	{
		SetBlockReservation( 22582, true );

		sGAME_REQ_BOOST_ATTEND sendData	= new sGAME_REQ_BOOST_ATTEND( OnError );
		
		// The bool is sent as a byte: 1 for attend, 0 for not attending.
		sendData.boostAttend	= ( byte )( attend ? 1 : 0 );
		sendData.MakeByteStream( m_CClient );
	}

	private void OnGameAnsBoostAttend( object o, CPacketWrapper packet )
	{
		sGAME_ANS_BOOST_ATTEND recvData = new sGAME_ANS_BOOST_ATTEND( OnError );
		recvData.ParseByteStream( ref packet.data );

		if ( recvData.err != 0 )
		{
			Singleton<LogManager>.Instance.LogUnity( "NetMsg Error : " + recvData.err );
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage( recvData, recvData.err ) );
			return;
		}

		// The attend flag is taken from the server's answer, not from the value that was sent.
		Singleton<BoostManager>.Instance.MyAttend	= recvData.boostAttend > 0 ? true : false;
		UIManager.Instance.OnReflesh();
	}

	/// <summary>
	/// Sends the boost id with the patron hub id, after setting a block reservation.
	/// </summary>
	public void GAME_REQ_BOOST_PATRON( int boostID, long hubID )
	{
		SetBlockReservation( 22583, true );

		sGAME_REQ_BOOST_PATRON sendData	= new sGAME_REQ_BOOST_PATRON( OnError );
		
		sendData.boostId				= boostID;
		sendData.patronHubUniqueId		= hubID;

		sendData.MakeByteStream( m_CClient );
	}
	#endregion
};
