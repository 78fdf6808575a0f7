/*
 * Drives the client side of a multiplayer round through GameTypeBase's lifecycle and network
 * hooks. At game start it copies team totals into the room's team data, then loads local history
 * for an observer still listed as a player and saves the game otherwise. At hole init an observer
 * replays each player's hole history. At post-init a player announces loading, while an observer
 * places each player with status 0 at its recorded spot and starts its turn. A dropped game-server
 * link is retried through CUtil, and the reconnect answer sends the client back into the multi
 * game or its result step.
 */
using System.Collections;
using UnityEngine;
using NetMessage;
using gs;

public class GameTypeMultiBase : GameTypeBase
{
    public GameTypeMultiBase()
    {
        m_eGameType = gs.Tournament.GAME_TYPE.GAME_TYPE_MULTI;
    }

    /// <summary>
    /// Leaving the room resets RealRoomManager, while OnEndGame resets RoomManager; the two hooks
    /// clear different managers.
    /// </summary>
    public override void OnRoomLeave()
    {
        Singleton<RealRoomManager>.Instance.Reset();
    }

    public override void OnStartGame()
    {
        base.OnStartGame();

        Singleton<GameHistoryManager>.Instance.MakeHoleResultHistory();

        //! 2013-10-30 : 같은팀 스코어 적용.
        if (Singleton<RoomManager>.Instance.IsTeamPlaying())
        {
            // Copies each team's total from TeamMatchManager into RoomManager's team data. Only
            // ST_TEAM1 and ST_TEAM2 are handled.
            Singleton<RoomManager>.Instance.GetTeamData(eSLOT_TEAM.ST_TEAM1).SetScore(Singleton<TeamMatchManager>.Instance.GetTeamTotalScore(eSLOT_TEAM.ST_TEAM1));
            Singleton<RoomManager>.Instance.GetTeamData(eSLOT_TEAM.ST_TEAM2).SetScore(Singleton<TeamMatchManager>.Instance.GetTeamTotalScore(eSLOT_TEAM.ST_TEAM2));
        }

        // Collects each room player's hubUniqueId into an array sized by GetPlayerCount, walking
        // RoomManager's first/next player sequence until it returns null.
        long[] aiUserID = new long[Singleton<RoomManager>.Instance.GetPlayerCount()];
        int iIndex = 0;
        for (NetPlayerBase p = Singleton<RoomManager>.Instance.GetFirstPlayer(); null != p; p = Singleton<RoomManager>.Instance.GetNextPlayer())
            aiUserID[iIndex++] = p.GetJoinInfo().hubUniqueId;


        // An observer who is still found in the room by login ID loads the local game history;
        // everyone else, players and other observers alike, saves the game.
        if (Singleton<RoomManager>.Instance.IsMyPlayerObserver() && null != Singleton<RoomManager>.Instance.GetPlayerByLoginId(Singleton<RoomManager>.Instance.MyPlayer.LoginID))    //! 관전자라도 본인이 플레이어라면...
        {
            //! 관전한 정보로 히스토리 만들기.
            Singleton<GameHistoryManager>.Instance.LoadLocalGameHistory();
        }
        else
        {
            Singleton<SaveManager>.Instance.SaveGame();
        }

        // 업적 정보를 요청합니다.
        Singleton<CNetwork>.Instance.GAME_REQ_GMS_NOTICE();
    }

