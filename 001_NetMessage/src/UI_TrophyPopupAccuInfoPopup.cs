using System;
using UnityEngine;

/// <summary>
/// A trophy's progress panel in the trophy popup: its name, the rewards piled up so far
/// (CountAccumulate) and the time to the next one.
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
            int count = m_Trophy.CountAccumulate();
            TimeSpan left = m_Trophy.GetRemainTime(count);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, "x" + count, Color.yellow, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 40f * SCALE,
                string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        base.Draw(mat);
    }
}
