using System;
using UnityEngine;

/// <summary>
/// A trophy's progress panel in the trophy popup: its name, the reward piled up so far (CountAccumulate
/// payouts) and the time to the next payout; a trophy not owned shows one payout and the wait of the first.
/// </summary>
public class UI_TrophyPopupAccuInfoPopup : GuiControl
{
    private TrophyBase m_Trophy;
    private TexInfo m_BG;
    private string m_strName = string.Empty;

    public UI_TrophyPopupAccuInfoPopup(GuiControl parent, TrophyBase trophy)
    {
        m_Trophy = trophy;
        m_BG = TaiManager.Instance.GetInfo("ios_img_popup_02");
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f,
            m_BG != null ? m_BG.Width : 640f, m_BG != null ? m_BG.Height : 480f));
        if (trophy != null)
        {
            TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(trophy.mTrophyInfo.trophyId);
            if (data != null)
            {
                m_strName = Singleton<LocalizedMgr>.Instance.GetLocalText(data.trophyName);
            }
        }
    }

    public override void Draw(Material mat)
    {
        if (m_BG != null)
        {
            TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        }
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 40f * SCALE, m_strName, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        if (m_Trophy != null)
        {
            TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(m_Trophy.mTrophyInfo.trophyId);
            int count = m_Trophy.CountAccumulate();
            // GetRemainTime(n) is the time until n payouts have piled up: the next is count + 1; one not
            // owned piles nothing up (its reward window is closed: MaxValue) and shows its first wait.
            TimeSpan left = m_Trophy.mTrophyInfo.trophyCount > 0 ? m_Trophy.GetRemainTime(count + 1)
                : new TimeSpan(0, data != null ? data.GetWaitingTime(1) : 0, 0);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, "x" + (data != null ? data.rewardCount1 * Math.Max(count, 1) : 0), Color.yellow, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 40f * SCALE,
                string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        base.Draw(mat);
    }
}
