/*
 * Drives the boost ticket box panel. It shows which grade tier's ticket the player earns, enables
 * the take button only while the boost ticket is receivable and the player is at least pro grade,
 * and otherwise counts down to the next reward. Init refreshes the grade UI, stores the player's
 * last receive timestamp plus five seconds in GradeWeeklyRewardManager, and starts the Timer
 * coroutine, which polls every half second. Near the end of the countdown DoReflesh schedules one
 * OnReflesh through ScheduleMgr; m_bOnceReset stops this from repeating until the ticket becomes
 * receivable again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

using NetMessage;

public class UI_BoostTicketBoxMain : UIBase
{
    public GameObject m_objGradePro;
    public GameObject m_objGradeNational;
    public GameObject m_objGradeMaster;
    public GameObject m_objGradeWorld;

    public GameObject m_objTimer;
    public UnityEngine.UI.Button m_btnTaken;

    public UIText m_TextTimeCaption;
    public UIText m_TextInfo;

    /// <summary>
    /// Set once a refresh has been scheduled at the end of the countdown. Timer clears it once the
    /// ticket becomes receivable.
    /// </summary>
    private bool m_bOnceReset = false;                      // 한번만 리플레쉬 시켜 준다(0초가 될때)

    private bool m_bEnableTicketUsingButton = false;

    public void Init()
    {
        OnReflesh();

        // 정규화 시간 넣기
        NetMessage.DBTIMESTAMP dbTime = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.boostTicketRecvDate;
        // The DBTIMESTAMP fields go straight into the DateTime constructor, so an out-of-range
        // part throws ArgumentOutOfRangeException.
        DateTime time = new DateTime(dbTime.year, dbTime.month, dbTime.day, dbTime.hour, dbTime.minute, dbTime.second);
        Singleton<GradeWeeklyRewardManager>.Instance.m_LastRewardReceivedTime_Boost = time.AddSeconds(5);

        SetUpGradeUI();
        // The coroutine is started by name, so the string must match the Timer method. It loops
        // until the GameObject is deactivated or this component is destroyed.
        StartCoroutine("Timer");
    }

    public void OnTake()
    {
        BoostGradeTicketData BGTData = Singleton<GradeWeeklyRewardManager>.Instance.GetMyBoostTicketInfoData();
        if (Singleton<GradeWeeklyRewardManager>.Instance.IsReceiveState(GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_BOOST))
        {
            // Players below CG_PRO never send the request; they get the not-yet message instead.
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade >= (int)eCHAR_GRADE.CG_PRO)
            {
                //프로 / 전국 등급 체크
                if (BGTData.m_nItemCountMax < Singleton<BoostManager>.Instance.MyBoostTicket + BGTData.m_nItemBonusCount)
                {
                    string szErrorMsg = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Error_04"),
                    BGTData.m_nItemCountMax);

                    CUtil.Instance.CreateMessageBoxOK(szErrorMsg, ConstEHeader.EHTYPE.EHEAD_GAME_INVALIDATION);
                    return;
                }

                Singleton<CNetwork>.Instance.GAME_REQ_BOOST_TICKET_RECV();
            }
            else
            {
                CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("NERR_NO_REWARD_YET"), ConstEHeader.EHTYPE.EHEAD_GAME_INVALIDATION);
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("Grade_Reward_Get_Not"), ConstEHeader.EHTYPE.EHEAD_GAME_INVALIDATION);
        }
    }

    public override void OnReflesh()
    {
        base.OnReflesh();
        SetUpGradeUI();
    }

    private IEnumerator Timer()
    {
        while (true)
        {
            // While the ticket is receivable the countdown is hidden and the one-shot refresh flag
            // is re-armed for the next cycle.
            if (Singleton<GradeWeeklyRewardManager>.Instance.IsReceiveState(GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_BOOST))
            {
                m_objTimer.SetActive(false);
                m_bOnceReset = false;
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                m_objTimer.SetActive(true);
                System.TimeSpan lTimeSpan = Singleton<GradeWeeklyRewardManager>.Instance.GetRemainNextRewardTime(GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_TOUR);
                string lStrTime = string.Empty;

                // Spans of 24 hours or more use the format with days; shorter spans drop the day
                // count. So 26 hours shows as 1 day 2 hours, and 23 hours shows as 23 hours.
                if (lTimeSpan.TotalHours >= 24)
                {
                    lStrTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_632", false), lTimeSpan.Days, lTimeSpan.Hours, lTimeSpan.Minutes, lTimeSpan.Seconds);
                }
                else
                {
                    lStrTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_633", false), lTimeSpan.Hours, lTimeSpan.Minutes, lTimeSpan.Seconds);
                }

				// With a half-second poll this condition can be true on several ticks in a row,
				// which is why DoReflesh guards against scheduling twice.
				if(lTimeSpan.TotalSeconds <= 1f)
				{
					DoReflesh();
				}
				
                m_TextTimeCaption.text = lStrTime;

                yield return new WaitForSeconds(0.5f);
            }
        }
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public void DoReflesh()
    {
        if (!m_bOnceReset)
        {
            // Schedules OnReflesh through ScheduleMgr with 1000 as the delay argument instead of
            // refreshing at once.
            Singleton<ScheduleMgr>.Instance.AddFunc(OnReflesh, 1000, false);
            m_bOnceReset = true;
        }
    }

    /// <summary>
    /// Always clears all four tier groups first, then lights only the player's tier. Below pro,
    /// nothing is lit.
    /// </summary>
    public void SetUpGradeUI()
    {
        Singleton<LogManager>.Instance.Log("#### Do reflesh ####");
        NetMessage.eCHAR_GRADE userGrade = (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;

        SetGradeUIAllOff();

        if ((int)userGrade < (int)eCHAR_GRADE.CG_PRO)
        {
            // NoOp: (아무짓도 하지 않음)
        }
        else
        {
            SetGradeUI(userGrade, true);
        }

        // The take button needs both conditions: the boost ticket is in its receivable state and
        // the grade is at least CG_PRO.
        if (Singleton<GradeWeeklyRewardManager>.Instance.IsReceiveState(GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_BOOST))
        {
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade >= (int)eCHAR_GRADE.CG_PRO)
            {
                // 버튼을 활성화
                m_btnTaken.interactable = true;
            }
            else
            {
                // 버튼을 비활성화
                m_btnTaken.interactable = false;
            }
        }
        else
        {
            // 버튼을 비활성화
            m_btnTaken.interactable = false;
        }
    }

    /// <summary>
    /// Semipro grades share the group of their tier. Grades below CG_PRO, and any grade not listed,
    /// have no group and leave the UI untouched.
    /// </summary>
    public void SetGradeUI(NetMessage.eCHAR_GRADE grade, bool aOn)
    {
        GameObject lObjGrade = null;
        if ((int)grade < (int)eCHAR_GRADE.CG_PRO)
        {
            // NoOp: (아무짓도 하지 않음)
        }
        else if (grade == eCHAR_GRADE.CG_PRO)
        {
            lObjGrade = m_objGradePro;
        }
        else if ((grade == eCHAR_GRADE.CG_NATIONAL) || (grade == eCHAR_GRADE.CG_NATIONAL_SEMIPRO))
        {
            lObjGrade = m_objGradeNational;
        }
        else if ((grade == eCHAR_GRADE.CG_WORLD) || (grade == eCHAR_GRADE.CG_WORLD_SEMIPRO))
        {
            lObjGrade = m_objGradeWorld;
        }
        else if ((grade == eCHAR_GRADE.CG_MASTER) || (grade == eCHAR_GRADE.CG_MASTER_SEMIPRO))
        {
            lObjGrade = m_objGradeMaster;
        }

        if (lObjGrade == null)
        {
            return;
        }
        SetGradeUISwitch(lObjGrade, grade, aOn);
    }

    /// <summary>
    /// Looks up children by the names on, off, ticket_image and ticket_num. The prefab must keep
    /// these names, or Find returns null and the next access throws.
    /// </summary>
    public void SetGradeUISwitch(GameObject aGradeUI, NetMessage.eCHAR_GRADE grade, bool aOn)
    {
        Transform lUIOn = aGradeUI.transform.Find("on");
        Transform lUIOff = aGradeUI.transform.Find("off");

        BoostGradeTicketData BGTData = Singleton<BoostManager>.Instance.GetBoostGradeTicketData(grade);
        Sprite WGTData_TicketSprite = UIManager.GetItemSprite(BGTData.m_eRewardType, BGTData.m_nItemValue);

        lUIOn.Find("ticket_image").GetComponent<Image>().sprite = WGTData_TicketSprite;
        lUIOff.Find("ticket_image").GetComponent<Image>().sprite = WGTData_TicketSprite;
        aGradeUI.transform.Find("ticket_num").GetComponent<UIText>().text = "x " + BGTData.m_nItemBonusCount.ToString();

        if (aOn)
        {
            lUIOn.gameObject.SetActive(true);
            lUIOff.gameObject.SetActive(false);
        }
        else
        {
            lUIOn.gameObject.SetActive(false);
            lUIOff.gameObject.SetActive(true);
        }

        // m_TextInfo is overwritten on every call, so its final text follows the last call. After
        // SetUpGradeUI that is the player's tier, or the master tier from SetGradeUIAllOff when
        // the player is below pro.
        m_TextInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Info_04"),
            BGTData.m_nItemCountMax);
    }

    public void SetGradeUIAllOff()
    {
        SetGradeUISwitch(m_objGradePro, eCHAR_GRADE.CG_PRO, false);
        SetGradeUISwitch(m_objGradeNational, eCHAR_GRADE.CG_NATIONAL, false);
        SetGradeUISwitch(m_objGradeWorld, eCHAR_GRADE.CG_WORLD, false);
        SetGradeUISwitch(m_objGradeMaster, eCHAR_GRADE.CG_MASTER, false);
    }
}
