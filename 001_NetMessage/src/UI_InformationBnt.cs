using UnityEngine;

/// <summary>
/// The information button of the lobby's bottom bar. Its label is a localized text that is
/// looked up again on Refresh, which the language change calls.
/// </summary>
public class UI_InformationBnt : Gui2ImgTextBtn
{
    private string m_strTextKey;

    public UI_InformationBnt(GuiControl parent, string imgName, string downImage, string textKey, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImage, Singleton<LocalizedMgr>.Instance.GetLocalText(textKey), "font20", Color.white, alignOpt, marginx, marginy, eType)
    {
        m_strTextKey = textKey;
    }

    public override void Refresh()
    {
        base.Refresh();
        mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText(m_strTextKey);
    }
}
