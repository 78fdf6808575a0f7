/*
 * Draws one day cell of the daily bonus popup. The constructor prepares the icon, day text and
 * value text once from DailyRewardData. Draw repaints them every frame and checks the day against
 * DailyManager's received count.
 */
using UnityEngine;

/// <summary>
/// One day of the daily bonus popup: the day, the reward's icon and value, and a check once the
/// day has been received.
/// </summary>
public class UI_DailyRewardView : GuiControl
{
    private DailyRewardData m_pData;
    private TexInfo m_sBGImage;
    private TexInfo m_sRewardImage;
    private TexInfo m_sCheckImage;
    private string m_sDayText;
    private string m_sValueText;

    public UI_DailyRewardView(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, DailyRewardData data)
    {
        m_pData = data;
        m_sBGImage = TaiManager.Instance.GetInfo("ios_img_dailybonus_day");
        m_sCheckImage = TaiManager.Instance.GetInfo("ios_img_dailybonus_check");
        // The cell is the size of the day background image.
        OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, (float)m_sBGImage.Width, (float)m_sBGImage.Height);
        Init(parent, rt);

        m_sRewardImage = Singleton<DailyManager>.Instance.GetRewardIcon(data.m_eDailyRewardType, data.m_nRewardValue);
        m_sDayText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_880"), data.m_nDailyDay);
        // EXP rewards show the reward value; every other type shows the reward count.
        int value = (data.m_eDailyRewardType == gs.eREWARD_TYPE.EXP) ? data.m_nRewardValue : data.m_nRewardCount;
        m_sValueText = Singleton<DailyManager>.Instance.GetRewardString(data.m_eDailyRewardType, value);
    }

    public bool IsReceived()
    {
        // A day counts as received once EventDailyCount reaches it: with a count of 3, days 1 to 3
        // are checked.
        return m_pData.m_nDailyDay <= Singleton<DailyManager>.Instance.EventDailyCount;
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(m_sBGImage, new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 14 * GuiControl.SCALE, m_sDayText, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        Singleton<DailyManager>.Instance.DrawRewardInfo(m_pData.m_eDailyRewardType, m_sRewardImage, mRect.center.x, mRect.center.y, m_sValueText, Color.white);
        // The check is drawn last so it covers the reward in the cell's centre.
        if (IsReceived())
            TextureMgr.Instance.DrawInfo(m_sCheckImage, new Vector2(mRect.center.x, mRect.center.y), TextureMgr.AlignOPT.CENTER_MID);
        base.Draw(mat);
    }
}
