/*
 * Drives the championship main screen. OnEnter compares the current time with the manager's start
 * time. Before it, the screen shows a countdown to the start. After it, the screen fills each
 * match widget from GrandMatchList, sets the week title and, at week end, shows a countdown to the
 * end of the week. The Timer coroutine updates the countdown every half second and, once the
 * target passes, asks the server for fresh championship state. OnReflesh simply runs OnEnter
 * again, and OnUpdate starts the screen's tutorial.
 */
using System;
using System.Collections;
using UnityEngine;

public class UI_GrandChampionShip_Main : UI_GrandChampionShip
{
    public UIText m_BeforeOpenText;
    public GameObject m_GrandChampionParentObj;
    public UIText m_GrandChampionShipText;
    public GrandChampionShip[] m_GrandChampion;

    public GameObject m_NoticeBG;
    public UIText m_NoticeTitle;
    public UIText m_NoticeNextWeek;
    public override void OnEnter()
    {
        base.OnEnter();

        if (Singleton<TimeManager>.Instance.GetCurrentTime() < Singleton<GrandChampionShipManager>.Instance.StartTime)
        {
            m_BeforeOpenText.gameObject.SetActive(true);
            m_GrandChampionParentObj.SetActive(false);
            // Timer is started by name, so stopping it by the same name first keeps repeated
            // entries from running two countdowns.
            StopCoroutine("Timer");
            m_NoticeBG.SetActive(true);
            m_GrandChampionShipText.gameObject.SetActive(false);

            m_NoticeTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2603",false);
            StartCoroutine("Timer", Singleton<GrandChampionShipManager>.Instance.StartTime);
        }
        else
        {
            m_GrandChampionParentObj.SetActive(true);
            m_BeforeOpenText.gameObject.SetActive(false);

            // Widgets beyond the number of matches in GrandMatchList keep whatever they showed
            // before.
            for (int i = 0; i < m_GrandChampion.Length; ++i)
            {
                if (Singleton<GrandChampionShipManager>.Instance.GrandMatchList.Count <= i)
                    break;

                m_GrandChampion[i].SetData(Singleton<GrandChampionShipManager>.Instance.GrandMatchList[i]);
            }

            DateTime endWeek = Singleton<GrandChampionShipManager>.Instance.GetWeekEndTime();

            m_GrandChampionShipText.gameObject.SetActive(true);
            m_GrandChampionShipText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2599",false),Singleton<GrandChampionShipManager>.Instance.GetWeek());

            StopCoroutine("Timer");
            if (Singleton<GrandChampionShipManager>.Instance.IsWeekEnd())
            {
                m_NoticeBG.SetActive(true);

                m_NoticeTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2654",false);
                StartCoroutine("Timer", endWeek);
            }
            else
            {
                m_NoticeBG.SetActive(false);
            }
        }

        Singleton<HelpManager>.Instance.CurrHelpBtn = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_GRANDCHAMPION;
    }

    public override void OnReflesh()
    {
        OnEnter();
    }
    public override void OnUpdate()
    {
        base.OnUpdate();
        // Runs on every update but only acts while this screen is the top UI, no tutorial is
        // playing and no popups are queued.
        if (UIManager.Instance.GetLastUIBase() == this && Singleton<TutorialManager>.Instance.IsTutorialPlaying() == false && !UIManager.Instance.IsRemainPopupQueue())
        {
            Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_GRANDCHAMPION_MAIN, true);
        }
    }

    IEnumerator Timer(DateTime endtime)
    {
        for (;;)
        {
            TimeSpan remainTime = endtime - Singleton<TimeManager>.Instance.GetCurrentTime();

            if (remainTime.Ticks <= 0)
                break;

            // Only whole days, hours and minutes are shown: with 2 days, 3 hours, 5 minutes and 40
            // seconds left, the text is formatted with 2, 3 and 5.
            m_NoticeNextWeek.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2655",false),remainTime.Days,remainTime.Hours,remainTime.Minutes);
            yield return new WaitForSeconds(0.5f);
        }

        // Reached only once the target time has passed, not when the coroutine is stopped.
        Singleton<CNetwork>.Instance.GAME_REQ_GRAND_CHAMPIONSHIP_STATE_INFO();
    }
    public override void OnSubInvoke()
    {
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
    }

    public void OnHelpPage()
    {
        // The help pages are built on the old GUI, so that GUI is switched on first.
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);

        HelpStruct.HELP_BTN_INDEX HelpAllIndex = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_GRANDCHAMPION;
        UI_HelpImgMain pHelpImgMain = new UI_HelpImgMain(GuiManager.Instance.Canvas);
        UI_HelpPageScroll pHelpPageScroll = new UI_HelpPageScroll(Singleton<HelpManager>.Instance.m_pHelpImgMain, TextureMgr.AlignOPT.CENTER_TOP, 0, 0, 960f, 640f, 960f, HelpAllIndex);
    }
    public override bool OnBackButton()
    {
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_MAIN, "aaavvv");
       
        return true;
    }
}
