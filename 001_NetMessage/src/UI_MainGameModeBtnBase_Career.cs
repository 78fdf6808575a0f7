/*
 * Career mode button on the main game-mode screen: it shows the player's quest clear percentage,
 * rounded down, and on click picks a Grand Prix division the player may join and moves to the PVE
 * lobby. The constructor runs SetClearPercent once, so the label shows quest progress as of
 * construction unless SetClearPercent is called again. ClickAction keeps the division already
 * stored in LobbyActionMgr only in one narrow tournament case. Otherwise it rescans the Grand Prix
 * divisions. It writes the choice back to LobbyActionMgr before raising the scene event.
 */
using UnityEngine;

using gs;
using NetMessage;

public class UI_MainGameModeBtnBase_Career : UI_MainGameModeBtnBase
{
    /// <summary>
    /// Value drawn by DrawText; it stays 0 until SetClearPercent finds a first division of type
    /// GRAND_PRIX.
    /// </summary>
    int nClearPercent;
    /// <summary>
    /// This field initializer queries DivisionManager while the button is being built;
    /// SetClearPercent assigns it again from the same call.
    /// </summary>
    Division kDivision = DivisionManager.Instance.GetFirstDivision( gs.Tournament.MAINMODE_TYPE.GRAND_PRIX );

    public UI_MainGameModeBtnBase_Career( GuiControl parent , float marginx , float marginy )
        : base( parent , "gamemode_s_career_off" , "gamemode_s_career_on" , "gamemode_text_career" , TextureMgr.AlignOPT.LEFT_TOP , marginx , marginy , GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER )
    {
        m_strConpetitionTitle = LocalizedMgr.Instance.GetLocalText( "SOURCECODE_566", false );
        // Computed here so the first DrawText already has a value.
        SetClearPercent();
    }

    public void SetClearPercent()
    {
        int level = RoomManager.Instance.MyPlayer.m_MyInfo.level;
        int grade = RoomManager.Instance.MyPlayer.m_MyInfo.grade;

        kDivision = DivisionManager.Instance.GetFirstDivision( gs.Tournament.MAINMODE_TYPE.GRAND_PRIX );
        // When there is no first division or its type is not GRAND_PRIX, nClearPercent keeps its
        // earlier value.
        if ( kDivision != null && kDivision.m_eMainModeType == gs.Tournament.MAINMODE_TYPE.GRAND_PRIX )
        {
            // FloorToInt rounds down, e.g. 67.8 becomes 67, so 99.9 still shows 99 rather than
            // 100.
            nClearPercent = Mathf.FloorToInt(QuestManager.Instance.QuestTotalPercentClear());
        }
    }

    public override void Draw( Material mat )
    {
        base.Draw( mat );
    }

    public override void DrawText()
    {
        base.DrawText();

        float scale = TextureMgr.Instance.SCALE;

        // For example 67 becomes "67%", centred 91 by 123 scaled units from the button rect's
        // top-left corner.
        string strText = nClearPercent + "%";
        TextureMgr.Instance.DrawFont( "font20", mRect.x + 91 * scale, mRect.y + 123 * scale,
            strText, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID );
    }

    public override void ClickAction()
    {
        // The base click handling runs before the ModeConditionOK gate, so it runs even when the
        // mode is blocked.
        base.ClickAction();

        if (false == ModeConditionOK)
            return;

        // While a network status applies to career mode, a popup is shown and no lobby state is
        // changed.
        if (NetworkStatusManager.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER) == true)
        {
            new UI_NetworkStatusPopup(GuiManager.Instance.Canvas, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER);
        }
        else
        {
            Division sDiv = null;
            bool bSet = false;
            int level = RoomManager.Instance.MyPlayer.m_MyInfo.level;
            int grade = RoomManager.Instance.MyPlayer.m_MyInfo.grade;

            // The click is recorded before any division is chosen.
            Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER);

            LogManager.Instance.Log("Enter career");

            // Begins from the division ID already held by LobbyActionMgr.
            sDiv = DivisionManager.Instance.GetDivision(LobbyActionMgr.Instance.DivisionID);

            // The stored division is kept only if it is active, is not set to auto-select a
            // tournament, accepts this level and grade, is Grand Prix, and has a suitable
            // tournament with a join limit of at most one, game type SIGNALGAME and mode
            // eGAME_MODE_EXTRA.
            if (sDiv != null && sDiv.m_bActive == true && sDiv.m_bAutoTournamentSelect == false)
            {
                if (sDiv.m_JoinCondition.IsEnable(level, (NetMessage.eCHAR_GRADE)grade) == JoinCondition.eConditionError.eConditionError_NONE)
                {
                    if (sDiv.m_eMainModeType == gs.Tournament.MAINMODE_TYPE.GRAND_PRIX)
                    {
                        Tournament connectTournament = sDiv.GetSuitableTournament(level, grade);
                        if (connectTournament != null)
                        {
                            if (connectTournament.m_byJoinMax <= 1 && connectTournament.m_eGameType == gs.Tournament.GAME_TYPE.SIGNALGAME &&
                                 connectTournament.m_eGameMode == NetMessage.eGAME_MODE_.eGAME_MODE_EXTRA)
                            {
                                bSet = true;
                            }
                        }
                    }
                }
            }

            //프리디비전이 아니라면, 그랑프리부터 찾는다. (200909)
            if (bSet == false)
            {
                sDiv = DivisionManager.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.GRAND_PRIX);
                // GetNextDivision takes no argument, so the walk depends on the position set by
                // the GetFirstDivision call above. There is no break, so when several divisions
                // qualify, the ID of the last one is the one left in LobbyActionMgr.
                for (; sDiv != null; sDiv = DivisionManager.Instance.GetNextDivision())
                {
                    // Inactive and auto-select divisions are skipped, the same as in the check on
                    // the stored division.
                    if (sDiv.m_bActive == false || sDiv.m_bAutoTournamentSelect == true)
                        continue;

                    if (sDiv.m_JoinCondition.IsEnable(level, (NetMessage.eCHAR_GRADE)grade) != JoinCondition.eConditionError.eConditionError_NONE)
                        continue;
                    {
                        LobbyActionMgr.Instance.DivisionID = sDiv.ID;
                        bSet = true;
                    }
                }
            }

            // When nothing qualified, no lobby fields are written and no scene event is raised,
            // but the room list request below is still sent.
            if (bSet == true)
            {
                LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.GRAND_PRIX;
                // Stores this button's mode enum as an int.
                LobbyActionMgr.Instance.mLastPlayGameMode = (int)m_eGameMode;
                LobbyActionMgr.Instance.SaveSelectData();

                // The game state is set before the scene event is raised.
                CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.eGAMESTATE_PVE;

                // && binds tighter than ||, so the world career lobby is used when the selected
                // tournament is a world career tournament, or when the division ID equals
                // WorldCareerManager's.
                if (LobbyActionMgr.Instance.SelectTournament != null && LobbyActionMgr.Instance.SelectTournament.IsWorldCareer() == true ||
                    LobbyActionMgr.Instance.DivisionID == WorldCareerManager.Instance.DivisionID)
                {
                    // The room state is reset only on the world career path.
                    RoomManager.Instance.Reset();
                    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.PVE_WORLD_CAREER_LOBBY_ENTER);
                }
                else
                {
                    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.PVE_LOBBY_ENTER);
                }
            }

            // Sent on every non-popup click, whether or not a division was set.
            CNetwork.Instance.GAME_REQ_WAIT_CONVENTION_ROOM_LIST();
        }
    }
}
