/*
 * Runs the monthly login bonus screen. The screen holds a grid of daily reward nodes, a play-time
 * progress line carrying time-bonus nodes, and one shared tooltip. OnEnter registers the screen in
 * the PlayBonusManager singleton and calls OnReflesh, which rebuilds everything in a fixed order.
 * That order is: delete old nodes, compute remaining times, build daily nodes and pick their
 * clips, build time-bonus nodes, then create the tooltip. Update moves the cart along the line
 * each frame and rewrites the time captions. Time-bonus nodes are told apart from other children
 * of the line only by their tag, and most state lives in PlayBonusManager.
 */
using NetMessage;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MonthlyLoginBonus : UIAutoLinkBase
{
    /// <summary>
    /// Every helper that walks m_ImgLine's children acts only on children with this tag, so other
    /// children of the line are left untouched.
    /// </summary>
    private const string TIME_BONUS_BUTTON_TAG_NAME = "TimeBonusButton";

    /// <summary>
    /// Parent of the daily nodes; MonthlyBonusNode.OnClick uses this grid's parent as the tooltip's
    /// parent.
    /// </summary>
    public GridLayoutGroup m_GroupDailyItems;

    /// <summary>
    /// Progress line. Its width becomes m_fLineSize, and time-bonus nodes are parented to it.
    /// </summary>
    public Image m_ImgLine;

    public TimeSpan m_TimeSpan;

    public UIText m_TextCartTimeCaption;

    public UIText m_TextMonthlyRemainTime;

    public UIText m_TextDailyRemainTime;

    public GameObject m_PlayTimeCart;

    public ToolTipControl m_ToolTip;

    /// <summary>
    /// -1 means no item selected. MonthlyBonusNode.OnClick passes it by ref, and OnExit restores
    /// it.
    /// </summary>
    public int m_nLastSelectedID = -1;

    /// <summary>
    /// Set in SetImg when today's receive clip starts and cleared by
    /// MonthlyBonusNode.SetAfterEnableAnimation. SetupNodeSetting hands it to each time-bonus node.
    /// </summary>
    public bool m_bIsPlayingRcvAnimation;

    /// <summary>
    /// Zero until InitPlayTimeBonus reads the line width, so Update keeps the cart at x = 0 before
    /// the first refresh.
    /// </summary>
    private float m_fLineSize;

    /// <summary>
    /// Set by OnEnter and cleared by the first receive clip in SetImg, so that clip plays at most
    /// once per entry into the screen.
    /// </summary>
    public bool m_bEnterTime;

    /// <summary>
    /// Stores two remaining times in PlayBonusManager: one until the zero time of the day after
    /// now, one until the time that GetMonthlyFirstDayTime returns for one month ahead. For
    /// example, at 21:30 the daily value is about 2h30m. Update never recomputes them, so the
    /// displayed texts keep these values until the next refresh.
    /// </summary>
    public void InitTimeSetting()
    {
        // 오늘 리셋 남은 시간
        DateTime lTodayTime = CUtil.Instance.GetDateZeroTime(Singleton<TimeManager>.Instance.GetCurrentTime().AddDays(1));
        Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime = Singleton<TimeManager>.Instance.GetRemainTime(lTodayTime);
        
        // 이번달이 지나기까지 남은 시간 
        // 다음달 1일
        DateTime lNextMonthTime = CUtil.Instance.GetMonthlyFirstDayTime(Singleton<TimeManager>.Instance.GetCurrentTime().AddMonths(1));
        Singleton<PlayBonusManager>.Instance.m_NextMonthFirstDayRemainTime = Singleton<TimeManager>.Instance.GetRemainTime(lNextMonthTime);
    }

    /// <summary>
    /// Builds the time-bonus nodes for the current group and applies their check marks and button
    /// states.
    /// </summary>
    public void InitPlayTimeBonus()
    {
        if (m_ImgLine != null && m_ImgLine.gameObject.GetComponent<RectTransform>() != null)
        {
            m_fLineSize = m_ImgLine.gameObject.GetComponent<RectTransform>().sizeDelta.x;
        }

        // Only the day of the month (1–31) is compared. When it differs from the last playing day,
        // the play minutes are reset to 0 and saved.
        if (Singleton<TimeManager>.Instance.GetCurrentTime().Day != Singleton<PlayBonusManager>.Instance.m_nLastPlayingDay)
        {
            Singleton<PlayBonusManager>.Instance.m_nPlayTimeMin = 0;
            Singleton<PlayBonusManager>.Instance.SavePlayTime();
        }

        // 리셋 타임 셋팅
        ResetTimeTextSetting();

        // 노드 생성
        int lCount = 0;
        // The list is walked from its end, and each new node is appended as the last child. The
        // first matching list entry therefore ends up as the last child of the line.
        for (int i = Singleton<PlayBonusManager>.Instance.m_ListTimeBonusInfo.Count - 1; 0 <= i; --i)
        {
            if (Singleton<PlayBonusManager>.Instance.m_ListTimeBonusInfo[i].m_nGroupIndex == Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nTimeBonusGroupIndex)
            {
                var lRes = "UIPrefab/LoginBonus/PlayTimeBonusNode";
                var lNodeAsset = ResourceLoader.Load(lRes) as GameObject;
                GameObject lNode = Instantiate(lNodeAsset);
                // Without this tag, SetupNodeSetting, SortNode, DeleteNodes and the animation
                // coroutine would not see the node.
                lNode.gameObject.tag = TIME_BONUS_BUTTON_TAG_NAME;
                lNode.transform.SetParent(m_ImgLine.gameObject.transform);
                lNode.transform.localPosition = Vector3.zero;
                lNode.transform.localScale = Vector3.one;
                lNode.GetComponent<PlayTimeBonusNode>().DataSetting(Singleton<PlayBonusManager>.Instance.m_ListTimeBonusInfo[i], m_fLineSize);
                lCount = lCount + 1;
            }
        }

        // 셋팅
        SetupNodeSetting();
    }

    public void InitToolTip()
    {
        DeleteToolTip();

        // 툴팁 프리팹 호출
        if (m_ToolTip == null)
        {
            var lRes = "UIPrefab/LoginBonus/m_ToolTip";
            var lToolTip = ResourceLoader.Load(lRes) as GameObject;
            GameObject lNode = Instantiate(lToolTip);
            m_ToolTip = lNode.GetComponent<ToolTipControl>();
            m_ToolTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Walks the children from last to first and numbers the tagged ones 0, 1, 2, …, which matches
    /// the list order set up by InitPlayTimeBonus. Nodes numbered below the received count show
    /// their check with "Check_00" hidden. For example, with three nodes and a count of 2, orders 0
    /// and 1 are checked and order 2 is not.
    /// </summary>
    public void SetupNodeSetting()
    {
        int iItorNode = 0;
        if (m_ImgLine != null)
        {
            for (int i = m_ImgLine.gameObject.transform.childCount - 1; 0 <= i; --i)
            {
                Transform child = m_ImgLine.gameObject.transform.GetChild(i);
                if (child.tag == TIME_BONUS_BUTTON_TAG_NAME)
                {
                    child.gameObject.GetComponent<PlayTimeBonusNode>().m_TimeBonusInfo.m_nNodeOrder = iItorNode;
                    if (Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_btTimeBonusRecvCount > iItorNode)
                    {
                        if (child.gameObject.GetComponent<PlayTimeBonusNode>().m_Check != null)
                        {
                            child.gameObject.GetComponent<PlayTimeBonusNode>().m_Check.SetActive(true);
                            child.gameObject.GetComponent<PlayTimeBonusNode>().m_Check.transform.Find("Check_00").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        if (child.gameObject.GetComponent<PlayTimeBonusNode>().m_Check != null)
                        {
                            child.gameObject.GetComponent<PlayTimeBonusNode>().m_Check.SetActive(false);
                        }
                    }

                    child.gameObject.GetComponent<PlayTimeBonusNode>().SetRewardButtun(m_bIsPlayingRcvAnimation);

                    ++iItorNode;
                }
            }
        }
    }

    /// <summary>
    /// Passes false to SetRewardButtun on every tagged node, whatever the animation flag is; it is
    /// called once the receive clip has finished.
    /// </summary>
    public void SetupRewardButtonNodeSetting()
    {
        if (m_ImgLine != null)
        {
            for (int i = m_ImgLine.gameObject.transform.childCount - 1; 0 <= i; --i)
            {
                Transform child = m_ImgLine.gameObject.transform.GetChild(i);
                if (child.tag == TIME_BONUS_BUTTON_TAG_NAME)
                {
                    child.gameObject.GetComponent<PlayTimeBonusNode>().SetRewardButtun(false);
                }
            }
        }
    }

    /// <summary>
    /// Moves each tagged node to the sibling index given by its m_nNodeOrder, so SetupNodeSetting
    /// must run first. The index counts every child of the line, tagged or not, and each order is
    /// logged at error level.
    /// </summary>
    public void SortNode()
    {
        if (m_ImgLine != null)
        {
            for (int i = m_ImgLine.gameObject.transform.childCount - 1; 0 <= i; --i)
            {
                Transform child = m_ImgLine.gameObject.transform.GetChild(i);
                if (child.tag == TIME_BONUS_BUTTON_TAG_NAME)
                {
                    Singleton<LogManager>.Instance.LogError(" ## node order : " + child.gameObject.GetComponent<PlayTimeBonusNode>().m_TimeBonusInfo.m_nNodeOrder);

                    child.SetSiblingIndex(child.gameObject.GetComponent<PlayTimeBonusNode>().m_TimeBonusInfo.m_nNodeOrder);
                }
            }
        }
    }

    /// <summary>
    /// Daily nodes are created in list order for the current daily group. SetImg runs last because
    /// it looks for the nodes this loop has just created.
    /// </summary>
    public void InitPlayDailyBonus()
    {
        for (int i = 0; i < Singleton<PlayBonusManager>.Instance.m_ListMonthlyBonusInfo.Count; ++i)
        {
            if (Singleton<PlayBonusManager>.Instance.m_ListMonthlyBonusInfo[i].m_nGroupIndex == (Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nDailyGroupIndex))
            {
                var lRes = "UIPrefab/LoginBonus/DailyBonusNode";
                var lNodeAsset = ResourceLoader.Load(lRes) as GameObject;
                GameObject lNode = Instantiate(lNodeAsset);
                lNode.transform.SetParent(m_GroupDailyItems.gameObject.transform);
                lNode.transform.localPosition = Vector3.zero;
                lNode.transform.localScale = Vector3.one;

                DailyBonusInfo lDailyBonusInfo = Singleton<PlayBonusManager>.Instance.m_ListMonthlyBonusInfo[i];
                // A null entry still gets a node, but without DataSetting; SetImg then skips that
                // node because it has no info.
                if (lDailyBonusInfo != null)
                {
                    lNode.GetComponent<MonthlyBonusNode>().DataSetting(lDailyBonusInfo);
                }
            }
        }

        SetImg();
    }

    /// <summary>
    /// The screen is registered before OnReflesh because MonthlyBonusNode.DataSetting copies the
    /// registered screen into each node.
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();

        m_bEnterTime = true;
        Singleton<PlayBonusManager>.Instance.m_CurrentMonthlyLoginBonusUI = this;
        OnReflesh();
    }

    /// <summary>
    /// InitTimeSetting must run before both builders, because MonthlyBonusNode.DataSetting and
    /// ResetTimeTextSetting read the remaining times it stores. Deleting first keeps nodes from
    /// piling up on repeated refreshes.
    /// </summary>
    public override void OnReflesh()
    {
        DeleteNodes();

        InitTimeSetting();

        InitPlayDailyBonus();

        InitPlayTimeBonus();

        InitToolTip();
    }

    private void Update()
    {
        // The cart's x is the line width times the play-time rate, for example 600 × 0.5 = 300;
        // its y is kept.
        float fLinePositionX = m_fLineSize * Singleton<PlayBonusManager>.Instance.CurrentTimeRate();
        m_PlayTimeCart.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(fLinePositionX, m_PlayTimeCart.gameObject.GetComponent<RectTransform>().anchoredPosition.y);

        // 진행시간 채워짐
        TimeSpan lPlayTimeSpan = TimeSpan.FromMinutes(Singleton<PlayBonusManager>.Instance.m_nPlayTimeMin);
        if (m_TextCartTimeCaption != null)
        {
            // TimeSpan.Hours leaves out whole days, so 95 minutes shows "01:35" while 1500 minutes
            // shows "01:00".
            m_TextCartTimeCaption.text = string.Format("{0:00}:{1:00}", lPlayTimeSpan.Hours, lPlayTimeSpan.Minutes);
        }

        // 리셋 타임 셋팅
        ResetTimeTextSetting();
    }

    /// <summary>
    /// Daily text: at one hour or more, "Daily_Reset_Time_1" gets hours and minutes; below that,
    /// "Daily_Reset_Time_2" gets minutes only.
    /// </summary>
    private void ResetTimeTextSetting()
    {
        // 리셋 남은시간 표시
        // 조건에 따라 다른 표현
        if (Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.TotalHours >= 1)
        {
            // 시간 > 1 경우 hh:mm
            m_TextDailyRemainTime.text = String.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Daily_Reset_Time_1"),
                Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Hours,
                Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Minutes);
        }
        else if (Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.TotalHours < 1)
        {
            // 시간 < 1 , 분 > 1 경우 mm
            m_TextDailyRemainTime.text = String.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Daily_Reset_Time_2"),
                Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Minutes);
        }
        else if (Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Minutes < 1)
        {
            // 분 < 1 경우 1m
            m_TextDailyRemainTime.text = String.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Daily_Reset_Time_2"), 0);
        }

        // Monthly text: at one day or more, "Monthly_Reset_Time_1" gets days, hours and minutes,
        // so 3d4h5m passes 3, 4 and 5. Below one day, "Monthly_Reset_Time_2" gets hours and
        // minutes.
        if (Singleton<PlayBonusManager>.Instance.m_NextMonthFirstDayRemainTime.TotalDays >= 1)
        {
            // 일 > 1 경우 d:hh:mm
            m_TextMonthlyRemainTime.text = String.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Monthly_Reset_Time_1"),
                Singleton<PlayBonusManager>.Instance.m_NextMonthFirstDayRemainTime.Days,
                Singleton<PlayBonusManager>.Instance.m_NextMonthFirstDayRemainTime.Hours,
                Singleton<PlayBonusManager>.Instance.m_NextMonthFirstDayRemainTime.Minutes);
        }
        else if (Singleton<PlayBonusManager>.Instance.m_NextMonthFirstDayRemainTime.TotalDays < 1)
        {
            // 다음날 < 1 , 시간 > 1 경우 hh:mm
            m_TextMonthlyRemainTime.text = String.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Monthly_Reset_Time_2"),
                Singleton<PlayBonusManager>.Instance.m_NextMonthFirstDayRemainTime.Hours,
                Singleton<PlayBonusManager>.Instance.m_NextMonthFirstDayRemainTime.Minutes);
        }
        else if (Singleton<PlayBonusManager>.Instance.m_NextMonthFirstDayRemainTime.TotalHours < 1)
        {
            // 시간 < 1 , 분 > 1 경우 mm
            m_TextMonthlyRemainTime.text = String.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Monthly_Reset_Time_3"),
                Singleton<PlayBonusManager>.Instance.m_NextMonthFirstDayRemainTime.Minutes);
        }
        else if (Singleton<PlayBonusManager>.Instance.m_NextMonthFirstDayRemainTime.Minutes < 1)
        {
            // 분 < 1 경우 1m
            m_TextMonthlyRemainTime.text = String.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Monthly_Reset_Time_3"), 0);
        }
    }

    /// <summary>
    /// Leaves PlayBonusManager.m_CurrentMonthlyLoginBonusUI as it is; only Close clears it.
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();

        m_bEnterTime = false;
        DeleteNodes();

        DeleteToolTip();

        m_nLastSelectedID = -1;
    }

    public void DeleteNodes()
    {
        if (m_ImgLine != null)
        {
            for (int i = m_ImgLine.gameObject.transform.childCount - 1; 0 <= i; --i)
            {
                if (m_ImgLine.gameObject.transform.GetChild(i).gameObject.transform.tag == TIME_BONUS_BUTTON_TAG_NAME)
                {
                    // DestroyImmediate removes the child at once, and walking backwards keeps the
                    // remaining indices valid while the child count shrinks.
                    GameObject.DestroyImmediate(m_ImgLine.gameObject.transform.GetChild(i).gameObject);
                }
            }
        }

        // 일일 보상 아이템 노드 모두 제거
        if (m_GroupDailyItems != null)
        {
            foreach (Transform child in m_GroupDailyItems.gameObject.transform)
            {
                // Destroy is deferred to the end of the frame, so in the same frame the old daily
                // nodes are still children of the grid.
                Destroy(child.gameObject);
            }
        }
    }

    /// <summary>
    /// Pops the screen and drops its registration. With a reserved reward, both first and comeback
    /// group indices at 0 open the VIP daily bonus for VIP members only. Any other value of either
    /// index pushes the newcomer bonus screen.
    /// </summary>
    public void Close()
    {
        UIManager.Instance.Pop();
        Singleton<PlayBonusManager>.Instance.m_CurrentMonthlyLoginBonusUI = null;

        // 보상받은 항목이 하나라도 있으면 출력
        if (Singleton<PlayBonusManager>.Instance.m_bReservedReward)
        {
            if (Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nFirstGroupIndex == 0 && Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nComebackGroupIndex == 0)
            {
                if (Singleton<VIPManager>.Instance.IsVipMember(true))
                {
                    UIManager.Instance.CreateDailyBonus(UI_DailyBonus.eDailyBonusType.VIP);
                }
            }
            else
            {
                UIManager.Instance.Push<NewComerPlayBonus>("LoginBonus/NewComerLoginBonus");
            }
        }
    }

    public void SetImg()
    {
        // 현재 일자 찾아서 버튼 이미지 교체
        if (m_GroupDailyItems != null)
        {
            foreach (Transform child in m_GroupDailyItems.gameObject.transform)
            {
                MonthlyBonusNode lMonthlyBonusNode = child.gameObject.GetComponent<MonthlyBonusNode>();
                if (lMonthlyBonusNode != null && lMonthlyBonusNode.GetDailyBonusInfo() != null)
                {
                    // The node whose day equals the received count is today's node; with a count
                    // of 5, that is day 5.
                    bool isAnimePlaying = (lMonthlyBonusNode.GetDailyBonusInfo().m_nDay == Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_btDailyRecvCount);

                    if (isAnimePlaying)
                    {
                        // The receive clip plays only with a reserved reward on the first pass
                        // after OnEnter. Later passes give today's node the plain clip and force
                        // its stamp on.
                        if (Singleton<PlayBonusManager>.Instance.m_bReservedReward && m_bEnterTime)
                        {
                            m_bIsPlayingRcvAnimation = true;
                            if (lMonthlyBonusNode.GetDailyBonusInfo().m_bSpecialItem)
                            {
                                lMonthlyBonusNode.GetAnimation().Play("LoginBonus_Daily_btn_today_special");
                            }
                            else
                            {
                                lMonthlyBonusNode.GetAnimation().Play("LoginBonus_Daily_btn_today_normal");
                            }

                            m_bEnterTime = false;
                        }
                        else
                        {
                            // 스페셜 앤 노멀 분리
                            if (lMonthlyBonusNode.GetDailyBonusInfo().m_bSpecialItem)
                            {
                                lMonthlyBonusNode.GetAnimation().Play("LoginBonus_Daily_btn_special");
                            }
                            else
                            {
                                lMonthlyBonusNode.GetAnimation().Play("LoginBonus_Daily_btn_normal");
                            }

                            if (lMonthlyBonusNode.m_StampCheck != null)
                            {
                                lMonthlyBonusNode.m_StampCheck.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        // 스페셜 앤 노멀 분리
                        if (lMonthlyBonusNode.GetDailyBonusInfo().m_bSpecialItem)
                        {
                            lMonthlyBonusNode.GetAnimation().Play("LoginBonus_Daily_btn_special");
                        }
                        else
                        {
                            lMonthlyBonusNode.GetAnimation().Play("LoginBonus_Daily_btn_normal");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reapplies each node's time text from the stored remaining time without recomputing it.
    /// </summary>
    public void ResetTimeTextUntilNextDay()
    {
        // 일일 보상 아이템 내부 남은시간 재셋팅
        if (m_GroupDailyItems != null)
        {
            foreach (Transform child in m_GroupDailyItems.gameObject.transform)
            {
                MonthlyBonusNode lMonthlyBonusNode = child.gameObject.GetComponent<MonthlyBonusNode>();
                if (lMonthlyBonusNode != null)
                {
                    lMonthlyBonusNode.UntilNextDayTimeTextSetting();
                }
            }
        }
    }

    /// <summary>
    /// Must be started as a coroutine. Each tagged node whose rate threshold is at or below the
    /// current rate gets its animation object activated and played. The 0.25 s wait follows every
    /// tagged node, reached or not, so four nodes take 1 s.
    /// </summary>
    public IEnumerator DoPlayTimeBonusAnimations()
    {
        if (m_ImgLine != null)
        {
            for (int i = m_ImgLine.gameObject.transform.childCount - 1; 0 <= i; --i)
            {
                Transform lChild = m_ImgLine.gameObject.transform.GetChild(i);
                if (lChild != null && lChild.tag == TIME_BONUS_BUTTON_TAG_NAME)
                {
                    var lPlayTimeBonusNode = lChild.gameObject.GetComponent<PlayTimeBonusNode>();
                    if (lPlayTimeBonusNode != null && lPlayTimeBonusNode.m_fPlayTimeRate <= Singleton<PlayBonusManager>.Instance.CurrentTimeRate())
                    {
                        if (lPlayTimeBonusNode.GetEnbleAnimation().gameObject.activeSelf == false)
                        {
                            lPlayTimeBonusNode.GetEnbleAnimation().gameObject.SetActive(true);
                        }

                        lPlayTimeBonusNode.GetEnbleAnimation().Play();
                    }

                    yield return new WaitForSeconds(0.25f);
                }
            }
        }
    }

    /// <summary>
    /// Nulling the field lets InitToolTip create a new tooltip. Because InitToolTip calls this
    /// first, every refresh instantiates a new one.
    /// </summary>
    public void DeleteToolTip()
    {
        if (m_ToolTip != null)
        {
            Destroy(m_ToolTip.gameObject);
            m_ToolTip = null;
        }
    }
}
