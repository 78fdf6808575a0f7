/*
 * Shows one day of a daily bonus track. It compares the day with DailyManager's EventDailyCount to
 * pick highlight, text color, reward text and check mark. With no daily event, the check animation
 * plays on every Initalize of today's row. During an event it plays once, because
 * EventDailyRewardReceive is cleared to 0 after use, and later calls show the static check.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardItem : MonoBehaviour
{
    public UIText mDay;
    public RewardItem m_Item;
    public Image m_RecvBG;

    private DailyRewardData data;

    /// <summary>
    /// Color takes channels from 0 to 1, so the byte values are divided by 255.
    /// </summary>
    public Color RewardTextColor = new Color(255.0f / 255.0f, 234.0f / 255.0f, 0, 1);      // 보상 텍스트 컬러
    public Color RemainTextColor = new Color(246.0f / 255.0f, 221.0f / 255.0f, 160.0f / 255.0f, 1);    // 받지 않은 텍스트 컬러
    public GameObject m_CheckParent;
    public Image m_CheckImage;
    public void Initalize(DailyRewardData rewardData)
    {
        data = rewardData;
        mDay.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Daily_Day"), data.m_nDailyDay);
        // A count of 3 gives day 3 the value 0 (today's reward), day 2 the value -1 (already
        // taken), and day 5 the value 2 (not yet due).
        int dayValue = data.m_nDailyDay - Singleton<DailyManager>.Instance.EventDailyCount;
        bool isRewaed = (dayValue <= 0 ? true : false);
        bool isSpecial = (data.m_nDailyDay == DailyManager.MAX_DAILYBONUSDAY);
        // The last day lights up only when its value is exactly 0. Once past, it goes dark, while
        // earlier days stay lit.
        if (isSpecial)
        {              // 마지막 일차 특별 대우
            if (dayValue == 0)
            {
                m_RecvBG.gameObject.SetActive(true);            // 받을 수 있는 보상
                SetTextColor(true);
            }
            else
            {
                m_RecvBG.gameObject.SetActive(false);       // 받지 않은 보상
                SetTextColor(false);
            }
        }
        else
        {
            if (dayValue < 0)       // 이미 받은 보상
            {
                m_RecvBG.gameObject.SetActive(true);
                SetTextColor(true);
            }
            else if (dayValue == 0)     // 받을 수 있는 보상
            {
                m_RecvBG.gameObject.SetActive(true);
                SetTextColor(true);
            }
            else    // 받지 않은 보상
            {
                m_RecvBG.gameObject.SetActive(false);
                SetTextColor(false);
            }
        }

        // SetUI fills icon and count, then the count text is replaced below with GetRewardString.
        m_Item.SetUI(data.m_eDailyRewardType, data.m_nRewardValue, data.m_nRewardCount, true);
        if (Singleton<DailyManager>.Instance.mEventType == NetMessage.eDAILY_EVENT_TYPE.eDAILY_EVENT_NONE)
        {       // 일수가 없으면 리스트에 표기된 값을 표시
            // With no event, MON_ITEM rewards pass their count and other types pass their value;
            // during an event, the count is always passed.
            if (data.m_eDailyRewardType != gs.eREWARD_TYPE.MON_ITEM)
            {
                m_Item.m_RewardCount.text = Singleton<DailyManager>.Instance.GetRewardString(data.m_eDailyRewardType, data.m_nRewardValue);
            }
            else
            {
                m_Item.m_RewardCount.text = Singleton<DailyManager>.Instance.GetRewardString(data.m_eDailyRewardType, data.m_nRewardCount);
            }
        }
        else // 일수가 있으면 총 보상량에 횟수를 표시
        {
            m_Item.m_RewardCount.text = Singleton<DailyManager>.Instance.GetRewardString(data.m_eDailyRewardType, data.m_nRewardCount);
        }        

        // Cleared on every call, so a refreshed row starts with no static check.
        m_CheckImage.gameObject.SetActive(false);
        if (Singleton<DailyManager>.Instance.mEventType == NetMessage.eDAILY_EVENT_TYPE.eDAILY_EVENT_NONE)
        {
            // 오늘 받은 보상
            if (isRewaed && dayValue == 0)
            {
                // 체크 표시
                UIManager.Instance.CreateUIAnimation("TinyAni/daily_check", AnchorPresets.MiddleCenter, Vector2.zero, null, m_CheckParent.transform);
            }
            // 이미 받은 보상 체크 표시                         
            else if (isRewaed)
            {
                m_CheckImage.gameObject.SetActive(true);
            }
        }
        else
        {
            // 오늘 받은 보상
            if (Singleton<DailyManager>.Instance.EventDailyRewardReceive != 0 && dayValue == 0)
            {
                // 체크 표시
                UIManager.Instance.CreateUIAnimation("TinyAni/daily_check", AnchorPresets.MiddleCenter, Vector2.zero, null, m_CheckParent.transform);
                // Cleared here so the animation plays once; the next refresh falls to the static
                // check.
                Singleton<DailyManager>.Instance.EventDailyRewardReceive = 0;
            }
            // 이미 받은 보상 체크 표시
            else if (isRewaed)
            {
                m_CheckImage.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// True gives the reward color and false the remaining color, applied to both the day text and
    /// the count text.
    /// </summary>
    void SetTextColor(bool reward)
    {
        if(reward)
        {
            mDay.color = RewardTextColor;
            m_Item.m_RewardCount.color = RewardTextColor;
        }
        else
        {
            mDay.color = RemainTextColor;
            m_Item.m_RewardCount.color = RemainTextColor;
        }
    }
}
