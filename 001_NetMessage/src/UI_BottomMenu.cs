/*
 * Bottom menu bar showing a heart counter with a recharge timer, plus heart and chat buttons.
 * OnEnter clears isInit, so SetHeart and the button handlers do nothing until InitalizeBtn sets
 * which buttons are visible and marks the menu ready. OnUpdate calls SetHeart every frame,
 * refreshing the count, countdown and event marker from DrinkManager, MoneyActionMgr and
 * EventBannerManager.
 */
using UnityEngine;
using gs;

public class UI_BottomMenu : UIBase {


    public UIText txtHeart = null;
    public UIText txtTime = null;
    
    public GameObject m_HeartBtn = null;
    public GameObject m_ChatBtn = null;
    public GameObject m_Time = null;
    public GameObject m_EventTime = null;

    private bool isInit = false;
    private DrinkInfo dinfo;

    public override void OnEnter()
    {
        isInit = false;
        base.OnEnter();      
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    /// <summary>
    /// Hides each button when its flag is true, then refreshes the heart display; right after
    /// OnEnter that SetHeart call returns at once, because isInit is only set afterwards.
    /// </summary>
    public void InitalizeBtn(bool noChat, bool noHeart)
    {
        if (noChat == true)
        {
            m_ChatBtn.SetActive(false);
        }
        else
        {
            m_ChatBtn.SetActive(true);
        }

        if (noHeart == true)
        {
            m_HeartBtn.SetActive(false);
        }
        else
        {
            m_HeartBtn.SetActive(true);
        }

        SetHeart();

        isInit = true;
    }

    public void SetHeart()
    {
        if (isInit == false)
            return;

        if (m_HeartBtn.activeSelf == true)
        {
            dinfo = Singleton<DrinkManager>.Instance.GetDrinkInfo(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);
            int nDrawHeart = Singleton<MoneyActionMgr>.Instance.DrawHeart;

            // Below the grade's drink limit the text reads count/limit, e.g. 3/5; at or above the
            // limit only the count shows, e.g. 5.
            if (dinfo.mDrinkLimit > nDrawHeart)
            {
                txtHeart.text = string.Format("{0}/{1}", Singleton<MoneyActionMgr>.Instance.DrawHeart, dinfo.mDrinkLimit);
            }
            else
            {
                txtHeart.text = Singleton<MoneyActionMgr>.Instance.DrawHeart.ToString();
            }
            
            // The countdown shows only while charges remain, the count is below the limit, and
            // mAddedTime's year is not 1900.
            if (Singleton<DrinkManager>.Instance.mCurChargeInfoSet.ChargeCount > 0 && dinfo.mDrinkLimit > nDrawHeart
                && Singleton<DrinkManager>.Instance.mAddedTime.Year != 1900)
            {
                m_Time.SetActive(true);

                System.TimeSpan nextTime = Singleton<DrinkManager>.Instance.RemainTime();
                // Only the Minutes and Seconds parts are printed, so a remaining time of 1:05:09
                // shows 05:09.
                string strTime = string.Format("{0:00}:{1:00}", nextTime.Minutes, nextTime.Seconds);

                txtTime.text = strTime;
             
                int nLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
                EventBannerData data = Singleton<EventBannerManager>.Instance.GetEventBannerData(eEVENT_BANNER.eEVENT_BANNER_HEART, nLevel);
                // The event marker depends on a heart event banner existing for the player's level
                // and on its date condition holding at TimeManager's current time.
                if (data != null && data.CheckDateCondition(Singleton<TimeManager>.Instance.GetCurrentTime()) == true)
                {
                    m_EventTime.SetActive(true);                    
                }
                else
                {
                    m_EventTime.SetActive(false);
                }
            }
            else
            {
                if (m_Time.activeSelf == true)
                {
                    m_Time.SetActive(false);
                }
            }
        }
    }

    public override void OnUpdate()
    {
        SetHeart();

        base.OnUpdate();
    }

    public void OnHeartOpen()
    {
        // Blocked while BundleManager reports an added downloader or while the tutorial main menu
        // scene is current.
        if ( SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader() || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu"
        ) return;


        if (isInit == false || m_HeartBtn.activeSelf == false)
            return;

        Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_DRINK, 0 ,true);
    }

    public void OnChatOpen()
    {
        if (isInit == false || m_ChatBtn.activeSelf == false)
            return;

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EHType_ForeignShow, string.Empty);
    }

    public void OnShowChatBox()
    {
        if (isInit == false || m_ChatBtn.activeSelf == false)
            return;

        UIManager.Instance.CreateChatBox(m_ChatBtn, new Vector3(0, 0));
    }

    public override bool OnBackButton()
    {        
        // In the room state the back button sends a start-game UI event and returns true; every
        // other state falls through to the base handler.
        ConstEHeader.eGAMESTATE gameState = CEngine.Instance.GAMESTATE;
        if (gameState != ConstEHeader.eGAMESTATE.GAMESTATE_ROOM)
        {
        }
        else
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EHType_StartGame, "aaavvv");
            return true;
        }

        return base.OnBackButton();

    }
}
