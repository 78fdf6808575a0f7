/*
 * Toggle button that bookmarks a world-rank competition. Its pressed state mirrors the
 * competition's m_bBookMark flag, and each click flips both. A click also schedules or releases a
 * start-time push, shows a help popup on the first click ever and saves local player data for the
 * current title. It refreshes the parent schedule list when that list is filtering by bookmarks.
 */
using UnityEngine;
using System;
using Random = System.Random;

public class UI_WorldRankScheduleBookMark : Gui2ImgTextBtn
{
    private WorldRankConpetitionInfo m_Conpetition;

    public UI_WorldRankScheduleBookMark(GuiControl parent, string ImgName, string downImage,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType,
        WorldRankConpetitionInfo p_conpeition) :
        base(parent, ImgName, downImage, string.Empty, "font20", Color.black, Color.white, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.ePOPUP_WORLDRANK, 0.9f
            ,false, 0, 2.0f)
    {
        // On null, a message box is shown and the button is left without a competition.
        if (p_conpeition == null)
        {
            CUtil.Instance.CreateMessageBoxOK("pConpetition is null", ConstEHeader.EHTYPE.ePOPUP_WORLDRANK);
            return;
        }

        m_Conpetition = p_conpeition;
        // Starts the button's visual state in step with the stored bookmark flag.
        Clicked = m_Conpetition.m_bBookMark;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    public override void ClickAction()
    {
        m_Conpetition.m_bBookMark = (!m_Conpetition.m_bBookMark);
        Clicked = (!Clicked);

        // first Click Set
        if (Singleton<WorldRankManager>.Instance.m_bIsHelpFirstClick)
        {
            // The flag is cleared and saved before the popup opens, so the help appears only once.
            // The popup is attached to the grandparent of this button's parent at x -194 (-260 +
            // 66). Dividing mRect.y by SCALE turns the screen y back into unscaled units.
            Singleton<WorldRankManager>.Instance.m_bIsHelpFirstClick = false;
            Singleton<WorldRankManager>.Instance.SaveLocalHelpData();
            new UI_WorldRankScheduleHelpPopup(mParentControl.Parent.Parent, TextureMgr.AlignOPT.LEFT_TOP, -260 + 66, mRect.y / TextureMgr.Instance.SCALE);
        }

        // 푸쉬 설정/제거 
        if (m_Conpetition.m_bBookMark)
        {
            // A push is scheduled only for a competition that has not started yet. The delay is
            // start time minus now, so a start two hours away gives a two-hour TimeSpan. The
            // parameter packs 0, the competition ID and the display name, separated by '|'.
            if (m_Conpetition.m_StartTime > Singleton<TimeManager>.Instance.GetCurrentTime())
            {
                string name =
                    string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1329", false),
                                  Singleton<LocalizedMgr>.Instance.GetLocalText(m_Conpetition.m_strTitleName, false));

                string strParam = string.Format("{0}|{1}|{2}", 0, m_Conpetition.m_iConpetitionID, name);

                TimeSpan time = m_Conpetition.m_StartTime - Singleton<TimeManager>.Instance.GetCurrentTime();
                Singleton<ScheduleMgr>.Instance.SetWorldRankPush(time, strParam);

            }

            // Runs for every bookmark, whether or not the start time has passed.
            Singleton<WorldRankManager>.Instance.SetStartedConpetition(m_Conpetition);
        }
        else
        {
            string name =
                    string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1329", false),
                                  Singleton<LocalizedMgr>.Instance.GetLocalText(m_Conpetition.m_strTitleName, false));
            // Built the same way as when scheduling, so the release receives the same parameter
            // string.
            string strParam = string.Format("{0}|{1}|{2}", 0, m_Conpetition.m_iConpetitionID, name);
            Singleton<ScheduleMgr>.Instance.ReleaseWorldRankPush(strParam);
        }

        // 월드랭킹 정보 저장
        if (Singleton<WorldRankManager>.Instance.CurrentTitle != null)
        {
            Singleton<WorldRankManager>.Instance.SaveLocalPlayerInfoData(Singleton<WorldRankManager>.Instance.CurrentTitle.m_strTitleID);
        }

        // The bookmark list is rebuilt only when this button sits in a schedule info row whose
        // parent scroll is in bookmark mode, so un-bookmarking there updates the list at once.
        var childPro = mParentControl as UI_WorldRankScheduleInfoBase;
        if (childPro != null)
        {
            var parent = childPro.Parent as UI_WorldRankScheduleScroll;
            if (parent != null && parent.m_eState == UI_WorldRankScheduleScroll.eState.CONDITION_BOOKMARK)
            {
                parent.RefreshBook();
            }
        }

        base.ClickAction();
    }

    public override bool onTap_1(Vector2 position)
    {
        return base.onTap_1(position);
    }
}
