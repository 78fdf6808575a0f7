/*
 * Runs the post-round result screen. On entry it sets up the UI camera, background and music,
 * snapshots four of the player's stats, clears the canvas and builds the result board. For
 * guild-war rounds it shows a fight-result popup. For PVP-change tournaments it queues a PVP
 * result request. While the scene is current it drives MoneyActionMgr each tick and handles
 * reconnects to the game server. On exit the snapshot is written back, but only when moving to
 * ScenePreGameResult.
 */
using System.Collections.Generic;
using UnityEngine;
using static ConstEHeader;
using gs;
using NetMessage;

public class SceneGameResult : SceneBase
{
    /// <summary>
    /// Level, exp, GP and ability points as read in OnEnter; OnExit copies them back onto MyPlayer
    /// only for the ScenePreGameResult transition.
    /// </summary>
    private byte mLevel;
    private int mExp;
    private int mGP;
    private ushort mAbtPoint;

    public SceneGameResult() { sceneName = "GameResult"; }
    
    public UI_ResultBoardNew m_pResultBoardUI;

    /// <summary>
    /// Static accessor for the result board; returns null whenever the current scene is not a
    /// SceneGameResult, so callers must check for null.
    /// </summary>
    public static UI_ResultBoardNew GetResultBoardUI()
    {
        SceneGameResult scene = CSceneMgr.Instance.CurrentScene as SceneGameResult;
        if( scene == null )
        {
            return null;
        }
        
        return scene.m_pResultBoardUI;
    }

    protected override void SceneUpdateTime(float deltatime)
    {
        base.SceneUpdateTime(deltatime);

        // MoneyActionMgr is only advanced while this scene is current; the flag opened at the end
        // of OnEnter and closed in OnExit brackets that period.
        Singleton<MoneyActionMgr>.Instance.Update(deltatime);
    }
    protected override void OnEnter(SceneBase oldScene)
    {
        base.OnEnter(oldScene);
        Singleton<LogManager>.Instance.LogUnity("SceneGameResult : OnEnter");

        // Needs a GameObject named UICamera with a Camera component, otherwise the GetComponent
        // call on the next line fails.
        GameObject c_UiCamera = GameObject.Find("UICamera");
        Camera c_NcCamera = c_UiCamera.GetComponent<Camera>();
        c_NcCamera.depth = CEngine.GS_UICAMERA_DEPTH;


        Texture pTexture = ResourceLoader.Load("TexturesBG/ui_main_back_a") as Texture;

        BGImgMgr.Instance.SetBackgroundMode(gs.BGCAMERAMODE.BGCAMERAMODE_NONE_MATCH_ASPECT, pTexture);


		Singleton<BGUIMgr>.Instance.SetBG(Singleton<LobbyScriptMgr>.Instance.GetBGTexInfo("ui_main_back_a"), -4);

		Singleton<BGMManager>.Instance.PlayRandom("BGM_CourseResult0",1,2);
		
        // Snapshot taken before any result UI is built, so these are the values at scene entry.
        mLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        mExp = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.exp;
        mGP = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney;
        mAbtPoint = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint;

        Singleton<TutorialManager>.Instance.DestroyTutorial();

        CEngine.Instance.GAMESTATE = eGAMESTATE.GAMESTATE_RESULT;
        
        // Every control left on the canvas by the previous scene is removed before the result
        // board is created on the same canvas.
        GuiManager.Instance.Canvas.DestroyAll();
                

        m_pResultBoardUI = new UI_ResultBoardNew(GuiManager.Instance.Canvas);


        Singleton<RoomManager>.Instance.m_bFriendsInviteRandomRoomReserve = false;
        
		NetMessage.ROOM_INFO roomInfo = Singleton<RoomManager>.Instance.RoomInfo;

        if(LobbyActionMgr.Instance.mModeType == gs.Tournament.MAINMODE_TYPE.MAINMODE_BABY_CUP)
		{

            List<QuestData> questList = Singleton<QuestManager>.Instance.GetCurQuestList();
			
            QuestData BabyCupQuest = null;
			if (questList != null && questList.Count == 1)
			{	
				BabyCupQuest = questList[0];
			}
            int rank = Singleton<ResultData>.Instance.kResultData.data.rank;
            Tournament curTournament = Singleton<DivisionManager>.Instance.GetTournament(Singleton<ResultData>.Instance.kResultData.tournamentId);
        }

        Singleton<MoneyActionMgr>.Instance.BottomMenuOpen = true;

        // Enemy data is loaded here and then reset at the end of MakeGuildWarFightResult, so it is
        // only held for that one call.
        if(LobbyActionMgr.Instance.mModeType == gs.Tournament.MAINMODE_TYPE.MAINMODE_GUILDWAR)
        {
            Singleton<SaveManager>.Instance.LoadGuildWarEnemyData();
            MakeGuildWarFightResult();
        }

        Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(Singleton<ResultData>.Instance.kResultData.tournamentId);
        // PVP-change results are not sent immediately but scheduled through ScheduleMgr;
        // SendPVPResult rechecks the current scene when it fires.
        if (tournament.m_eGameMode == NetMessage.eGAME_MODE_.GAME_MODE_PVP_CHANGE)
        {
            Singleton<ScheduleMgr>.Instance.AddFunc(SendPVPResult, 1000, false);
        }
    }

