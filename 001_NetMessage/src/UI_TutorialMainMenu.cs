/*
 * Runs the tutorial main menu screen. On enter it shows combined free and paid star and GP plus
 * the drink count, then branches. In intro mode it hides the download gauge and game mode button,
 * gives up the single game, and opens the new-user popup, the start popup, or starts the game
 * directly. Otherwise a bundle download gauge is shown while bundles are pending, and OnUpdate
 * advances it until the completed count reaches the total. OnGameModeBtn leaves for the game mode
 * screen with a BACK-only top menu and a bottom menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_TutorialMainMenu : UIBase
{
    public Button m_GameModeBtn;
    public UIText m_Star;
    public UIText m_GP;
    public UIText m_Heart;

    // 추가 다운로드바
    public GameObject m_AddDownGaugeObj;
    public Image m_AddDownGauge;
    public UIText m_TotalCnt;
    public UIText m_FilePercent;

    /// <summary>
    /// True while OnUpdate tracks downloads. Set only by non-intro OnEnter and cleared whenever the
    /// gauge is hidden.
    /// </summary>
    bool mShowDwonload;
    bool mGaugeActive;

    public override void OnEnter()
    {
        base.OnEnter();
        

        // Each label shows free plus paid amounts added together.
        m_Star.text = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar).ToString();
        m_GP.text = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney).ToString();
        m_Heart.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink.ToString();
        

        if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode())
        {
            mShowDwonload = false;
            m_AddDownGaugeObj.SetActive(false);
            m_GameModeBtn.gameObject.SetActive(false);
            Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_GIVEUP();
            // Language state 0 opens the new-user popup first. Otherwise the start popup opens if
            // mUseStartPopup is set; if not, tutorial data 1 and 2 are deleted and the game starts
            // immediately.
            if (Singleton<IntroTutorialMgr>.Instance.GetLanguageState() == 0)
            {
                UIManager.Instance.Push<UI_IsNewUserPopup>("IntroTutorial/IsNewUserPopup", false, false);
            }
            else
            {
                if (Singleton<IntroTutorialMgr>.Instance.mUseStartPopup)
                {
                    UIManager.Instance.Push<UI_IntroStartPopup>("IntroTutorial/IntroTutorialStart", false, false);
                }
                else
                {
                    Singleton<TutorialManager>.Instance.DelData(1);
                    Singleton<TutorialManager>.Instance.DelData(2);
                    UI_IntroStartPopup.StartGame();
                }
            }

        }
        else
        {
            mShowDwonload = true;
            // 추가 다운로드 체크
            if (SingletonMonoBehaviour<BundleManager>.Instance.DownLoadBundleCount > 0)
            {
                AddDownloadGaugeActive(true);
            }
            else
            {
                AddDownloadGaugeActive(false);
            }
        }

    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // 추가 다운로드
        if (mShowDwonload) {
            // The counter is 1-based on the current file, so 2 done of 5 shows "3/5". The percent
            // is rounded with no decimals, so 0.437 shows "44%".
            if (SingletonMonoBehaviour<BundleManager>.Instance.CntDounLoadBundle < SingletonMonoBehaviour<BundleManager>.Instance.DownLoadBundleCount)
            {
                float progress = SingletonMonoBehaviour<BundleManager>.Instance.GetFileProgress();
                m_AddDownGauge.fillAmount = progress;
                m_TotalCnt.text = string.Format("{0}/{1}", SingletonMonoBehaviour<BundleManager>.Instance.CntDounLoadBundle + 1, SingletonMonoBehaviour<BundleManager>.Instance.DownLoadBundleCount);
                m_FilePercent.text = string.Format("{0:F0}%", progress * 100f);
            }
            else
            {
                // Once all bundles are counted done, the gauge hides and tracking stops.
                AddDownloadGaugeActive(false);
            }
        }
    }

    /// <summary>
    /// Hiding also clears mShowDwonload, so the gauge cannot reappear before the next OnEnter.
    /// </summary>
    private void AddDownloadGaugeActive(bool active) {
        if (!active)
        {
           mShowDwonload = false;
        }
        m_AddDownGaugeObj.SetActive(active);
    }

    public void AddDownloadClick() {
    }

    public override void OnPushEndEnter()
    {
        base.OnPushEndEnter();

        // The intro main menu tutorial starts only outside intro mode.
        if (!Singleton<IntroTutorialMgr>.Instance.IsIntroMode())
        {
            Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_INTRO_MAIN_MENU, true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX);
        }
    }

    public void OnGameModeBtn()
    {
        // Order matters: set the state, clear the canvas, set the background, then build the top
        // menu with only BACK, push the game mode UI and add the bottom menu.
        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_MAINMENU;

        GuiManager.Instance.Canvas.DestroyAll();
        //MainManu Backgroundcolor
        Singleton<BGUIMgr>.Instance.SetBG(Singleton<LobbyScriptMgr>.Instance.GetBGTexInfo("ui_main_back_a"), -4);

        UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.BACK);
        UIManager.Instance.Push<UI_GameMode_UGUI>("Gamemode/Gamemode", false, false);
        UIManager.Instance.CreateBottomMenu(true, true);
    }
}
