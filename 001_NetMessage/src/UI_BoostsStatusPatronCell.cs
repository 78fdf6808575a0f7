/*
 * Fills one patron-boost status row from a PatronInfoData: the boost count against the schedule's
 * maximum, three mode-dependent statistics, a seven-point ranking graph and up to two reward
 * slots. SetData looks up the schedule's BoostBaseData in BoostManager and stops early if either
 * the data or the schedule is missing. It then runs SetMode, the graph sizing, SetGraph and
 * SetReward in that order. SetGraph depends on m_UILine.uvRect, which SetData copies from the
 * graph container just before the call. The reward button is enabled only while
 * pData.CheckRewardDate() holds, and OnReward repeats that check before sending the claim for the
 * row's schedule.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using NetMessage;
using UnityEngine.Networking.PlayerConnection;

public class UI_BoostsStatusPatronCell : InfinityCell
{
    private PatronInfoData pData;
    public UILineRenderer m_UILine;
    /// <summary>
    /// One dot per graph day. SetGraph positions and labels the entries up to the last valid
    /// ranking and hides the rest.
    /// </summary>
    public GameObject[] m_lstDot = new GameObject[7];
    public UIText[] m_txtInfo = new UIText[3];
    public UIText[] m_txtInfoName = new UIText[3];
    public GameObject m_objGragh;
    public UIText[] m_lstDay = new UIText[7];
    public GameObject[] m_objReward = new GameObject[2];
    public UnityEngine.UI.Image[] m_imgReward = new UnityEngine.UI.Image[2];
    public UIText[] m_txtReward = new UIText[2];
    public GameObject m_objResultFlag;
    public UIText m_txtTitle;
    public UIText m_txtStatus;
    public UIText m_txtBoostCnt;
    public UnityEngine.UI.Button m_btnReward;
    private float m_fGraphHeight;
    private float m_fGraphWidth;
    /// <summary>
    /// Only the starting divisor for the vertical scale. SetGraph replaces it with the range of the
    /// valid rankings before any dot is placed.
    /// </summary>
    public int GraphMax = 30;
    public override void SetData(params object[] data)
    {
        // The base SetData runs before the null checks, so it receives the data even when this
        // cell returns early.
        base.SetData(data);

        pData = data[0] as PatronInfoData;

        // On null data or an unknown schedule the method returns before any text, graph or button
        // is updated, so the cell keeps what it showed before.
        if (pData == null)
            return;

        BoostBaseData boostData = Singleton<BoostManager>.Instance.GetBoostDatawithID(pData.m_iScheduleID);

        if (boostData == null)
            return;

        // Shows the row's boost count against the schedule's MaxPatron, for example 3/10.
        m_txtBoostCnt.text = string.Format("{0}/{1}", pData.m_iBoostCnt, boostData.MaxPatron);

        SetMode();
        m_fGraphHeight = m_objGragh.GetComponent<RectTransform>().rect.height;
        m_fGraphWidth = m_objGragh.GetComponent<RectTransform>().rect.width;
        // The line's uvRect must be set before SetGraph, because its width gives the horizontal
        // step and its height gives the vertical scale.
        m_UILine.uvRect = m_objGragh.GetComponent<RectTransform>().rect;
        for(int i = 1; i <= 7; i++)
        {
            // Day labels are numbered 1 to 7, while the arrays are indexed 0 to 6.
            m_lstDay[i - 1].text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_12"), i);
        }
        SetGraph();

        SetReward();

        m_objResultFlag.SetActive(false);
        m_btnReward.interactable = pData.CheckRewardDate();
        OnReflesh();
    }

    /// <summary>
    /// Fetches the schedule data again itself, so when the schedule is missing every label and
    /// value becomes a dash.
    /// </summary>
    private void SetMode()
    {
        BoostBaseData boostData = Singleton<BoostManager>.Instance.GetBoostDatawithID(pData.m_iScheduleID);

        if(boostData == null)
        {
            m_txtStatus.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_11"), "-");
            m_txtTitle.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_10"), "-");
            for (int i = 0; i < m_txtInfo.Length; i++)
            {
                m_txtInfo[i].text = "-";
                m_txtInfoName[i].text = "-";
            }
            return;
        }

        m_txtTitle.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_10"),
                Singleton<LocalizedMgr>.Instance.GetLocalText(boostData.GetTitle()));

        // Each mode picks its own three label keys. A value shows as a dash unless m_iInfo1 lies
        // between 1 and 999998, and that same m_iInfo1 test decides all three values in a row.
        // Modes with only two statistics put a dash in the third slot. Modes not listed keep the
        // previous labels and values.
        switch (boostData.m_eGameMode)
        {
            case eGAME_MODE_.RANK_MATCH_NORMAL:
                {
                    m_txtInfoName[0].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_13");
                    m_txtInfoName[1].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_14");
                    m_txtInfoName[2].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_15");

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[0].text = "-";
                    else
                        m_txtInfo[0].text = pData.m_iInfo1.ToString();

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[1].text = "-";
                    else
                        m_txtInfo[1].text = pData.m_iInfo2.ToString();


                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[2].text = "-";
                    else
                        m_txtInfo[2].text = pData.m_iInfo3.ToString();
                }
                break;
            case eGAME_MODE_.RANK_MATCH_RATING:
                {
                    m_txtInfoName[0].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_17");
                    m_txtInfoName[1].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_18");
                    m_txtInfoName[2].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_16");

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[0].text = "-";
                    else
                        m_txtInfo[0].text = pData.m_iInfo1.ToString();

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[1].text = "-";
                    else
                        m_txtInfo[1].text = pData.m_iInfo2.ToString();


                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[2].text = "-";
                    else
                        m_txtInfo[2].text = pData.m_iInfo3.ToString();
                }
                break;
            case eGAME_MODE_.CAREER_MATCH_NORMAL:
                {
                    m_txtInfoName[0].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_20");
                    m_txtInfoName[1].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_21");
                    m_txtInfoName[2].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_22");

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[0].text = "-";
                    else
                        m_txtInfo[0].text = pData.m_iInfo1.ToString();

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[1].text = "-";
                    else
                        m_txtInfo[1].text = pData.m_iInfo2.ToString();


                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[2].text = "-";
                    else
                        m_txtInfo[2].text = pData.m_iInfo3.ToString();
                }
                break;
            case eGAME_MODE_.CAREER_MATCH_ADVANCED:
                {
                    m_txtInfoName[0].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_13");
                    m_txtInfoName[1].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_14");
                    m_txtInfoName[2].text = "-";

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[0].text = "-";
                    else
                        m_txtInfo[0].text = pData.m_iInfo1.ToString();

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[1].text = "-";
                    else
                        m_txtInfo[1].text = pData.m_iInfo2.ToString();
                    m_txtInfo[2].text = "-";
                }
                break;
            case eGAME_MODE_.CAREER_MATCH_MANAGER:
                {
                    m_txtInfoName[0].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_24");
                    m_txtInfoName[1].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_25");
                    m_txtInfoName[2].text = "-";

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[0].text = "-";
                    else
                        m_txtInfo[0].text = pData.m_iInfo1.ToString();

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[1].text = "-";
                    else
                        m_txtInfo[1].text = pData.m_iInfo2.ToString();
                    m_txtInfo[2].text = "-";
                }
                break;
            // The three custom match grades share one layout.
            case eGAME_MODE_.CUSTOM_MATCH_PRO:
            case eGAME_MODE_.CUSTOM_MATCH_MASTER:
            case eGAME_MODE_.CUSTOM_MATCH_WORLD:
                {
                    m_txtInfoName[0].text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1891");
                    m_txtInfoName[1].text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Rankinginfo1");
                    m_txtInfoName[2].text = "-";

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[0].text = "-";
                    else
                        m_txtInfo[0].text = pData.m_iInfo1.ToString();

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[1].text = "-";
                    else
                        m_txtInfo[1].text = pData.m_iInfo2.ToString();
                    m_txtInfo[2].text = "-";
                }
                break;
            case eGAME_MODE_.SPECIAL_MATCH:
                {
                    m_txtInfoName[0].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_27");
                    m_txtInfoName[1].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_28");
                    m_txtInfoName[2].text = Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_16");

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[0].text = "-";
                    else
                        m_txtInfo[0].text = pData.m_iInfo1.ToString();

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[1].text = "-";
                    else
                        m_txtInfo[1].text = pData.m_iInfo2.ToString();

                    if (pData.m_iInfo1 <= 0 || pData.m_iInfo1 >= 999999)
                        m_txtInfo[2].text = "-";
                    else
                        m_txtInfo[2].text = pData.m_iInfo3.ToString();
                }
                break;
        }

        // The status line reuses the first label chosen in the switch, so it must run after the
        // switch.
        m_txtStatus.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_11"), m_txtInfoName[0].text);
    }

    /// <summary>
    /// Plots pData.m_iRankingGraph as dots and a line. Values of 0 or less, and of 999999 or more,
    /// count as missing, and lower values are drawn higher.
    /// </summary>
    private void SetGraph()
    {
        int min_year = GraphMax;
        // Seven points over six gaps, so index 6 lands at the full width.
        float x = m_UILine.uvRect.width / 6;
        float y = m_UILine.uvRect.height / min_year;
        float[] graph_position = new float[m_lstDot.Length];

        int data_cnt = 0;
        int data_sum = 0;
        int data_min = int.MaxValue;
        int data_max = int.MinValue;
        int data_start = -1;
        int data_end = -1;

        // Records the first valid index and the minimum and maximum of all valid values; missing
        // entries are skipped.
        for (int i = 0; i < pData.m_iRankingGraph.Length; i++)
        {
            if (pData.m_iRankingGraph[i] <= 0 || pData.m_iRankingGraph[i] >= 999999)
                continue;

            if (data_start == -1)
            {
                data_start = i;
                data_end = data_start;
            }
            else
                if (data_end != -1)
            {
                data_end++;
            }

            if (data_min >= pData.m_iRankingGraph[i])
                data_min = pData.m_iRankingGraph[i];
            if (data_max <= pData.m_iRankingGraph[i])
                data_max = pData.m_iRankingGraph[i];

            data_sum += pData.m_iRankingGraph[i];
        }

        if (data_start == -1)
        {
            data_cnt = 0;
            data_start = -1;
            data_end = -1;
        }
        else
        {
            data_cnt = data_end - data_start + 1;
        }

        data_end = -1;
        // Scans from the end to find the last valid index. The line gets data_end + 1 points, so
        // with no valid value it gets none and every dot is hidden.
        for (int i = pData.m_iRankingGraph.Length-1; i >= 0; i--)
        {
            if (pData.m_iRankingGraph[i] <= 0 || pData.m_iRankingGraph[i] >= 999999)
                continue;

            if (data_end == -1)
            {
                data_end = i;
                break;
            }
        }

        // The vertical range is max minus min. When all valid values are equal it is set to 2, so
        // the divisor is never zero.
        min_year = data_max - data_min;
        if(min_year <= 0)
            min_year = 2;

        y = m_UILine.uvRect.height / min_year;
        
        int j = 0;
        m_UILine.Points = new Vector2[data_end+1];
        for (int i = 0; i < m_lstDot.Length; i++)
        {
            if (m_UILine.Points.Length == 0 || data_end < i)
            {
                m_lstDot[i].SetActive(false);
                continue;
            }
            
            if (pData.m_iRankingGraph[i] <= 0 || pData.m_iRankingGraph[i] >= 999999)
            {
                // Missing entries inside the plotted span sit at the bottom and show the
                // placeholder label.
                graph_position[i] = 0;
            }
            else
            {
                // Worked example: height 100 and valid values from 3 to 8 give a range of 5 and a
                // step of 20. Value 3 is drawn at 20 × (5 − 0) = 100, the top, and value 8 at 20 ×
                // (5 − 5) = 0, the bottom. With all values equal the range becomes 2 and every
                // point sits at the top.
                graph_position[i] = y * (min_year - (pData.m_iRankingGraph[i] - data_min));
            }
            m_lstDot[i].SetActive(true);

            m_lstDot[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(x*i, graph_position[i]);

            if (pData.m_iRankingGraph[i] <= 0 || pData.m_iRankingGraph[i] >= 999999)
                m_lstDot[i].transform.Find("UIText").GetComponent<UIText>().text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_795");
            else
                m_lstDot[i].transform.Find("UIText").GetComponent<UIText>().text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2523"), pData.m_iRankingGraph[i]);

            // Colour is relative to the first day's value: greater, smaller and equal values each
            // get a fixed tint. This comparison also runs when that first entry is missing.
            if (pData.m_iRankingGraph[i] > pData.m_iRankingGraph[0])
            {
                m_lstDot[i].transform.Find("UIText").GetComponent<UIText>().color = new Color(0.745f, 0.86f, 0.257f);
            }
            else if (pData.m_iRankingGraph[i] < pData.m_iRankingGraph[0])
            {
                m_lstDot[i].transform.Find("UIText").GetComponent<UIText>().color = new Color(0.86f, 0.235f, 0.078f);
            }
            else
            {
                m_lstDot[i].transform.Find("UIText").GetComponent<UIText>().color = new Color(1.0f, 0.68f, 0.0f);
            }

            // Points is filled at the same index as its dot, so the line and the dots share
            // coordinates. Dots after data_end are skipped, and Points has no slot for them.
            m_UILine.Points[i] = new Vector2(x * i, graph_position[i]);
        }
    }
    
    /// <summary>
    /// Called from SetData, and can be called again later to re-evaluate the claim date without
    /// rebuilding the row.
    /// </summary>
    public void OnReflesh()
    {
        m_btnReward.interactable = pData.CheckRewardDate();
    }

    private void SetReward()
    {
        // Rewards depend on both the schedule and the row's boost count.
        PatronRewardData PRD = Singleton<BoostManager>.Instance.GetPatronRewardData(pData.m_iScheduleID, pData.m_iBoostCnt);

        if(PRD == null || PRD.m_lstRewardData == null || PRD.m_lstRewardData.Count <= 0)
        {
            for (int i = 0; i < m_objReward.Length; i++)
            {
                m_objReward[i].SetActive(false);
            }
            return;
        }

        // Only as many slots as there are rewards are shown; with one reward, the second slot is
        // hidden.
        for (int i = 0; i < m_objReward.Length; i++)
        {
            if (i < PRD.m_lstRewardData.Count)
            {
                m_objReward[i].SetActive(true);
                m_imgReward[i].sprite = UIManager.GetItemSprite(PRD.m_lstRewardData[i].RewardType, PRD.m_lstRewardData[i].RewardValue);
                // The displayed amount is the reward amount divided by Daily_Divide: an amount of
                // 70 with a divisor of 7 shows x10.
                m_txtReward[i].text = string.Format("x{0}", PRD.m_lstRewardData[i].RewardAmount/ PRD.Daily_Divide);
                m_txtReward[i].color = UIManager.GetItemTextColor(PRD.m_lstRewardData[i].RewardType);
            }else
                m_objReward[i].SetActive(false);
        }
    }

    public void OnReward()
    {
        // Claims only when the reward date check passes, which matches the button's interactable
        // state.
        if (!pData.CheckRewardDate()) return;
        // The row's data is stored on BoostManager before the request is sent, so it is available
        // there while the claim is in flight.
        Singleton<BoostManager>.Instance.SendPatronRewardInfo = pData;
        Singleton<CNetwork>.Instance.GAME_REQ_BOOST_RECV_PATRON_REWARD(pData.m_iScheduleID);
    }
}
