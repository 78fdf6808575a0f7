/*
 * Entry button for one world rank competition. Each update enables it only while the competition
 * is open and not yet played, and its face shows the entry fee beside a ticket icon, adding a
 * label when enabled. A click stores the competition's tournament and the first division in
 * LobbyActionMgr, saves that selection and sends the join requests. Stroke and match games request
 * a room, while single games go through the play shop or an item experience check. The competition
 * data passed in is kept and read every frame.
 */
using gs;
using UnityEngine;

// 월드 랭킹 상세정보창에서 입장 버튼
public class UI_WorldRankScheduleDetailBnt : Gui2ImgBtn
{
    TexInfo         m_imgCurr;
    TexInfo         m_Ticket    = TaiManager.Instance.GetInfo("ios_img_popup_ticket");
    /// <summary>
    /// The default instance lets Update and Draw run when the constructor receives null and returns
    /// early; in that case the disabled image is not set either.
    /// </summary>
    WorldRankConpetitionInfo m_data = new WorldRankConpetitionInfo();

     public UI_WorldRankScheduleDetailBnt(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, WorldRankConpetitionInfo p_conpeition)
         : base(parent, "ios_img_popup_btn_normal", "ios_img_popup_btn_click", alignOpt, marginx, marginy, eType, 1.0f)
    {
        if (p_conpeition == null) return;
        mDisableImageName = TaiManager.Instance.GetInfo("ios_img_popup_btn_non");
        m_data = p_conpeition;
    }

     public override void Update(int timeElapsed)
     {
         // The button is disabled when already played, when play is not allowed, when the end time
         // has passed, or when the start time is now or later, so it is enabled only for start <
         // now <= end.
         if (m_data.m_bPlay == true
             || Singleton<WorldRankManager>.Instance.GetPlayableState() == false
             || m_data.m_EndTime < Singleton<TimeManager>.Instance.GetCurrentTime()
             || m_data.m_StartTime >= Singleton<TimeManager>.Instance.GetCurrentTime() )
             mEnable = false;
         else
             mEnable = true;

         base.Update(timeElapsed);
     }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        float fScale = TextureMgr.Instance.SCALE;

        // The disabled face shows only the ticket and fee; the enabled face adds the localized
        // label on the left and shifts both to its right.
        if (Enable == false)
        {
            TextureMgr.Instance.DrawInfo(m_Ticket, mRect.center.x + -20f * fScale, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + 35 * fScale, mRect.center.y, m_data.m_iFeeAmount.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.4f);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + -64f * fScale, mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_33"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.4f);
            TextureMgr.Instance.DrawInfo(m_Ticket, mRect.center.x + 27 * fScale, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + 88 * fScale, mRect.center.y, m_data.m_iFeeAmount.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.4f);
        }
    }

    public override void ClickAction()
    {
        //로비에서 선택한 라운드와 게임을 로드해서 게임매니져에 세팅
        LobbyActionMgr.Instance.SelectRoundIndex = 0;

        //선택된화면에 넘어 갈때 강제로 첫번째 디비젼으로 고정함
        Division targetDiv = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MT_TOURNAMENT);// WORLD_RANKING

        // When no first division exists, DivisionID keeps its earlier value.
        if ( targetDiv != null )
        {
            LobbyActionMgr.Instance.DivisionID = targetDiv.ID;
        }

        // JoinGame reads the game index and tournament back from LobbyActionMgr, so they are set
        // here before it runs.
        LobbyActionMgr.Instance.SelectGameIndex = m_data.m_Tournament.ID;
        LobbyActionMgr.Instance.SelectTournament = m_data.m_Tournament;

        if (LobbyActionMgr.Instance.mSeletGameBoard != null)
        {
            LobbyActionMgr.Instance.mSeletGameBoard.Refresh();
        }

        LobbyActionMgr.Instance.SaveSelectData();        
        JoinGame();

        // Tutorial : 월드랭킹 대회 선택창 클릭 시(승률 표시하는 것 때문에 대회 입장하기 버튼으로 대체)
        if (Singleton<TutorialManager>.Instance.IsTutorialPlaying(TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_HOLE_SELECT))
            Singleton<TutorialManager>.Instance.NextTutorial(TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_HOLE_SELECT);
    }

    public void JoinGame()
    {
        // The record requests go out before any check, so they are sent even when the join is
        // refused.
        Singleton<CNetwork>.Instance.GAME_REQ_GAME_RECORD();                //radar 표시를 위해 요청
        Singleton<CNetwork>.Instance.GAME_REQ_GAME_RECORD_COURSE();         //radar 표시를 위해 요청

        LobbyActionMgr.Instance.mLastPlayGameMode = (int)gs.Tournament.MAINMODE_TYPE.MT_TOURNAMENT; // WORLD_RANKING

        int index = LobbyActionMgr.Instance.SelectGameIndex;
        // An index of -1 stops here, after the record requests and the game mode were already set.
        if (index == -1) return;

        Tournament selectTour = LobbyActionMgr.Instance.SelectTournament;

        bool bCheckCondition = selectTour.CheckJoinCondition();
        if (bCheckCondition == true)
        {
            switch (selectTour.m_eGameType)
            {
                // Stroke and match games create a room from WorldRankManager's current competition
                // ID, not from the selected tournament; game types not listed send no request.
                case gs.Tournament.GAME_TYPE.GT_STROKE:
                case gs.Tournament.GAME_TYPE.GT_MATCH:
                    //대회정보로 방을 생성
                    Singleton<CNetwork>.Instance.GAME_REQ_ROOM_CREATE( Singleton<WorldRankManager>.Instance.CurrentConpetition.m_iConpetitionID );
                    break;
                case gs.Tournament.GAME_TYPE.GT_SINGLE:
                    // If the level check fails, the single game starts at once with the round
                    // index set to 0 in ClickAction; otherwise the play shop opens when the
                    // tournament has no item experience, and the server is asked to check it when
                    // it has one.
                    if (!Singleton<PlayShopMgr>.Instance.IsLevelCheck())
                    {
                        Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_START(selectTour.ID, LobbyActionMgr.Instance.SelectRoundIndex);// ゲーム開始
                    }
                    else
                    {      
                        if (Singleton<ItemExperienceManager>.Instance.GetItemExperienceById(selectTour.ID) == null)
                        {
                            Singleton<PlayShopMgr>.Instance.OpenPlayShop2(selectTour.ID);// 解除しなければならないアイテムなし
                        }                            
                        else
		                {
                            Singleton<CNetwork>.Instance.GAME_REQ_ITEM_EXPERIENCE_CHECK(selectTour.ID, ItemExperienceProgress.EXPERIENCE_SELECT_BTN);// プレイショップ有無、体験券確認			            	
		                }
                    }
                    break;
            }
        }
        else
        {            
            CUtil.Instance.CreateMessageBoxOK("Check Join Condition", ConstEHeader.EHTYPE.CUSTOM_CONTROLSTART);
        }
    }

    public void JoinGameFriend(Tournament tournament)
    {
        // Does anything only when the level check passes: it sets the play shop item, opens the
        // play shop window and sets bStartSingleGame.
        if (Singleton<PlayShopMgr>.Instance.IsLevelCheck())// プレイショップ確認
        {
            Singleton<PlayShopMgr>.Instance.SetSinglePlayShopItem(tournament.ID, false);
            new UI_PlayShop2();
            Singleton<PlayShopMgr>.Instance.bStartSingleGame = true;
        }
    }
}
