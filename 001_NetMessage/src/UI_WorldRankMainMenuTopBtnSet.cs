/*
 * Defines the ranking-page tab buttons and the row that holds them. Each button ignores clicks
 * while mClicked is set. The map and schedule buttons raise scene UI events, and the ranking
 * button clears m_bMore and requests the current ranking from position 1. The set creates its
 * children in a fixed order and marks the one at the index given by eTap as clicked.
 */
using UnityEngine;

public class UI_WorldRankMapBtn : UI_MainMenuTopBtn
{
    public UI_WorldRankMapBtn(GuiControl parent, string btnName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_icon_tourschedule_normal", "ios_icon_tourschedule_click", btnName, alignOpt, marginx, marginy, eType)
    {
        
    }
    public override void ClickAction()
    {
        // A button already marked clicked does nothing, so pressing the selected tab sends no
        // event.
        if (mClicked == true)
            return;

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_WORLD_RANK_SCHEDULE_MAP, "aaavvv");
    }
}

public class UI_WorldRankScheduleBtn : UI_MainMenuTopBtn
{
    public UI_WorldRankScheduleBtn(GuiControl parent, string btnName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_icon_tourschedule_normal", "ios_icon_tourschedule_click", btnName, alignOpt, marginx, marginy, eType)
    {

    }

    public override void ClickAction()
    {
        if (mClicked == true)
            return;

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_WORLD_RANK_SCHEDULE, "aaavvv");
    }
}

public class UI_WorldRankRankingBtn : UI_MainMenuTopBtn
{
    public UI_WorldRankRankingBtn(GuiControl parent, string btnName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_icon_tourranking_normal", "ios_icon_tourranking_click", btnName, alignOpt, marginx, marginy, eType)
    {
        
    }

    public override void ClickAction()
    {
        if (mClicked == true)
            return;

        WorldRankLadderActionManager.Instance.m_bMore = false;
        CNetwork.Instance.GAME_REQ_WORLDRANK_RANK_INFO(1);
    }
}

public class UI_WorldRankMainMenuTopBtnSet : UI_MenuTopBtnSet
{
    public enum eTap
    {
        GAME_MODE,
        SCHEDULE,
        RANKING,
        SUPPORT
    }

    public UI_WorldRankMainMenuTopBtnSet(GuiControl parent, eTap p_tap)
        : base(parent)
    {
        // The tab value is used as a child index, so this creation order must match eTap: game
        // mode 0, schedule 1, ranking 2, support 3.
        new UI_GoToTheSelectGameMode(this, "SOURCECODE_1886", ConstEHeader.EHTYPE.UI_GO_TO_SELECT_GAME_MODE, 90);
        new UI_WorldRankScheduleBtn(this, "SOURCECODE_1089", TextureMgr.AlignOPT.CENTER_TOP, -343, 0, ConstEHeader.EHTYPE.CGuiObjectMgr);
        new UI_WorldRankRankingBtn(this, "SOURCECODE_1093", TextureMgr.AlignOPT.CENTER_TOP, -243, 0, ConstEHeader.EHTYPE.CGuiObjectMgr);

        // The support button exists only when the function script enables Sponsor_Button for the
        // player's level; otherwise the next child created takes its place in the order.
        if (CFunctionScript.Instance.GetActive("Sponsor_Button", (int)RoomManager.Instance.MyPlayer.m_MyInfo.level) == true)
            new UI_SupportSystemStartBtn(this, "SOURCECODE_1385", TextureMgr.AlignOPT.CENTER_TOP, 0, ValueTester.GetValue(0));
        new UI_MainMenuHelpBtn(this, TextureMgr.AlignOPT.RIGHT_MID, 0, 0);

        // The bounds check and the as-cast skip marking when the index is past the children or the
        // child is not a top button.
        if ((int)p_tap < mChildren.Count)
        {
            UI_MainMenuTopBtn btn = mChildren[(int)p_tap] as UI_MainMenuTopBtn;
            if (btn != null)
            {
                btn.Clicked = true;
            }
        }
    }
}
