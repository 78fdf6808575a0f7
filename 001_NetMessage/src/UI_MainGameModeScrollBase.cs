/*
 * Scrollable list of game-mode buttons. It keeps the GameModeInfo list it was given. Each Refresh
 * deletes all children, creates one button subclass per active mode, resets the scroll position to
 * 0 and then runs the base refresh. Modes without a case here get no button, and the gamble button
 * appears only when GambleMatchManager allows it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//-------------------------------------------------------------------------------
//------------------------ 메인 로비 게임모드 스크롤BASE UI_MainGameModeScrollBase
// UI_MainGameModeScrollBase : GuiListCtrlX
//-------------------------------------------------------------------------------
public class UI_MainGameModeScrollBase : GuiListCtrlX
{
    /// <summary>
    /// Starts empty. A null or empty pList leaves it empty and skips the initial Refresh.
    /// </summary>
    private List<GameModeInfo> m_lstGameMode = new List<GameModeInfo>();

    //-------------------------------------------------------------------------------
    public UI_MainGameModeScrollBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, List<GameModeInfo> pList)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, 5)
    {
        // 게임모드 값이 없으면 처리하지 않고 return
        if (pList == null || pList.Count <= 0)
        {
            return;
        }

        m_lstGameMode = pList;
        Refresh();
    }
    public override void Refresh()
    {
        // Old buttons are removed first, so repeated refreshes do not stack duplicate buttons.
        DeleteAllChild();
        MakeGameModeBtn();
        // Scroll position returns to 0 after the buttons are rebuilt.
        mPosMgr.SetPos(0);
        base.Refresh();
    }
    public void MakeGameModeBtn()
    {
        // 게임모드 값이 없으면 처리하지 않고 return
        if (m_lstGameMode == null || m_lstGameMode.Count <= 0)
        {
            return;
        }

        // Every button is created at 0,0. ResetPosition runs once after all buttons are added.
        float         x     = 0;
        float         y     = 0;

        foreach (var it in m_lstGameMode)
        {
            // Null entries and entries with m_bActive false are skipped, so they get no button.
            if (it == null)
            {
                continue;
            }
            if (!it.m_bActive)
            {
                continue;
            }
            switch (it.m_mode)
            {
                case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER:       //일반 게임모드
                    {
                        AddChild(new UI_MainGameModeBtnBase_Career(this, x, y));
                    }
                    break;
                case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND:       // 연습 게임모드
                    {
                        AddChild(new UI_MainGameModeBtnBase_Practice(this, x, y));
                    }
                    break;
                case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH:        // 친선 게임모드
                    {
                        AddChild(new UI_MainGameModeBtnBase_PVP(this, x, y, TextureMgr.AlignOPT.LEFT_TOP, true));
                    }
                    break;
                case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR:            // 챔피언쉽 게임모드 
                    {
                        AddChild(new UI_MainGameModeBtnBase_Tour(this, x, y));
                    }
                    break;
                case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING:    // 월드 랜킹 게임모드 
                    {
                        AddChild(new UI_MainGameModeBtnBase_WR(this, x, y));
                    }
                    break;
                case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH:  // 친선 매치
                    {
                        AddChild(new UI_MainGameModeBtnBase_FriendlyMatch(this, x, y));
                    }
                    break;
                case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH:   // 이벤트 매치
                    {
                        AddChild(new UI_MainGameModeBtnBase_EventMatch(this, x, y));
                    }
                    break;
                case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH: // 도박시스템
                    {
                        if (Singleton<GambleMatchManager>.Instance.CheckShowBtn() == false)
                        {
                            // When the gamble button must not show, only this mode is skipped;
                            // later modes in the list still get buttons and ResetPosition runs.
                            continue;
                        }

                        AddChild(new UI_MainGameModeBtnBase_Gamble(this, x, y, TextureMgr.AlignOPT.LEFT_TOP));
                    }
                    break;
                // Any mode without a case here, such as PVP tournament, adds no button.
                default:
                    break;
            }
        }

        // Runs even when some or all modes were skipped.
        ResetPosition();
    }
    // 파괴
    public override void onDestroy()
    {
        // Buttons are deleted before base teardown.
        DeleteAllChild();
        base.onDestroy();
    }
}
