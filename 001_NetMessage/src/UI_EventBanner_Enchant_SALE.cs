/// <summary>
/// Banner of an enchant price event over an enchant slot: "-value%".
/// </summary>
public class UI_EventBanner_Enchant_SALE : UI_EventBanner_Normal
{
    public UI_EventBanner_Enchant_SALE(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, eEVENT_BANNER eType, string strType2)
        : base(parent, alignOpt, marginx, marginy, eType, strType2)
    {
    }

    protected override void SetText()
    {
        if (m_EventData == null)
            return;
        m_strNotify = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1253");
        m_strValue = "-" + m_EventData.m_value.ToString() + "%";
    }
}
