/*
 * Team event button that shows the event's remaining time under its centre, plus a new mark when
 * the next individual goal is reached or the player has no team. A click rechecks the mark and
 * requests team event info; the reply's callback opens the event popup if none is open. Update
 * keeps the time text current and reruns the mark check when TeamEventManager flags info as
 * received. When the event has ended, Update removes the button.
 */
using UnityEngine;
using UnityEngine.Events;
using gs;
using NetMessage;
using System.Collections.Generic;

public class UI_TeamMissionEventBtn : Gui2ImgBtn
{
    private TeamEventSet mCurTeamEvent;
    private string mstrRemainTime = string.Empty;

    public UI_TeamMissionEventBtn(GuiControl parent, TeamEventSet teamEvent, string aImgName, string aDownImageName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float aScale = 1f) : base(parent, aImgName, aDownImageName, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EMSG_OPEN_WEBPAGE, aScale)
    {
        this.mCurTeamEvent = teamEvent;
        base.mDrawNewMark = false;
        base.InitDrawNewMark(Gui2ImgBtn.eNEW_MARK_STATE.NEW_MARK_BASIC, new Vector2(this.mRect.x, this.mRect.y));
    }

    public override void ClickAction()
    {
        Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Click");
        if (this.mCurTeamEvent != null)
        {
            this.NewMarkCheck();
            // The popup opens only through PushCallBack, after the server replies.
            Singleton<CNetwork>.Instance.GAME_REQ_TEAM_EVENT_INFO(new UnityAction(this.PushCallBack));
        }
        base.ClickAction();
    }

    public override void Draw(Material aMaterial)
    {
        base.Draw(aMaterial);
        // The text is offset by -3 horizontally and +42 vertically from the centre, scaled by
        // GuiControl.SCALE and the image scale, and the font is drawn at 0.72 of the image scale.
        TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + (((-3f * GuiControl.SCALE) * this.mImgScale)), this.mRect.center.y + ((42f * GuiControl.SCALE) * this.mImgScale), this.mstrRemainTime, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.72f * this.mImgScale, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH_UK);
    }

    public override void onDestroy()
    {
        base.onDestroy();
    }

    /// <summary>
    /// Clears the received-complete flag first, so Update reruns this check once per new info. It
    /// looks for the goal whose index is one past mIndividualGoalIndex: with index 2 it checks goal
    /// 3, and turns the mark on when that goal's mPoint is below mTotalPoint. This method only ever
    /// turns the mark on.
    /// </summary>
    private void NewMarkCheck()
    {
        Singleton<TeamEventManager>.Instance.mTeamEventInfoReceiveComplete = false;
        List<IndividualGoalSet> individualGoalList = Singleton<TeamEventManager>.Instance.GetIndividualGoalList(this.mCurTeamEvent.mIndex);
        for (int i = 0; i < individualGoalList.Count; i++)
        {
            if ((individualGoalList[i].mIndex == (Singleton<TeamEventManager>.Instance.mIndividualGoalIndex + 1)) && (individualGoalList[i].mPoint < Singleton<TeamEventManager>.Instance.mTotalPoint))
            {
                base.mDrawNewMark = true;
            }
        }
        if (Singleton<TeamEventManager>.Instance.mMyTeam == eSLOT_TEAM.NONE)
        {
            base.mDrawNewMark = true;
        }
    }

    private void PushCallBack()
    {
        // Reuses any popup TeamEventManager already holds, so repeated clicks do not stack popups.
        if (Singleton<TeamEventManager>.Instance.mTeamEventPopup == null)
        {
            Singleton<TeamEventManager>.Instance.mTeamEventPopup = UIManager.Instance.Push<TeamEvent>("TeamEvent/TeamEvent", false, false);
            Singleton<TeamEventManager>.Instance.mTeamEventPopup.Init(this.mCurTeamEvent);
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if (base.mDrawNewMark)
        {
            base.SetDrawNewMarkPos(new Vector2(this.mRect.x + (44f * TextureMgr.Instance.SCALE), this.mRect.y + (0f * TextureMgr.Instance.SCALE)));
        }
        System.TimeSpan remainTime = Singleton<TimeManager>.Instance.GetRemainTime(this.mCurTeamEvent.mETime);
        // At or past mETime, the parent is refreshed and the button tears itself down along with
        // its children.
        if (remainTime.TotalSeconds <= 0.0)
        {
            this.mParentControl.Refresh();
            this.mstrRemainTime = string.Empty;
            base.DestroyAll();
        }
        else
        {
            this.mstrRemainTime = CUtil.Instance.GetStrRemainTime(remainTime);
            if (Singleton<TeamEventManager>.Instance.mTeamEventInfoReceiveComplete)
            {
                this.NewMarkCheck();
            }
        }
    }
}