    public override void OnInitHole()
    {
        base.OnInitHole();

        // Stops when the local login ID is not among the room's players, unless a gallery
        // reconnect is pending; that flag lets a viewer who is not listed as a player reach the
        // observer setup below.
        if (Singleton<RoomManager>.Instance.GetPlayerByLoginId(Singleton<RoomManager>.Instance.MyPlayer.LoginID) == null &&
            Singleton<RealRoomManager>.Instance.GalleryReconnect == false)
        {
            return;
        }

        //! 관전자라면...
        if (Singleton<RoomManager>.Instance.IsMyPlayerObserver())
        {
            if (Singleton<GameHistoryManager>.Instance.GetHistoryCount() != 0)  //! 에러체크 - 여기에서 0일 경우 히스토리 체크 때 걸려 에러로 남김.
            {
                //! 모든 유저의 정보를 셋업해줘야 함.
                IDictionaryEnumerator ie = Singleton<RoomManager>.Instance.GetPlayerEnumerator();

                // Each room player is matched twice: the CPlayer by unique ID and the history by
                // login ID. A miss on either is logged, and that player is skipped and left
                // unchanged.
                while (ie.MoveNext())
                {
                    NetPlayerBase pb = (NetPlayerBase)ie.Entry.Value;

                    CPlayer p = CPlayerManager.GetRoomPlayerByUniqueId(pb.UniqueID);
                    GAMEHISTORY_INFO gi = Singleton<GameHistoryManager>.Instance.GetPlayerHistory(pb.LoginID);
                    if (gi == null || null == p)
                    {
                        Singleton<LogManager>.Instance.Log("GameTypeMulti:OnEnterGameScene No History Info[" + pb.LoginID + "]");
                        continue;
                    }

                    if (gi.playerStatus != 0 && !p.IsHoleOut())
                    {
                        p.SetState(PLAYERSTATE.PS_WAIT);
                    }

                    // Replays the stored holes in order, e.g. historyCount 3 calls SetHoleScore
                    // for entries 0, 1 and 2 with each entry's score, shot count and hole result.
                    for (int i = 0; gi.historyCount > i; i++)
                    {
                        p.SetHoleScore((int)gi.historyInfo[i].score, (int)gi.historyInfo[i].shot, gi.historyInfo[i].holeResult);
                    }

                    p.SetGamePoint(gi.totalCompensation, 0);
                }
            }

            // Cleared inside the observer branch whether or not any history was present, so the
            // gallery-reconnect pass past the early return lasts for one hole init.
            Singleton<RealRoomManager>.Instance.GalleryReconnect = false;
        }
    }

    public override void OnPostInitHole()
    {
        //! 플레이어라면...
        if (!Singleton<RealRoomManager>.Instance.IsMyPlayerObserver())
        {
            Singleton<CNetwork>.Instance.GAME_REQ_GAME_LOADING();
            CPlayerManager.CurPlayerInstance().InitHole();
        }
        else
        {
            // The hole-play notice and the history start time go only to a SceneMainGame; with any
            // other current scene this step is skipped, but the history placement below still
            // runs.
            SceneMainGame kScene = CSceneMgr.Instance.CurrentScene as SceneMainGame;
            if (kScene != null)
            {
                kScene.GAME_NOT_GAME_HOLE_PLAY();
                kScene.SetHoleStartTime(Singleton<GameHistoryManager>.Instance.GetStartTime());
            }

            // 2014.03.30.
            // 서버로부터 받은 히스토리가 존재한다면 설치되어 있는 캐릭터들을 정해줘야 합니다.
            if (Singleton<GameHistoryManager>.Instance.GetHistoryCount() != 0)  //! 에러 체크
            {
                IDictionaryEnumerator ie = Singleton<RoomManager>.Instance.GetPlayerEnumerator();

                while (ie.MoveNext())
                {
                    NetPlayerBase pb = (NetPlayerBase)ie.Entry.Value;

                    CPlayer p = CPlayerManager.GetRoomPlayerByUniqueId(pb.UniqueID);
                    GAMEHISTORY_INFO gi = Singleton<GameHistoryManager>.Instance.GetPlayerHistory(pb.LoginID);
                    if (gi == null || null == p)
                    {
                        if (gi == null)
                        {
                            Singleton<LogManager>.Instance.Log("GameTypeMulti:OnStartGameScene No History Info[" + pb.UniqueID + "]");
                        }
                        Singleton<LogManager>.Instance.Log("GameTypeMulti:OnStartGameScene No History Info[" + pb.LoginID + "]");
                        continue;
                    }

                    // Status 1 only restores the shot count; status 0 also places the character
                    // and starts its turn; characters with any other status are not changed here.
                    if (gi.playerStatus == 1)
                        p.SetShotCount(gi.shotCount);

                    if (gi.playerStatus == 0)
                    {
                        Singleton<LogManager>.Instance.Log("Start Player Pos : " + gi.shotCount + ", " + gi.shotUniqueId + ", " + gi.uniqueId + ", " +
                            "pos : (" + gi.posX + ", " + gi.posY + ", " + gi.posZ + ")");

                        // With no shots taken, the character starts on the terrain's tee spot for
                        // its tee number, passed as both positions; otherwise it starts at the
                        // saved position. The third argument is the next shot number, e.g.
                        // shotCount 2 passes 3.
                        if (gi.shotCount == 0)
                        {
                            Singleton<LogManager>.Instance.Log("[" + pb.LoginID + "] SetPos (TPos)");
                            p.InitHole(CTerrain.Instance().GetTShotPos(p.GetTeeNumber()), CTerrain.Instance().GetTShotPos(p.GetTeeNumber()), gi.shotCount + 1);
                        }
                        else
                        {
                            Vector3 v = new Vector3(gi.posX, gi.posY, gi.posZ);
                            p.InitHole(v, v, gi.shotCount + 1);
                        }

                        p.StartTeeOff();
                        p.StartTurn();

                        // The local user is found here by nickname rather than login ID. In a PvP
                        // match that user's client sends GAME_REQ_AI_CHANGE; otherwise it sets the
                        // room's m_bReadyForContinuePlay flag.
                        if (p.GetPlayerName() == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
                        {
                            //! PvP 매칭의 경우 자동으로 빽! 채운다.
                            if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch())
                            {
                                Singleton<CNetwork>.Instance.GAME_REQ_AI_CHANGE();
                            }
                            else
                            {
                                Singleton<RoomManager>.Instance.m_bReadyForContinuePlay = true;
                            }
                        }
                    }
                }
            }
        }
    }

