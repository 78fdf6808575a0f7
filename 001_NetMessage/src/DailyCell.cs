/*
 * Fills one scroll row for a daily mission: its reward slots, its title and button texts with
 * progress, a fill bar, and an event multiplier badge. SetData reads the progress record from
 * DailyMissionMgr and fills the view. base.SetData then shows the state object chosen by
 * GetCurrentState, where a login mission's Off state is turned into Start. OnReward runs only with
 * a progress record. It checks that a fashion-set package is for the current character before it
 * sends the reward request with the mission id and date.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// file :  DailyCell.cs
/// data:   2015-09-25
/// desc:   Daily Mission을 위한 스크롤뷰 셀
/// </summary>
public class DailyCell : DailyCellBase
{
    /// <summary>
    /// Set by SetData from data[0] and read by every other method in this class.
    /// </summary>
    DailyMissionSet m_MissionSet;

    public UIText m_MissionTitle;
    public RewardItem[] m_RewardItems;
    public Image    m_FillImage;

    /// <summary>
    /// These text fields come from the Start and Hold state objects through SetStateComponent on
    /// the first SetData.
    /// </summary>
    private UIText		  m_StartText;		// 진행중 보상 받을 수 있는거
    private UIText		  m_HoldText;		// 진행중 보상 못받는거

    /// <summary>
    /// Null when the mission has no progress record. Texts then show 0 progress, the fill is 0, and
    /// OnReward returns at once.
    /// </summary>
    private NetMessage.MISSION_INFO m_info = null;  // 미션 정보

    [Header("Event value UI")]
    public GameObject m_EventObj;   // EFFECT 버튼 객체
    public UIText m_EventText;      // EFFECT 텍스트

    public override void SetData(params object[] data)
    {
        m_MissionSet = data[0] as DailyMissionSet;

        SetStateComponent<UIText>(ref m_StartText, eRecvRewardState.Start);
        SetStateComponent<UIText>(ref m_HoldText, eRecvRewardState.Hold);

        // Reward arrays in the mission set are read with the same index, so each must be at least
        // as long as m_RewardItems. ARCHIVE_POINT slots are hidden.
        for (int i = 0; i < m_RewardItems.Length; ++i)
        {
            if(m_MissionSet.mRewardType[i] == NetMessage.eQUEST_REWARD.ARCHIVE_POINT)
            {
                m_RewardItems[i].m_RewardItemObj.SetActive(false);
            }
            else
            {
                m_RewardItems[i].SetUI(m_MissionSet.mRewardType[i], m_MissionSet.mRewardValue[i], m_MissionSet.mRewardCount[i]);
                m_RewardItems[i].m_RewardItemObj.SetActive(true);
            }
        }

        m_info = Singleton<DailyMissionMgr>.Instance.GetProgressDailyMission(m_MissionSet.mMissionID);

        int value = 0;
        switch(m_MissionSet.mMissionType)
        {
            case gs.eMissionType.DAILY_LOGIN:
            {            
                    // The login mission's target is the number of other daily missions; with 5 of
                    // them, progress shows as "progress/5".
                    int cnt = Singleton<DailyMissionMgr>.Instance.GetDailyMissionList().FindAll(r => r.mMissionType != gs.eMissionType.DAILY_LOGIN).Count;

                    m_MissionTitle.text =  string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(m_MissionSet.mMissionTitle), m_info == null ? 0 : m_info.progressVal, cnt);
                    m_StartText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Dmission_Btn_2"), m_info == null ? 0 : m_info.progressVal, cnt);
                    // The Hold text always passes 0 as progress.
                    m_HoldText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Dmission_Btn_1"), 0, cnt);                
                    value = cnt;
                    break;
            }

            default:
            {
                    // Other missions also pass mMissionEtc as a third format argument to the
                    // title.
                    m_MissionTitle.text =  string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(m_MissionSet.mMissionTitle), m_info == null ? 0 : m_info.progressVal, m_MissionSet.mMissionCount, m_MissionSet.mMissionEtc);
                    m_StartText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Dmission_Btn_2"), m_info == null ? 0 : m_info.progressVal, m_MissionSet.mMissionCount);
                    m_HoldText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Dmission_Btn_1"), 0, m_MissionSet.mMissionCount);
                    value = m_MissionSet.mMissionCount;
                    break;
            }
        }

        // Progress 3 against a target of 5 gives a fill of 0.6.
        m_FillImage.fillAmount = m_info == null ? 0.0f : (float) m_info.progressVal / (float) value;

        // 이벤트 표기
        if(m_MissionSet.mEventValue > 1)
        {
            // The badge shows only for a multiplier above 1; a value of 2 reads "x2".
            m_EventObj.SetActive(true); 
            m_EventText.text = string.Format("x{0}", m_MissionSet.mEventValue);
        }
        else
        {
            m_EventObj.SetActive(false);
        }

        // Last, so the state is chosen after m_MissionSet is set.
        base.SetData(data);
    }

    /// <summary>
    /// Gets the current state.
    /// </summary>
    /// <returns>The current state.</returns>
    public override eRecvRewardState GetCurrentState()
    {
        eRecvRewardState retType = eRecvRewardState.Hold;
        switch (m_MissionSet.mMissionType)
        {
            case gs.eMissionType.DAILY_LOGIN:       // 데일리 로긴 보상의 경우만 예외처리
            {
                retType = Singleton<DailyMissionMgr>.Instance.GetDailyCurrentState(m_MissionSet);
                // For the login mission only, Off is shown as Start.
                if (retType == eRecvRewardState.Off)
                    retType = eRecvRewardState.Start;
                break;
            }

            default:
            {
                retType = Singleton<DailyMissionMgr>.Instance.GetDailyCurrentState(m_MissionSet);
                break;
            }
        }

        return retType;
    }    
    

    /// <summary>
    /// Sends mMoveArea to the scroll view's message object through SendMessage. It returns quietly
    /// when either the scroll view or its message object is missing.
    /// </summary>
    public void GotoMission()
    {
        if (ScrollView == null || ScrollView.MessageObj == null)
        {
            return;
        }

        ScrollView.MessageObj.SendMessage("GotoMission", m_MissionSet.mMoveArea);
    }

    /// <summary>
    /// Raises the reward event.
    /// </summary>
    public void OnReward()
    {
        if (m_info == null) return;

        // 우선 패키지의 경우 미리 체크한다. 
        for (int i = 0; i < m_MissionSet.mRewardType.Length; ++i)
        {
            switch (m_MissionSet.mRewardType[i])
            {
                case NetMessage.eQUEST_REWARD.GOODS_ARRAY:
                {
                }
                break;

                case NetMessage.eQUEST_REWARD.GOODS_PACKAGE:
                {
                    // 캐릭터 전용 세트 검사
                    GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(m_MissionSet.mRewardValue[i]);
                    if (goods != null)
                    {
                        FashionSet set = Singleton<FashionSetManager>.Instance.GetSet(goods.m_iSetID);
                        if (set != null && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType != (byte)set.m_eCharType)
                        {
                            string msg = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Archive_Reward_Get_5"), gs.gsString.CharName(set.m_eCharType));

                            CUtil.Instance.CreateMessageBoxOK(msg, ConstEHeader.EHTYPE.UI_S_BASIC);
                            return;
                        }
                    }
                }
                break;
            }
        }

        // The first argument is fixed at 1; the id and date come from the progress record, not the
        // mission set.
        Singleton<CNetwork>.Instance.GAME_REQ_MISSION_REWARD(1, m_info.missionId, m_info.missionDate);
    }
}
