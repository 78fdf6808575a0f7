/// <summary>
/// Banner of an enchant success-rate event over an enchant slot: "+value%".
/// </summary>
public class UI_EventBanner_Enchant_UP : UI_EventBanner_Normal
{
    public UI_EventBanner_Enchant_UP(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, eEVENT_BANNER eType, string strType2)
        : base(parent, alignOpt, marginx, marginy, eType, strType2)
    {
    }
}