    /// <summary>
    /// Decides the popup flag by comparing this round with the opponent member's stored values. A
    /// lower totalScore gives true, a higher one false. On a tie, a higher playPoint gives true, a
    /// lower one false, and an exact tie on both also gives true. Example: 70 against 72 gives
    /// true; 72 against 72 with playPoint 8 against 10 gives false. No popup appears outside the
    /// DO_PLAY and RE_PLAY states, but enemy data is reset in every case.
    /// </summary>
    public void MakeGuildWarFightResult()
    {
        if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState == eGUILDWAR_STATE.GUILDWAR_STATE_DO_PLAY_GAME ||
            Singleton<GuildWarMgr>.Instance.m_eGuildWarState == eGUILDWAR_STATE.GUILDWAR_STATE_RE_PLAY_GAME)
        {
            if (Singleton<ResultData>.Instance.kResultData.data.totalScore < Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_nGuildWarScore)
            {
                new UI_GuildWarFightResultPopup(true);
            }
            else if (Singleton<ResultData>.Instance.kResultData.data.totalScore > Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_nGuildWarScore)
            {
                new UI_GuildWarFightResultPopup(false);
            }
            else
            {
                if (Singleton<ResultData>.Instance.kResultData.data.playPoint > Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_nGuildWarPoint)
                {
                    new UI_GuildWarFightResultPopup(true);
                }
                else if (Singleton<ResultData>.Instance.kResultData.data.playPoint < Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_nGuildWarPoint)
                {
                    new UI_GuildWarFightResultPopup(false);
                }
                else
                {
                    new UI_GuildWarFightResultPopup(true);
                }
            }
        }
        Singleton<SaveManager>.Instance.ResetGuildWarEnemyData();
    }

    protected override void OnExit(SceneBase newScene)
    {
        base.OnExit(newScene);

        // newScene is dereferenced here, so OnExit relies on a non-null target scene.
        if (newScene.ToString() == "ScenePreGameResult")
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level = mLevel;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.exp = mExp;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = mGP;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint = mAbtPoint;
        }
        
        // Main BGM and the bottom money menu are handled on every exit, whatever the next scene.
        Singleton<BGMManager>.Instance.PlayMainBgmRandom(5);
        Singleton<MoneyActionMgr>.Instance.BottomMenuOpen = false;
    }

	
	/// <summary>
	/// Only a closed game-server connection triggers a reconnect; closes of other server types are
	/// ignored in this scene.
	/// </summary>
	public override void onNetworkClose(int iServerType) {
		if (iServerType == CNetwork.SERVER_TYPE_GAME) {
            CUtil.Instance.TryReconnect(CNetwork.SERVER_TYPE_GAME);
		}
    }	

    /// <summary>
    /// On success the server type is not checked before sending GAME_REQ_RECONNECT; on failure it
    /// retries the same server type, so a failed connect keeps looping back through TryReconnect.
    /// </summary>
    public override void onNetworkConnected(int iServerType, bool bSuccess)
    {
        if (bSuccess == true)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_RECONNECT();
        }
        else
        {
            CUtil.Instance.TryReconnect(iServerType);
        }
    }


    /// <summary>
    /// Only the reconnect answer is handled; every other message ID is ignored while the result
    /// screen is up.
    /// </summary>
    public override void onNetworkEvent(int iMessageID, CPacketWrapper packet)
    {
        if ( iMessageID == PACKETID.ID_GAME_ANS_RECONNECT ) {
            sGAME_ANS_RECONNECT ans = new sGAME_ANS_RECONNECT(null);

            ans.ParseByteStream( ref packet.data );

			Singleton<LogManager>.Instance.Log("GAME_ANS_RECONNECT-SceneGameResult: playerState[" + (eUSER_STATE)ans.playerState + "]");
			
			// A non-zero err ends handling without sending any follow-up request.
			if( ans.err != 0 ) {
				return;
			}
			
            if (ans.playerState == (sbyte)eUSER_STATE.eUSER_STATE_RESULT_ONHOLE)//홀게임 끝났는데 결과화면이 종료되지 않을 경우
			{
				// The hacking check and Reset run before the single-game result is resent from
				// RoomManager's room info, game key and GameHistoryManager's records.
				MemoryEncryption.Instance.CheckSingleGameHacking();

				MemoryEncryption.Instance.Reset();
                Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_RESULT(Singleton<RoomManager>.Instance.RoomInfo.tournamentId, Singleton<RoomManager>.Instance.RoomInfo.roundIdx, Singleton<RoomManager>.Instance.GameKey, Singleton<GameHistoryManager>.Instance.m_sGameRecord, Singleton<GameHistoryManager>.Instance.m_sHoleRecords);
                Singleton<LogManager>.Instance.LogUnityError("SceneResult: player state == single_game");
			}			
			else if (ans.playerState == (sbyte)eUSER_STATE.eUSER_STATE_END_TRY) {
				Singleton<CNetwork>.Instance.GAME_REQ_CONTINUE_SINGLE_RESULT();
			}
			else if (ans.playerState == (sbyte)eUSER_STATE.eUSER_STATE_END_TOURNAMENT) {
				Singleton<CNetwork>.Instance.GAME_REQ_CONTINUE_MULTI_RESULT();			
			}
		}
    }

    /// <summary>
    /// GOSTART and EXIT both log out with true; the three in-app headers open the GP, SP and drink
    /// categories. Any header returns true, including unhandled ones.
    /// </summary>
    public override bool onUIEvent(EHTYPE EventHeader, string args)
    {
        Singleton<LogManager>.Instance.LogUnity(EventHeader.ToString());
        if (EventHeader == EHTYPE.EH_GOSTART)
        {
			CEngine.Instance.Logout(true);
        }
        else if( EventHeader == EHTYPE.EH_EXIT )
		{
			CEngine.Instance.Logout(true);
		}
        else if (EventHeader == EHTYPE.EH_INAPP_GP)
        {
            Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP);
        }
        else if (EventHeader == EHTYPE.EH_INAPP_SP)
        {
            Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP);
        }
        else if (EventHeader == EHTYPE.EH_INAPP_ENERGY)
        {
            Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_DRINK);
        }
        return true;

    }

    /// <summary>
    /// Touch gestures are deliberately ignored on the result screen.
    /// </summary>
    public override void onTap_1(Vector2 position)
    {
    }

    public override void onTap_2(Vector2 position, Vector2 position2)
    {
    }

    public override void onTap_3(Vector2 position)
    {
    }

    private void StartGame()
    {
        GuiManager.Instance.Canvas.DestroyLastCtrl();
    }


    /// <summary>
    /// Runs later from ScheduleMgr; if the player has left this scene by then, no PVP result
    /// request is sent.
    /// </summary>
    public void SendPVPResult()
    {
        SceneGameResult scene = CSceneMgr.Instance.CurrentScene as SceneGameResult;
        if( scene == null )
        {
            return;
        }
        Singleton<CNetwork>.Instance.GAME_REQ_PVP_PLAY_RESULT();
    }         

}
