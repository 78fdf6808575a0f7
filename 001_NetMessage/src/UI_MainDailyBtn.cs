/*
 * Main-screen mission button showing one of two marks. An animated new mark appears when the
 * mission data's day of week differs from the snapshot taken at construction or Refresh; otherwise
 * a count badge adds archive new marks and pending rewards. An event tag is drawn when any daily
 * or regressor mission has an event value above 1, checked once at construction. A click sends a
 * mission-info network request, and the mission screen is pushed only when its callback fires.
 */
using UnityEngine;

/// <summary>
/// 메인 매일미션(일일미션) 버튼
/// </summary>
public class UI_MainDailyBtn : Gui2ImgBtn
{

    TexInfo m_MissionBG;
    TexInfo m_EventBG;
    bool m_IsEvent;
    /// <summary>
    /// Snapshot of the loaded day of week; Refresh resets it, which turns the animated mark back
    /// into the count badge.
    /// </summary>
    int m_DayOfWeek;

    public UI_MainDailyBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent,
            "main_bottom_mission_off",
            "main_bottom_mission_on",
            alignOpt,
            marginx,
            marginy,
            ConstEHeader.EHTYPE.MISSION_MAIN_BTN,
            1.0f)
    {
        m_MissionBG = TaiManager.Instance.GetInfo("main_bottom_mission_notice");
        m_EventBG = TaiManager.Instance.GetInfo("main_bottom_mission_event");
        m_IsEvent = IsEvent();
        Singleton<ArchiveManager>.Instance.SetNewMark();
        m_DayOfWeek = Singleton<DailyMissionMgr>.Instance.GetLoadDayOfWeek();

        InitDrawNewMark(eNEW_MARK_STATE.NEW_MARK_ANI, new Vector2(mRect.x + 106f * SCALE, mRect.y + 14f * SCALE));
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        if ( m_DayOfWeek != Singleton<DailyMissionMgr>.Instance.dayOfWeek)
        {
            mDrawNewMarkAni.Show();
            mDrawNewMark = true;
        }
        else
        {
            mDrawNewMark = false;
            mDrawNewMarkAni.Hide();

            // Negative archive counts are treated as 0. For example, 2 archive marks plus 3
            // rewards draw a badge of 5, and a total of 0 draws no badge.
            int count =0;
            if (Singleton<ArchiveManager>.Instance.m_nNewMark > 0)
            {
                count = Singleton<ArchiveManager>.Instance.m_nNewMark;
            }

            int newCount = count + Singleton<DailyMissionMgr>.Instance.rewardCount;

            if (newCount != 0)
            {
                TextureMgr.Instance.DrawInfo(m_MissionBG, mRect.x + 0f * SCALE, mRect.y + 24f * SCALE, TextureMgr.AlignOPT.LEFT_TOP);
                TextureMgr.Instance.DrawFont("font20", mRect.x + 18 *SCALE, mRect.y + 33f * SCALE, newCount.ToString(), gs.gsColor.Lemon, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f);
            }
        }

        if (m_IsEvent)
        {
            TextureMgr.Instance.DrawInfo(m_EventBG, mRect.x - 12f, mRect.y + 70f * SCALE, TextureMgr.AlignOPT.LEFT_MID);
        }

        TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * SCALE, mRect.y + 3f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1377"), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f);
    }

    /// <summary>
    /// Returns true on the first mission with an event value above 1. Regressor missions are
    /// checked only when the player is a regressor.
    /// </summary>
    bool IsEvent()
    {
        for (int i=0; i < Singleton<DailyMissionMgr>.Instance.mDailySet.Count; ++i)
        {
            if( Singleton<DailyMissionMgr>.Instance.mDailySet[i].mEventValue > 1f)
            {
                return true;
            }
        }

        if (Singleton<DailyMissionMgr>.Instance.IsRegressor() == true)
        {
            for (int i = 0; i < Singleton<DailyMissionMgr>.Instance.mRegressorList.Count; ++i)
            {
                if (Singleton<DailyMissionMgr>.Instance.mRegressorList[i].mEventValue > 1f)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public override void Refresh()
    {
        m_DayOfWeek = Singleton<DailyMissionMgr>.Instance.GetLoadDayOfWeek();
    }

    public override void ClickAction()
    {
        // The mission screen opens from PushDailyMission when the request's callback runs, not on
        // the click itself.
        Singleton<CNetwork>.Instance.GAME_REQ_MISSION_INFO(PushDailyMission);

        Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Click",1.0f);

        base.ClickAction();
    }

    void PushDailyMission()
    {
        UIManager.Instance.Push<UI_DailyMission>("DailyMission/DailyMission", false, false);
    }
}