    public override void OnEndGame()
    {
        Singleton<RoomManager>.Instance.Reset();
    }

    // Net-Event
    public override void onNetworkClose(int iServerType)
    {
        // A reconnect is tried only when the UGP game server closes; closes of any other server
        // type are ignored here.
        if ((int)NetMessage.eNETWORK_SERVICE_TYPE.NST_UGP_GAME == iServerType)
        {
            CUtil.Instance.TryReconnect(iServerType);
        }
    }

    public override void onNetworkConnected(int iServerType, bool bSuccess)
    {
        // A successful connect sends GAME_REQ_RECONNECT, whose answer arrives in onNetworkEvent; a
        // failed connect calls TryReconnect again.
        if (bSuccess)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_RECONNECT();
        }
        else
        {
            CUtil.Instance.TryReconnect(iServerType);
        }
    }

    // 2013-10-28 : 서버에 요청한 패킷중 접속관련 성공 여부에 대해서는 해당 이벤트 인터페이스로 넘어옵니다.
    public override void onNetworkEvent(int iMessageID, NetMessage.CPacketWrapper packet)
    {
        // Only the reconnect answer is handled; every other message ID falls through with no
        // action.
        switch (iMessageID)
        {
            // 접속
            case (int)eMESSAGE.eMESSAGE_GAME_ANS_RECONNECT:
                {
                    NetMessage.sGAME_ANS_RECONNECT oSGAME_ANS_RECONNECT = new NetMessage.sGAME_ANS_RECONNECT(null);
                    oSGAME_ANS_RECONNECT.ParseByteStream(ref packet.data);

                    Singleton<LogManager>.Instance.Log("GAME_ANS_RECONNECT-GameTypeMulti: playerState[" + ((eUSER_STATE)oSGAME_ANS_RECONNECT.playerState).ToString() + "]");

                    // Nothing follows unless the result is the reconnect success code. Then the
                    // user state picks the next step: LEAVE and OBSERVER are only logged as
                    // errors, MULTI_RESULT requests to continue the multi result, and MULTI_GAME
                    // requests to continue the multi game.
                    if ((int)eRESULT.eRESULT_SUCC_UGP_GAME_RECONNECT == oSGAME_ANS_RECONNECT.err)
                    {
                        if ((int)eUSER_STATE.eUSER_STATE_LEAVE == oSGAME_ANS_RECONNECT.playerState)
                        {
                            Debug.LogError("MultiGame: player state == single_game");
                        }
                        else if ((int)eUSER_STATE.eUSER_STATE_OBSERVER == oSGAME_ANS_RECONNECT.playerState)
                        {
                            Debug.LogError("MultiGame: player state == single_result");
                        }
                        else if ((int)eUSER_STATE.eUSER_STATE_MULTI_RESULT == oSGAME_ANS_RECONNECT.playerState)
                        {
                            Singleton<CNetwork>.Instance.GAME_REQ_CONTINUE_MULTI_RESULT();
                        }
                        else if ((int)eUSER_STATE.eUSER_STATE_MULTI_GAME == oSGAME_ANS_RECONNECT.playerState)
                        {
                            Singleton<CNetwork>.Instance.GAME_REQ_CONTINUE_MULTI_GAME();
                        }
                    }
                }
                break;
        }
    }

    // 사용하는 아이템 수
    public override int GetUseItemReduce(int nItemId)
    {
        return base.GetUseItemReduce(nItemId);
    }

    public override int GetUseItemRemain(int nItemId)
    {
        InvenUseItem use = Singleton<InvenManager>.Instance.GetUseItemByItemID(nItemId);
        if (use != null)
        {
            // Remaining count is the inventory count minus GetUseItemReduce, e.g. 10 held and 3
            // reduced gives 7. The result is not clamped, so it can go below zero; an item missing
            // from the inventory gives 0.
            return use.m_Inven.itemCount - GetUseItemReduce(nItemId);
        }
        return 0;
    }
}
