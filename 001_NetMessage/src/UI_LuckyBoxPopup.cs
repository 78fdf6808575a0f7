using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lucky box limit notice (limited countries): how many boxes are left today and when the
/// count resets (LuckyBoxLimiter). OK sends the waiting draw when one is left; a count of -1 (the
/// check failed) or 0 only closes the notice.
/// </summary>
public class UI_LuckyBoxPopup : UIBase
{
    public Text m_RemainCount;
    public Text m_ResetTime;

    public override bool IsPopup { get { return true; } }

    public override void OnEnter()
    {
        base.OnEnter();
        OnReflesh();
    }

    public override void OnReflesh()
    {
        LuckyBoxLimiter limiter = Singleton<LuckyBoxLimiter>.Instance;
        if (m_RemainCount != null)
        {
            m_RemainCount.text = (limiter.mLimitRemainCount < 0 ? 0 : limiter.mLimitRemainCount).ToString();
        }
        if (m_ResetTime != null)
        {
            System.TimeSpan left = limiter.mResetTime - Singleton<TimeManager>.Instance.GetCurrentTime();
            if (left.TotalSeconds < 0)
            {
                left = System.TimeSpan.Zero;
            }
            m_ResetTime.text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
        }
    }

    public void OnClickOK()
    {
        LuckyBoxLimiter limiter = Singleton<LuckyBoxLimiter>.Instance;
        UIManager.Instance.Pop();
        if (limiter.mLimitRemainCount > 0)
        {
            Singleton<ChanceShopDataManager>.Instance.RequestChanceShop(limiter.mChanceType, limiter.mSeriesID, limiter.mCostType);
        }
    }

    public void OnClickCancel()
    {
        UIManager.Instance.Pop();
    }
}
