/*
 * Runs the new-comer or comeback login bonus panel. OnReflesh registers the panel with
 * PlayBonusManager, then InitElement chooses a track from the status data, filters the reward list
 * and rebuilds one NewComerPlayBonusNode per entry. It also fills the title and end-time text and
 * the tooltip. Every frame OnUpdate redraws the time left before the next reward. Nodes raise
 * m_bDoRcvAnimation while a receive effect plays, and OnClose refuses to close until it is cleared
 * again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

public class NewComerPlayBonus : UIAutoLinkBase
{
    /// <summary>
    /// Picks the comeback track when true and the first-play track when false. Nodes read it to
    /// choose which received count to compare against.
    /// </summary>
    public bool m_bComebackUser = false;
    public UIText m_TextTitle;
    public UIText m_TextBonusRange;
    public UIText m_TextBonusNext;

    public Image m_ImageTimeIcon;
    public HorizontalLayoutGroup m_GroupItems;

    /// <summary>
    /// Holds only entries for the selected track and group. It is replaced on each InitElement.
    /// </summary>
    public List<NewComerBonusInfo> m_ListCurrentNewComerData = new List<NewComerBonusInfo>();

    /// <summary>
    /// Set by a node that starts the receive effect and cleared by that node's
    /// SetAfterEnableAnimation. While it is true, OnClose does nothing.
    /// </summary>
    public bool m_bDoRcvAnimation;
    public ToolTipControl m_ToolTip;
    /// <summary>
    /// Passed by reference to CUtil.ShowItemDesc from the nodes. It stores shared selection state
    /// for this panel's tooltip, and OnExit resets it to -1.
    /// </summary>
    public int m_nLastSelectedID = -1;

    public override void OnEnter()
    {
        base.OnEnter();
        OnReflesh();
    }

    /// <summary>
    /// A comeback group index wins whenever it is non-zero, whether or not a first group exists.
    /// When both indices are zero, the flag keeps its previous value, which starts as false.
    /// </summary>
    void SettingCombackUser()
    {
        if(Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nFirstGroupIndex != 0 &&
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nComebackGroupIndex != 0)
        {
            m_bComebackUser = true;
        }
        else if(Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nComebackGroupIndex != 0)
        {
            m_bComebackUser = true;
        }
        else if(Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nFirstGroupIndex != 0)
        {
            m_bComebackUser = false;
        }
    }

    void InitElement()
    {
        // Computes the time left until midnight of tomorrow's date, which is the next day
        // boundary. ResetTimeTextSetting formats that span each frame.
        System.DateTime tDateZero = CUtil.Instance.GetDateZeroTime(Singleton<TimeManager>.Instance.GetCurrentTime().AddDays(1));
        Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime = Singleton<TimeManager>.Instance.GetRemainTime(tDateZero);

        SettingCombackUser();

        // The same group index is used both to filter the list and by ReSetNodeData, so the two
        // must stay in step.
        int tSelectGroupIndex = 0;
        if(m_bComebackUser)
        {
            tSelectGroupIndex = Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nComebackGroupIndex;
            // Comeback entries are kept only when m_bComebackReward is set and their group
            // matches. The first-play branch below keeps only entries where it is not set.
            m_ListCurrentNewComerData = Singleton<PlayBonusManager>.Instance.m_ListNewComerBonusInfo.FindAll(
                delegate(NewComerBonusInfo rx)
                {
                    return (rx.m_bComebackReward && rx.m_nGroupIndex == tSelectGroupIndex);
                });
            TimeRangeSetting(Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_ComebackStartTime, 
                Singleton<PlayBonusManager>.Instance.GetGableHour("ComebackBonus", Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nComebackGroupIndex),
                "Comeback_Bonus_Time",
                "Comeback_Bonus_Title");
        }
        else
        {
            tSelectGroupIndex = Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nFirstGroupIndex;
            m_ListCurrentNewComerData = Singleton<PlayBonusManager>.Instance.m_ListNewComerBonusInfo.FindAll(
                delegate (NewComerBonusInfo rx)
                {
                    return (!rx.m_bComebackReward && rx.m_nGroupIndex == tSelectGroupIndex);
                });
            TimeRangeSetting(Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_FirstStartTime,
                Singleton<PlayBonusManager>.Instance.GetGableHour("FirstBonus", Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nFirstGroupIndex), 
                "First_Bonus_Time",
                "First_Bonus_Title");
        }

        // Must run after the track is chosen and after OnReflesh has registered this panel,
        // because each node binds to PlayBonusManager.m_CurrentNewComerPlayBonusUI in its
        // DataSetting.
        ReSetNodeData(tSelectGroupIndex);
    }

    /// <summary>
    /// Rebuilds the row from scratch. The old children are destroyed, and each list entry in the
    /// group gets a fresh node prefab under m_GroupItems.
    /// </summary>
    public void ReSetNodeData(int aGroupIndex)
    {
        // Object.Destroy is deferred to the end of the frame, so iterating the transform while
        // destroying is fine. The new nodes are added alongside the old ones until then.
        foreach(Transform tChildObject in m_GroupItems.gameObject.transform)
        { 
            Object.Destroy(tChildObject.gameObject);
        }

        for(int i = 0; i < m_ListCurrentNewComerData.Count; i++)
        {
            if(m_ListCurrentNewComerData[i].m_nGroupIndex == aGroupIndex)
            {
                string tCharacterPath = "UIPrefab/LoginBonus/NewComerLoginBonusNode";

                GameObject tInfoPanel = ResourceLoader.Load(tCharacterPath) as GameObject;
                GameObject tPanel = GameObject.Instantiate(tInfoPanel) as GameObject;

                tPanel.transform.SetParent(m_GroupItems.gameObject.transform);
                // Resets local position and scale after reparenting so the layout group places the
                // node at its natural size.
                tPanel.transform.localPosition = Vector3.zero;
                tPanel.transform.localScale = Vector3.one;

                tPanel.GetComponent<NewComerPlayBonusNode>().DataSetting(m_ListCurrentNewComerData[i]);
            }
        }
    }

    /// <summary>
    /// Shows the track title and the date the track ends, which is the start time plus aAddingHour
    /// hours. For example, a 10:00 start with 72 hours gives 10:00 three days later. Year, month,
    /// day and hour are passed to the localized format as arguments {0} to {3}.
    /// </summary>
    public void TimeRangeSetting(NetMessage.DBTIMESTAMP aDbTimeStamp, int aAddingHour, string aTimeStringLocalKey, string aTitleLocalKey)
    {
        System.DateTime tNextTime = new System.DateTime(aDbTimeStamp.year, aDbTimeStamp.month, aDbTimeStamp.day, aDbTimeStamp.hour, aDbTimeStamp.minute, aDbTimeStamp.second);
        tNextTime = tNextTime.AddHours(aAddingHour);
        string tDateDescription = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(aTimeStringLocalKey, true), tNextTime.Year, tNextTime.Month, tNextTime.Day, tNextTime.Hour);

        if(m_TextTitle != null)
        {
            m_TextTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText(aTitleLocalKey, true);
        }

        if(m_TextBonusRange != null)
        {
            // An hour count of 0 clears the end-date text, and the clock icon is hidden with it.
            // The icon is toggled only when the range text exists.
            if(aAddingHour == 0)
            {
                m_TextBonusRange.text = string.Empty;
            }
            else
            {
                m_TextBonusRange.text = tDateDescription;
            }

            m_ImageTimeIcon.gameObject.SetActive(aAddingHour > 0);
        }
    }

    public override void OnReflesh()
    {
        base.OnReflesh();
        // Registers before InitElement so the nodes created there can find this panel.
        Singleton<PlayBonusManager>.Instance.m_CurrentNewComerPlayBonusUI = this;
        InitElement();
        InitToolTip();
    }

    public void OnClose()
    {
        // Blocks closing while a node's receive effect is still playing.
        if(m_bDoRcvAnimation)
        {
            return;
        }

        UIManager.Instance.Pop(false);

        // After closing, a pending reserved reward opens the VIP daily bonus for VIP members. The
        // reserved flag is cleared in both branches, so the reward is offered at most once.
        if(Singleton<VIPManager>.Instance.IsVipMember(true, false) && Singleton<PlayBonusManager>.Instance.m_bReservedReward)
        {
            Singleton<PlayBonusManager>.Instance.m_bReservedReward = false;
            UIManager.Instance.CreateDailyBonus(UI_DailyBonus.eDailyBonusType.VIP);
        }
        else
        {
            Singleton<PlayBonusManager>.Instance.m_bReservedReward = false;
        }
    }

    public override void OnExit()
    {
        DeleteToolTip();

        // Clears the registration so later nodes do not bind to a closed panel.
        Singleton<PlayBonusManager>.Instance.m_CurrentNewComerPlayBonusUI = null;
        m_nLastSelectedID = -1;
        base.OnExit();
    }

    public void InitToolTip()
    {
        // Any existing tooltip is destroyed first, so a fresh hidden tooltip is created on every
        // refresh.
        DeleteToolTip();
        if(m_ToolTip == null)
        {
            string tCharacterPath = "UIPrefab/LoginBonus/m_ToolTip";

            GameObject tInfoPanel = ResourceLoader.Load(tCharacterPath) as GameObject;
            GameObject tPanel = GameObject.Instantiate(tInfoPanel) as GameObject;
            m_ToolTip = tPanel.GetComponent<ToolTipControl>();
            m_ToolTip.gameObject.SetActive(false);
        }
    }
    public void DeleteToolTip()
    {
        if(m_ToolTip != null)
        {
            Object.Destroy(m_ToolTip.gameObject);
            m_ToolTip = null;
        }
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        ResetTimeTextSetting();
    }

    /// <summary>
    /// Formats the remaining time every frame. One hour or more shows hours and minutes, for
    /// example 5h 30m gives 5 and 30. Less than an hour shows minutes only, for example 45.
    /// </summary>
    void ResetTimeTextSetting()
    {
        if(Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.TotalHours >= 1.0)
        {
            m_TextBonusNext.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Next_Reward_Count_1"),
                                                                                                Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Hours,
                                                                                                Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Minutes);
        }
        else if(Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.TotalHours < 1.0)
        {
            m_TextBonusNext.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Next_Reward_Count_2"),
                                                                                                Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Minutes);
        }
        else if(Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Minutes < 1)
        {
            m_TextBonusNext.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Next_Reward_Count_2"), 0);
        }
    }
}
