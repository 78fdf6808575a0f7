/*
 * Drives the pre-round popup for a career or world-career stage: on entry, Initalize reads the
 * tournament chosen in LobbyActionMgr, resets the five equipment slots, parks the equipment panel
 * off-screen, fills the quest rows, offers unclaimed quest rewards, and shows course, wind,
 * temperature and entry-fee details. SetCourseExplanation has to run before the title and map
 * image are set, because it loads the course records they read. EquipWindow slides the equipment
 * panel with DOTween while the slot buttons pick the list SetScrollView loads. JoinGame checks the
 * join condition and sends the start requests, and OnClose shuts the panel before popping the
 * popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using gs;
using DG.Tweening;

public class UI_CareerStart : UIBase
{
    public Image CourseImage;
    public UIText CourseNameText;
    public UIText CourseExplanation;

    public RectTransform EquipObj;
    /// <summary>
    /// Filled by the EquipCanvas property on each read; go through the property rather than this
    /// field.
    /// </summary>
    private CanvasGroup mEquipCanvas;
    /// <summary>
    /// Anchored X the panel slides back to when opened, captured once from the scene layout in
    /// Initalize.
    /// </summary>
    private float mEquipOpenPos;
    private bool mEquipOpenPosSaved = false;
    /// <summary>
    /// True while the panel is open or opening; it sets interactable and picks the branches in the
    /// OnEquip handlers and OnClose.
    /// </summary>
    bool EquipOpen = false;

    public PVPMatchItemScrollViewController  EquipItemScrollView;
    public UIText DistanceText;
    public UIText ImpactText;
    public UIText ControlText;

    public UI_PVPMatch_UGUI.UI_PVPMatch_Equip_Club m_Club;
    public UI_PVPMatch_UGUI.UI_PVPMatch_Equip_ClubBag m_Golfbag;
    public UI_PVPMatch_UGUI.UI_PVPMatch_Equip_Cover m_Cover;
    public UI_PVPMatch_UGUI.UI_PVPMatch_Equip_Pin m_Pin;
    public UI_PVPMatch_UGUI.UI_PVPMatch_Equip_Ball m_Ball;

    public Image m_MailFocus;
    public Image m_MailNewMark;
    public UIText m_MailExplanation;
    /// <summary>
    /// Select check of the slot whose list is shown, or null when no tab is active; SetScrollView
    /// swaps it together with its pulsing tween.
    /// </summary>
    Image EquipSelectMark;

    /// <summary>
    /// eITEM_TYPE_MAX stands for no tab selected, and closing the panel sets it back to this.
    /// </summary>
    private UI_PVPMatch_UGUI.eITEM_TYPE mCurrentTab = UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_MAX;

    public GameObject m_QuestCenter;
    public GameObject m_QuestReward;

    public GameObject m_WorldCareerCenter;
    public GameObject m_WorldCareerReward;

    public GameObject m_CareerStage;
    public GameObject m_WorldCareerStage;

    public WorldCareerCenterCaptionUI m_WorldCareerCenterCaptionUI;
    public WorldCareerQuestRewardUI m_WorldCareerQuestRewardUI;

    /// <summary>
    /// One quest row of the board: SetQuest fills it from a QuestData and SetEnable shows or hides
    /// all of its ParentObj objects together.
    /// </summary>
    [Serializable]
    public class QuestUI
    {
        public GameObject[] ParentObj;
        public Toggle Star;
        public UIText QuestTitle;
        public QuestRewardItem reward;
        public Image Line;
        public Button MoveBtn;

        QuestData m_Questdata;

        Color ClearColor = new Color(253 / 255f, 188 / 255f, 0 / 255f);
        Color NoClearColor = new Color(207 / 255f, 207 / 255f, 207 / 255f);

        public void SetQuest(QuestData data)
        {
            m_Questdata = data;

            SetEnable(true);
            Star.isOn = data._clearQuestConfirm;
            // Shown progress is capped at the target, so ProgressCount 7 against _count 5 reads
            // "(5/5)".
            int progresscheck = 0;
            if (data._questProgress.ProgressCount > data._count)
            {
                progresscheck = data._count;
            }
            else
            {
                progresscheck = data._questProgress.ProgressCount;
            }
            QuestTitle.text = string.Format("{0}({1}/{2})", Singleton<LocalizedMgr>.Instance.GetLocalText(data._questTextKey, true), progresscheck, data._count);

            // A confirmed clear turns the title and line to ClearColor; anything else gets the
            // grey NoClearColor.
            if (data._clearQuestConfirm)
            {
                QuestTitle.color = ClearColor;
                Line.color = ClearColor;
            }
            else
            {
                QuestTitle.color = NoClearColor;
                Line.color = NoClearColor;
            }

            // charType starts at 1, so character type 1 reads _rewardValue[0].
            int idx = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType - 1;
            reward.SetUI(data._rewardType, data._rewardValue[idx], data._rewardCount);

            if (MoveBtn != null)
            {
                switch (m_Questdata._questType)
                {
                    case QuestData.eQUEST_TYPE.QUEST_TYPE_SKILL:
                        MoveBtn.gameObject.SetActive(true);
                        break;
                    default:
                        MoveBtn.gameObject.SetActive(false);
                        break;
                }

                // SetQuest runs again on every refresh, so listeners are cleared first; otherwise
                // each call would add another OnMove.
                MoveBtn.onClick.RemoveAllListeners();
                MoveBtn.onClick.AddListener(OnMove);
            }
        }

        public void SetEnable(bool enable)
        {
            for (int i = 0; i < ParentObj.Length; i++)
            {
                ParentObj[i].gameObject.SetActive(enable);
            }
        }

        /// <summary>
        /// Only skill quests have a move action, which clears the UI stack and sends the
        /// select-open event; for other types the button is hidden and this does nothing.
        /// </summary>
        private void OnMove()
        {
            switch (m_Questdata._questType)
            {
                case QuestData.eQUEST_TYPE.QUEST_TYPE_SKILL:
                    UIManager.Instance.Clear(true);
                    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_SELECT_OPPEN, "aaavvv");
                    break;
            }
        }
    }

    public override bool IsPopup
    {
        get
        {
            return true;
        }
    }

    public UIText StageText;
    public UIText TournamentTitle;
    public UIText CourseName;
    public UIText Hole;
    public UIText Wind;
    public UIText Temperature;

    Tournament mTour;
    CCourseDataEntity mCourseData;
    CCourseIndexEntity mCourseIndexData;

    public UnityEngine.UI.Image FeeIcon;
    public UIText HeartText;

    /// <summary>
    /// True when the no-heart buff waives a career fee; world-career stages force it to false, so
    /// the buff never waives their fee.
    /// </summary>
    bool mbHasNoHeartBuffItem;

    /// <summary>
    /// Looks the CanvasGroup up on every read and adds one to EquipObj if it has none, so callers
    /// always get a group whose interactable they can set.
    /// </summary>
    public CanvasGroup EquipCanvas
    {
        get
        {
            mEquipCanvas = EquipObj.GetComponent<CanvasGroup>();

            if (null == mEquipCanvas)
            {
                mEquipCanvas = EquipObj.gameObject.AddComponent<CanvasGroup>();
            }

            return mEquipCanvas;
        }
    }

    public override void OnEnter()
    {
        // The widgets are filled before the base entry logic runs.
        Initalize();

        base.OnEnter();
    }

    public void Initalize()
    {
        // mTour is read here and used by every later step, including SetCourseExplanation,
        // OnReflesh and JoinGame.
        mTour = LobbyActionMgr.Instance.SelectTournament;
        StageText.text = LobbyActionMgr.Instance.GetStageIndex(mTour);
        m_Club.Init();
        m_Golfbag.Init();
        m_Cover.Init();
        m_Pin.Init();
        m_Ball.Init();

        // All five select checks start hidden; SetScrollView later shows only the active tab's
        // check.
        m_Club.SelectCheck.gameObject.SetActive(false);
        m_Golfbag.SelectCheck.gameObject.SetActive(false);
        m_Cover.SelectCheck.gameObject.SetActive(false);
        m_Pin.SelectCheck.gameObject.SetActive(false);
        m_Ball.SelectCheck.gameObject.SetActive(false);


        Rect safe = CUtil.Instance.GetSafeAreaRect_UGUI();

        // The anchored X set in the scene is saved as the open position before the panel is moved
        // off-screen. Later calls keep the first saved value, since by then the panel may sit
        // off-screen.
        if (!mEquipOpenPosSaved)
        {
            mEquipOpenPos = EquipObj.anchoredPosition.x;
            mEquipOpenPosSaved = true;
        }
        // The panel is parked one panel width plus the safe-area inset to the left, so width 400
        // and safe.x 40 give X = -440; interactable follows the current EquipOpen.
        EquipObj.anchoredPosition = new Vector2(-EquipObj.rect.width - safe.x, EquipObj.anchoredPosition.y);
        EquipCanvas.interactable = EquipOpen;

        Singleton<PlayShopMgr>.Instance.SetMultiPlayShopItem(true);
        Singleton<PlayShopMgr>.Instance.SetOpenAbility();

        List<QuestData> list = Singleton<QuestManager>.Instance.GetQuestList(mTour.ID, 0);

        // Rows past the number of quests returned are hidden: with 3 quests and 5 rows, rows 3 and
        // 4 are disabled.
        for (int i = 0; i < QuestList.Length; i++)
        {
            if (i >= list.Count)
            {
                QuestList[i].SetEnable(false);
            }else QuestList[i].SetQuest(list[i]);

        }

        // Outside a round, a quest cleared and not confirmed yet offers its reward, as the old board's quest area
        // did (UI_QuestArea -> QuestManager.CreateReward's test); its confirm claims it, as UI_RewardConfirm does.
        if (CEngine.Instance.IsInGameState() == false)
        {
            foreach (QuestData quest in list)
            {
                if (quest._viewClear == 1 || quest._clearQuest == 0 || quest._clearQuestConfirm == true)
                    continue;
                // The index is copied into a local so each confirm callback sends
                // REQ_QUEST_COMPLETE for its own quest; one OnItemColorYes call is made per
                // eligible quest.
                int questIndex = quest.mIndex;
                UIManager.Instance.OnItemColorYes(Singleton<LocalizedMgr>.Instance.GetLocalText(quest._questTextKey, true), quest._rewardType,
                    quest._rewardValue[Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType - 1], string.Format("x{0}", quest._rewardCount),
                    null, ConstEHeader.EHTYPE.Idle, () => Singleton<CNetwork>.Instance.REQ_QUEST_COMPLETE(questIndex));
            }
        }

        // Loads mCourseData and mCourseIndexData, which the course name and map image below read,
        // so this call must stay ahead of them.
        SetCourseExplanation();

        TournamentTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText(mTour.m_strName);
        CourseName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(mCourseData.m_sCourseName);

        CourseImage.sprite = UIManager.GetSprite(string.Format("Career/{0}", mCourseIndexData.m_sCourseMapImage));

        int fee = 0;
        int playerFree = 0;
        string Heart = string.Empty;

        // World-career stages take the fee amount and currency from the current stage info. GP and
        // Star balances count free plus paid amounts, and Heart compares against the drink
        // balance.
        // A world career stage shows its missions in the world career's place, a career stage its quests.
        bool isWorldCareer = mTour.IsWorldCareer();
        m_QuestCenter.SetActive(!isWorldCareer);
        m_QuestReward.SetActive(!isWorldCareer);
        m_CareerStage.SetActive(!isWorldCareer);
        m_WorldCareerCenter.SetActive(isWorldCareer);
        m_WorldCareerReward.SetActive(isWorldCareer);
        m_WorldCareerStage.SetActive(isWorldCareer);

        if (LobbyActionMgr.Instance.SelectTournament != null && LobbyActionMgr.Instance.SelectTournament.IsWorldCareer())
        {
            fee = Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_FeeCount;
            mbHasNoHeartBuffItem = false;
            m_WorldCareerCenterCaptionUI.m_nStageNumber = Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_nStageIndex;
            m_WorldCareerCenterCaptionUI.SetText();
            
            // A fee type other than heart, GP or star leaves the icon unset and playerFree at 0.
            if(Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_FeeType == eFEE_TYPE.eFEE_TYPE_HEART)
            {
                FeeIcon.sprite = UIManager.GetMoneySprite(eMoneyType.MoneyType_Drink);
                playerFree = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink;
            }
            else if (Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_FeeType == eFEE_TYPE.eFEE_TYPE_GP)
            {
                FeeIcon.sprite = UIManager.GetMoneySprite(eMoneyType.MoneyType_GP);
                playerFree = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney;
            }
            else if (Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_FeeType == eFEE_TYPE.eFEE_TYPE_STAR)
            {
                FeeIcon.sprite = UIManager.GetMoneySprite(eMoneyType.MoneyType_Star);
                playerFree = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar;
            }
        }
        else
        {
            FeeIcon.sprite = UIManager.GetMoneySprite(eMoneyType.MoneyType_Drink);

            // VIP membership or an item-experience entry for this tournament waives the heart fee;
            // otherwise the need is looked up from hole count, game type and mode.
            if (Singleton<VIPManager>.Instance.IsVipMember(true, false) || Singleton<ItemExperienceManager>.Instance.GetItemExperienceById(mTour.ID) != null)
            {
                fee = 0;
            }
            else
            {
                fee = Singleton<GameModeInfoManager>.Instance.GetNeedHeart(mTour.m_byHoleCount, mTour.m_eGameType, mTour.m_eGameMode);
            }

            playerFree = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink;
            mbHasNoHeartBuffItem = Singleton<EtcBuffMgr>.Instance.HasNoHeartBuff();
        }

        // A waived or zero fee shows the localized free label instead of a number.
        if (mbHasNoHeartBuffItem || fee == 0)
        {
            Heart = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_663");
        }
        else
        {
            Heart = fee.ToString();
        }

        HeartText.text = Heart;

        //소유 하트가 부족한 경우에도 
        if (!mbHasNoHeartBuffItem && playerFree < fee)
        {
            HeartText.color = Color.red;
        }
        else
        {
            HeartText.color = Color.white;
        }

        // The mail focus image fades to 0 and back every second, without end.
        m_MailFocus.DOFade(0, 1.0f).SetLoops(-1, LoopType.Yoyo);
        m_MailNewMark.gameObject.SetActive(Singleton<PostManager>.Instance.IsNewMail());
        // The mail hint compares only balance against fee, without the buff check used for the
        // color above.
        if (playerFree < fee)
        {
            m_MailExplanation.gameObject.SetActive(true);
            m_MailExplanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Mail_info");
        }
        else
        {
            m_MailExplanation.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reward cell of a quest row; SetUI picks its look from the reward type.
    /// </summary>
    [Serializable]
    public class QuestRewardItem
    {
        public GameObject m_RewardItemObj;

        public Image m_GradeCircle;
        public Image m_RewardImage;
        public UIText m_RewardCount;
        public Button m_PackageBtn;

        int m_itemIdx;

        /// <summary>
        /// Stores the item index for OnPackage. Grade rewards read Count as the grade through
        /// Convert.ToByte, which throws for values outside 0 to 255, and hide the count text; other
        /// rewards show the item sprite at native size, plus "xN" unless Count is 0.
        /// </summary>
        public void SetUI(eREWARD_TYPE rewardType, int itemidx, int Count)
        {
            m_itemIdx = itemidx;
            switch (rewardType)
            {
                case eREWARD_TYPE.reward_grade:
                    byte grade = Convert.ToByte(Count);

                    m_RewardCount.gameObject.SetActive(false);
                    m_GradeCircle.gameObject.SetActive(true);

                    m_GradeCircle.sprite = UIManager.GetSprite(string.Format("Career/{0}", gsString.GradeCircleImgName(grade)));
                    m_RewardImage.sprite = UIManager.GetSprite(string.Format("Career/{0}", gsString.GradeIconImg(grade)));
                    break;

                default:
                    m_GradeCircle.gameObject.SetActive(false);

                    m_RewardImage.sprite = UIManager.GetItemSprite(rewardType, itemidx, false);
                    m_RewardImage.SetNativeSize();

                    if (Count == 0)
                    {
                        m_RewardCount.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_RewardCount.gameObject.SetActive(true);
                        m_RewardCount.text = string.Format("x{0}", Count);
                    }
                    break;
            }

            if (m_PackageBtn != null)
            {
                switch (rewardType)
                {
                    case eREWARD_TYPE.eREWARD_OK_GOODS:
                        GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(itemidx);
                        // Fashion items are looked up by their set ID and other items by 0; a
                        // found set hides the package button, otherwise the button opens the
                        // package UI for this goods.
                        FashionSet set = Singleton<FashionSetManager>.Instance.GetSet(goods.m_Item is ItemFashion ? ((ItemFashion)goods.m_Item).m_iSetID : 0);
                        if (set != null)
                        {
                            m_PackageBtn.gameObject.SetActive(false);
                        }
                        else
                        {
                            m_PackageBtn.gameObject.SetActive(true);
                            m_PackageBtn.onClick.RemoveAllListeners();
                            m_PackageBtn.onClick.AddListener(OnPackage); //Package UI 보여주기
                        }
                        break;

                    default:
                        m_PackageBtn.gameObject.SetActive(false);
                        break;
                }
            }
        }

        private void OnPackage()
        {
            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(m_itemIdx);
            UIManager.Instance.CreatePackageUI(goods, true);
        }
    }

    public QuestUI[] QuestList;


    /// <summary>
    /// Runs after other screens change state: rebuilds the shop list, reloads whichever tab is open
    /// (with the MAX tab it only clears the mark), refreshes the start stats and redraws the quest
    /// rows.
    /// </summary>
    public override void OnReflesh()
    {
        base.OnReflesh();
        Singleton<PlayShopMgr>.Instance.RefreshPlayShopItemList(true);
        Singleton<PlayShopMgr>.Instance.SetOpenAbility();

        SetScrollView(mCurrentTab);

        DistanceText.text = Singleton<CUnitManager>.Instance.GetDistanceString(Singleton<PlayShopMgr>.Instance.StartStat._nDist, "n1");
        ImpactText.text = string.Format("{0}%", Singleton<PlayShopMgr>.Instance.StartStat._nImpact);
        ControlText.text = string.Format("{0}%", Singleton<PlayShopMgr>.Instance.StartStat._nControl);

        // a quest confirmed since (its claim's answer) lights its star
        List<QuestData> list = Singleton<QuestManager>.Instance.GetQuestList(mTour.ID, 0);
        for (int i = 0; i < QuestList.Length; i++)
        {
            if (i >= list.Count) QuestList[i].SetEnable(false);
            else QuestList[i].SetQuest(list[i]);
        }
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    private void SetCourseExplanation()
    {
        // Both lookups run before either null check, and the course record picks the index record
        // through m_nCourseIndex.
        mCourseData = CCourseData.Instance.GetCourseData(mTour.m_CoursePreset);
        mCourseIndexData = CCourseData.Instance.GetCourseIndexData(mCourseData.m_nCourseIndex);

        if (mCourseIndexData == null)
        {
            Singleton<LogManager>.Instance.LogCrash("GetDescString - mCourseIndexData is null!!");
            return;
        }

        if (mCourseData == null)
        {
            Singleton<LogManager>.Instance.LogCrash("GetDescString - mCourseData is null!!");
            return;
        }

        float wind = 0;
        // Wind is averaged over the round's holes, each adding the midpoint of its min and max
        // velocity; holes wrap past 18, so start hole 16 with 4 holes reads indices 15, 16, 17 and
        // 0.
        for (int i = 0; i < mTour.m_byHoleCount; i++)
        {
            int hole = (mTour.m_byStartHole[LobbyActionMgr.Instance.SelectRoundIndex] - 1 + i) % 18;
            // C# % keeps the sign, so a start hole of 0 gives -1 on the first pass, and that hole
            // is skipped.
            if (hole < 0 || hole >= 18)
            {
                continue;
            }

            try
            {
                wind = wind + (mCourseData.m_CHoleData[hole].m_nMinWindVelocity + mCourseData.m_CHoleData[hole].m_nMaxWindVelocity) / 2.0f;
            }
            catch
            {
                Singleton<LogManager>.Instance.LogUnity("!!!!!!!!!!!!!!!!!!!!!!!!!!!! Hole : " + hole);
            }
        }
        // Midpoints 3, 5 and 4 over 3 holes average to 4, shown as "4.0".
        wind = wind / mTour.m_byHoleCount;

        string windString = string.Format("{0:0.0}", wind);

        Hole.text = string.Format("{0} {1} {2}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_154"), mTour.m_byHoleCount, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("TeeName_Initial"), mTour.m_byTee));
        Wind.text = string.Format("{0} {1}{2}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_158"), windString, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_159"));
        Temperature.text = string.Format("{0} {1}{2}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_156"), Singleton<CUnitManager>.Instance.GetTemperatureValue((float)mCourseData.m_nTemperature), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_157"));
    }

    public void EquipWindow(bool open)
    {
        // Kill(false) stops a running slide without completing it, so a close interrupted by an
        // open never fires OnEquipWindowCloseComplete and the list keeps its children.
        if (null != moveTween)
        {
            moveTween.Kill(false);
        }

        Rect safe = CUtil.Instance.GetSafeAreaRect_UGUI();
        EquipOpen = open;
        // Interactable changes at once, before the slide ends, so a closing panel stops taking
        // input immediately.
        EquipCanvas.interactable = EquipOpen;

        if (!open)
        {
            // Closing resets the tab to MAX, which hides the select mark, then slides to the same
            // parked X as Initalize over one second and clears the list's children when done.
            SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_MAX);

            moveTween = EquipObj.DOAnchorPosX(-EquipObj.rect.width - safe.x, 1f)
                          .OnComplete(OnEquipWindowCloseComplete);
        }
        else
        {
            // Opening refreshes the start stats shown in the panel, then slides back to the saved
            // open X.
            DistanceText.text = Singleton<CUnitManager>.Instance.GetDistanceString(Singleton<PlayShopMgr>.Instance.StartStat._nDist, "n1");
            ImpactText.text = string.Format("{0}%", Singleton<PlayShopMgr>.Instance.StartStat._nImpact);
            ControlText.text = string.Format("{0}%", Singleton<PlayShopMgr>.Instance.StartStat._nControl);

            moveTween = EquipObj.DOAnchorPosX(mEquipOpenPos, 1f);
        }
    }

    public void JoinGame()
    {
        int idx = LobbyActionMgr.Instance.DivisionID;
        int gameIdx = LobbyActionMgr.Instance.SelectGameIndex;

        // A -1 division or game index means nothing is selected, so it returns without a message.
        if (-1 == idx || -1 == gameIdx)
        {
            return;
        }

        bool checkJoinCondition = mTour.CheckJoinCondition();

        if (checkJoinCondition)
        {
            // The selection is saved and the game records requested before the start request goes
            // out.
            LobbyActionMgr.Instance.SaveSelectData();
            Singleton<CNetwork>.Instance.GAME_REQ_GAME_RECORD();
            Singleton<CNetwork>.Instance.GAME_REQ_GAME_RECORD_COURSE();

            // Multi tournaments create a room; single and world-career ones start directly with
            // the tournament ID and selected round. A world-career tournament of multi type takes
            // the room branch, since that test comes first.
            if (mTour.m_eGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_MULTI)
            {
                Singleton<CNetwork>.Instance.GAME_REQ_ROOM_CREATE();
            }
            else if (mTour.m_eGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_SINGLE || mTour.IsWorldCareer())
            {
                Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_START(mTour.ID, LobbyActionMgr.Instance.SelectRoundIndex);
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK("Check Join Condition", ConstEHeader.EHTYPE.MATCHUP_INFO_POPUP_CLOSE, null);
        }
    }

    public void OnMailOpen()
    {
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_MAIL_OPEN, string.Empty);
    }

    Tweener moveTween;
    Tweener markTweener;

    void OnEquipWindowCloseComplete()
    {
        EquipItemScrollView.ScrollView.ChildClear(false);
    }

    /// <summary>
    /// The slot buttons share one toggle: pressing the shown tab closes the panel, pressing another
    /// while open switches the list, and pressing any while closed opens the panel and then loads
    /// that list as it slides in.
    /// </summary>
    public void OnEquipClub()
    {
        if (mCurrentTab == UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_CLUB)
        {
            EquipWindow(false);
        }
        else if (EquipOpen)
        {
            SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_CLUB);
        }
        else
        {
            EquipWindow(true);
            SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_CLUB);
        }
    }
    public void OnEquipBag()
    {
        if (mCurrentTab == UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_CLUBBAG)
        {
            EquipWindow(false);
        }
        else if (EquipOpen)
        {
            SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_CLUBBAG);
        }
        else
        {
            EquipWindow(true);
            SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_CLUBBAG);
        }
    }
    public void OnEquipCover()
    {
        if (mCurrentTab == UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_COVER)
        {
            EquipWindow(false);
        }
        else if (EquipOpen)
        {
            SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_COVER);
        }
        else
        {
            EquipWindow(true);
            SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_COVER);
        }
    }
    public void OnEquipPin()
    {
        if (mCurrentTab == UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_PIN)
        {
            EquipWindow(false);
        }
        else if (EquipOpen)
        {
            SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_PIN);
        }
        else
        {
            EquipWindow(true);
            SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_PIN);
        }
    }
    public void OnEquipBall()
    {
        if (mCurrentTab == UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_BALL)
        {
            EquipWindow(false);
        }
        else if (EquipOpen)
        {
            SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_BALL);
        }
        else
        {
            EquipWindow(true);
            SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_BALL);
        }
    }

    public void SetScrollView(UI_PVPMatch_UGUI.eITEM_TYPE itemType)
    {
        // The previous mark is hidden and its pulse killed before a new one is chosen, so at most
        // one mark pulses.
        if (null != EquipSelectMark)
        {
            EquipSelectMark.gameObject.SetActive(false);
            markTweener.Kill(false);
        }
        switch (itemType)
        {
            case UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_CLUB:                
                // The shop's list is assigned as Data and then sorted in place with ItemComparer
                // before ReLoadData redraws the rows.
                EquipItemScrollView.Data = Singleton<PlayShopMgr>.Instance._listCurClubItems;
                Singleton<PlayShopMgr>.Instance._listCurClubItems.Sort(new ItemComparer());
                EquipItemScrollView.ReLoadData(true);

                EquipSelectMark = m_Club.SelectCheck;
                m_Club.SetActive();
                break;
            case UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_CLUBBAG:
                EquipItemScrollView.Data = Singleton<PlayShopMgr>.Instance._listCurClubBagItems;
                Singleton<PlayShopMgr>.Instance._listCurClubBagItems.Sort(new ItemComparer());
                EquipItemScrollView.ReLoadData(true);

                EquipSelectMark = m_Golfbag.SelectCheck;
                m_Golfbag.SetActive();
                break;
            case UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_COVER:
                EquipItemScrollView.Data = Singleton<PlayShopMgr>.Instance._listCurCoverItems;
                Singleton<PlayShopMgr>.Instance._listCurCoverItems.Sort(new ItemComparer());
                EquipItemScrollView.ReLoadData(true);

                EquipSelectMark = m_Cover.SelectCheck;
                m_Cover.SetActive();
                break;
            case UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_PIN:
                EquipItemScrollView.Data = Singleton<PlayShopMgr>.Instance._listCurPinItems;
                Singleton<PlayShopMgr>.Instance._listCurPinItems.Sort(new ItemComparer());
                EquipItemScrollView.ReLoadData(true);

                EquipSelectMark = m_Pin.SelectCheck;
                m_Pin.SetActive();
                break;
            case UI_PVPMatch_UGUI.eITEM_TYPE.eITEM_TYPE_BALL:
                EquipItemScrollView.Data = Singleton<PlayShopMgr>.Instance._listCurBallItems;
                Singleton<PlayShopMgr>.Instance._listCurBallItems.Sort(new ItemComparer());
                EquipItemScrollView.ReLoadData(true);

                EquipSelectMark = m_Ball.SelectCheck;
                m_Ball.SetActive();
                break;
            // Any other value, including eITEM_TYPE_MAX from a closing panel, leaves no mark
            // selected.
            default:
                if(null != EquipSelectMark)
                {
                    EquipSelectMark = null;
                }
                break;
        }
        // Stored even for MAX, which the OnEquip handlers then treat as no tab shown.
        mCurrentTab = itemType;

        if(null != EquipSelectMark)
        {
            EquipSelectMark.gameObject.SetActive(true);
            // The new mark pulses to 20% alpha and back each second until the next SetScrollView
            // kills it.
            markTweener = EquipSelectMark.DOColor(new Color(1f, 1f, 1f, 0.2f), 1.0f).SetLoops(-1, LoopType.Yoyo);
        }
    }

    public void OnClose()
    {
        // Back closes an open panel first; only a press while the panel is closed pops the popup.
        if (EquipOpen)
        {
            EquipWindow(!EquipOpen);
        }
        else
        {
            Pop(true);
        }
    }
}
