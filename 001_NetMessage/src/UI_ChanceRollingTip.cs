using UnityEngine;

/// <summary>
/// The chance board's tip line: the chance manager's rolling tips, one at a time, each for five
/// seconds. A changed tip list (bChangeRollingTip) starts again from the first tip.
/// </summary>
public class UI_ChanceRollingTip : GuiControl
{
    private const int TIP_TIME = 5000;
    private int m_nIndex;
    private int m_nTime;

    public UI_ChanceRollingTip(GuiControl parent, TextureMgr.AlignOPT alignOpt, int marginx, int marginy, int sizex, int sizey)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey));
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if (Singleton<ChanceMgr>.Instance.bChangeRollingTip)
        {
            Singleton<ChanceMgr>.Instance.bChangeRollingTip = false;
            m_nIndex = 0;
            m_nTime = 0;
            return;
        }
        m_nTime += timeElapsed;
        if (m_nTime >= TIP_TIME)
        {
            m_nTime = 0;
            m_nIndex++;
        }
    }

    public override void Draw(Material mat)
    {
        System.Collections.Generic.List<string> tips = Singleton<ChanceMgr>.Instance.RollingTips;
        if (tips != null && tips.Count > 0)
        {
            string tip = Singleton<LocalizedMgr>.Instance.GetLocalText(tips[m_nIndex % tips.Count]);
            TextureMgr.Instance.DrawFont("font20", mRect.x, mRect.center.y, tip, Color.white, TextureMgr.AlignOPT.LEFT_MID);
        }
        base.Draw(mat);
    }
}
