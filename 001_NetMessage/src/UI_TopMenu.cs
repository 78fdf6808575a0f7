/*
 * Drives the top menu bar and its currency display. The inspector list m_List binds each button
 * object to an eTypeBtn. InitalizeBtn shows only the requested types in the order given, resets
 * their toggles and new marks, and sets isInit. OnEnter clears isInit and only InitalizeBtn sets
 * it, so every gated click handler stays inert until InitalizeBtn runs after entering. Most
 * handlers fire a scene UI event. Some first run a per-button ActionFunc registered through
 * SetFunc, which OnExit clears. Star and GP texts refresh every frame, with a split paid/free
 * panel replacing the plain one when the money-limit check passes in single game.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UI_TopMenu : UIBase
{
    /// <summary>
    /// These values are matched against TopMenuBtn.mBtnType for the entries in m_List.
    /// </summary>
    public enum eTypeBtn
    {
        NONE            =   0,
        MENU            =   1,
        MYINFO          =   2,
        SHOP            =   3,
        LOCKER          =   4,
        ACHIEVE         =   5,
        SKILL           =   6,
        BACK            =   7,
        BACKMAINGAME    =   8,
        PVPRANK         =   9,
        GUILD_INFO        = 10,
        GUILD_SHOP        = 11,
        GUILD_MEMBER      = 12,
        GUILD_BOARD       = 13,
        GUILD_MISSION     = 14,
        GUILD_RANKING     = 15,
        GUILD_WAR         = 16,
        GUILD_WAR_RANKING = 17,
        GAME_MODE       =   18,
        GUILD           =   19,
        FRIEND_RANK     =   20,
        TOUR_RANK       =   21,
        WORLD_RANK      =   22,
        SUPPORT_RANK    =   23,
        SCHEDULE        =   24,
        GRAND_CHAMPIONSHIP_RANKING = 25,
        CUSTOM_RANKING             = 26,
        BACK_TO_CUSTOMLOBBY        = 27,
        MODE_HELP                  = 28,
        MAX
    }

    /// <summary>
    /// Serializable so each button entry can be set up in the inspector list.
    /// </summary>
    [Serializable]
    public class TopMenuBtn
    {
        public eTypeBtn mBtnType;
        public GameObject m_BtnObj;

        Toggle m_Toggle = null;
        /// <summary>
        /// Searches the button's children, including inactive ones, and caches the Toggle once
        /// found. While none exists, every access searches again.
        /// </summary>
        public Toggle toggle
        {
            get
            {
                if (m_Toggle == null)
                {
                    m_Toggle = m_BtnObj.GetComponentInChildren<Toggle>(true);
                }
                return m_Toggle;
            }
        }

        /// <summary>
        /// Created by SetNewMark the first time a mark is needed; after that it is only shown or
        /// hidden.
        /// </summary>
        GameObject m_NewAnimation = null;

        /// <summary>
        /// Optional override that some click handlers run instead of their default scene event. It
        /// is set through SetFunc and reset to null in OnExit.
        /// </summary>
        public System.Action ActionFunc
        {
            get
            {
                return m_ActionFunc;
            }

            set
            {
                m_ActionFunc = value;
            }
        }

        System.Action m_ActionFunc;

        public void Initalize()
        {
            SetNewMark();
        }

        /// <summary>
        /// MYINFO shows the mark when abtPoint is nonzero. LOCKER shows it when any of the four
        /// inventory checks is true. Every other type hides it.
        /// </summary>
        void SetNewMark()
        {
            bool bActiveNew = false;
            switch (mBtnType)
            {
                case eTypeBtn.MYINFO:
                    bActiveNew = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint != 0) ? true : false;
                    break;
                case eTypeBtn.LOCKER:
                    if (Singleton<InvenManager>.Instance.IsNewClubInInven())
                        bActiveNew = true;
                    if (Singleton<InvenManager>.Instance.IsNewFashionInInven())
                        bActiveNew = true;
                    if (Singleton<InvenManager>.Instance.IsNewGolfBagInInven())
                        bActiveNew = true;
                    if (Singleton<InvenManager>.Instance.IsNewUseInInven())
                        bActiveNew = true;
                    break;
                case eTypeBtn.SKILL:
                    bActiveNew = false;
                    break;
                default:
                    bActiveNew = false;
                    break;
            }

            if (bActiveNew)
            {
                if (m_NewAnimation == null)
                {
                    // The animation is parented to the button at offset (54, 15) and then scaled
                    // to 0.45.
                    m_NewAnimation = UIManager.Instance.CreateUIAnimation("TinyAni/new", AnchorPresets.MiddleCenter, new Vector2(54f, 15f), null, m_BtnObj.transform, true, -1, true);
                    m_NewAnimation.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                }
                m_NewAnimation.gameObject.SetActive(true);
            }
            else
            {
                if (m_NewAnimation != null)
                {
                    m_NewAnimation.gameObject.SetActive(false);
                }
            }
        }
    }

    public GameObject m_RightTop;
    public GameObject m_RightTopJapanBase;

    private bool isInit;

    // 별, GP
    public UIText m_txtStar;
    public UIText m_txtGP;

    // 일본법 펫, GP
    public UIText m_txtJapanPaidStar;
    public UIText m_txtJapanPaidGP;
    public UIText m_txtJapanStar;
    public UIText m_txtJapanGP;

    //일본법 미션제외 머니팝업
    public GameObject m_JapanPaidMoneyPopupWithoutPaid;
    //일본법 팝업
    public GameObject m_JapanPaidMoneyPopup;

    public GameObject m_TopButtons;

    /// <summary>
    /// Lookups take the first entry whose type matches.
    /// </summary>
    public List<TopMenuBtn> m_List = new List<TopMenuBtn>(); 

    /// <summary>
    /// Holds the last button set so OnLocalizeRefesh can rebuild it.
    /// </summary>
    private eTypeBtn[] m_CurrentTab;

    

    /// <summary>
    /// Hides every button, then walks the requested types from last to first and moves each match
    /// to the first sibling. Walking backwards keeps the final order equal to the argument order.
    /// For example, (BACK, SHOP) moves SHOP to the front, then BACK ahead of it, giving BACK, SHOP.
    /// Types with no entry are skipped, and only the first matching entry is handled.
    /// </summary>
    public void InitalizeBtn(bool initToggle, params eTypeBtn[] btn)
    {
        for (int i = 0; i < m_List.Count; i++)
        {
            m_List[i].m_BtnObj.SetActive(false);
        }

        for (int i = btn.Length - 1; i >= 0; --i)
        {
            for (int j = 0; j < m_List.Count; ++j)
            {
                if (btn[i].Equals(m_List[j].mBtnType))
                {
                    m_List[j].m_BtnObj.SetActive(true);
                    if (m_List[j].toggle != null)
                        m_List[j].toggle.isOn = false;
                    m_List[j].m_BtnObj.transform.SetAsFirstSibling();
                    m_List[j].Initalize();
                    break;
                }
            }
        }

        m_CurrentTab = btn;
        // From here the gated click handlers respond.
        isInit = true;
    }

    public override void OnEnter()
    {
        // Resets to the non-paid popup on every enter, so UpdateMoneyCaptions takes its mirroring
        // branch until the paid popup is opened.
        m_JapanPaidMoneyPopup.SetActive(false);
        m_JapanPaidMoneyPopupWithoutPaid.SetActive(true);

        //일본형 유저 체크
        bool japan = Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex);

        // The split panel needs both the money-limit check and SINGLEGAME state; m_RightTop always
        // shows the opposite of it.
        m_RightTopJapanBase.SetActive(japan && JapanPaidRuleCondition());
        m_RightTop.SetActive(!m_RightTopJapanBase.activeSelf);

        m_txtStar.text = Singleton<MoneyActionMgr>.Instance.DrawStar.ToString();
        m_txtGP.text = Singleton<MoneyActionMgr>.Instance.DrawGP.ToString();

        UpdateMoneyCaptions();

        // Clicks are ignored again until InitalizeBtn runs.
        isInit = false;

        base.OnEnter();
    }

    public bool JapanPaidRuleCondition()
    {
        if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.SINGLEGAME)
        {
            return true;
        }

        return false;
    }

    public override void OnExit()
    {
        base.OnExit();

        // Clearing the overrides makes handlers fall back to their default scene events the next
        // time.
        for (int i = 0; i < m_List.Count; ++i)
        {
            m_List[i].ActionFunc = null;
        }

        m_RightTopJapanBase.SetActive(false);
    }

    public override void OnLocalizeRefesh()
    {
        base.OnLocalizeRefesh();

        // Relies on InitalizeBtn having stored m_CurrentTab earlier.
        InitalizeBtn(true, m_CurrentTab);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        m_txtStar.text = Singleton<MoneyActionMgr>.Instance.DrawStar.ToString();
        m_txtGP.text = Singleton<MoneyActionMgr>.Instance.DrawGP.ToString();

        // The split captions are refreshed every frame only in SINGLEGAME.
        if (JapanPaidRuleCondition())
        {
            UpdateMoneyCaptions();
        }
    }

    /// <summary>
    /// With the paid popup open, it shows four separate balances from the player info. Otherwise
    /// the split-panel star and GP copy the combined values already shown in m_txtStar and m_txtGP.
    /// </summary>
    public void UpdateMoneyCaptions()
    {
        //일본 팝업이 열린 상태 (메인메뉴 + 머니 미션 나옴)
        if (m_JapanPaidMoneyPopup.activeSelf)
        {
            m_txtJapanPaidStar.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar.ToString();
            m_txtJapanPaidGP.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney.ToString();
            m_txtJapanStar.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star.ToString();
            m_txtJapanGP.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney.ToString();
            return;
        }

        //일본 팝업이 닫힌 상태 (메인게임에서 나오는 머니미션 나옴)
        m_txtJapanStar.text = m_txtStar.text;
        m_txtJapanGP.text = m_txtGP.text;
    }

    /// <summary>
    /// A null transform is ignored, and SetActive is called only when the state actually changes.
    /// </summary>
    public void SetMenuActivate(Transform aTransform, bool aIsActive)
    {
        if (aTransform != null && aTransform.gameObject.activeSelf != aIsActive)
        {
            aTransform.gameObject.SetActive(aIsActive);
        }
    }

    public void OnMenu()
    {
        return;
    }

    public void OnMyInfo()
    {
        if (!isInit)
            return;

        UIManager.Instance.Clear(false);
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_MYINFO, "aaavvv");
    }

    public void OnShop()
    {
        if (!isInit)
            return;

        // The shop is blocked while BundleManager reports an additional downloader or while the
        // tutorial main menu scene is current.
        if ((SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader())
            || (CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu"))
            return;

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_SHOP, "aaavvv");
    }

    public void OnLocker()
    {
        if (!isInit)
            return;

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_LOCKER, "aaavvv");
    }

    public void OnAchieve()
    {
        if (!isInit)
            return;

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_ACHIEVE, "aaavvv");
    }

    public void OnSkill()
    {
        if (!isInit)
            return;

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_SKILL, "aaavvv");
    }

    public void OnSP()
    {
        if (!isInit)
            return;

        if ((SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader())
            || (CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu"))
            return;

        // Opens the in-app store on the SP category.
        Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, 0, true);
    }

    public void OnGP()
    {
        if (!isInit)
            return;

        if ((SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader())
            || (CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu"))
            return;

        Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, 0, true);
    }

    public void OnGameMode()
    {
        if (!isInit)
            return;

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_GAMEMODE, "aaavvv");
    }

    public void OnPVPRank()
    {
        if (!isInit)
            return;

        // The ranking state is set before either path. While WorldRankingLoadingFlag is true, the
        // handler requests PVP ranking from the server and clears the flag; otherwise it goes
        // straight to the rank screen event.
        Singleton<MainRankActionMgr>.Instance.mState = MainRankActionMgr.eState.MAIN_RANKING_PVP;
        Singleton<MainRankActionMgr>.Instance.IsMainRank = true;

        //처음에만 호출
        if (Singleton<PlayShopMgr>.Instance.WorldRankingLoadingFlag)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_PVP_RANKING();
            Singleton<PlayShopMgr>.Instance.WorldRankingLoadingFlag = false;

        }
        else
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_RANK, "aaavv");
        }
    }

    public void OnBackMainMenu()
    {
        if (!isInit)
            return;

        //  커스텀게임이면 커스텀게임으로 돌아가는 버튼 추가됨
        TopMenuBtn obTop = GetTypeBtn(eTypeBtn.BACK);
        if(obTop.ActionFunc != null)
        {
            obTop.ActionFunc();
        }
        else
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN, "aaavvv");
        }

        return;
    }

    public void OnBackMainGame()
    {
        if (!isInit)
            return;

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_GAMEMODE, "aaavvv");
    }

    #region Guild
    public void OnGuildInfo()
    {
        if (!isInit)
            return;

        CallGuildMenu(UI_GuildMenuTop.eGuildState.GUILD_STATE_INFO);
    }

    public void OnGuild()
    {
        if (!isInit)
            return;

        // A guest login gets a yes/no prompt wired to OpenHubJoin. Other logins switch to LOBBY
        // state before opening the guild info menu.
        if (Singleton<LoginData>.Instance.IsGuestLogin())
        {
            UIManager.Instance.OnYesNo(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1628"), null, ConstEHeader.EHTYPE.HUB_JOIN_BUTTON, ConstEHeader.EHTYPE.HUB_JOIN_BUTTON,
                new UnityEngine.Events.UnityAction(OpenHubJoin));
        }
        else
        {
            CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.LOBBY;
            CallGuildMenu(UI_GuildMenuTop.eGuildState.GUILD_STATE_INFO);
        }


    }

    private void OpenHubJoin()
    {
        Singleton<HubJoinInductionManager>.Instance.OpenHubJoinWindow();
    }

    public void OnGuildMember()
    {
        if (!isInit)
            return;

        CallGuildMenu(UI_GuildMenuTop.eGuildState.GUILD_STATE_MEMBER);
    }

    public void OnGuildBoard()
    {
        if (!isInit)
            return;

        CallGuildMenu(UI_GuildMenuTop.eGuildState.GUILD_STATE_BOARD);
    }

    public void OnGuildMission()
    {
        if (!isInit)
            return;

        // If no mission UI exists yet, mission info is requested from the server; otherwise only
        // the mission toggle is turned on. OnGuildShop follows the same pattern.
        if (Singleton<GuildManager>.Instance.m_CurrentGuildMissionBaseUI == null)
            Singleton<CNetwork>.Instance.GAME_REQ_GUILD_MISSION_INFO(true);
        else
            SetToggle(eTypeBtn.GUILD_MISSION, true);
    }

    public void OnGuildShop()
    {
        if (!isInit)
            return;

        if (Singleton<GuildManager>.Instance.m_CurrentGuildShopBaseUI == null)
            Singleton<CNetwork>.Instance.GAME_REQ_GUILD_SHOP_INFO(true);
        else
            SetToggle(eTypeBtn.GUILD_SHOP, true);
    }

    public void OnGuildRank()
    {
        if (!isInit)
            return;

        CallGuildMenu(UI_GuildMenuTop.eGuildState.GUILD_STATE_RANK);
    }

    public void OnGuildWar()
    {
        if (!isInit)
            return;

        CallGuildMenu(UI_GuildMenuTop.eGuildState.GUILD_STATE_WAR);
    }

    public void OnGuildWarRanking()
    {
        if (!isInit)
            return;

        CallGuildMenu(UI_GuildMenuTop.eGuildState.GUILD_STATE_WAR_RANK);
    }

    #endregion

    public void OnModeHelp()
    {
        if (!isInit)
            return;

        //  도움말 인덱스가 없다면 팝업 종료
        if (Singleton<HelpManager>.Instance.CurrHelpBtn == HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_MAX)
            return;

        // Old GUI is enabled before the help objects are built on it. The page scroll uses a
        // 960x640 area aligned center-top.
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);
        HelpStruct.HELP_BTN_INDEX eHelpBtnIndex = Singleton<HelpManager>.Instance.CurrHelpBtn;
        UI_HelpImgMain pImg = new UI_HelpImgMain(GuiManager.Instance.Canvas);
        new UI_HelpPageScroll(Singleton<HelpManager>.Instance.m_pHelpImgMain, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 0.0f, 960.0f, 640.0f, 960.0f, eHelpBtnIndex);

        // The toggle is turned off so the help button does not stay pressed.
        SetToggle(eTypeBtn.MODE_HELP, false);
    }

    /// <summary>
    /// Applies to every entry of that type that has a Toggle.
    /// </summary>
    public void SetToggle(eTypeBtn aBtn, bool aSetToggle)
    {
        for (int i = 0; i < m_List.Count; ++i)
        {
            if (m_List[i].mBtnType == aBtn && m_List[i].toggle != null)
            {
                m_List[i].toggle.isOn = aSetToggle;
            }
        }
    }

    /// <summary>
    /// Only the first matching entry that has a Toggle receives func. Entries without a Toggle are
    /// skipped, so those buttons never get an override.
    /// </summary>
    public void SetFunc(eTypeBtn eBtn, System.Action func)
    {
        for (int i = 0; i < m_List.Count; ++i)
        {
            if (m_List[i].mBtnType == eBtn && m_List[i].toggle != null)
            {
                m_List[i].ActionFunc = func;
                break;
            }
        }
    }


    /// <summary>
    /// Guests get the guest popup. Otherwise everything on the canvas is destroyed, then an
    /// existing UI_GuildMain is switched to eGuildState, or a new one is created with it.
    /// </summary>
    public void CallGuildMenu(UI_GuildMenuTop.eGuildState eGuildState)
    {
        if (Singleton<LoginData>.Instance.IsGuestLogin())
        {
            new UI_GuildGuestPopup();
        }
        else
        {
            //  컨버스에 켜진 모든 유아이를 닫는다.
            GuiManager.Instance.Canvas.DestroyAll();

            if (UI_GuildMain.Instance != null)
            {
                UI_GuildMain.Instance.GuildMenuTop.SetButtonState(eGuildState);
            }
            else
            {
                UI_GuildMain guild = new UI_GuildMain(GuiManager.Instance.Canvas, true, eGuildState);
            }
        }        
    }

    public void OnFriendRank()
    {
        if (!isInit)
            return;

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_ACTION_RANK_F, "aaavvv");
    }

    public void OnTourRank()
    {
        return;
    }

    public void OnWorldRank()
    {
        return;
    }

    public void OnSupportRank()
    {
        return;
    }

    /// <summary>
    /// Returns the first entry of that type, or null when there is none.
    /// </summary>
    TopMenuBtn GetTypeBtn(eTypeBtn btn)
    {
        return m_List.Find(rx => rx.mBtnType == btn);
    }

    public void OnSchedule()
    {
        if (!isInit)
            return;

        //구현체가 있나 체크하고 호출
        TopMenuBtn obTop = GetTypeBtn(eTypeBtn.SCHEDULE);
        if (obTop.ActionFunc != null)
        {
            obTop.ActionFunc();
        }
        else
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_GRANDCHAMPIONSHIP_SCHEDULE, "aaavvv");
        }        
    }

    public void OnChampionShipRank()
    {
        if (!isInit)
            return;

        //구현체 있나 체크하고 호출
        TopMenuBtn obTop = GetTypeBtn(eTypeBtn.GRAND_CHAMPIONSHIP_RANKING);
        if(obTop.ActionFunc != null)
        {
            obTop.ActionFunc();
        } else
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_GRANDCHAMPIONSHIP_RANKING, "aaavvv");
        }
    }

    public void OnCustomLobby()
    {
        if(!isInit)
            return;

        TopMenuBtn obTop = GetTypeBtn(eTypeBtn.BACK_TO_CUSTOMLOBBY);
        if (obTop.ActionFunc != null)
        {
            obTop.ActionFunc();
        }
        else
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.TOPMENU_TO_CUSTOMLOBBY, "aaavvv");
        }
    }

    public void OnCustomRankingLobby()
    {
        if(!isInit)
            return;

        TopMenuBtn obTop = GetTypeBtn(eTypeBtn.CUSTOM_RANKING);
        if(obTop.ActionFunc != null)
        {
            obTop.ActionFunc();
        } else
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_CUSTOM_RANKING, "aaavvv");
        }
    }

    /// <summary>
    /// OnBackMainMenu does nothing until InitalizeBtn has run, but base handling always follows.
    /// </summary>
    public override bool OnBackButton()
    {
        OnBackMainMenu();

        return base.OnBackButton();
    }
}
