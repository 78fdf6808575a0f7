using UnityEngine;

/// <summary>
/// Banner of the locker's running event that shows only the event and the time left.
/// </summary>
public class UI_EventBanner_RemainTime : UI_EventBanner_Normal
{
    public UI_EventBanner_RemainTime(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, eEVENT_BANNER eType)
        : base(parent, alignOpt, marginx, marginy, eType)
    {
    }

    protected override void SetText()
    {
        if (m_EventData == null)
            return;
        m_strNotify = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1226");
        m_strValue = string.Empty;
    }
}
